using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Asks for one value. The caller sets the prompt in labelValue and the starting text in
	/// textValue and, after OK, converts textValue.Text itself.
	/// </summary>
	public class GetValueDlg : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Label labelValue;
		public System.Windows.Forms.TextBox textValue;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GetValueDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GetValueDlg));
			this.labelValue = new System.Windows.Forms.Label();
			this.textValue = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelValue
			// 
			this.labelValue.Location = new System.Drawing.Point(16, 20);
			this.labelValue.Name = "labelValue";
			this.labelValue.Size = new System.Drawing.Size(226, 24);
			this.labelValue.TabIndex = 3;
			this.labelValue.Text = "Value:";
			// 
			// textValue
			// 
			this.textValue.Location = new System.Drawing.Point(16, 48);
			this.textValue.Name = "textValue";
			this.textValue.Size = new System.Drawing.Size(226, 26);
			this.textValue.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(32, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(136, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// GetValueDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(258, 144);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.textValue);
			this.Controls.Add(this.labelValue);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GetValueDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Value";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

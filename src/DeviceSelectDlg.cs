using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Asks for the device type. The caller fills cbDevice (MainForm.PopulateSetupFields), selects
	/// the current type and, after OK, reads the selected index as the new type.
	/// </summary>
	public class DeviceSelectDlg : System.Windows.Forms.Form
	{
		public System.Windows.Forms.ComboBox cbDevice;
		private System.Windows.Forms.Label labelDevice;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DeviceSelectDlg()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviceSelectDlg));
			this.labelDevice = new System.Windows.Forms.Label();
			this.cbDevice = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDevice
			// 
			this.labelDevice.Location = new System.Drawing.Point(16, 20);
			this.labelDevice.Name = "labelDevice";
			this.labelDevice.Size = new System.Drawing.Size(258, 24);
			this.labelDevice.TabIndex = 3;
			this.labelDevice.Text = "Device type:";
			// 
			// cbDevice
			// 
			this.cbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbDevice.Location = new System.Drawing.Point(16, 48);
			this.cbDevice.Name = "cbDevice";
			this.cbDevice.Size = new System.Drawing.Size(258, 28);
			this.cbDevice.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(48, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 28);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(152, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// DeviceSelectDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(290, 148);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbDevice);
			this.Controls.Add(this.labelDevice);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceSelectDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Device Type";
			this.ResumeLayout(false);

		}
		#endregion
	}
}

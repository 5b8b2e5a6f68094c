/*
 * Reads the gate's position from the device when the dialog opens and moves the gate to a percent
 * typed by the user. The constructor stores the SDRCore and calls ShowGatePosition, which asks the
 * device for the position, shows the reply, and seeds the text box when the reply ends in a
 * percent sign. OnBtnMove checks the typed value, calls MoveGate, warns if the move failed, and
 * then reads the position again either way.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Shows the gate's position and moves the gate to a percent (0 to 100) typed in.
	/// </summary>
	public class MoveGateDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelPositionCaption;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.Label labelMoveTo;
		private System.Windows.Forms.TextBox textPercent;
		private System.Windows.Forms.Button btnMove;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private SDRCore sdrCore;

		public MoveGateDlg(SDRCore sdrCore)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must be stored before ShowGatePosition runs, because that method reads the position
			// through it.
			this.sdrCore = sdrCore;

			//---prime the pump with where the gate is now
			string position = ShowGatePosition();
			// Only a percent reply seeds the box: "45 %" becomes "45", while an empty or other
			// reply leaves the box blank.
			if (position.EndsWith("%"))
				textPercent.Text = position.TrimEnd('%', ' ');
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MoveGateDlg));
			this.labelPositionCaption = new System.Windows.Forms.Label();
			this.labelPosition = new System.Windows.Forms.Label();
			this.labelMoveTo = new System.Windows.Forms.Label();
			this.textPercent = new System.Windows.Forms.TextBox();
			this.btnMove = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPositionCaption
			// 
			this.labelPositionCaption.Location = new System.Drawing.Point(16, 20);
			this.labelPositionCaption.Name = "labelPositionCaption";
			this.labelPositionCaption.Size = new System.Drawing.Size(150, 24);
			this.labelPositionCaption.TabIndex = 3;
			this.labelPositionCaption.Text = "Gate position:";
			// 
			// labelPosition
			// 
			this.labelPosition.Location = new System.Drawing.Point(170, 20);
			this.labelPosition.Name = "labelPosition";
			this.labelPosition.Size = new System.Drawing.Size(120, 24);
			this.labelPosition.TabIndex = 4;
			this.labelPosition.Text = "Unknown";
			// 
			// labelMoveTo
			// 
			this.labelMoveTo.Location = new System.Drawing.Point(16, 60);
			this.labelMoveTo.Name = "labelMoveTo";
			this.labelMoveTo.Size = new System.Drawing.Size(150, 24);
			this.labelMoveTo.TabIndex = 5;
			this.labelMoveTo.Text = "Move to (%):";
			// 
			// textPercent
			// 
			this.textPercent.Location = new System.Drawing.Point(170, 56);
			this.textPercent.MaxLength = 3;
			this.textPercent.Name = "textPercent";
			this.textPercent.Size = new System.Drawing.Size(64, 26);
			this.textPercent.TabIndex = 0;
			// 
			// btnMove
			// 
			this.btnMove.Location = new System.Drawing.Point(50, 104);
			this.btnMove.Name = "btnMove";
			this.btnMove.Size = new System.Drawing.Size(90, 28);
			this.btnMove.TabIndex = 1;
			this.btnMove.Text = "&Move";
			this.btnMove.Click += new System.EventHandler(this.OnBtnMove);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(164, 104);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 28);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// MoveGateDlg
			// 
			this.AcceptButton = this.btnMove;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(304, 152);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnMove);
			this.Controls.Add(this.textPercent);
			this.Controls.Add(this.labelMoveTo);
			this.Controls.Add(this.labelPosition);
			this.Controls.Add(this.labelPositionCaption);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoveGateDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Move Gate";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Reads the gate's position from the device and shows it; returns what the device said,
		/// empty when it did not answer.
		/// </summary>
		private string ShowGatePosition()
		{
			Cursor.Current = Cursors.WaitCursor;
			string position = sdrCore.GetGatePosition(true);
			Cursor.Current = Cursors.Default;

			// An empty reply means the device did not answer, so the label falls back to
			// "Unknown".
			labelPosition.Text = (position.Length > 0) ? position : "Unknown";
			return position;
		}

		#region Event Handling

		private void OnBtnMove(object sender, System.EventArgs e)
		{
			int percent;

			// Empty or non-numeric text fails TryParse. MaxLength 3 still lets "999" through, so
			// the range check is needed.
			if (!int.TryParse(textPercent.Text.Trim(), out percent) || percent < 0 || percent > 100)
			{
				MessageBox.Show("Please enter a gate position from 0 to 100 percent.",
					"SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
				// The bad entry is selected so the next keystroke replaces it.
				textPercent.Focus();
				textPercent.SelectAll();
				return;
			}

			Cursor.Current = Cursors.WaitCursor;
			bool ok = sdrCore.MoveGate(percent);
			Cursor.Current = Cursors.Default;

			if (!ok)
			{
				MessageBox.Show("Failed moving the gate. Please check comm settings and connections.",
					"SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);
			}

			// The position is read again after success or failure, so the label shows where the
			// gate really is.
			ShowGatePosition();
		}
		#endregion
	}
}

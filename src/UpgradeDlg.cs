/*
 * Sends a firmware file to the device on the UI thread through sdrCore.UpgradeFirmware, which
 * calls OnUpgradeProgress after each block. That callback updates the bar and text and pumps
 * window messages. While the upgrading flag is set, the Close button is disabled and OnFormClosing
 * cancels any close. Afterwards a success fills the bar, and a failure re-enables Start so the
 * upgrade can be retried.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Sends a firmware upgrade file to the device when Start is pressed, showing its progress and
	/// then the result. The dialog cannot be closed while the file is being sent.
	/// </summary>
	public class UpgradeDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelFileCaption;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.ProgressBar pb;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private SDRCore sdrCore;
		private string fileName;
		private bool upgrading;

		public UpgradeDlg(SDRCore sdrCore, string fileName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.sdrCore = sdrCore;
			this.fileName = fileName;

			// Only the file's name is shown; the full path stays in fileName for the upgrade.
			labelFileName.Text = Path.GetFileName(fileName);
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpgradeDlg));
			this.labelFileCaption = new System.Windows.Forms.Label();
			this.labelFileName = new System.Windows.Forms.Label();
			this.pb = new System.Windows.Forms.ProgressBar();
			this.labelStatus = new System.Windows.Forms.Label();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelFileCaption
			// 
			this.labelFileCaption.Location = new System.Drawing.Point(16, 20);
			this.labelFileCaption.Name = "labelFileCaption";
			this.labelFileCaption.Size = new System.Drawing.Size(52, 24);
			this.labelFileCaption.TabIndex = 2;
			this.labelFileCaption.Text = "File:";
			// 
			// labelFileName
			// 
			this.labelFileName.AutoEllipsis = true;
			this.labelFileName.Location = new System.Drawing.Point(72, 20);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Size = new System.Drawing.Size(296, 24);
			this.labelFileName.TabIndex = 3;
			this.labelFileName.Text = "SDR.upg";
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(16, 56);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(352, 24);
			this.pb.TabIndex = 4;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(16, 88);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(352, 48);
			this.labelStatus.TabIndex = 5;
			this.labelStatus.Text = "Press Start to send the file to the device.";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(92, 156);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(90, 28);
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "&Start";
			this.btnStart.Click += new System.EventHandler(this.OnBtnStart);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(202, 156);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 28);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// UpgradeDlg
			// 
			this.AcceptButton = this.btnStart;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(384, 204);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.pb);
			this.Controls.Add(this.labelFileName);
			this.Controls.Add(this.labelFileCaption);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UpgradeDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Upgrade Firmware";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Called by UpgradeFirmware after each block; the dialog is repainted here because the
		/// upgrade runs on this thread.
		/// </summary>
		private void OnUpgradeProgress(int bytesSent, int totalBytes)
		{
			// A total of 0 still gives a Maximum of 1, which keeps the bar's range valid.
			pb.Maximum = Math.Max(totalBytes, 1);
			// The value is clamped to the range because ProgressBar rejects values outside it. For
			// example, 5,000 sent of 4,096 shows as 4,096.
			pb.Value = Math.Min(Math.Max(bytesSent, 0), pb.Maximum);
			labelStatus.Text = string.Format("Sent {0:N0} of {1:N0} bytes", bytesSent, totalBytes);
			Update();
			// DoEvents keeps the window responsive during the blocking upgrade. Because of it, a
			// close request can arrive mid-upgrade, which is why OnFormClosing checks the flag.
			Application.DoEvents();
		}

		#region Event Handling

		private void OnBtnStart(object sender, System.EventArgs e)
		{
			bool ok;

			// Set before anything else so OnFormClosing refuses to close once the upgrade starts.
			// Start is disabled so it cannot be pressed again while messages are pumped.
			upgrading = true;
			btnStart.Enabled = false;
			btnClose.Enabled = false;
			pb.Value = 0;
			labelStatus.Text = "Sending upgrade...";
			Update();
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				ok = sdrCore.UpgradeFirmware(fileName, new UpgradeProgressDelegate(OnUpgradeProgress));
			}
			finally
			{
				// The finally block restores the cursor, flag and Close button even if
				// UpgradeFirmware throws; the exception then skips the result display.
				Cursor.Current = Cursors.Default;
				upgrading = false;
				btnClose.Enabled = true;
			}

			if (ok)
			{
				// Fills the bar whatever the last progress report was.
				pb.Value = pb.Maximum;
				labelStatus.Text = "Upgrade complete.";
			}
			else
			{
				// A failed upgrade may be tried again.
				labelStatus.Text = "Upgrade failed. Please check the file, comm settings and connections.";
				btnStart.Enabled = true;
			}
			btnClose.Focus();
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// The device is being reprogrammed; it must not be left half done.
			if (upgrading)
				e.Cancel = true;
		}
		#endregion
	}
}

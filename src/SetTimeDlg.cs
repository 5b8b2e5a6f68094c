/*
 * Reads the device's status once, then uses a one-second timer to show the PC's clock and a device
 * clock derived from it as the PC's time less the difference in the status. Either button passes a
 * time to SetDeviceTime: the PC's time at the click or the picker's value. On success it sets
 * DialogResult to OK, which closes the modal dialog. On failure it warns and stays open. The timer
 * is stopped when the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Shows the device's clock beside the PC's and sets the device's clock to the PC's time or to
	/// a time typed in. Closes with OK once the device has taken a time.
	/// </summary>
	public class SetTimeDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Matches the picker's CustomFormat and uses a 24-hour clock.
		/// </summary>
		private const string TimeFormat = "MM/dd/yyyy HH:mm:ss";

		private System.Windows.Forms.Label labelDeviceTimeCaption;
		private System.Windows.Forms.Label labelDeviceTime;
		private System.Windows.Forms.Label labelPCTimeCaption;
		private System.Windows.Forms.Label labelPCTime;
		private System.Windows.Forms.Button btnSetToPCTime;
		private System.Windows.Forms.Label labelNewTime;
		private System.Windows.Forms.DateTimePicker dtpNewTime;
		private System.Windows.Forms.Button btnSetToThisTime;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Timer timerClock;
		private System.ComponentModel.IContainer components;
		private SDRCore sdrCore;

		public SetTimeDlg(SDRCore sdrCore)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.sdrCore = sdrCore;

			// The device's clock is read once; from then on it is shown as the PC's time less the
			// difference found when it was read.
			sdrCore.FetchStatus();
			// The picker starts at the current time with fractions of a second dropped.
			dtpNewTime.Value = TruncateToSeconds(DateTime.Now);
			UpdateClocks();
			timerClock.Start();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetTimeDlg));
			this.labelDeviceTimeCaption = new System.Windows.Forms.Label();
			this.labelDeviceTime = new System.Windows.Forms.Label();
			this.labelPCTimeCaption = new System.Windows.Forms.Label();
			this.labelPCTime = new System.Windows.Forms.Label();
			this.btnSetToPCTime = new System.Windows.Forms.Button();
			this.labelNewTime = new System.Windows.Forms.Label();
			this.dtpNewTime = new System.Windows.Forms.DateTimePicker();
			this.btnSetToThisTime = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.timerClock = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelDeviceTimeCaption
			// 
			this.labelDeviceTimeCaption.Location = new System.Drawing.Point(16, 20);
			this.labelDeviceTimeCaption.Name = "labelDeviceTimeCaption";
			this.labelDeviceTimeCaption.Size = new System.Drawing.Size(120, 24);
			this.labelDeviceTimeCaption.TabIndex = 5;
			this.labelDeviceTimeCaption.Text = "Device time:";
			// 
			// labelDeviceTime
			// 
			this.labelDeviceTime.Location = new System.Drawing.Point(140, 20);
			this.labelDeviceTime.Name = "labelDeviceTime";
			this.labelDeviceTime.Size = new System.Drawing.Size(220, 24);
			this.labelDeviceTime.TabIndex = 6;
			this.labelDeviceTime.Text = "Time not set";
			// 
			// labelPCTimeCaption
			// 
			this.labelPCTimeCaption.Location = new System.Drawing.Point(16, 52);
			this.labelPCTimeCaption.Name = "labelPCTimeCaption";
			this.labelPCTimeCaption.Size = new System.Drawing.Size(120, 24);
			this.labelPCTimeCaption.TabIndex = 7;
			this.labelPCTimeCaption.Text = "PC time:";
			// 
			// labelPCTime
			// 
			this.labelPCTime.Location = new System.Drawing.Point(140, 52);
			this.labelPCTime.Name = "labelPCTime";
			this.labelPCTime.Size = new System.Drawing.Size(220, 24);
			this.labelPCTime.TabIndex = 8;
			this.labelPCTime.Text = "01/01/2000 00:00:00";
			// 
			// btnSetToPCTime
			// 
			this.btnSetToPCTime.Location = new System.Drawing.Point(140, 86);
			this.btnSetToPCTime.Name = "btnSetToPCTime";
			this.btnSetToPCTime.Size = new System.Drawing.Size(220, 30);
			this.btnSetToPCTime.TabIndex = 0;
			this.btnSetToPCTime.Text = "Set to &PC time";
			this.btnSetToPCTime.Click += new System.EventHandler(this.OnBtnSetToPCTime);
			// 
			// labelNewTime
			// 
			this.labelNewTime.Location = new System.Drawing.Point(16, 142);
			this.labelNewTime.Name = "labelNewTime";
			this.labelNewTime.Size = new System.Drawing.Size(120, 24);
			this.labelNewTime.TabIndex = 9;
			this.labelNewTime.Text = "&New time:";
			// 
			// dtpNewTime
			// 
			this.dtpNewTime.CustomFormat = "MM/dd/yyyy HH:mm:ss";
			this.dtpNewTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNewTime.Location = new System.Drawing.Point(140, 138);
			this.dtpNewTime.Name = "dtpNewTime";
			this.dtpNewTime.Size = new System.Drawing.Size(220, 26);
			this.dtpNewTime.TabIndex = 1;
			// 
			// btnSetToThisTime
			// 
			this.btnSetToThisTime.Location = new System.Drawing.Point(140, 174);
			this.btnSetToThisTime.Name = "btnSetToThisTime";
			this.btnSetToThisTime.Size = new System.Drawing.Size(220, 30);
			this.btnSetToThisTime.TabIndex = 2;
			this.btnSetToThisTime.Text = "Set to &this time";
			this.btnSetToThisTime.Click += new System.EventHandler(this.OnBtnSetToThisTime);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(143, 228);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 28);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			// 
			// timerClock
			// 
			this.timerClock.Interval = 1000;
			this.timerClock.Tick += new System.EventHandler(this.OnTimerClockTick);
			// 
			// SetTimeDlg
			// 
			this.AcceptButton = this.btnSetToThisTime;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(376, 276);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSetToThisTime);
			this.Controls.Add(this.dtpNewTime);
			this.Controls.Add(this.labelNewTime);
			this.Controls.Add(this.btnSetToPCTime);
			this.Controls.Add(this.labelPCTime);
			this.Controls.Add(this.labelPCTimeCaption);
			this.Controls.Add(this.labelDeviceTime);
			this.Controls.Add(this.labelDeviceTimeCaption);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetTimeDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Device Time";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.ResumeLayout(false);

		}
		#endregion

		private static DateTime TruncateToSeconds(DateTime time)
		{
			// With 10,000,000 ticks per second, 12:00:00.750 loses 7,500,000 ticks and becomes
			// 12:00:00.000. Keeping Kind means a local time stays local.
			return new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerSecond, time.Kind);
		}

		/// <summary>
		/// Shows the PC's time and the device's, the latter as the PC's time less the difference
		/// kept in the status.
		/// </summary>
		private void UpdateClocks()
		{
			DateTime now = DateTime.Now;
			Status status = sdrCore.Status;

			labelPCTime.Text = now.ToString(TimeFormat);
			// TimeNotSet wins over the difference. Otherwise, with a TimeDelta of 90 seconds and a
			// PC time of 10:00:00, the device shows 09:58:30.
			if (status.TimeNotSet)
				labelDeviceTime.Text = "Time not set";
			else
				labelDeviceTime.Text = (now - status.TimeDelta).ToString(TimeFormat);
		}

		/// <summary>
		/// Sends time to the device; closes with OK when it is taken.
		/// </summary>
		private void SetDeviceTime(DateTime time)
		{
			bool ok;

			Cursor.Current = Cursors.WaitCursor;
			// Blocks the UI thread until the device answers, which is why the wait cursor is
			// shown.
			ok = sdrCore.SetTime(time);
			Cursor.Current = Cursors.Default;

			if (ok)
			{
				// Setting DialogResult on a modal form closes it and returns OK to the caller.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				MessageBox.Show("Failed setting the device's time. Please check comm settings and connections.",
					"SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);
			}
		}

		#region Event Handling

		private void OnTimerClockTick(object sender, System.EventArgs e)
		{
			UpdateClocks();
		}

		private void OnBtnSetToPCTime(object sender, System.EventArgs e)
		{
			// Sends the time at the moment of the click, not the text last shown in the label.
			SetDeviceTime(DateTime.Now);
		}

		private void OnBtnSetToThisTime(object sender, System.EventArgs e)
		{
			SetDeviceTime(dtpNewTime.Value);
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			// Stops the ticks once the form is closed, so UpdateClocks no longer updates its
			// labels.
			timerClock.Stop();
		}
		#endregion
	}
}

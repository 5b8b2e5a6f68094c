/*
 * Shows a small modal dialog that asks for a current reading and passes it to sdrCore.Calibrate
 * for sensor 1 or another sensor. The constructor shows the starting value, rounded to the
 * configured number of digits, and chooses the prompt text from the device type. The dialog closes
 * with OK only when Calibrate returns true. A value that cannot be parsed, or an exception from
 * Calibrate, is reported and the dialog stays open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	public class SetStageDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Any value other than 1 selects the second-sensor wording and is passed unchanged to
        /// Calibrate.
        /// </summary>
        private int sensorToCalibrate = 1;
		private System.Windows.Forms.TextBox textCurrentStage;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label label1;
		private SDRCore sdrCore;

		public SetStageDlg(SDRCore sdrCore, double initialValue, int sensorToCalibrate)
		{
			InitializeComponent();

            this.sensorToCalibrate = sensorToCalibrate;
			this.sdrCore = sdrCore;

			//---prime the pump
			string format = "F" + sdrCore.Setup.StageRightDigits.ToString("00");
			textCurrentStage.Text = initialValue.ToString(format);

            // The prompt and button text depend on the device type and sensor. Any type other than
            // Stage or ADTS asks for the distance to the water.
            switch (sdrCore.Status.DeviceType)
			{
				case EDeviceTypes.Stage:
					if (sensorToCalibrate==1)
					{
						label1.Text = "Enter current stage value:";
						btnOk.Text = "&Set Stage";
					}
					else
					{
						label1.Text = "Enter current stage2 value:";
						btnOk.Text = "&Set Stage2";
					}
					break;

				case EDeviceTypes.ADTS:
					if (sensorToCalibrate == 1)
					{
						label1.Text = "Enter current ditch level:";
						btnOk.Text = "&Set Level";
					}
					else
					{
						label1.Text = "Enter current canal level:";
						btnOk.Text = "&Set Level";
					}
					break;

				default:
					label1.Text = "Enter distance to water:";
					btnOk.Text = "&Calibrate";
					break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SetStageDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.textCurrentStage = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(214, 28);
            this.label1.TabIndex = 3;
            this.label1.Text = "Enter current stage value:";
            // 
            // textCurrentStage
            // 
            this.textCurrentStage.Location = new System.Drawing.Point(72, 96);
            this.textCurrentStage.Name = "textCurrentStage";
            this.textCurrentStage.TabIndex = 2;
            this.textCurrentStage.Text = "42.42";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(70, 156);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 28);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "&Set Stage";
            this.btnOk.Click += new System.EventHandler(this.OnBtnOk);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(70, 192);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 28);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnBtnCancel);
            // 
            // SetStageDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(244, 266);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.textCurrentStage);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetStageDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibrate";
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handling

		private void OnBtnOk(object sender, System.EventArgs e)
		{
			bool ok = false;

			try
			{
				ok = sdrCore.Calibrate(Convert.ToDouble(textCurrentStage.Text), sensorToCalibrate);
			}
			catch(Exception ex)
			{
				MessageBox.Show("An error occurred converting your entry to a stage value: " + ex.ToString(), "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				ok = false;
			}

			// When ok is false, DialogResult is not set, so the user can correct the entry and try
			// again.
			if (ok)
			{
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		private void OnBtnCancel(object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
		#endregion
	}
}

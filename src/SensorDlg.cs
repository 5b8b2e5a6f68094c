/*
 * Runs a modal dialog that edits the settings of one of two sensors kept in the SDRCore setup. The
 * constructor records which sensor is being edited and its stored type. SetContent must be called
 * before the dialog is shown: it builds the sensor type list from the device's options and loads
 * the stored values. Changing the sensor type or the wheel size re-runs the enable logic, so only
 * the fields for the chosen type can be edited, and Validating handlers keep focus in a box until
 * its entry is in range. After the dialog closes, the caller uses Changed to learn whether the
 * controls differ from the stored setup, since the dialog itself writes nothing back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	public class SensorDlg : System.Windows.Forms.Form
	{
		private SDRCore sdrCore;
		/// <summary>
		/// A value of 1 selects the first set of Setup properties; any other value selects the
		/// second, or *2, set.
		/// </summary>
		private int sensor;
		/// <summary>
		/// Starts as the stored type and is overwritten by EnableDisableFields each time the
		/// selection changes, so Changed can detect a new type.
		/// </summary>
		private ESensorTypes currentType;

		private System.Windows.Forms.Button btnOk;
		
		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ComboBox cbSensorType;
		private System.Windows.Forms.Label labelSensorType;
		public System.Windows.Forms.TextBox textAveragingTime;
		private System.Windows.Forms.Label labelAveragingTime;
		public System.Windows.Forms.ComboBox cbWheelSize;
		public System.Windows.Forms.ComboBox cbRotation;
		private System.Windows.Forms.Label labelWheelSize;
		private System.Windows.Forms.Label labelRotation;
		public System.Windows.Forms.TextBox textOffset;
		public System.Windows.Forms.TextBox textSlope;
		public System.Windows.Forms.TextBox textWarmup;
		private System.Windows.Forms.Label labelOffset;
		private System.Windows.Forms.Label labelSlope;
		private System.Windows.Forms.Label labelWarmup;
		public System.Windows.Forms.TextBox textSDIParam;
		private System.Windows.Forms.Label labelSDIParam;
		public System.Windows.Forms.TextBox textSDICommand;
		public System.Windows.Forms.TextBox textSDIAddress;
		private System.Windows.Forms.Label labelSDICommand;
		private System.Windows.Forms.Label labelSDIAddress;
		private System.Windows.Forms.GroupBox gbShaftEncoder;
		private System.Windows.Forms.GroupBox gbAnalogSensor;
		private System.Windows.Forms.GroupBox gbSDISensor;
		public TextBox textWheelCircumference;
		private Label labelWheelCircumference;
		private ToolTip tt;


		public SensorDlg(SDRCore core, int sensor)
		{
			this.sdrCore = core;
			this.sensor = sensor;
			
			if ( sensor == 1 )
				this.currentType = sdrCore.Setup.SensorType;
			else
				this.currentType = sdrCore.Setup.SensorType2;

			// Fills the combo boxes with their full default lists; SetContent later replaces the
			// sensor type list with one that matches the device.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorDlg));
			this.btnOk = new System.Windows.Forms.Button();
			this.cbSensorType = new System.Windows.Forms.ComboBox();
			this.labelSensorType = new System.Windows.Forms.Label();
			this.textAveragingTime = new System.Windows.Forms.TextBox();
			this.labelAveragingTime = new System.Windows.Forms.Label();
			this.gbShaftEncoder = new System.Windows.Forms.GroupBox();
			this.cbWheelSize = new System.Windows.Forms.ComboBox();
			this.cbRotation = new System.Windows.Forms.ComboBox();
			this.labelWheelSize = new System.Windows.Forms.Label();
			this.labelRotation = new System.Windows.Forms.Label();
			this.gbAnalogSensor = new System.Windows.Forms.GroupBox();
			this.textOffset = new System.Windows.Forms.TextBox();
			this.textSlope = new System.Windows.Forms.TextBox();
			this.textWarmup = new System.Windows.Forms.TextBox();
			this.labelOffset = new System.Windows.Forms.Label();
			this.labelSlope = new System.Windows.Forms.Label();
			this.labelWarmup = new System.Windows.Forms.Label();
			this.gbSDISensor = new System.Windows.Forms.GroupBox();
			this.textSDIParam = new System.Windows.Forms.TextBox();
			this.labelSDIParam = new System.Windows.Forms.Label();
			this.textSDICommand = new System.Windows.Forms.TextBox();
			this.textSDIAddress = new System.Windows.Forms.TextBox();
			this.labelSDICommand = new System.Windows.Forms.Label();
			this.labelSDIAddress = new System.Windows.Forms.Label();
			this.tt = new System.Windows.Forms.ToolTip(this.components);
			this.textWheelCircumference = new System.Windows.Forms.TextBox();
			this.labelWheelCircumference = new System.Windows.Forms.Label();
			this.gbShaftEncoder.SuspendLayout();
			this.gbAnalogSensor.SuspendLayout();
			this.gbSDISensor.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(245, 490);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 28);
			this.btnOk.TabIndex = 11;
			this.btnOk.Text = "Close";
			// 
			// cbSensorType
			// 
			this.cbSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSensorType.Items.AddRange(new object[] {
            "Shaft Encoder",
            "Analog A 5V",
            "Analog 4-20ma",
            "Analog Diff C",
            "Analog B 0-5V",
            "Analog Diff D",
            "Analog Diff E",
            "SDI-12"});
			this.cbSensorType.Location = new System.Drawing.Point(180, 4);
			this.cbSensorType.Name = "cbSensorType";
			this.cbSensorType.Size = new System.Drawing.Size(120, 26);
			this.cbSensorType.TabIndex = 1;
			this.tt.SetToolTip(this.cbSensorType, "The type of sensor to measure. ");
			this.cbSensorType.SelectedIndexChanged += new System.EventHandler(this.OnChangeSensorType);
			// 
			// labelSensorType
			// 
			this.labelSensorType.Location = new System.Drawing.Point(32, 8);
			this.labelSensorType.Name = "labelSensorType";
			this.labelSensorType.Size = new System.Drawing.Size(144, 24);
			this.labelSensorType.TabIndex = 75;
			this.labelSensorType.Text = "Sensor type:";
			this.labelSensorType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textAveragingTime
			// 
			this.textAveragingTime.Location = new System.Drawing.Point(180, 36);
			this.textAveragingTime.MaxLength = 3;
			this.textAveragingTime.Name = "textAveragingTime";
			this.textAveragingTime.Size = new System.Drawing.Size(120, 24);
			this.textAveragingTime.TabIndex = 2;
			this.tt.SetToolTip(this.textAveragingTime, "When non-zero, samples taken over the specified number of seconds will be averaged" +
        " to determine a single measurement result. ");
			this.textAveragingTime.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateAveragingTime);
			// 
			// labelAveragingTime
			// 
			this.labelAveragingTime.Location = new System.Drawing.Point(32, 38);
			this.labelAveragingTime.Name = "labelAveragingTime";
			this.labelAveragingTime.Size = new System.Drawing.Size(144, 24);
			this.labelAveragingTime.TabIndex = 89;
			this.labelAveragingTime.Text = "Averaging time (s):";
			this.labelAveragingTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gbShaftEncoder
			// 
			this.gbShaftEncoder.Controls.Add(this.textWheelCircumference);
			this.gbShaftEncoder.Controls.Add(this.labelWheelCircumference);
			this.gbShaftEncoder.Controls.Add(this.cbWheelSize);
			this.gbShaftEncoder.Controls.Add(this.cbRotation);
			this.gbShaftEncoder.Controls.Add(this.labelWheelSize);
			this.gbShaftEncoder.Controls.Add(this.labelRotation);
			this.gbShaftEncoder.Location = new System.Drawing.Point(12, 76);
			this.gbShaftEncoder.Name = "gbShaftEncoder";
			this.gbShaftEncoder.Size = new System.Drawing.Size(308, 132);
			this.gbShaftEncoder.TabIndex = 90;
			this.gbShaftEncoder.TabStop = false;
			this.gbShaftEncoder.Text = "Shaft Encoder";
			// 
			// cbWheelSize
			// 
			this.cbWheelSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbWheelSize.Items.AddRange(new object[] {
            "18  inches",
            "12  inches",
            "375 mm",
            "Custom inches",
            "Custom mm"});
			this.cbWheelSize.Location = new System.Drawing.Point(170, 58);
			this.cbWheelSize.Name = "cbWheelSize";
			this.cbWheelSize.Size = new System.Drawing.Size(120, 26);
			this.cbWheelSize.TabIndex = 4;
			this.tt.SetToolTip(this.cbWheelSize, "Size of the shaft encoder wheel.");
			this.cbWheelSize.SelectedIndexChanged += new System.EventHandler(this.OnChangeWheelSize);
			// 
			// cbRotation
			// 
			this.cbRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRotation.Items.AddRange(new object[] {
            "Clockwise",
            "CounterCW"});
			this.cbRotation.Location = new System.Drawing.Point(170, 25);
			this.cbRotation.Name = "cbRotation";
			this.cbRotation.Size = new System.Drawing.Size(120, 26);
			this.cbRotation.TabIndex = 3;
			this.tt.SetToolTip(this.cbRotation, "Rotation direction of the shaft encoder that results in positive values.");
			// 
			// labelWheelSize
			// 
			this.labelWheelSize.Location = new System.Drawing.Point(22, 62);
			this.labelWheelSize.Name = "labelWheelSize";
			this.labelWheelSize.Size = new System.Drawing.Size(144, 24);
			this.labelWheelSize.TabIndex = 76;
			this.labelWheelSize.Text = "Wheel size:";
			this.labelWheelSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelRotation
			// 
			this.labelRotation.Location = new System.Drawing.Point(22, 29);
			this.labelRotation.Name = "labelRotation";
			this.labelRotation.Size = new System.Drawing.Size(144, 24);
			this.labelRotation.TabIndex = 77;
			this.labelRotation.Text = "Rotation:";
			this.labelRotation.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gbAnalogSensor
			// 
			this.gbAnalogSensor.Controls.Add(this.textOffset);
			this.gbAnalogSensor.Controls.Add(this.textSlope);
			this.gbAnalogSensor.Controls.Add(this.textWarmup);
			this.gbAnalogSensor.Controls.Add(this.labelOffset);
			this.gbAnalogSensor.Controls.Add(this.labelSlope);
			this.gbAnalogSensor.Controls.Add(this.labelWarmup);
			this.gbAnalogSensor.Location = new System.Drawing.Point(12, 214);
			this.gbAnalogSensor.Name = "gbAnalogSensor";
			this.gbAnalogSensor.Size = new System.Drawing.Size(308, 132);
			this.gbAnalogSensor.TabIndex = 91;
			this.gbAnalogSensor.TabStop = false;
			this.gbAnalogSensor.Text = "Analog Sensor";
			// 
			// textOffset
			// 
			this.textOffset.Location = new System.Drawing.Point(170, 91);
			this.textOffset.Name = "textOffset";
			this.textOffset.Size = new System.Drawing.Size(120, 24);
			this.textOffset.TabIndex = 7;
			this.tt.SetToolTip(this.textOffset, "The offset applied to raw analog measurements.");
			// 
			// textSlope
			// 
			this.textSlope.Location = new System.Drawing.Point(170, 59);
			this.textSlope.Name = "textSlope";
			this.textSlope.Size = new System.Drawing.Size(120, 24);
			this.textSlope.TabIndex = 6;
			this.tt.SetToolTip(this.textSlope, "The slope applied to raw analog measurements.");
			// 
			// textWarmup
			// 
			this.textWarmup.Location = new System.Drawing.Point(170, 27);
			this.textWarmup.Name = "textWarmup";
			this.textWarmup.Size = new System.Drawing.Size(120, 24);
			this.textWarmup.TabIndex = 5;
			this.tt.SetToolTip(this.textWarmup, "Determines how long in milliseconds to power the analog sensor prior to making a " +
        "measurement.");
			this.textWarmup.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositiveOrZero);
			// 
			// labelOffset
			// 
			this.labelOffset.Location = new System.Drawing.Point(14, 91);
			this.labelOffset.Name = "labelOffset";
			this.labelOffset.Size = new System.Drawing.Size(152, 24);
			this.labelOffset.TabIndex = 87;
			this.labelOffset.Text = "Offset:";
			this.labelOffset.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelSlope
			// 
			this.labelSlope.Location = new System.Drawing.Point(14, 59);
			this.labelSlope.Name = "labelSlope";
			this.labelSlope.Size = new System.Drawing.Size(152, 24);
			this.labelSlope.TabIndex = 85;
			this.labelSlope.Text = "Slope:";
			this.labelSlope.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelWarmup
			// 
			this.labelWarmup.Location = new System.Drawing.Point(14, 27);
			this.labelWarmup.Name = "labelWarmup";
			this.labelWarmup.Size = new System.Drawing.Size(152, 24);
			this.labelWarmup.TabIndex = 83;
			this.labelWarmup.Text = "Warmup (ms):";
			this.labelWarmup.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gbSDISensor
			// 
			this.gbSDISensor.Controls.Add(this.textSDIParam);
			this.gbSDISensor.Controls.Add(this.labelSDIParam);
			this.gbSDISensor.Controls.Add(this.textSDICommand);
			this.gbSDISensor.Controls.Add(this.textSDIAddress);
			this.gbSDISensor.Controls.Add(this.labelSDICommand);
			this.gbSDISensor.Controls.Add(this.labelSDIAddress);
			this.gbSDISensor.Location = new System.Drawing.Point(12, 352);
			this.gbSDISensor.Name = "gbSDISensor";
			this.gbSDISensor.Size = new System.Drawing.Size(308, 132);
			this.gbSDISensor.TabIndex = 92;
			this.gbSDISensor.TabStop = false;
			this.gbSDISensor.Text = "SDI Sensor";
			// 
			// textSDIParam
			// 
			this.textSDIParam.Location = new System.Drawing.Point(170, 91);
			this.textSDIParam.MaxLength = 2;
			this.textSDIParam.Name = "textSDIParam";
			this.textSDIParam.Size = new System.Drawing.Size(120, 24);
			this.textSDIParam.TabIndex = 10;
			this.tt.SetToolTip(this.textSDIParam, "This designates which parameter returned by the SDI sensor should be used.");
			this.textSDIParam.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateSDIParam);
			// 
			// labelSDIParam
			// 
			this.labelSDIParam.Location = new System.Drawing.Point(22, 91);
			this.labelSDIParam.Name = "labelSDIParam";
			this.labelSDIParam.Size = new System.Drawing.Size(144, 24);
			this.labelSDIParam.TabIndex = 13;
			this.labelSDIParam.Text = "SDI-12 Parameter:";
			this.labelSDIParam.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textSDICommand
			// 
			this.textSDICommand.Location = new System.Drawing.Point(170, 59);
			this.textSDICommand.MaxLength = 7;
			this.textSDICommand.Name = "textSDICommand";
			this.textSDICommand.Size = new System.Drawing.Size(120, 24);
			this.textSDICommand.TabIndex = 9;
			this.tt.SetToolTip(this.textSDICommand, "SDI-12 command to use when measuring the SDI sensor.");
			// 
			// textSDIAddress
			// 
			this.textSDIAddress.Location = new System.Drawing.Point(170, 27);
			this.textSDIAddress.MaxLength = 1;
			this.textSDIAddress.Name = "textSDIAddress";
			this.textSDIAddress.Size = new System.Drawing.Size(120, 24);
			this.textSDIAddress.TabIndex = 8;
			this.tt.SetToolTip(this.textSDIAddress, "SDI address of SDI sensor to measure.");
			// 
			// labelSDICommand
			// 
			this.labelSDICommand.Location = new System.Drawing.Point(22, 59);
			this.labelSDICommand.Name = "labelSDICommand";
			this.labelSDICommand.Size = new System.Drawing.Size(144, 24);
			this.labelSDICommand.TabIndex = 14;
			this.labelSDICommand.Text = "SDI-12 Command:";
			this.labelSDICommand.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// labelSDIAddress
			// 
			this.labelSDIAddress.Location = new System.Drawing.Point(22, 27);
			this.labelSDIAddress.Name = "labelSDIAddress";
			this.labelSDIAddress.Size = new System.Drawing.Size(144, 24);
			this.labelSDIAddress.TabIndex = 15;
			this.labelSDIAddress.Text = "SDI-12 Address:";
			this.labelSDIAddress.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// textWheelCircumference
			// 
			this.textWheelCircumference.Location = new System.Drawing.Point(170, 91);
			this.textWheelCircumference.Name = "textWheelCircumference";
			this.textWheelCircumference.Size = new System.Drawing.Size(120, 24);
			this.textWheelCircumference.TabIndex = 84;
			this.tt.SetToolTip(this.textWheelCircumference, "Custom wheel circumference");
			// 
			// labelWheelCircumference
			// 
			this.labelWheelCircumference.Location = new System.Drawing.Point(3, 91);
			this.labelWheelCircumference.Name = "labelWheelCircumference";
			this.labelWheelCircumference.Size = new System.Drawing.Size(163, 24);
			this.labelWheelCircumference.TabIndex = 85;
			this.labelWheelCircumference.Text = "Wheel Circumference:";
			this.labelWheelCircumference.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// SensorDlg
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.ClientSize = new System.Drawing.Size(332, 524);
			this.ControlBox = false;
			this.Controls.Add(this.gbSDISensor);
			this.Controls.Add(this.gbAnalogSensor);
			this.Controls.Add(this.gbShaftEncoder);
			this.Controls.Add(this.textAveragingTime);
			this.Controls.Add(this.labelAveragingTime);
			this.Controls.Add(this.cbSensorType);
			this.Controls.Add(this.labelSensorType);
			this.Controls.Add(this.btnOk);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SensorDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configure Sensor";
			this.gbShaftEncoder.ResumeLayout(false);
			this.gbShaftEncoder.PerformLayout();
			this.gbAnalogSensor.ResumeLayout(false);
			this.gbAnalogSensor.PerformLayout();
			this.gbSDISensor.ResumeLayout(false);
			this.gbSDISensor.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();


		}
		#endregion

		/// <summary>
		/// List positions stand for enum values, so SelectedIndex is cast to and from ESensorTypes.
		/// This holds because Shaft Encoder is always at index 0 and the analog entries, when
		/// present, fill indexes 1 to 6.
		/// </summary>
		public void SetContent()
		{
			bool analogOption = false;
			bool sdiOption = false;
			if ( this.sdrCore.Status.AnalogOption )
				analogOption = true;
			// Setup version 32 and later offers SDI-12; older versions show only the entries
			// allowed by the analog option.
			if ( this.sdrCore.Setup.Version >= 32 )
				sdiOption = true;

			// Load sensor types. 
			this.cbSensorType.Items.Clear();
			this.cbSensorType.Items.Add("Shaft Encoder");
			if ( analogOption )
			{
				this.cbSensorType.Items.Add("Analog A 5V");
				this.cbSensorType.Items.Add("Analog 4-20ma");
				this.cbSensorType.Items.Add("Analog Diff C");
				this.cbSensorType.Items.Add("Analog B 0-5V");
				this.cbSensorType.Items.Add("Analog Diff D");
				this.cbSensorType.Items.Add("Analog Diff E");
			}

			// Without the analog option, SDI-12 lands at index 1 (for example [Shaft Encoder,
			// SDI-12]), so a stored SDI-12 type is selected as index 1 below because its enum
			// value would point past the end of this short list.
			if ( sdiOption )
				this.cbSensorType.Items.Add("SDI-12");

			// Select the current sensor type. 
			if ( this.sensor == 1 )
				if ((  sdrCore.Setup.SensorType == ESensorTypes.Analog_Sdi_12 ) && ! analogOption )
					this.cbSensorType.SelectedIndex = 1;
				else
					this.cbSensorType.SelectedIndex = (int)sdrCore.Setup.SensorType;
			else
				if ((  sdrCore.Setup.SensorType2 == ESensorTypes.Analog_Sdi_12 ) && ! analogOption )
					this.cbSensorType.SelectedIndex = 1;
				else
					this.cbSensorType.SelectedIndex = (int)sdrCore.Setup.SensorType2;

			// Enable or disable the sensor type combo box. 
			if ( analogOption || sdiOption )
				this.cbSensorType.Enabled = true;
			else
				this.cbSensorType.Enabled = false;

			// Runs the field logic explicitly, so the enabled state and currentType are correct
			// even if setting SelectedIndex raised no change event.
			this.EnableDisableFields();

			// Load remaining sensor data. 
			if ( this.sensor == 1 )
			{
				this.textAveragingTime.Text = this.sdrCore.Setup.SensorAveragingTime.ToString();
				// Selects the rotation item whose text equals the enum's name, so the enum names
				// must match the list entries.
				this.cbRotation.Text = this.sdrCore.Setup.RotationDirection.ToString();
				// Setting SelectedIndex raises OnChangeWheelSize, which enables the circumference
				// box for custom sizes while the wheel size list is enabled.
				this.cbWheelSize.SelectedIndex = (int)this.sdrCore.Setup.WheelSize;
				this.textWheelCircumference.Text = this.sdrCore.Setup.WheelCircumference1.ToString();
				this.textWarmup.Text = this.sdrCore.Setup.AnalogWarmup.ToString();
				this.textSlope.Text = this.sdrCore.Setup.Slope.ToString();
				this.textOffset.Text = this.sdrCore.Setup.Offset.ToString();
				this.textSDIAddress.Text = this.sdrCore.Setup.SDISensorAddress.ToString();
				this.textSDICommand.Text = this.sdrCore.Setup.SDISensorCommand;
				this.textSDIParam.Text = this.sdrCore.Setup.SDISensorParam.ToString();
			}
			else
			{
				this.textAveragingTime.Text = this.sdrCore.Setup.SensorAveragingTime2.ToString();
				this.cbRotation.Text = this.sdrCore.Setup.RotationDirection2.ToString();
				// Mirrors the first-sensor branch, reading the *2 properties instead.
				this.cbWheelSize.SelectedIndex = (int)this.sdrCore.Setup.WheelSize2;
				this.textWheelCircumference.Text = this.sdrCore.Setup.WheelCircumference2.ToString();
				this.textWarmup.Text = this.sdrCore.Setup.AnalogWarmup2.ToString();
				this.textSlope.Text = this.sdrCore.Setup.Slope2.ToString();
				this.textOffset.Text = this.sdrCore.Setup.Offset2.ToString();
				this.textSDIAddress.Text = this.sdrCore.Setup.SDISensorAddress2.ToString();
				this.textSDICommand.Text = this.sdrCore.Setup.SDISensorCommand2;
				this.textSDIParam.Text = this.sdrCore.Setup.SDISensorParam2.ToString();
			}
		
		}

		/// <summary>
		/// Returns true as soon as any control differs from the stored value for this sensor.
		/// Rotation and wheel size are compared by list index, the SDI address by its string form,
		/// and numbers after parsing, so a slope of "1.50" equals a stored 1.5 and counts as
		/// unchanged.
		/// </summary>
		public bool Changed()
		{
			bool results = false;

			// Any text that fails to parse, such as an empty box, lands in the catch and is
			// reported as a change.
			try
			{
				if ( this.sensor == 1 )
				{
					if  (this.currentType != sdrCore.Setup.SensorType ||
						 System.Convert.ToInt32(textAveragingTime.Text) != sdrCore.Setup.SensorAveragingTime ||
						 cbRotation.SelectedIndex != (int)sdrCore.Setup.RotationDirection ||
						 cbWheelSize.SelectedIndex != (int)sdrCore.Setup.WheelSize ||
						 Convert.ToSingle(textWheelCircumference.Text) != sdrCore.Setup.WheelCircumference1 ||
						 System.Convert.ToInt32(textWarmup.Text) != sdrCore.Setup.AnalogWarmup ||
						 System.Convert.ToSingle(textSlope.Text) != sdrCore.Setup.Slope ||
						 System.Convert.ToSingle(textOffset.Text) != sdrCore.Setup.Offset ||
						 textSDIAddress.Text != sdrCore.Setup.SDISensorAddress.ToString() ||
						 textSDICommand.Text != sdrCore.Setup.SDISensorCommand ||
						 System.Convert.ToInt32(textSDIParam.Text) != sdrCore.Setup.SDISensorParam )
					{						
						results = true;
					}
				}
				else
				{
					if  (this.currentType != sdrCore.Setup.SensorType2 ||
						System.Convert.ToInt32(textAveragingTime.Text) != sdrCore.Setup.SensorAveragingTime2 ||
						cbRotation.SelectedIndex != (int)sdrCore.Setup.RotationDirection2 ||
						cbWheelSize.SelectedIndex != (int)sdrCore.Setup.WheelSize2 ||
						 Convert.ToSingle(textWheelCircumference.Text) != sdrCore.Setup.WheelCircumference2 ||
						System.Convert.ToInt32(textWarmup.Text) != sdrCore.Setup.AnalogWarmup2 ||
						System.Convert.ToSingle(textSlope.Text) != sdrCore.Setup.Slope2 ||
						System.Convert.ToSingle(textOffset.Text) != sdrCore.Setup.Offset2 ||
						textSDIAddress.Text != sdrCore.Setup.SDISensorAddress2.ToString() ||
						textSDICommand.Text != sdrCore.Setup.SDISensorCommand2 ||
						System.Convert.ToInt32(textSDIParam.Text) != sdrCore.Setup.SDISensorParam2 )
					{
						results = true;
					}
				}
			}
			catch { results = true; }


			return results;
		}

		/// <summary>
		/// Chooses by the combo text rather than by index because the list's length varies with the
		/// device. It then rebuilds the wheel size list to match the setup version, so it must run
		/// again whenever the sensor type changes.
		/// </summary>
		private void EnableDisableFields()
		{
			if ( cbSensorType.Text == "Shaft Encoder" )
			{
				currentType = ESensorTypes.Shaft_Encoder;
				this.cbRotation.Enabled = true;
				this.cbWheelSize.Enabled = true;
				// The two custom sizes, the last in the list, are the only ones that need a typed
				// circumference.
				this.textWheelCircumference.Enabled = this.cbWheelSize.SelectedIndex >= (int)EWheelSizes.CustomInches;
				this.textSlope.Enabled = false;
				this.textOffset.Enabled = false;
				this.textWarmup.Enabled = false;
				this.textSDIAddress.Enabled = false;
				this.textSDICommand.Enabled = false;
				this.textSDIParam.Enabled = false;
			}
			else if ( this.cbSensorType.Text == "SDI-12" )
			{
				currentType = ESensorTypes.Analog_Sdi_12;
				this.cbRotation.Enabled = false;
				this.cbWheelSize.Enabled = false;
				this.textWheelCircumference.Enabled = false;
				this.textSlope.Enabled = false;
				this.textOffset.Enabled = false;
				this.textWarmup.Enabled = false;
				this.textSDIAddress.Enabled = true;
				this.textSDICommand.Enabled = true;
				this.textSDIParam.Enabled = true;
			}
			else
			{
				// Only analog entries reach this branch, and their indexes 1 to 6 match their enum
				// values.
				currentType = (ESensorTypes)cbSensorType.SelectedIndex;
				cbRotation.Enabled = false;
				this.textWheelCircumference.Enabled = false;
				cbWheelSize.Enabled = false;
				textSlope.Enabled = true;
				textOffset.Enabled = true;
				textWarmup.Enabled = true;
				this.textSDIAddress.Enabled = false;
				this.textSDICommand.Enabled = false;
				this.textSDIParam.Enabled = false;
			}

			// Averaging time is only supported from version 32 on. 
			this.textAveragingTime.Enabled = ( this.sdrCore.Setup.Version >= 32 );

			// Make sure the wheel size is correct 
			int wheelSize = this.cbWheelSize.SelectedIndex;
			// Version 36 and later adds the two custom sizes. Clearing the list drops the
			// selection, so the saved index is restored afterwards, and setting it raises
			// OnChangeWheelSize.
			if (this.sdrCore.Setup.Version >= 36)
			{
				this.cbWheelSize.Items.Clear();
				this.cbWheelSize.Items.AddRange(new object[] {
					"18  inches",
					"12  inches",
					"375 mm",
					"Custom inches",
					"Custom mm"});
				// A saved index that is not in the new list leaves no selection; for example,
				// Custom mm (4) on a version 35 list of three items stays unselected.
				if ( wheelSize < this.cbWheelSize.Items.Count )
					this.cbWheelSize.SelectedIndex = wheelSize;
				// As in OnChangeWheelSize, the wheel combo must be enabled too, so non-encoder
				// types keep the box off.
				this.textWheelCircumference.Enabled = this.cbWheelSize.Enabled && this.cbWheelSize.SelectedIndex >= (int)EWheelSizes.CustomInches;

			}
			else
			{
				this.cbWheelSize.Items.Clear();
				this.cbWheelSize.Items.AddRange(new object[] {
					"18  inches",
					"12  inches",
					"375 mm"});
				if ( wheelSize < this.cbWheelSize.Items.Count )
					this.cbWheelSize.SelectedIndex = wheelSize;
				// Lists older than version 36 have no custom size, so the circumference box is
				// never enabled.
				this.textWheelCircumference.Enabled = false;
			}
		}

		private void OnChangeSensorType(object sender, System.EventArgs e)
		{
			this.EnableDisableFields();
		}

		/// <summary>
		/// Accepts the literal "Disconnected"; any other text must be an integer from 1 to 20. If
		/// parsing fails, val stays -1, so the range check also sets Cancel and the single warning
		/// is shown.
		/// </summary>
		private void ValidateSDIParam(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int val = -1;
			e.Cancel = false;

			if ( this.textSDIParam.Text == "Disconnected" )
				return;

			// Make sure it is a number. 
			try { val = System.Convert.ToInt32(this.textSDIParam.Text); }
			catch { e.Cancel = true; }

			// Make sure in range. 
			if ( val < 1 || val > 20 )
				e.Cancel = true;
	
			if ( e.Cancel )
				MessageBox.Show("SDI Parameter must be between 1 and 20, inclusive. ", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		/// <summary>
		/// The allowed range depends on the device type: GP156 accepts 0 to 15 and any other device
		/// accepts 0 to 900. Text that fails to parse leaves val at -1, which is out of range in
		/// both cases, so the warning is shown.
		/// </summary>
		private void ValidateAveragingTime(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int val = -1;
			e.Cancel = false;

			if ( this.textAveragingTime.Text == "Disconnected" )
				return;

			// Make sure it is a number. 
			try { val = System.Convert.ToInt32(this.textAveragingTime.Text); }
			catch { e.Cancel = true; }

			// Make sure in range. 
			if ( this.sdrCore.Status.DeviceType == Garvevex.SDRComm.EDeviceTypes.GP156 )
			{
				if ( val < 0 || val > 15 ) 
				{
					e.Cancel = true;
					MessageBox.Show("Averaging time must be between 0 and 15, inclusive. ", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			else
				if ( val < 0 || val > 900 ) 
				{
					e.Cancel = true;
					MessageBox.Show("Averaging time must be between 0 and 900, inclusive. ", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
		}

		/// <summary>
		/// Shared handler that reads its text from the sender, so any TextBox can use it; it
		/// accepts any number of 0 or more, including fractions such as "2.5", as well as
		/// "Disconnected".
		/// </summary>
		private void ValidatePositiveOrZero(object sender, System.ComponentModel.CancelEventArgs e)
		{
			float val = -1;
			e.Cancel = false;
			TextBox tb = (TextBox)sender;

			if ( tb.Text == "Disconnected" )
				return;

			// Make sure it is a number. 
			try { val = System.Convert.ToSingle(tb.Text); }
			catch { e.Cancel = true; }

			// Make sure in range. 
			if ( val < 0 )
				e.Cancel = true;
		
			if ( e.Cancel )
				MessageBox.Show("Value must be greater than or equal to 0. ", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		/// <summary>
		/// For example, index 3 (Custom inches) enables the box only while the wheel combo is
		/// itself enabled, which happens only for a shaft encoder.
		/// </summary>
		private void OnChangeWheelSize(object sender, EventArgs e)
		{
			this.textWheelCircumference.Enabled = this.cbWheelSize.Enabled && this.cbWheelSize.SelectedIndex >= (int)EWheelSizes.CustomInches;
		}
	}
}

// Part of the SDR device stand-in: the device's state in memory and its answer to each command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Garvevex.SDRComm;

namespace Garvevex.SdrDevice
{
	public class Device
	{
		public const string FirmwareVersion = "02.10";
		/// <summary>
		/// Height of a stage device's sensor above the stage's zero.
		/// </summary>
		public const double SensorHeight = 10.0;

		private readonly int setupVersion;
		private readonly EDeviceTypes initialType;
		private readonly bool analogOption;
		private readonly DeviceLog log;

		private Setup setup;
		private TimeSpan clockOffset;
		private bool timeNotSet = true;
		private bool[] sensorNotSet = { true, true };
		private double[] calibration = { 0, 0 };
		private bool gateControl;
		private float gatePosition;
		private double volume;
		private DateTime lastAdvance;
		private List<float[]> ratingTable = new List<float[]>();
		private List<string> asserts = new List<string>();
		private EOperatingMode mode = EOperatingMode.OperationalMode;
		private byte[] upgradeImage;
		private string upgradeInfo = "";

		public Device(int setupVersion, EDeviceTypes type, bool analogOption)
		{
			this.setupVersion = setupVersion;
			this.initialType = type;
			this.analogOption = analogOption;
			ResetSetup();
			lastAdvance = Now;
			log = new DeviceLog(this);
		}

		public Setup Setup
		{
			get { return setup; }
		}

		/// <summary>
		/// The device's clock.
		/// </summary>
		public DateTime Now
		{
			get { return DateTime.Now + clockOffset; }
		}

		public bool Accelerated
		{
			get { return mode == EOperatingMode.AcceleratedMode; }
		}

		public double Volume
		{
			get { return volume; }
		}

		/// <summary>
		/// The level a sensor (1 or 2) reads at time t: a slow daily swing plus its calibration.
		/// </summary>
		public double StageAt(DateTime t, int sensor)
		{
			double hours = t.TimeOfDay.TotalHours + t.DayOfYear * 24;
			return calibration[sensor - 1] + 2.0 + 0.5 * Math.Sin(hours * Math.PI / 12) + (sensor - 1) * 0.3;
		}

		/// <summary>
		/// The discharge that the setup's equation gives at time t, or 0 when calculation is off.
		/// </summary>
		public double DischargeAt(DateTime t)
		{
			if (!setup.DischargeCalcEnabled)
				return 0;
			double h = Math.Max(0, StageAt(t, 1) + setup.GaugeHeightShift);
			switch (setup.DischargeEquation)
			{
				case EDischargeEquations.Parshall:
					double w = setup.ParshallFlumeWidth / 12.0;
					return 4 * w * Math.Pow(h, 1.522 * Math.Pow(w, 0.026));
				case EDischargeEquations.Weir:
					return setup.WeirCoefficient * Math.Pow(h, 1.5);
				case EDischargeEquations.LinearQ:
					return setup.DischargeCoefficientA * Math.Pow(h, setup.DischargeCoefficientB);
				case EDischargeEquations.Orifice:
					return setup.DischargeCoefficientC * setup.GateArea * (gatePosition / 100) * Math.Sqrt(2 * 32.2 * h);
				case EDischargeEquations.OpenChannel:
					return Interpolate(h);
			}
			return 0;
		}

		public float BatteryVoltageAt(DateTime t)
		{
			return (float)(12.6 - 0.1 * Math.Sin(t.TimeOfDay.TotalHours * Math.PI / 12));
		}

		/// <summary>
		/// A frame the device cannot handle: it records an assert and refuses.
		/// </summary>
		public byte[] Refuse(string why)
		{
			lock (this)
			{
				asserts.Add(string.Format("ASSERT {0}: {1:MM/dd/yyyy HH:mm:ss} {2}", asserts.Count + 1, Now, why));
				return null;
			}
		}

		/// <summary>
		/// The reply to one command, or null to refuse it.
		/// </summary>
		public byte[] Handle(byte command, byte[] payload)
		{
			lock (this)
			{
				try
				{
					Advance();
					byte[] reply = Answer((ECommands)command, payload);
					if (reply == null && !Enum.IsDefined(typeof(ECommands), command))
						return Refuse("Unknown command " + command);
					return reply;
				}
				catch (Exception e)
				{
					return Refuse("Malformed frame of command " + command + ": " + e.Message);
				}
			}
		}

		private byte[] Answer(ECommands command, byte[] payload)
		{
			byte[] ok = new byte[0];
			BinaryReader r = new BinaryReader(new MemoryStream(payload));
			switch (command)
			{
				case ECommands.Hello:
					return ok;
				case ECommands.GetVersion:
					return Encoding.ASCII.GetBytes("SDR Version " + FirmwareVersion + upgradeInfo);
				case ECommands.GetStatus:
					return GetStatus().ToBytes();
				case ECommands.GetSetup:
					return setup.ToBytes();
				case ECommands.SendSetup:
					Setup s = new Setup();
					s.FromBytes(payload);
					s.Version = setupVersion;
					setup = s;
					log.SetupSent();
					return ok;
				case ECommands.SetSetupToDefaults:
					ResetSetup();
					return ok;
				case ECommands.SetToFactoryDefaults:
					ResetSetup();
					mode = EOperatingMode.OperationalMode;
					log.Erase();
					return ok;
				case ECommands.ResetPassword:
					return ok;
				case ECommands.Calibrate:
					int sensor = r.ReadByte();
					double value = r.ReadDouble();
					if (sensor < 1 || sensor > 2)
						return null;
					calibration[sensor - 1] += value - StageAt(Now, sensor);
					sensorNotSet[sensor - 1] = false;
					log.Calibrated(sensor, value);
					return ok;
				case ECommands.SetAcceleratedMode:
					mode = EOperatingMode.AcceleratedMode;
					return ok;
				case ECommands.GetAsserts:
					return Encoding.ASCII.GetBytes(asserts.Count == 0 ? "No asserts." : string.Join("\r\n", asserts.ToArray()));
				case ECommands.ClearAsserts:
					asserts.Clear();
					return ok;
				case ECommands.GetGatePosition:
					return BitConverter.GetBytes(gatePosition);
				case ECommands.SetGateControl:
					bool on = r.ReadByte() != 0;
					if (on != gateControl)
						log.GateControl(on);
					gateControl = on;
					return ok;
				case ECommands.MoveGate:
					int percent = r.ReadByte();
					if (percent > 100)
						return null;
					gatePosition = percent;
					return ok;
				case ECommands.ResetVolumeDelivered:
					volume = 0;
					return ok;
				case ECommands.DeleteRatingTable:
					ratingTable.Clear();
					return ok;
				case ECommands.SendRatingTable:
					int pairs = r.ReadUInt16();
					for (int i = 0; i < pairs; i++)
						ratingTable.Add(new float[] { r.ReadSingle(), r.ReadSingle() });
					return ok;
				case ECommands.GetRatingTable:
					MemoryStream ms = new MemoryStream();
					BinaryWriter w = new BinaryWriter(ms);
					w.Write((ushort)ratingTable.Count);
					foreach (float[] pair in ratingTable)
					{
						w.Write(pair[0]);
						w.Write(pair[1]);
					}
					return ms.ToArray();
				case ECommands.SetTime:
					DateTime old = Now;
					clockOffset = new DateTime(r.ReadInt64()) - DateTime.Now;
					lastAdvance = Now;
					timeNotSet = false;
					log.TimeSet(old);
					return ok;
				case ECommands.UpgradeStart:
					upgradeImage = new byte[r.ReadInt32()];
					return ok;
				case ECommands.UpgradeBlock:
					int offset = r.ReadInt32();
					Array.Copy(payload, 4, upgradeImage, offset, payload.Length - 4);
					return ok;
				case ECommands.UpgradeEnd:
					return TakeImage() ? ok : null;
				case ECommands.LogOpen:
				case ECommands.LogRead:
				case ECommands.LogClose:
					return log.Handle(command, payload);
			}
			return null;
		}

		private Status GetStatus()
		{
			DateTime now = Now;
			Status s = new Status();
			s.DeviceType = setup.DeviceType;
			s.StationName = setup.StationName;
			s.Time = now;
			s.TimeNotSet = timeNotSet;
			s.StageNotSet = sensorNotSet[0];
			s.BatteryVoltage = BatteryVoltageAt(now);
			s.BatteryLife = (byte)(s.BatteryVoltage > 11.5 ? 1 : 0);
			s.Stage = StageAt(now, 1);
			s.SecondarySensorEnable = setup.SecondarySensorEnable;
			s.SecondarySensorReading = StageAt(now, 2);
			s.DischargeCalcEnabled = setup.DischargeCalcEnabled;
			// Without discharge calculation, a stage device reports its distance to the water.
			s.Discharge = (setup.DeviceType == EDeviceTypes.Stage && !setup.DischargeCalcEnabled)
				? SensorHeight - s.Stage : DischargeAt(now);
			s.Volume = volume;
			s.Units = setup.StageUnits;
			s.RightDigits = setup.StageRightDigits;
			s.GateControlEnable = gateControl;
			s.AutoOffEnable = setup.AutoShutoffEnable;
			s.AutoOffTime = setup.AutoShutoffTime;
			s.AutoStartEnable = setup.AutoStartEnable;
			s.AutoStartTime = setup.AutoStartTime;
			s.TargetLevel = setup.TargetWaterLevel;
			s.Target = setup.TargetWaterLevel ? setup.TargetLevel : setup.TargetDischarge;
			s.OperatingMode = mode;
			s.AnalogOption = analogOption;
			return s;
		}

		/// <summary>
		/// Brings volume, gate and log up to the device's clock.
		/// </summary>
		private void Advance()
		{
			DateTime now = Now;
			if (now > lastAdvance)
			{
				// Acre-feet from cubic feet, or thousands of cubic metres from cubic metres.
				volume += DischargeAt(now) * (now - lastAdvance).TotalSeconds / (setup.StageUnits == EStageUnits.Feet ? 43560 : 1000);
				if (gateControl)
				{
					double actual = setup.TargetWaterLevel ? StageAt(now, 1) : DischargeAt(now);
					double target = setup.TargetWaterLevel ? setup.TargetLevel : setup.TargetDischarge;
					if (Math.Abs(actual - target) > setup.Deadband)
						gatePosition = Math.Max(0, Math.Min(100, gatePosition + (actual < target ? 1 : -1)));
				}
				lastAdvance = now;
			}
			log.Tick(now);
		}

		/// <summary>
		/// Takes the uploaded image when its last four bytes hold the sum of the others.
		/// </summary>
		private bool TakeImage()
		{
			byte[] image = upgradeImage;
			upgradeImage = null;
			if (image == null || image.Length < 4)
				return false;
			uint sum = 0;
			for (int i = 0; i < image.Length - 4; i++)
				sum += image[i];
			if (sum != BitConverter.ToUInt32(image, image.Length - 4))
				return false;
			upgradeInfo = string.Format(", image of {0} bytes, checksum 0x{1:X8}", image.Length - 4, sum);
			return true;
		}

		private void ResetSetup()
		{
			setup = new Setup();
			setup.Version = setupVersion;
			setup.DeviceType = initialType;
		}

		private double Interpolate(double h)
		{
			if (ratingTable.Count == 0)
				return 0;
			for (int i = 1; i < ratingTable.Count; i++)
			{
				float[] a = ratingTable[i - 1], b = ratingTable[i];
				if (h <= b[0])
					return a[1] + (b[1] - a[1]) * (h - a[0]) / (b[0] - a[0]);
			}
			return ratingTable[ratingTable.Count - 1][1];
		}
	}
}

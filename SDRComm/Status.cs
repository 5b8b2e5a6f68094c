using System;
using System.IO;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// The device's state as it last reported it.
	/// </summary>
	public class Status
	{
		public EDeviceTypes DeviceType = EDeviceTypes.Stage;
		public string StationName = "";
		public DateTime Time = DateTime.Now;
		public bool TimeNotSet = true;
		public bool StageNotSet = true;
		public bool Overspeed;
		/// <summary>
		/// 1 while the battery is good.
		/// </summary>
		public byte BatteryLife = 1;
		public float BatteryVoltage;
		public double Stage;
		public bool SecondarySensorEnable;
		public double SecondarySensorReading;
		public double Discharge;
		public double Volume;
		public bool DischargeCalcEnabled;
		public EStageUnits Units = EStageUnits.Feet;
		public int RightDigits = 2;
		public bool GateControlEnable;
		public bool AutoOffEnable;
		public TimeSpan AutoOffTime;
		public bool AutoStartEnable;
		public TimeSpan AutoStartTime;
		/// <summary>
		/// True when gate control targets a water level, false when it targets a discharge.
		/// </summary>
		public bool TargetLevel = true;
		public float Target;
		public bool HardwareMalfunction;
		public EOperatingMode OperatingMode = EOperatingMode.OperationalMode;
		public bool AnalogOption;
		/// <summary>
		/// The PC's time less the device's; not part of the layout.
		/// </summary>
		public TimeSpan TimeDelta;

		public byte[] ToBytes()
		{
			return Layout.Write(Transfer);
		}

		public void FromBytes(byte[] data)
		{
			Layout.Read(Transfer, data);
		}

		/// <summary>
		/// The one binary layout: writes each field when w is given, reads it when r is.
		/// </summary>
		private void Transfer(BinaryWriter w, BinaryReader r)
		{
			Layout.Enum(w, r, ref DeviceType);
			Layout.String(w, r, ref StationName);
			Layout.Time(w, r, ref Time);
			Layout.Bool(w, r, ref TimeNotSet);
			Layout.Bool(w, r, ref StageNotSet);
			Layout.Bool(w, r, ref Overspeed);
			Layout.Byte(w, r, ref BatteryLife);
			Layout.Float(w, r, ref BatteryVoltage);
			Layout.Double(w, r, ref Stage);
			Layout.Bool(w, r, ref SecondarySensorEnable);
			Layout.Double(w, r, ref SecondarySensorReading);
			Layout.Double(w, r, ref Discharge);
			Layout.Double(w, r, ref Volume);
			Layout.Bool(w, r, ref DischargeCalcEnabled);
			Layout.Enum(w, r, ref Units);
			Layout.Int(w, r, ref RightDigits);
			Layout.Bool(w, r, ref GateControlEnable);
			Layout.Bool(w, r, ref AutoOffEnable);
			Layout.Span(w, r, ref AutoOffTime);
			Layout.Bool(w, r, ref AutoStartEnable);
			Layout.Span(w, r, ref AutoStartTime);
			Layout.Bool(w, r, ref TargetLevel);
			Layout.Float(w, r, ref Target);
			Layout.Bool(w, r, ref HardwareMalfunction);
			Layout.Enum(w, r, ref OperatingMode);
			Layout.Bool(w, r, ref AnalogOption);
		}
	}
}

/*
 * Holds the device's setup and turns it into bytes and back. SDRCore sends ToBytes with its
 * send-setup command, and fills a Setup from the device's reply through FromBytes. Both directions
 * go through the single Transfer method, which Layout calls with either a writer or a reader. The
 * order of the calls in Transfer is therefore the order of the fields in the bytes. The two
 * sensors use one Sensor helper, so their blocks have the same field order.
 */
using System;
using System.IO;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// The device's setup. A new Setup holds the device's defaults.
	/// </summary>
	public class Setup
	{
		/// <summary>
		/// Setup format version; screens gate features on it.
		/// </summary>
		public int Version = 0x24;
		/// <summary>
		/// These initializers are the defaults of a new Setup. Transfer lists every field declared
		/// here, so a FromBytes that reads the whole layout replaces each of them with the device's
		/// value.
		/// </summary>
		public EDeviceTypes DeviceType = EDeviceTypes.Stage;
		public string StationName = "SDR";
		public EStageIntervals Interval = EStageIntervals.Min15;
		public bool LogDailyValues;
		public bool SecondarySensorEnable;
		public string WDID = "";
		public EBatteryTypes BatteryType = EBatteryTypes.Gell;
		public int StageRightDigits = 2;
		/// <summary>
		/// SDRCore.GetGatePosition shows a height with " ft" when this is Feet and with " m" for
		/// any other value.
		/// </summary>
		public EStageUnits StageUnits = EStageUnits.Feet;
		public float MeasuringPoint;
		public float ReferencePoint;
		public bool DischargeCalcEnabled;
		public EDischargeEquations DischargeEquation = EDischargeEquations.Parshall;
		public int ParshallFlumeWidth = 12;
		public float WeirCoefficient = 3.33f;
		public float DischargeCoefficientA = 1;
		public float DischargeCoefficientB = 1;
		public float DischargeCoefficientC = 1;
		public float GaugeHeightShift;
		public bool FixedGateArea;
		public float GateArea = 1;
		public ERatingTableTypes RatingTableType = ERatingTableTypes.Linear;
		public bool TargetWaterLevel = true;
		public float TargetLevel = 1;
		public float TargetDischarge = 1;
		public bool AutoStartEnable;
		public TimeSpan AutoStartTime;
		public bool AutoShutoffEnable;
		public TimeSpan AutoShutoffTime;
		public bool RepeatDaily;
		public float MinDitchLevel;
		public byte StartupGateHeight;
		public float KFactor = 1;
		public float Deadband = 0.05f;
		public int GateControlInterval = 60;
		public float GateWidth = 2;
		/// <summary>
		/// SDRCore.GetGatePosition scales the device's percent by this value. For example, 50 %
		/// with the default of 3 gives 50 / 100 * 3 = 1.50, shown as "1.50 ft" when the units are
		/// feet.
		/// </summary>
		public float MaxGateHeight = 3;
		public EGateControlFailureActions GateControlFailureAction = EGateControlFailureActions.CloseGate;
		public ESensorTypes SensorType = ESensorTypes.Shaft_Encoder;
		public int SensorAveragingTime;
		public ERotationDirections RotationDirection = ERotationDirections.Clockwise;
		public EWheelSizes WheelSize = EWheelSizes.Inches18;
		public float WheelCircumference1 = 18;
		public int AnalogWarmup = 100;
		public float Slope = 1;
		public float Offset;
		public char SDISensorAddress = '0';
		public string SDISensorCommand = "M!";
		public byte SDISensorParam = 1;
		public ESensorTypes SensorType2 = ESensorTypes.Shaft_Encoder;
		public int SensorAveragingTime2;
		public ERotationDirections RotationDirection2 = ERotationDirections.Clockwise;
		public EWheelSizes WheelSize2 = EWheelSizes.Inches18;
		public float WheelCircumference2 = 18;
		public int AnalogWarmup2 = 100;
		public float Slope2 = 1;
		public float Offset2;
		public char SDISensorAddress2 = '1';
		public string SDISensorCommand2 = "M!";
		public byte SDISensorParam2 = 1;

		public void CopyTo(Setup setup)
		{
			// The copy goes through the same layout as the device exchange, so the target gets
			// every field that Transfer lists. A field added to the class but left out of Transfer
			// would not be copied.
			setup.FromBytes(ToBytes());
		}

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
			// This order is the byte layout the device exchanges. Inserting, removing or swapping
			// a call here shifts every later field, so each field after it would be read from the
			// wrong bytes.
			Layout.Int(w, r, ref Version);
			Layout.Enum(w, r, ref DeviceType);
			Layout.String(w, r, ref StationName);
			Layout.Enum(w, r, ref Interval);
			Layout.Bool(w, r, ref LogDailyValues);
			Layout.Bool(w, r, ref SecondarySensorEnable);
			Layout.String(w, r, ref WDID);
			Layout.Enum(w, r, ref BatteryType);
			Layout.Int(w, r, ref StageRightDigits);
			Layout.Enum(w, r, ref StageUnits);
			Layout.Float(w, r, ref MeasuringPoint);
			Layout.Float(w, r, ref ReferencePoint);
			Layout.Bool(w, r, ref DischargeCalcEnabled);
			Layout.Enum(w, r, ref DischargeEquation);
			Layout.Int(w, r, ref ParshallFlumeWidth);
			Layout.Float(w, r, ref WeirCoefficient);
			Layout.Float(w, r, ref DischargeCoefficientA);
			Layout.Float(w, r, ref DischargeCoefficientB);
			Layout.Float(w, r, ref DischargeCoefficientC);
			Layout.Float(w, r, ref GaugeHeightShift);
			Layout.Bool(w, r, ref FixedGateArea);
			Layout.Float(w, r, ref GateArea);
			Layout.Enum(w, r, ref RatingTableType);
			Layout.Bool(w, r, ref TargetWaterLevel);
			Layout.Float(w, r, ref TargetLevel);
			Layout.Float(w, r, ref TargetDischarge);
			Layout.Bool(w, r, ref AutoStartEnable);
			Layout.Span(w, r, ref AutoStartTime);
			Layout.Bool(w, r, ref AutoShutoffEnable);
			Layout.Span(w, r, ref AutoShutoffTime);
			Layout.Bool(w, r, ref RepeatDaily);
			Layout.Float(w, r, ref MinDitchLevel);
			Layout.Byte(w, r, ref StartupGateHeight);
			Layout.Float(w, r, ref KFactor);
			Layout.Float(w, r, ref Deadband);
			Layout.Int(w, r, ref GateControlInterval);
			Layout.Float(w, r, ref GateWidth);
			Layout.Float(w, r, ref MaxGateHeight);
			Layout.Enum(w, r, ref GateControlFailureAction);
			// The first sensor's block comes before the second's. Each block is written or read
			// with the same eleven calls in Sensor.
			Sensor(w, r, ref SensorType, ref SensorAveragingTime, ref RotationDirection, ref WheelSize,
				ref WheelCircumference1, ref AnalogWarmup, ref Slope, ref Offset,
				ref SDISensorAddress, ref SDISensorCommand, ref SDISensorParam);
			Sensor(w, r, ref SensorType2, ref SensorAveragingTime2, ref RotationDirection2, ref WheelSize2,
				ref WheelCircumference2, ref AnalogWarmup2, ref Slope2, ref Offset2,
				ref SDISensorAddress2, ref SDISensorCommand2, ref SDISensorParam2);
		}

		/// <summary>
		/// Every field is passed by ref, so the same code writes from, or reads into, the first or
		/// the second sensor's fields, depending on which fields Transfer hands it.
		/// </summary>
		private static void Sensor(BinaryWriter w, BinaryReader r, ref ESensorTypes type, ref int averagingTime,
			ref ERotationDirections rotation, ref EWheelSizes wheelSize, ref float circumference, ref int warmup,
			ref float slope, ref float offset, ref char sdiAddress, ref string sdiCommand, ref byte sdiParam)
		{
			Layout.Enum(w, r, ref type);
			Layout.Int(w, r, ref averagingTime);
			Layout.Enum(w, r, ref rotation);
			Layout.Enum(w, r, ref wheelSize);
			Layout.Float(w, r, ref circumference);
			Layout.Int(w, r, ref warmup);
			Layout.Float(w, r, ref slope);
			Layout.Float(w, r, ref offset);
			Layout.Char(w, r, ref sdiAddress);
			Layout.String(w, r, ref sdiCommand);
			Layout.Byte(w, r, ref sdiParam);
		}
	}
}

using System;
using System.Globalization;
using System.Windows.Forms;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// A log record as the program shows it: named, with units and digits from the setup.
	/// </summary>
	public class LogEntry
	{
		private readonly LogRecord record;
		private readonly string units;
		private readonly int rightDigits;

		internal LogEntry(LogRecord record, Setup setup)
		{
			this.record = record;
			bool feet = setup.StageUnits == EStageUnits.Feet;
			rightDigits = Math.Max(0, Math.Min(9, setup.StageRightDigits));
			units = "";
			switch (record.Type)
			{
				case EHeaderType.Sdr_DischargeMeasurement:
				case EHeaderType.Sdr_DischargeDailyMeasurement:
					units = feet ? "CFS" : "CMS";
					break;
				case EHeaderType.Sdr_DischargeVolumeMeasurement:
					units = feet ? "AF" : "TCM";
					break;
				case EHeaderType.Sdr_BatteryVoltageMeasurement:
					units = "V";
					rightDigits = 2;
					break;
				case EHeaderType.TimeSet:
					units = "s";
					rightDigits = 0;
					break;
				default:
					if (IsMeasurement || record.Type == EHeaderType.Calibration || record.Type == EHeaderType.Calibration2)
						units = feet ? "ft" : "m";
					break;
			}
		}

		public EHeaderType Type
		{
			get { return record.Type; }
		}

		public string Name
		{
			get
			{
				switch (record.Type)
				{
					case EHeaderType.Sdr_DistMeasurement: return "Stage";
					case EHeaderType.Sdr_DistDailyMeasurement: return "Daily Stage";
					case EHeaderType.Sdr_DistMeasurement2: return "Stage 2";
					case EHeaderType.Sdr_DistDailyMeasurement2: return "Daily Stage 2";
					case EHeaderType.Weir_DitchMeasurement: return "Ditch Level";
					case EHeaderType.Weir_DitchDailyMeasurement: return "Daily Ditch";
					case EHeaderType.Weir_DitchMeasurement2: return "Canal Level";
					case EHeaderType.Weir_DitchDailyMeasurement2: return "Daily Canal";
					case EHeaderType.WeirSimple_LevelMeasurement: return "Water Level";
					case EHeaderType.WeirSimple_LevelDailyMeasurement: return "Daily Water Level";
					case EHeaderType.Sdr_DischargeMeasurement: return "Discharge";
					case EHeaderType.Sdr_DischargeDailyMeasurement: return "Daily Discharge";
					case EHeaderType.Sdr_DischargeVolumeMeasurement: return "Volume";
					case EHeaderType.Sdr_BatteryVoltageMeasurement: return "Battery Voltage";
					case EHeaderType.SetupSent: return "Setup Sent";
					case EHeaderType.TimeSet: return "Time Set";
					case EHeaderType.Calibration: return "Sensor Calibrated";
					case EHeaderType.Calibration2: return "Sensor 2 Calibrated";
					case EHeaderType.GateControlOn: return "Gate Control On";
					case EHeaderType.GateControlOff: return "Gate Control Off";
				}
				return "Record Type " + (byte)record.Type;
			}
		}

		public DateTime Time
		{
			get { return record.Time; }
		}

		public double Reading
		{
			get { return record.Value; }
		}

		/// <summary>
		/// Measurements have a reading; of the events, a time set (the seconds the clock moved)
		/// and a calibration (the value set).
		/// </summary>
		public bool HasReading()
		{
			return IsMeasurement || record.Type == EHeaderType.TimeSet
				|| record.Type == EHeaderType.Calibration || record.Type == EHeaderType.Calibration2;
		}

		public string Units
		{
			get { return units; }
		}

		/// <summary>
		/// A measurement's quality: G when good, else T (time not set) and/or S (sensor not set);
		/// empty for the other entries.
		/// </summary>
		public string QualityShort
		{
			get
			{
				if (!IsMeasurement)
					return "";
				if (record.Quality == ELogQuality.Good)
					return "G";
				return ((record.Quality & ELogQuality.TimeNotSet) != 0 ? "T" : "")
					+ ((record.Quality & ELogQuality.SensorNotSet) != 0 ? "S" : "");
			}
		}

		public bool IsMeasurement
		{
			get { return record.Type >= EHeaderType.Sdr_DistMeasurement && record.Type <= EHeaderType.Sdr_BatteryVoltageMeasurement; }
		}

		public bool IsEvent
		{
			get { return record.Type >= EHeaderType.SetupSent && record.Type <= EHeaderType.GateControlOff; }
		}

		/// <summary>
		/// A record of a type this program does not know.
		/// </summary>
		public bool IsDebug
		{
			get { return !IsMeasurement && !IsEvent; }
		}

		/// <summary>
		/// The sub-items in the order of the Data tab's columns: name, value, quality, date/time.
		/// </summary>
		public ListViewItem ToListViewItem()
		{
			string value = "";
			if (HasReading())
				value = (ReadingText(CultureInfo.CurrentCulture) + " " + units).Trim();
			return new ListViewItem(new string[] { Name, value, QualityShort,
				record.Time.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.CurrentCulture) });
		}

		/// <summary>
		/// The reading with the digits its type shows.
		/// </summary>
		internal string ReadingText(IFormatProvider format)
		{
			return record.Value.ToString("F" + rightDigits, format);
		}
	}
}

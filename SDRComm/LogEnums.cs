using System;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// Which records of the device's log a download asks for. SINCE_LAST starts after the last
	/// real download; NumberOfDays runs, like START_EOF, from the start time to the end of the log.
	/// </summary>
	public enum EDownloadSpans : byte
	{
		SINCE_LAST,
		WHOLE,
		START_END,
		START_EOF,
		BOF_END,
		NumberOfDays
	}

	/// <summary>
	/// The records a conversion keeps; the first three in the order of the Download dialog's list.
	/// LevelAndDischargeMeasurements is what the Data tab lists: measurements, events and records
	/// of unknown type.
	/// </summary>
	public enum EDownloadContents
	{
		Data,
		Events,
		Both,
		LevelAndDischargeMeasurements
	}

	/// <summary>
	/// Group: one line for each time, a column for each type. Flat: one line for each value.
	/// </summary>
	public enum EExportFormats
	{
		Group,
		Flat
	}

	/// <summary>
	/// The type of a log record, as the device codes it: measurements from 1 to 14, events from
	/// 0x20. Empty is no record.
	/// </summary>
	public enum EHeaderType : byte
	{
		Empty = 0,
		Sdr_DistMeasurement = 1,
		Sdr_DistDailyMeasurement,
		Sdr_DistMeasurement2,
		Sdr_DistDailyMeasurement2,
		Weir_DitchMeasurement,
		Weir_DitchDailyMeasurement,
		Weir_DitchMeasurement2,
		Weir_DitchDailyMeasurement2,
		WeirSimple_LevelMeasurement,
		WeirSimple_LevelDailyMeasurement,
		Sdr_DischargeMeasurement,
		Sdr_DischargeDailyMeasurement,
		Sdr_DischargeVolumeMeasurement,
		Sdr_BatteryVoltageMeasurement,
		SetupSent = 0x20,
		TimeSet,
		Calibration,
		Calibration2,
		GateControlOn,
		GateControlOff
	}

	/// <summary>
	/// What the device knew to be wrong when it took a reading.
	/// </summary>
	[Flags]
	public enum ELogQuality : byte
	{
		Good = 0,
		TimeNotSet = 1,
		SensorNotSet = 2
	}
}

using System;
using System.IO;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// One record of the device's log as the device stores and sends it: the type, the time, the
	/// quality and the value, Size bytes. A downloaded log is these records one after another.
	/// </summary>
	public class LogRecord
	{
		/// <summary>
		/// Bytes of a record: type (1), time in ticks (8), quality (1), value (8).
		/// </summary>
		public const int Size = 18;

		public EHeaderType Type;
		public DateTime Time;
		public ELogQuality Quality;
		/// <summary>
		/// The reading in the setup's units; for TimeSet the seconds the clock moved, for a
		/// calibration the value set.
		/// </summary>
		public double Value;

		public LogRecord(EHeaderType type, DateTime time, ELogQuality quality, double value)
		{
			Type = type;
			Time = time;
			Quality = quality;
			Value = value;
		}

		private LogRecord()
		{
		}

		public void Write(BinaryWriter w)
		{
			Transfer(w, null);
		}

		public static LogRecord Read(BinaryReader r)
		{
			LogRecord record = new LogRecord();
			record.Transfer(null, r);
			return record;
		}

		/// <summary>
		/// The one binary layout: writes each field when w is given, reads it when r is.
		/// </summary>
		private void Transfer(BinaryWriter w, BinaryReader r)
		{
			byte type = (byte)Type;
			Layout.Byte(w, r, ref type);
			Type = (EHeaderType)type;
			Layout.Time(w, r, ref Time);
			byte quality = (byte)Quality;
			Layout.Byte(w, r, ref quality);
			Quality = (ELogQuality)quality;
			Layout.Double(w, r, ref Value);
		}
	}
}

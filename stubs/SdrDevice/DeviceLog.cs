// Part of the SDR device stand-in: the device's log. Called by the Device under its lock.
using System;
using System.Collections.Generic;
using System.IO;
using Garvevex.SDRComm;

namespace Garvevex.SdrDevice
{
	/// <summary>
	/// A measurement record of each type the device type uses at every setup interval (in
	/// accelerated mode the interval's minutes become seconds), daily means at midnight when
	/// LogDailyValues is set, and an event record for each setup sent, time set, calibration and
	/// gate control change. It starts with HistoryDays of records made by the device's functions.
	/// </summary>
	public class DeviceLog
	{
		private const int HistoryDays = 3;

		private readonly Device device;
		private readonly List<LogRecord> records = new List<LogRecord>();
		/// <summary>
		/// Index of the first record that no real download has fetched.
		/// </summary>
		private int sinceLast;
		private DateTime lastTick;
		private bool timeNotSet = true;
		private bool[] sensorNotSet = { true, true };
		/// <summary>
		/// Sum, count and sensor of today's readings, by the type of their daily value.
		/// </summary>
		private readonly SortedDictionary<EHeaderType, double[]> day = new SortedDictionary<EHeaderType, double[]>();
		/// <summary>
		/// The records a LogOpen selected, as sent; null when no download is open.
		/// </summary>
		private byte[] selection;
		private bool selectionReal;
		private int selectionEnd;

		public DeviceLog(Device device)
		{
			this.device = device;
			DateTime now = device.Now;
			lastTick = now.AddDays(-HistoryDays);
			Tick(now);
		}

		/// <summary>
		/// Logs the intervals that have passed up to now.
		/// </summary>
		public void Tick(DateTime now)
		{
			long step = Interval.Ticks;
			for (DateTime t = new DateTime((lastTick.Ticks / step + 1) * step); t <= now; t = t.AddTicks(step))
				Measure(t);
			if (now > lastTick)
				lastTick = now;
		}

		public void SetupSent()
		{
			Add(EHeaderType.SetupSent, Second(device.Now), ELogQuality.Good, 0);
		}

		/// <summary>
		/// Logs the seconds the clock moved; intervals go on from the new time, and a new day
		/// starts its daily sums afresh.
		/// </summary>
		public void TimeSet(DateTime oldTime)
		{
			DateTime now = device.Now;
			timeNotSet = false;
			Add(EHeaderType.TimeSet, Second(now), ELogQuality.Good, (now - oldTime).TotalSeconds);
			if (now.Date != oldTime.Date)
				day.Clear();
			lastTick = now;
		}

		public void Calibrated(int sensor, double value)
		{
			sensorNotSet[sensor - 1] = false;
			Add(sensor == 1 ? EHeaderType.Calibration : EHeaderType.Calibration2, Second(device.Now), ELogQuality.Good, value);
		}

		public void GateControl(bool on)
		{
			Add(on ? EHeaderType.GateControlOn : EHeaderType.GateControlOff, Second(device.Now), ELogQuality.Good, 0);
		}

		public void Erase()
		{
			records.Clear();
			day.Clear();
			sinceLast = 0;
			selection = null;
			lastTick = device.Now;
		}

		/// <summary>
		/// LogOpen: span byte, start ticks, end ticks, real-download byte; answered with the byte
		/// count (uint32) of the selected records. LogRead: uint32 offset, ushort count; answered
		/// with the offset and those bytes. LogClose: commit byte; after a real download it moves
		/// the since-last mark past the records selected.
		/// </summary>
		public byte[] Handle(ECommands command, byte[] payload)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(payload));
			switch (command)
			{
				case ECommands.LogOpen:
					EDownloadSpans span = (EDownloadSpans)r.ReadByte();
					DateTime start = new DateTime(r.ReadInt64());
					DateTime end = new DateTime(r.ReadInt64());
					bool real = r.ReadByte() != 0;
					return Open(span, start, end, real);
				case ECommands.LogRead:
					long offset = r.ReadUInt32();
					int count = r.ReadUInt16();
					if (selection == null || count > LogDownload.PacketSize || offset + count > selection.Length)
						return null;
					byte[] part = new byte[count + 4];
					BitConverter.GetBytes((uint)offset).CopyTo(part, 0);
					Array.Copy(selection, offset, part, 4, count);
					return part;
				case ECommands.LogClose:
					bool commit = r.ReadByte() != 0;
					if (selection != null && selectionReal && commit)
						sinceLast = Math.Max(sinceLast, selectionEnd);
					selection = null;
					return new byte[0];
			}
			return null;
		}

		private byte[] Open(EDownloadSpans span, DateTime start, DateTime end, bool real)
		{
			if (!Enum.IsDefined(typeof(EDownloadSpans), span))
				return null;
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			selectionEnd = 0;
			for (int i = 0; i < records.Count; i++)
			{
				DateTime t = records[i].Time;
				bool selected;
				switch (span)
				{
					case EDownloadSpans.SINCE_LAST:
						selected = i >= sinceLast;
						break;
					case EDownloadSpans.START_END:
						selected = t >= start && t <= end;
						break;
					case EDownloadSpans.START_EOF:
					case EDownloadSpans.NumberOfDays:
						selected = t >= start;
						break;
					case EDownloadSpans.BOF_END:
						selected = t <= end;
						break;
					default:
						selected = true;
						break;
				}
				if (selected)
				{
					records[i].Write(w);
					selectionEnd = i + 1;
				}
			}
			selection = ms.ToArray();
			selectionReal = real;
			return BitConverter.GetBytes((uint)selection.Length);
		}

		/// <summary>
		/// The setup interval; in accelerated mode its minutes are seconds.
		/// </summary>
		private TimeSpan Interval
		{
			get
			{
				int[] minutes = { 1, 5, 10, 15, 30, 60 };
				int m = minutes[Math.Min((int)device.Setup.Interval, minutes.Length - 1)];
				return device.Accelerated ? TimeSpan.FromSeconds(m) : TimeSpan.FromMinutes(m);
			}
		}

		/// <summary>
		/// The records of one interval, after yesterday's daily means when t is midnight.
		/// </summary>
		private void Measure(DateTime t)
		{
			Setup s = device.Setup;
			if (t.TimeOfDay == TimeSpan.Zero)
			{
				if (s.LogDailyValues)
				{
					foreach (KeyValuePair<EHeaderType, double[]> d in day)
						Add(d.Key, t, Quality((int)d.Value[2]), d.Value[0] / d.Value[1]);
				}
				day.Clear();
			}

			EHeaderType level, daily, level2, daily2;
			if (s.DeviceType == EDeviceTypes.Stage)
			{
				level = EHeaderType.Sdr_DistMeasurement;
				daily = EHeaderType.Sdr_DistDailyMeasurement;
				level2 = EHeaderType.Sdr_DistMeasurement2;
				daily2 = EHeaderType.Sdr_DistDailyMeasurement2;
			}
			else if (s.DeviceType == EDeviceTypes.ADTS)
			{
				level = EHeaderType.Weir_DitchMeasurement;
				daily = EHeaderType.Weir_DitchDailyMeasurement;
				level2 = EHeaderType.Weir_DitchMeasurement2;
				daily2 = EHeaderType.Weir_DitchDailyMeasurement2;
			}
			else
			{
				level = EHeaderType.WeirSimple_LevelMeasurement;
				daily = EHeaderType.WeirSimple_LevelDailyMeasurement;
				level2 = daily2 = EHeaderType.Empty;
			}

			Reading(level, daily, t, 1, device.StageAt(t, 1));
			if (s.SecondarySensorEnable && level2 != EHeaderType.Empty)
				Reading(level2, daily2, t, 2, device.StageAt(t, 2));
			if (s.DischargeCalcEnabled)
			{
				Reading(EHeaderType.Sdr_DischargeMeasurement, EHeaderType.Sdr_DischargeDailyMeasurement, t, 1, device.DischargeAt(t));
				Add(EHeaderType.Sdr_DischargeVolumeMeasurement, t, Quality(1), device.Volume);
			}
			Add(EHeaderType.Sdr_BatteryVoltageMeasurement, t, Quality(0), device.BatteryVoltageAt(t));
		}

		/// <summary>
		/// Logs a reading of a sensor (1 or 2) and adds it to today's sum for its daily value.
		/// </summary>
		private void Reading(EHeaderType type, EHeaderType dailyType, DateTime t, int sensor, double value)
		{
			Add(type, t, Quality(sensor), value);
			double[] sum;
			if (!day.TryGetValue(dailyType, out sum))
				day[dailyType] = sum = new double[] { 0, 0, sensor };
			sum[0] += value;
			sum[1]++;
		}

		/// <summary>
		/// What is wrong with a reading of the given sensor (0 for none).
		/// </summary>
		private ELogQuality Quality(int sensor)
		{
			ELogQuality q = timeNotSet ? ELogQuality.TimeNotSet : ELogQuality.Good;
			if (sensor > 0 && sensorNotSet[sensor - 1])
				q |= ELogQuality.SensorNotSet;
			return q;
		}

		/// <summary>
		/// The device's clock counts whole seconds.
		/// </summary>
		private static DateTime Second(DateTime t)
		{
			return new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond);
		}

		private void Add(EHeaderType type, DateTime time, ELogQuality quality, double value)
		{
			records.Add(new LogRecord(type, time, quality, value));
		}
	}
}

/*
 * Tests LogDownload and LogConvert against an in-memory Device that the fixture has set up with
 * AppInit. Download fetches the device log into a raw temp file for a chosen span, and Convert
 * reads that same file back into log entries, optionally writing a CSV to a second temp file. Each
 * step waits up to 10 s for the worker to finish. The facts cover span bounds, the since-last
 * mark, content filters, CSV layouts, cancelling a download and a truncated raw file. Both temp
 * files are deleted when each fact ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Garvevex.SDRComm;
using Xunit;

namespace Garvevex.SDRComm.Tests
{
	public class LogTests : IDisposable
	{
		private readonly DeviceFixture f = new DeviceFixture();
		private readonly string raw = Path.GetTempFileName();
		private readonly string csv = Path.GetTempFileName();

		public LogTests()
		{
			Assert.True(f.Core.AppInit());
		}

		public void Dispose()
		{
			f.Dispose();
			File.Delete(raw);
			File.Delete(csv);
		}

		private static void Wait(Func<bool> busy)
		{
			// Polls every 25 ms, up to 400 times (10 s), then fails if the worker is still busy.
			for (int i = 0; i < 400 && busy(); i++)
				Thread.Sleep(25);
			Assert.False(busy());
		}

		private LogDownload Download(EDownloadSpans span, DateTime start, DateTime end, bool real)
		{
			LogDownload d = new LogDownload(f.Core.Port);
			d.FileName = raw;
			d.Span = span;
			d.StartTime = start;
			d.EndTime = end;
			d.RealDownload = real;
			d.Start();
			Wait(() => d.IsDownloading);
			// A download must finish without error; its error text becomes the assert message.
			Assert.False(d.Error, d.ErrorDescription);
			return d;
		}

		private LogConvert Convert(EDownloadContents content, bool toCsv, EExportFormats format, bool separate)
		{
			LogConvert c = new LogConvert();
			c.InputFileName = raw;
			c.OutputFileName = csv;
			c.Content = content;
			c.ExportToCSV = toCsv;
			c.Format = format;
			c.SeparateDateTime = separate;
			// The version text given here is written into the CSV's second line.
			c.Version = "v02.1";
			c.Setup = f.Core.Setup;
			c.ConvertToLogEntryCollection = true;
			c.Start();
			Wait(() => c.IsConverting);
			return c;
		}

		private LogEntry[] Entries(EDownloadSpans span, DateTime start, DateTime end, bool real)
		{
			Download(span, start, end, real);
			return Convert(EDownloadContents.Both, false, EExportFormats.Group, false).LogEntries.ToArray();
		}

		[Fact]
		public void DataTabLooksAtRecentData()
		{
			// Sending the current setup back adds a SetupSent event to the log.
			Assert.True(f.Core.SendSetup(f.Core.Setup));
			DateTime start = DateTime.Now - f.Core.Status.TimeDelta - TimeSpan.FromHours(12);
			LogDownload d = Download(EDownloadSpans.NumberOfDays, start, DateTime.MinValue, false);
			// When the download ends, the packet counter stands one past the number of whole
			// packets in the file.
			Assert.Equal(d.FileSize / LogDownload.PacketSize + 1, d.CurrentPacket);

			LogEntryCollection entries = Convert(EDownloadContents.LevelAndDischargeMeasurements, false, EExportFormats.Group, false).LogEntries;
			// 12 hours at four times an hour is 48 times with a stage and a battery reading each,
			// 96 entries, plus events.
			Assert.InRange(entries.Count, 90, 100);
			Assert.All(entries, e => Assert.True(e.Time >= start));
			LogEntry stage = entries.Item(0);
			Assert.Equal(EHeaderType.Sdr_DistMeasurement, stage.Type);
			string[] item = stage.ToListViewItem().SubItems.Cast<System.Windows.Forms.ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
			// List rows are name, value with units, quality, then time.
			Assert.Equal(new[] { "Stage", stage.Reading.ToString("F2") + " ft", "TS", stage.Time.ToString("MM/dd/yyyy HH:mm:ss") }, item);
			Assert.Contains(entries, e => e.Type == EHeaderType.Sdr_BatteryVoltageMeasurement && e.Units == "V");
			Assert.Contains(entries, e => e.Type == EHeaderType.SetupSent && e.IsEvent && !e.HasReading());
		}

		[Fact]
		public void DownloadDialogWritesCsv()
		{
			Assert.True(f.Core.SetTime(DateTime.Now));
			Download(EDownloadSpans.WHOLE, DateTime.MinValue, DateTime.MinValue, true);
			Convert(EDownloadContents.Both, true, EExportFormats.Group, true);
			string[] lines = File.ReadAllLines(csv);
			Assert.Equal("Station,SDR", lines[0]);
			Assert.Equal("Version,v02.1", lines[1]);
			Assert.Equal("Date,Time,Stage (ft),Battery Voltage (V),Time Set (s)", lines[2]);
			// Row 3 is the first group row: date and time apart, seconds on :00, stage, battery
			// voltage in the teens and an empty time-set column; the last row is the time-set
			// event, with an offset near zero.
			Assert.Matches(@"^\d\d/\d\d/\d{4},\d\d:\d\d:00,\d+\.\d\d,1\d\.\d\d,$", lines[3]);
			Assert.Matches(@",,,-?0$", lines.Last());

			Convert(EDownloadContents.Data, true, EExportFormats.Flat, false);
			lines = File.ReadAllLines(csv);
			Assert.Equal("Date-Time,Name,Value,Units,Quality", lines[2]);
			Assert.Matches(@"^\d\d/\d\d/\d{4} \d\d:\d\d:00,Stage,\d+\.\d\d,ft,TS$", lines[3]);
			Assert.Matches(@",Battery Voltage,1\d\.\d\d,V,T$", lines[4]);
			// Flat rows: 3 header lines plus stage and battery, four times an hour over 24 hours
			// and 3 days, 579 lines, with 2 either way.
			Assert.InRange(lines.Length, 3 + 2 * 4 * 24 * 3 - 2, 3 + 2 * 4 * 24 * 3 + 2);
		}

		[Fact]
		public void SpansSelectTheirBounds()
		{
			LogEntry[] all = Entries(EDownloadSpans.WHOLE, DateTime.MinValue, DateTime.MinValue, false);
			DateTime first = all.First().Time, last = all.Last().Time;
			// The log spans about three days on a quarter-hour grid, so whole days from the first
			// entry fall on records, and the expected bounds include both ends.
			DateTime a = first.AddDays(1), b = first.AddDays(2);
			Assert.InRange((last - first).TotalDays, 2.9, 3.0);

			LogEntry[] span = Entries(EDownloadSpans.START_END, a, b, false);
			Assert.Equal(a, span.First().Time);
			Assert.Equal(b, span.Last().Time);
			span = Entries(EDownloadSpans.START_EOF, a, DateTime.MinValue, false);
			Assert.Equal(a, span.First().Time);
			Assert.Equal(last, span.Last().Time);
			span = Entries(EDownloadSpans.BOF_END, DateTime.MinValue, b, false);
			Assert.Equal(first, span.First().Time);
			Assert.Equal(b, span.Last().Time);
		}

		[Fact]
		public void SinceLastMovesOnlyOnARealDownload()
		{
			// A download that is not real leaves the since-last mark in place; the real one that
			// follows returns the same entries and then moves the mark.
			int all = Entries(EDownloadSpans.SINCE_LAST, DateTime.MinValue, DateTime.MinValue, false).Length;
			Assert.Equal(all, Entries(EDownloadSpans.SINCE_LAST, DateTime.MinValue, DateTime.MinValue, true).Length);
			Assert.True(f.Core.Calibrate(2.0, 1));
			LogEntry[] since = Entries(EDownloadSpans.SINCE_LAST, DateTime.MinValue, DateTime.MinValue, true);
			// After the mark only the calibration is new as an event, and the next real download
			// has none.
			Assert.Equal(EHeaderType.Calibration, since.Single(e => e.IsEvent).Type);
			Assert.DoesNotContain(Entries(EDownloadSpans.SINCE_LAST, DateTime.MinValue, DateTime.MinValue, true), e => e.IsEvent);

			Assert.True(f.Core.SetToFactoryDefaults());
			// Factory defaults leave the device log empty.
			Assert.Empty(Entries(EDownloadSpans.WHOLE, DateTime.MinValue, DateTime.MinValue, false));
		}

		[Fact]
		public void ContentFilterKeepsItsRecords()
		{
			Assert.True(f.Core.SetGateControl(true));
			Download(EDownloadSpans.WHOLE, DateTime.MinValue, DateTime.MinValue, false);
			// Data keeps only measurements, Events only the gate event, and the
			// level-and-discharge view holds as many entries as Both.
			Assert.All(Convert(EDownloadContents.Data, false, EExportFormats.Group, false).LogEntries, e => Assert.True(e.IsMeasurement));
			Assert.Equal(EHeaderType.GateControlOn, Convert(EDownloadContents.Events, false, EExportFormats.Group, false).LogEntries.Single().Type);
			LogEntryCollection both = Convert(EDownloadContents.Both, false, EExportFormats.Group, false).LogEntries;
			Assert.Equal(both.Count, Convert(EDownloadContents.LevelAndDischargeMeasurements, false, EExportFormats.Group, false).LogEntries.Count);

			// A record of a type the program does not know is listed on the Data tab only.
			File.WriteAllBytes(raw, new byte[] { 0x7F }.Concat(BitConverter.GetBytes(DateTime.Now.Ticks)).Concat(new byte[9]).ToArray());
			Assert.Empty(Convert(EDownloadContents.Both, false, EExportFormats.Group, false).LogEntries);
			Assert.True(Convert(EDownloadContents.LevelAndDischargeMeasurements, false, EExportFormats.Group, false).LogEntries.Single().IsDebug);
		}

		[Fact]
		public void CancelStopsTheDownload()
		{
			LogDownload d = new LogDownload(f.Core.Port);
			d.FileName = raw;
			d.Span = EDownloadSpans.SINCE_LAST;
			d.RealDownload = true;
			// Cancel runs on its own thread because it blocks until the download stops.
			Thread canceller = new Thread(d.Cancel);
			// The device answers nothing while its lock is held, so the cancel comes before the
			// download can end.
			lock (f.Device)
			{
				d.Start();
				Thread.Sleep(100);
				canceller.Start();
				// The lock is held until the canceller thread blocks inside Cancel, so the cancel
				// is in place before the device can answer again.
				while ((canceller.ThreadState & ThreadState.WaitSleepJoin) == 0)
					Thread.Sleep(1);
			}
			canceller.Join();
			Assert.False(d.IsDownloading);
			Assert.False(d.Error);
			// The raw file holds less than the announced size, or the size was never learned.
			Assert.True(new FileInfo(raw).Length < d.FileSize || d.FileSize == 0);
			// The since-last mark did not move.
			Assert.NotEmpty(Entries(EDownloadSpans.SINCE_LAST, DateTime.MinValue, DateTime.MinValue, false));
		}

		[Fact]
		public void CutShortRawFileIsAnError()
		{
			Download(EDownloadSpans.WHOLE, DateTime.MinValue, DateTime.MinValue, false);
			byte[] data = File.ReadAllBytes(raw);
			// Removing 7 bytes leaves the last record incomplete: conversion reports it as cut
			// short and keeps only the whole records before it, one fewer than the full file's
			// count.
			File.WriteAllBytes(raw, data.Take(data.Length - 7).ToArray());
			LogConvert c = Convert(EDownloadContents.Both, false, EExportFormats.Group, false);
			Assert.True(c.Error);
			Assert.Contains("cut short", c.ErrorDescription);
			Assert.Equal(data.Length / LogRecord.Size - 1, c.LogEntries.Count);
		}
	}
}

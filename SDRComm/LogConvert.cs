/*
 * Reads a downloaded log file as a run of fixed-size LogRecords, turns each into a LogEntry using
 * Setup's names, units and digits, and filters them by Content into LogEntries and, when
 * ExportToCSV is set, a CSV file. Start resets the progress state and runs Run on a background
 * thread, while the caller polls the volatile fields the worker writes. Run parses the whole file
 * first, then Export filters and writes in one pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// Converts a downloaded log, on a thread of its own, into LogEntries and/or a CSV file,
	/// keeping the records that Content asks for.
	/// </summary>
	public class LogConvert
	{
		public string InputFileName = "";
		public string OutputFileName = "";
		public EDownloadContents Content = EDownloadContents.Both;
		public bool ExportToCSV = true;
		/// <summary>
		/// The device's firmware version, named in the header.
		/// </summary>
		public string Version = "";
		public EExportFormats Format = EExportFormats.Group;
		public bool SeparateDateTime;
		public bool ConvertToLogEntryCollection = true;
		/// <summary>
		/// Gives the station name, the units and the digits.
		/// </summary>
		public Setup Setup = new Setup();
		public bool WriteHeader = true;
		/// <summary>
		/// With WriteHeader also set, the station, version and column lines are written again below
		/// the earlier contents.
		/// </summary>
		public bool AppendToOutputFile;

		private Thread thread;
		private volatile bool cancel;
		private volatile bool isConverting;
		private volatile bool error;
		private volatile string errorDescription = "";
		private volatile int totalLogLines;
		private volatile int currentLogLine;
		/// <summary>
		/// Replaced whole rather than filled, so until Run finishes LogEntries is the empty
		/// collection Start made.
		/// </summary>
		private volatile LogEntryCollection logEntries = new LogEntryCollection();

		public LogEntryCollection LogEntries
		{
			get { return logEntries; }
		}

		/// <summary>
		/// Records in the input file; 0 until it has been read.
		/// </summary>
		public int TotalLogLines
		{
			get { return totalLogLines; }
		}

		public int CurrentLogLine
		{
			get { return currentLogLine; }
		}

		public bool IsConverting
		{
			get { return isConverting; }
		}

		public bool Error
		{
			get { return error; }
		}

		public string ErrorDescription
		{
			get { return errorDescription; }
		}

		public void Start()
		{
			cancel = false;
			error = false;
			errorDescription = "";
			totalLogLines = 0;
			currentLogLine = 0;
			logEntries = new LogEntryCollection();
			isConverting = true;
			thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops the conversion and waits for the worker to end.
		/// </summary>
		public void Cancel()
		{
			cancel = true;
			Thread t = thread;
			// Joining from the worker itself would wait forever, so a Cancel called on that thread
			// only sets the flag.
			if (t != null && t != Thread.CurrentThread)
				t.Join();
		}

		private void Run()
		{
			try
			{
				byte[] raw = File.ReadAllBytes(InputFileName);
				List<LogEntry> entries = new List<LogEntry>();
				string damage = null;
				BinaryReader r = new BinaryReader(new MemoryStream(raw));
				// Integer division leaves out a trailing partial record, which is reported below.
				// A time whose ticks fall outside DateTime's range makes LogRecord.Read throw
				// ArgumentOutOfRangeException, an ArgumentException, and parsing stops there while
				// keeping the records before it.
				for (int i = 0; i < raw.Length / LogRecord.Size; i++)
				{
					try
					{
						entries.Add(new LogEntry(LogRecord.Read(r), Setup));
					}
					catch (ArgumentException)
					{
						damage = string.Format("Record {0} of the log is damaged; the records after it were not converted.", i + 1);
						break;
					}
				}
				if (damage == null && raw.Length % LogRecord.Size != 0)
					damage = string.Format("The log is cut short: its last {0} bytes are not a whole record and were not converted.", raw.Length % LogRecord.Size);
				// Counts the records parsed, which is fewer than the file holds when one was
				// damaged.
				totalLogLines = entries.Count;

				LogEntryCollection kept = new LogEntryCollection();
				StreamWriter writer = null;
				try
				{
					if (ExportToCSV)
						writer = new StreamWriter(OutputFileName, AppendToOutputFile);
					Export(entries, kept, writer);
				}
				finally
				{
					if (writer != null)
						writer.Close();
				}
				// A cancel leaves LogEntries and Error untouched, though the CSV may already hold
				// part of the output.
				if (cancel)
					return;
				if (ConvertToLogEntryCollection)
					logEntries = kept;
				// Set after LogEntries, so the records before the damage stay available alongside
				// the error.
				if (damage != null)
					Fail(damage);
			}
			catch (Exception e)
			{
				Fail("The log could not be converted: " + e.Message);
			}
			finally
			{
				isConverting = false;
			}
		}

		/// <summary>
		/// Adds the entries that Content keeps to kept and, when writer is given, writes them.
		/// </summary>
		private void Export(List<LogEntry> entries, LogEntryCollection kept, StreamWriter writer)
		{
			// Group: a column for each type kept, in the order of EHeaderType.
			SortedDictionary<EHeaderType, string> titles = new SortedDictionary<EHeaderType, string>();
			foreach (LogEntry entry in entries)
			{
				if (Keeps(entry) && !titles.ContainsKey(entry.Type))
					titles[entry.Type] = entry.Units.Length > 0 ? entry.Name + " (" + entry.Units + ")" : entry.Name;
			}
			// SortedDictionary keys come out in EHeaderType order, so column indexes match the
			// titles written from titles.Values.
			List<EHeaderType> columns = new List<EHeaderType>(titles.Keys);

			if (writer != null && WriteHeader)
			{
				writer.WriteLine(Csv("Station") + "," + Csv(Setup.StationName));
				writer.WriteLine(Csv("Version") + "," + Csv(Version));
				List<string> head = new List<string>();
				head.Add(SeparateDateTime ? "Date,Time" : "Date-Time");
				if (Format == EExportFormats.Group)
				{
					foreach (string title in titles.Values)
						head.Add(Csv(title));
				}
				else
					head.Add("Name,Value,Units,Quality");
				writer.WriteLine(string.Join(",", head.ToArray()));
			}

			string[] row = new string[columns.Count];
			string rowTime = null;
			for (int i = 0; i < entries.Count && !cancel; i++)
			{
				LogEntry entry = entries[i];
				// Counts every entry, kept or not, so it reaches TotalLogLines at the end.
				currentLogLine = i + 1;
				if (!Keeps(entry))
					continue;
				kept.Add(entry);
				if (writer == null)
					continue;

				// The invariant culture keeps the decimal separator a point, so a value never adds
				// a comma to the line.
				string value = entry.HasReading() ? entry.ReadingText(CultureInfo.InvariantCulture) : "";
				if (Format == EExportFormats.Flat)
				{
					writer.WriteLine(TimeFields(entry.Time) + "," + Csv(entry.Name) + "," + value + ","
						+ Csv(entry.Units) + "," + entry.QualityShort);
					continue;
				}
				// A line holds the values of one time as written, each type once.
				int column = columns.IndexOf(entry.Type);
				string time = TimeFields(entry.Time);
				// Stage then Discharge at one time share a line, but a second Stage at that time
				// starts a new line because its cell is taken. Times compare as formatted text, so
				// records within one second count as one time.
				if (rowTime != null && (time != rowTime || row[column] != null))
				{
					WriteRow(writer, rowTime, row);
					rowTime = null;
				}
				if (rowTime == null)
				{
					row = new string[columns.Count];
					rowTime = time;
				}
				// Events have no reading, so their column shows their name instead.
				row[column] = entry.HasReading() ? value : Csv(entry.Name);
			}
			if (rowTime != null)
				WriteRow(writer, rowTime, row);
		}

		private bool Keeps(LogEntry entry)
		{
			switch (Content)
			{
				case EDownloadContents.Data:
					return entry.IsMeasurement;
				case EDownloadContents.Events:
					return entry.IsEvent;
				case EDownloadContents.Both:
					return entry.IsMeasurement || entry.IsEvent;
			}
			// LevelAndDischargeMeasurements, or any other value, keeps everything, including
			// records of unknown type.
			return true;
		}

		private void WriteRow(StreamWriter writer, string time, string[] row)
		{
			StringBuilder line = new StringBuilder(time);
			foreach (string cell in row)
				line.Append(",").Append(cell);
			writer.WriteLine(line.ToString());
		}

		private string TimeFields(DateTime time)
		{
			// With SeparateDateTime the comma splits date and time into the two columns the header
			// names.
			return time.ToString(SeparateDateTime ? "MM/dd/yyyy,HH:mm:ss" : "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A field quoted when it holds a comma, a quote or a line break.
		/// </summary>
		private static string Csv(string field)
		{
			if (field == null)
				return "";
			if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return field;
			// Inner quotes are doubled: a"b,c becomes "a""b,c".
			return "\"" + field.Replace("\"", "\"\"") + "\"";
		}

		private void Fail(string description)
		{
			// The text is stored before the flag, so a poller that sees Error already finds the
			// description.
			errorDescription = description;
			error = true;
		}
	}
}

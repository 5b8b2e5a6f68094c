using System;
using System.Diagnostics;
using System.IO;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Class to handle printing the date/time when writing
	/// to the log file.
	/// </summary>
	internal class MyTextWriterTraceListener : System.Diagnostics.TextWriterTraceListener
	{
		public MyTextWriterTraceListener(Stream filename) : base(filename)
		{
		}

		public string TimeStamp 
		{
			get {return DateTime.Now.ToString() + " - ";}
		}

		public override void WriteLine(string str)
		{
			// Flushing after every line puts each entry into the stream at once, so the log is
			// complete up to the last line even if the process ends abruptly.
			base.WriteLine(TimeStamp + str);
			Flush();
		}

		public void WriteTimeStamp()
		{
			base.Write(TimeStamp);
			Flush();
		}
	}
}

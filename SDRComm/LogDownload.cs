using System;
using System.IO;
using System.Threading;
using Garvevex.SerialComm;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// Downloads the records of a span of the device's log into FileName, on a thread of its own.
	/// LogOpen (span byte, start ticks, end ticks, real-download byte) selects the records and is
	/// answered with their byte count (uint32); LogRead (uint32 offset, ushort count of at most
	/// PacketSize) is answered with the offset (uint32) and those bytes, so that a late answer to
	/// an earlier read is known; LogClose (commit byte) ends the download, and with commit set
	/// after a real download the device moves its since-last mark past the records sent.
	/// </summary>
	public class LogDownload
	{
		/// <summary>
		/// Most bytes asked for in one LogRead.
		/// </summary>
		public const int PacketSize = 1000;

		/// <summary>
		/// Tries of an exchange before the device is taken to have stopped answering.
		/// </summary>
		private const int Tries = 3;

		public string FileName = "";
		public EDownloadSpans Span = EDownloadSpans.SINCE_LAST;
		public DateTime StartTime;
		public DateTime EndTime;
		/// <summary>
		/// True moves the device's since-last mark when the download completes.
		/// </summary>
		public bool RealDownload = true;

		private readonly Port port;
		private Thread thread;
		private volatile bool cancel;
		private volatile bool isDownloading;
		private volatile bool error;
		private volatile string errorDescription = "";
		private volatile int fileSize;
		private volatile int currentPacket;

		public LogDownload(Port port)
		{
			this.port = port;
		}

		/// <summary>
		/// Bytes of the selected records; 0 until the device has told.
		/// </summary>
		public int FileSize
		{
			get { return fileSize; }
		}

		/// <summary>
		/// Packets received so far.
		/// </summary>
		public int CurrentPacket
		{
			get { return currentPacket; }
		}

		public bool IsDownloading
		{
			get { return isDownloading; }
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
			fileSize = 0;
			currentPacket = 0;
			isDownloading = true;
			thread = new Thread(Run);
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stops the download after the exchange under way and waits for the worker to end; the
		/// since-last mark does not move.
		/// </summary>
		public void Cancel()
		{
			cancel = true;
			Thread t = thread;
			if (t != null && t != Thread.CurrentThread)
				t.Join();
		}

		private void Run()
		{
			try
			{
				bool useStart = Span == EDownloadSpans.START_END || Span == EDownloadSpans.START_EOF || Span == EDownloadSpans.NumberOfDays;
				bool useEnd = Span == EDownloadSpans.START_END || Span == EDownloadSpans.BOF_END;
				MemoryStream ms = new MemoryStream();
				BinaryWriter w = new BinaryWriter(ms);
				w.Write((byte)Span);
				w.Write(useStart ? StartTime.Ticks : 0L);
				w.Write(useEnd ? EndTime.Ticks : 0L);
				w.Write(RealDownload ? (byte)1 : (byte)0);

				byte[] reply;
				if (!Exchange(ECommands.LogOpen, ms.ToArray(), out reply))
				{
					if (!cancel)
						Fail(port.IsOpen ? "The device did not answer the request for its log." : "The port is not open.");
					return;
				}
				if (reply.Length < 4)
				{
					Fail("The device's answer to the request for its log is too short.");
					return;
				}
				int size = (int)BitConverter.ToUInt32(reply, 0);

				using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write))
				{
					fileSize = size;
					int offset = 0;
					while (offset < size && !cancel)
					{
						int count = Math.Min(PacketSize, size - offset);
						if (!Read(offset, count, out reply))
						{
							if (!cancel)
								Fail(string.Format("The device stopped answering after {0} of {1} bytes of the log.", offset, size));
							return;
						}
						fs.Write(reply, 4, count);
						offset += count;
						currentPacket++;
					}
				}

				// Tried once: a device that misses it keeps its mark, and sends the records again.
				bool commit = RealDownload && !cancel;
				port.Request((byte)ECommands.LogClose, new byte[] { commit ? (byte)1 : (byte)0 }, out reply);
			}
			catch (Exception e)
			{
				Fail("The log could not be written to " + FileName + ": " + e.Message);
			}
			finally
			{
				isDownloading = false;
			}
		}

		/// <summary>
		/// One exchange, tried again when the device does not answer, until a cancel.
		/// </summary>
		private bool Exchange(ECommands command, byte[] payload, out byte[] reply)
		{
			reply = null;
			for (int i = 0; i < Tries && !cancel; i++)
			{
				if (port.Request((byte)command, payload, out reply))
					return true;
			}
			return false;
		}

		/// <summary>
		/// One LogRead, tried again when the device does not answer or the answer is not the one
		/// to this read.
		/// </summary>
		private bool Read(int offset, int count, out byte[] reply)
		{
			byte[] request = new byte[6];
			BitConverter.GetBytes((uint)offset).CopyTo(request, 0);
			BitConverter.GetBytes((ushort)count).CopyTo(request, 4);
			for (int i = 0; i < Tries && !cancel; i++)
			{
				if (port.Request((byte)ECommands.LogRead, request, out reply)
					&& reply.Length == count + 4 && BitConverter.ToUInt32(reply, 0) == offset)
					return true;
			}
			reply = null;
			return false;
		}

		private void Fail(string description)
		{
			errorDescription = description;
			error = true;
		}
	}
}

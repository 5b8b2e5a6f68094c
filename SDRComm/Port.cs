using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;

namespace Garvevex.SerialComm
{
	/// <summary>
	/// The link to the device: a serial port, or a TCP connection when PortName is "TCP/IP".
	/// One request and its reply travel at a time. A frame is a sync byte, the command code, the
	/// payload length (two bytes, low first), the payload and a checksum, the low byte of the sum
	/// of everything after the sync byte.
	/// </summary>
	public class Port
	{
		public const string TcpIpPortName = "TCP/IP";
		public const byte Sync = 0xAA;

		public string PortName = "COM1";
		public string IPAddress = "127.0.0.1";
		public int IPPort = 5000;
		public int BaudRate = 9600;
		/// <summary>
		/// Milliseconds to wait for a reply.
		/// </summary>
		public int Timeout = 3000;

		private SerialPort serialPort;
		private TcpClient tcpClient;
		private Stream stream;
		private readonly object exchangeLock = new object();
		/// <summary>
		/// A TCP connection whose last exchange or reopening failed; the next request opens it again.
		/// </summary>
		private bool dropped;

		public bool IsOpen
		{
			get { return stream != null; }
		}

		/// <summary>
		/// The DSR line of a serial port; for TCP/IP, whether the connection is still up.
		/// </summary>
		public bool DSRState
		{
			get
			{
				if (serialPort != null)
					return serialPort.IsOpen && serialPort.DsrHolding;
				if (tcpClient == null)
					return false;
				// While an exchange is under way the connection is in use, so it is up.
				if (!System.Threading.Monitor.TryEnter(exchangeLock))
					return true;
				try
				{
					Socket socket = tcpClient.Client;
					return socket != null && socket.Connected
						&& !(socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0);
				}
				catch (Exception)
				{
					return false;
				}
				finally
				{
					System.Threading.Monitor.Exit(exchangeLock);
				}
			}
		}

		public bool Open()
		{
			lock (exchangeLock)
			{
				Close();
				try
				{
					if (PortName == TcpIpPortName)
					{
						tcpClient = new TcpClient();
						IAsyncResult ar = tcpClient.BeginConnect(IPAddress, IPPort, null, null);
						if (!ar.AsyncWaitHandle.WaitOne(Timeout) || !tcpClient.Connected)
							throw new IOException("No connection to " + IPAddress + ":" + IPPort);
						tcpClient.EndConnect(ar);
						tcpClient.NoDelay = true;
						stream = tcpClient.GetStream();
					}
					else
					{
						serialPort = new SerialPort(PortName, BaudRate, Parity.None, 8, StopBits.One);
						serialPort.DtrEnable = true;
						serialPort.Open();
						stream = serialPort.BaseStream;
					}
					stream.ReadTimeout = Timeout;
					stream.WriteTimeout = Timeout;
					return true;
				}
				catch (Exception)
				{
					Close();
					return false;
				}
			}
		}

		public void Close()
		{
			lock (exchangeLock)
			{
				try
				{
					if (stream != null)
						stream.Close();
					if (serialPort != null)
						serialPort.Close();
					if (tcpClient != null)
						tcpClient.Close();
				}
				catch (Exception)
				{
				}
				stream = null;
				serialPort = null;
				tcpClient = null;
				dropped = false;
			}
		}

		/// <summary>
		/// Sends one request and waits for its reply. False when the port is closed, the device
		/// does not answer in time, the reply's checksum fails, or the device refuses (Nak).
		/// </summary>
		public bool Request(byte command, byte[] payload, out byte[] reply)
		{
			reply = null;
			lock (exchangeLock)
			{
				// A TCP connection that the other end closed or that failed is opened again to the
				// same address and port, once for each request.
				if (dropped || (tcpClient != null && !DSRState))
					dropped = !Open();
				if (stream == null)
					return false;
				try
				{
					Discard();
					byte[] frame = BuildFrame(command, payload);
					stream.Write(frame, 0, frame.Length);
					stream.Flush();

					// A late reply to an earlier request is skipped.
					byte replyCommand;
					do
					{
						if (!ReadFrame(stream, out replyCommand, out reply))
						{
							reply = null;
							return false;
						}
					} while (replyCommand != command && replyCommand != (byte)Garvevex.SDRComm.ECommands.Nak);
					if (replyCommand != command)
						reply = null;
					return reply != null;
				}
				catch (Exception)
				{
					dropped = tcpClient != null;
					reply = null;
					return false;
				}
			}
		}

		/// <summary>
		/// Drops what is left of an earlier reply that came too late.
		/// </summary>
		private void Discard()
		{
			if (tcpClient != null)
			{
				byte[] junk = new byte[256];
				while (tcpClient.Available > 0)
					stream.Read(junk, 0, Math.Min(junk.Length, tcpClient.Available));
			}
			else if (serialPort != null)
				serialPort.DiscardInBuffer();
		}

		public static byte[] BuildFrame(byte command, byte[] payload)
		{
			if (payload == null)
				payload = new byte[0];
			byte[] frame = new byte[payload.Length + 5];
			frame[0] = Sync;
			frame[1] = command;
			frame[2] = (byte)payload.Length;
			frame[3] = (byte)(payload.Length >> 8);
			Array.Copy(payload, 0, frame, 4, payload.Length);
			frame[frame.Length - 1] = Checksum(frame, 1, frame.Length - 2);
			return frame;
		}

		/// <summary>
		/// Reads one frame. False when its checksum fails; throws when the stream ends or times
		/// out.
		/// </summary>
		public static bool ReadFrame(Stream s, out byte command, out byte[] payload)
		{
			byte[] head = new byte[4];
			do
			{
				ReadExactly(s, head, 0, 1);
			} while (head[0] != Sync);
			ReadExactly(s, head, 1, 3);
			command = head[1];
			payload = new byte[head[2] | (head[3] << 8)];
			ReadExactly(s, payload, 0, payload.Length);
			byte[] sum = new byte[1];
			ReadExactly(s, sum, 0, 1);
			return sum[0] == (byte)(Checksum(head, 1, 3) + Checksum(payload, 0, payload.Length));
		}

		private static byte Checksum(byte[] data, int start, int count)
		{
			int sum = 0;
			for (int i = start; i < start + count; i++)
				sum += data[i];
			return (byte)sum;
		}

		private static void ReadExactly(Stream s, byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int n = s.Read(buffer, offset, count);
				if (n <= 0)
					throw new EndOfStreamException();
				offset += n;
				count -= n;
			}
		}
	}
}

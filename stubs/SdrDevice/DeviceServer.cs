// Part of the SDR device stand-in: takes connections on the loopback address and passes each
// frame to the Device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Garvevex.SdrDevice
{
	public class DeviceServer
	{
		private readonly Device device;
		private readonly TcpListener listener;
		private readonly List<TcpClient> clients = new List<TcpClient>();

		public DeviceServer(Device device, int port)
		{
			this.device = device;
			listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port
		{
			get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			listener.Start();
			Thread t = new Thread(AcceptLoop);
			t.IsBackground = true;
			t.Start();
		}

		/// <summary>
		/// Stops listening and drops every connection, as a device that goes away.
		/// </summary>
		public void Stop()
		{
			listener.Stop();
			lock (clients)
			{
				foreach (TcpClient c in clients)
					c.Close();
			}
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = listener.AcceptTcpClient();
					lock (clients)
						clients.Add(client);
					Thread t = new Thread(Serve);
					t.IsBackground = true;
					t.Start(client);
				}
			}
			catch (SocketException)
			{
				// stopped
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(object o)
		{
			TcpClient client = (TcpClient)o;
			client.NoDelay = true;
			try
			{
				using (NetworkStream stream = client.GetStream())
				{
					while (true)
					{
						byte command;
						byte[] payload;
						bool valid = Garvevex.SerialComm.Port.ReadFrame(stream, out command, out payload);
						byte[] reply = valid ? device.Handle(command, payload) : device.Refuse("Bad checksum in a frame of command " + command);
						byte[] frame = Garvevex.SerialComm.Port.BuildFrame(reply != null ? command : (byte)Garvevex.SDRComm.ECommands.Nak, reply);
						stream.Write(frame, 0, frame.Length);
					}
				}
			}
			catch (IOException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
			finally
			{
				client.Close();
				lock (clients)
					clients.Remove(client);
			}
		}
	}
}

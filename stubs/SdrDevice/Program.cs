// Stand-in for the SDR device at the other end of the cable: the device itself is not rebuilt.
// This console program listens on the loopback address and answers SDRComm's frames from a
// device state kept in memory.
using System;
using System.Globalization;
using System.Threading;
using Garvevex.SDRComm;

namespace Garvevex.SdrDevice
{
	public static class Program
	{
		/// <summary>
		/// SdrDevice PORT [--version N] [--type Stage|Discharge|ADTS|GP156] [--analog]
		/// PORT 0 takes a free port. The version is the setup format (e.g. 0x24 or 36).
		/// </summary>
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: SdrDevice PORT [--version N] [--type Stage|Discharge|ADTS|GP156] [--analog]");
				return 2;
			}

			int version = new Setup().Version;
			EDeviceTypes type = EDeviceTypes.Stage;
			bool analog = false;
			for (int i = 1; i < args.Length; i++)
			{
				if (args[i] == "--version" && i + 1 < args.Length)
				{
					string v = args[++i];
					version = v.StartsWith("0x") ? int.Parse(v.Substring(2), NumberStyles.HexNumber) : int.Parse(v);
				}
				else if (args[i] == "--type" && i + 1 < args.Length)
					type = (EDeviceTypes)Enum.Parse(typeof(EDeviceTypes), args[++i], true);
				else if (args[i] == "--analog")
					analog = true;
			}

			DeviceServer server = new DeviceServer(new Device(version, type, analog), port);
			server.Start();
			Console.WriteLine("SDR device stand-in listening on 127.0.0.1:" + server.Port);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}

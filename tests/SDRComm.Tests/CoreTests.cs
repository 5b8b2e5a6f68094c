/*
 * Runs SDRCore against an in-memory Device served by DeviceServer on a free loopback port, and
 * against ports where nothing answers or where the reply is corrupt. DeviceFixture starts the
 * server and points a core at it over TCP/IP, collecting every result the core reports into one
 * list. xUnit builds a new CoreTests, and so a new device and connection, for each fact, and
 * AppInit must succeed first. Each fact makes one group of core calls, then fetches status or
 * setup back to check the device's state. CoreErrorTests builds its own cores so it can aim them
 * at a closed port, a hand-written reply or a server that stops.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Garvevex.SDRComm;
using Garvevex.SdrDevice;
using Garvevex.SerialComm;
using Xunit;

namespace Garvevex.SDRComm.Tests
{
	/// <summary>
	/// An SDRCore connected to the device stand-in, started on a free loopback port.
	/// </summary>
	public class DeviceFixture : IDisposable
	{
		public readonly Device Device;
		public readonly DeviceServer Server;
		public readonly SDRCore Core;
		public readonly List<bool> Results = new List<bool>();

		/// <summary>
		/// Default device: setup format 0x24, a Stage device with the analog option, which the
		/// status check and the setup version check below expect.
		/// </summary>
		public DeviceFixture() : this(new Device(0x24, EDeviceTypes.Stage, true))
		{
		}

		public DeviceFixture(Device device)
		{
			Device = device;
			// Port 0 lets the server take any free port, so Server.Port is read only after Start.
			Server = new DeviceServer(device, 0);
			Server.Start();
			Core = Connect(Server.Port, Results);
		}

		public static SDRCore Connect(int port, List<bool> results)
		{
			// Each result the core reports is appended under a lock on the list, so additions from
			// any thread are serialized.
			SDRCore core = new SDRCore(delegate(bool r) { lock (results) results.Add(r); });
			core.PortName = "TCP/IP";
			core.IPAddress = "127.0.0.1";
			core.IPPort = port;
			core.Port.Timeout = 1000;
			return core;
		}

		public void Dispose()
		{
			// AppExit runs while the server is still up; the server is stopped after it.
			Core.AppExit();
			Server.Stop();
		}
	}

	public class CoreTests : IDisposable
	{
		private readonly DeviceFixture f = new DeviceFixture();
		private SDRCore Core { get { return f.Core; } }

		public CoreTests()
		{
			Assert.True(Core.AppInit());
		}

		public void Dispose()
		{
			f.Dispose();
		}

		[Fact]
		public void StatusComesFromTheDevice()
		{
			Assert.True(Core.FetchStatus());
			Assert.Equal("SDR", Core.Status.StationName);
			Assert.Equal(EDeviceTypes.Stage, Core.Status.DeviceType);
			Assert.True(Core.Status.TimeNotSet);
			Assert.True(Core.Status.StageNotSet);
			Assert.True(Core.Status.AnalogOption);
			Assert.InRange(Core.Status.BatteryVoltage, 11.5f, 13f);
			// Although TimeNotSet is reported, the device clock is expected within 5 s of the host
			// clock.
			Assert.InRange(Math.Abs(Core.Status.TimeDelta.TotalSeconds), 0, 5);
			Assert.True(f.Results.TrueForAll(r => r));
		}

		[Fact]
		public void SetupSentIsFetchedBack()
		{
			Setup s = new Setup();
			Assert.True(Core.FetchSetup(s));
			s.StationName = "Upper Ditch";
			s.Interval = EStageIntervals.Min5;
			s.SDISensorAddress2 = '7';
			s.AutoStartTime = new TimeSpan(6, 30, 0);
			s.SensorType = ESensorTypes.Analog_Sdi_12;
			s.Version = 0x10;
			Assert.True(Core.SendSetup(s));

			Assert.True(Core.UpdateSetupFromDevice());
			Assert.Equal("Upper Ditch", Core.Setup.StationName);
			Assert.Equal(EStageIntervals.Min5, Core.Setup.Interval);
			Assert.Equal('7', Core.Setup.SDISensorAddress2);
			Assert.Equal(new TimeSpan(6, 30, 0), Core.Setup.AutoStartTime);
			Assert.Equal(ESensorTypes.Analog_Sdi_12, Core.Setup.SensorType);
			// The device keeps its own setup format.
			Assert.Equal(0x24, Core.Setup.Version);
		}

		[Fact]
		public void CalibrateSetsTheChosenSensor()
		{
			// Sensor 2 sets only the secondary reading, so the stage stays not set; sensor 1 below
			// is the stage and clears StageNotSet, and sensor 3 is refused.
			Assert.True(Core.Calibrate(4.25, 2));
			Assert.True(Core.FetchStatus());
			Assert.InRange(Core.Status.SecondarySensorReading, 4.24, 4.26);
			Assert.True(Core.Status.StageNotSet);

			Assert.True(Core.Calibrate(1.5, 1));
			Assert.True(Core.FetchStatus());
			Assert.InRange(Core.Status.Stage, 1.49, 1.51);
			Assert.False(Core.Status.StageNotSet);
			Assert.False(Core.Calibrate(1.0, 3));
		}

		[Fact]
		public void SetTimeMovesTheDeviceClock()
		{
			// Two hours behind the host reads back as a TimeDelta of about +120 minutes, so the
			// delta is host time minus device time.
			Assert.True(Core.SetTime(DateTime.Now.AddHours(-2)));
			Assert.True(Core.FetchStatus());
			Assert.False(Core.Status.TimeNotSet);
			Assert.InRange(Core.Status.TimeDelta.TotalMinutes, 119, 121);
		}

		[Fact]
		public void RatingTableIsSentGotAndDeleted()
		{
			// Three rows, but only 2 pairs are sent, so the (9, 9) row must not come back;
			// back[1,1] is the second pair's second value, 3.4.
			float[,] table = { { 0.5f, 1.2f }, { 1.0f, 3.4f }, { 9f, 9f } };
			Assert.True(Core.SendRatingTable(table, 2));
			float[,] back;
			int pairs;
			Assert.True(Core.GetRatingTable(out back, out pairs));
			Assert.Equal(2, pairs);
			Assert.Equal(3.4f, back[1, 1]);

			Assert.True(Core.DeleteRatingTable());
			Assert.True(Core.GetRatingTable(out back, out pairs));
			Assert.Equal(0, pairs);
		}

		[Fact]
		public void GateControlAndGatePosition()
		{
			// Position 40 reads back as "40 %" as a percentage and "1.20 ft" as a length; 101 is
			// over 100 and refused.
			Assert.True(Core.MoveGate(40));
			Assert.Equal("40 %", Core.GetGatePosition(true));
			Assert.Equal("1.20 ft", Core.GetGatePosition(false));
			Assert.False(Core.MoveGate(101));

			Assert.True(Core.SetGateControl(true));
			Assert.True(Core.FetchStatus());
			Assert.True(Core.Status.GateControlEnable);
			Assert.True(Core.SetGateControl(false));
			Assert.True(Core.FetchStatus());
			Assert.False(Core.Status.GateControlEnable);
		}

		[Fact]
		public void AssertsRecordRefusedFramesAndClear()
		{
			Assert.Equal("No asserts.", Core.GetAsserts());
			byte[] reply;
			// The device does not know command 0x7E (126), so the request fails and the device
			// records an assert naming it.
			Assert.False(Core.Port.Request(0x7E, null, out reply));
			Assert.Contains("Unknown command 126", Core.GetAsserts());

			Assert.True(Core.ClearAsserts());
			Assert.Equal("No asserts.", Core.GetAsserts());
		}

		[Fact]
		public void SetupDefaultsAndFactoryDefaults()
		{
			Setup s = new Setup();
			s.StationName = "Changed";
			s.DeviceType = EDeviceTypes.Discharge;
			Assert.True(Core.SendSetup(s));
			// Accelerated mode lets the two resets be told apart: setup defaults keep the mode,
			// factory defaults return it to operational.
			Assert.True(Core.SetAcceleratedMode());
			Assert.True(Core.FetchStatus());
			Assert.Equal(EOperatingMode.AcceleratedMode, Core.Status.OperatingMode);

			Assert.True(Core.SetSetupToDefaults());
			Assert.True(Core.UpdateSetupFromDevice());
			Assert.Equal("SDR", Core.Setup.StationName);
			Assert.Equal(EDeviceTypes.Stage, Core.Setup.DeviceType);
			Assert.True(Core.FetchStatus());
			Assert.Equal(EOperatingMode.AcceleratedMode, Core.Status.OperatingMode);

			Assert.True(Core.SendSetup(s));
			Assert.True(Core.SetToFactoryDefaults());
			Assert.True(Core.UpdateSetupFromDevice());
			Assert.Equal("SDR", Core.Setup.StationName);
			Assert.True(Core.FetchStatus());
			Assert.Equal(EOperatingMode.OperationalMode, Core.Status.OperatingMode);
			Assert.True(Core.ResetPassword());
		}

		[Fact]
		public void VersionAndUpgrade()
		{
			string info = "";
			Assert.True(Core.GetVersion(ref info));
			int index = info.IndexOf("Version ");
			Assert.Equal("02.10", info.Substring(index + 8, 5));

			// 1300 bytes: 1296 data bytes of i*7 cut to a byte, then their 32-bit sum in
			// BitConverter's byte order.
			byte[] image = new byte[1300];
			uint sum = 0;
			for (int i = 0; i < image.Length - 4; i++)
				sum += image[i] = (byte)(i * 7);
			BitConverter.GetBytes(sum).CopyTo(image, image.Length - 4);
			string file = Path.GetTempFileName();
			File.WriteAllBytes(file, image);
			List<int> progress = new List<int>();
			Assert.True(Core.UpgradeFirmware(file, (sent, total) => progress.Add(sent)));
			// Progress is cumulative in 512-byte steps: 512, 1024, then the last 276 bytes to
			// 1300; the version text then shows 1296 data bytes and the sum as eight hex digits.
			Assert.Equal(new[] { 512, 1024, 1300 }, progress);
			Assert.True(Core.GetVersion(ref info));
			Assert.Contains("1296 bytes, checksum 0x" + sum.ToString("X8"), info);

			// One changed data byte no longer matches the stored sum, so the upgrade is refused; a
			// null progress callback is accepted.
			image[10]++;
			File.WriteAllBytes(file, image);
			Assert.False(Core.UpgradeFirmware(file, null));
			File.Delete(file);
		}
	}

	public class CoreErrorTests
	{
		[Fact]
		public void NoDeviceThereFailsEveryCall()
		{
			// Binding port 0 and stopping again leaves a port where nothing listens, so every
			// connect is refused.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();

			List<bool> results = new List<bool>();
			SDRCore core = DeviceFixture.Connect(port, results);
			Assert.False(core.AppInit());
			Assert.False(core.FetchStatus());
			Assert.False(core.SendSetup(new Setup()));
			// Calls that return text give an empty string when there is no device.
			Assert.Equal("", core.GetAsserts());
			Assert.Equal("", core.GetGatePosition(true));
			float[,] table;
			int pairs;
			Assert.False(core.GetRatingTable(out table, out pairs));
			Assert.False(core.Port.DSRState);
			Assert.NotEmpty(results);
			Assert.DoesNotContain(true, results);
		}

		[Fact]
		public void ReplyWithBadChecksumFails()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			// A one-shot device: it reads one frame and answers with the same command and a
			// three-byte payload, its last byte incremented so the checksum fails, then holds the
			// socket 500 ms so the failure comes from the checksum, not from a closed connection.
			Thread t = new Thread(() =>
			{
				using (TcpClient c = l.AcceptTcpClient())
				{
					NetworkStream s = c.GetStream();
					byte command;
					byte[] payload;
					Port.ReadFrame(s, out command, out payload);
					byte[] frame = Port.BuildFrame(command, new byte[] { 1, 2, 3 });
					frame[frame.Length - 1]++;
					s.Write(frame, 0, frame.Length);
					Thread.Sleep(500);
				}
			});
			t.Start();

			List<bool> results = new List<bool>();
			SDRCore core = DeviceFixture.Connect(((IPEndPoint)l.LocalEndpoint).Port, results);
			Assert.True(core.Open());
			Assert.False(core.SayHello());
			// Exactly one result, a failure, for the single hello.
			Assert.Equal(new[] { false }, results);
			t.Join();
			l.Stop();
			core.Close();
		}

		[Fact]
		public void DroppedConnectionClearsDSRAndIsOpenedAgain()
		{
			DeviceFixture f = new DeviceFixture();
			Assert.True(f.Core.AppInit());
			Assert.True(f.Core.Port.DSRState);
			f.Server.Stop();
			// Waits up to 20 × 50 ms for the core to see the closed connection.
			for (int i = 0; i < 20 && f.Core.Port.DSRState; i++)
				Thread.Sleep(50);
			Assert.False(f.Core.Port.DSRState);
			Assert.False(f.Core.FetchStatus());

			// The device comes back on the same port: the next request connects again.
			DeviceServer again = new DeviceServer(new Device(0x24, EDeviceTypes.Stage, true), f.Core.IPPort);
			again.Start();
			// No explicit Open: the fetch itself reconnects and sets DSRState again.
			Assert.True(f.Core.FetchStatus());
			Assert.True(f.Core.Port.DSRState);
			again.Stop();
			f.Dispose();
		}
	}
}

// Part of the SDR device stand-in: the device's log (placeholder until the log lands).
using System;
using Garvevex.SDRComm;

namespace Garvevex.SdrDevice
{
	public class DeviceLog
	{
		private readonly Device device;

		public DeviceLog(Device device)
		{
			this.device = device;
		}

		public void Tick(DateTime now) { }
		public void SetupSent() { }
		public void TimeSet(DateTime oldTime) { }
		public void Calibrated(int sensor, double value) { }
		public void GateControl(bool on) { }
		public void Erase() { }
		public byte[] Handle(ECommands command, byte[] payload) { return null; }
	}
}

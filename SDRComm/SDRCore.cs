using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Garvevex.SerialComm;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// Told the result of each exchange with the device.
	/// </summary>
	public delegate void UpdateConnectStatusDelegate(bool lastCommResult);

	/// <summary>
	/// Told how much of a firmware image has been sent.
	/// </summary>
	public delegate void UpgradeProgressDelegate(int bytesSent, int totalBytes);

	/// <summary>
	/// The program's view of the SDR device: each call is one exchange over the Port, and the
	/// last status and setup read from the device are kept here.
	/// </summary>
	public class SDRCore
	{
		public readonly string strRegKey = @"Software\Garvevex\SDRComm";
		public readonly string strPortKey = "Port";
		public readonly string strIPAddressKey = "IPAddress";
		public readonly string strIPPortKey = "IPPort";
		public readonly string strPeriodicUpdateKey = "PeriodicUpdate";
		public readonly string strEventLogKey = "EventLog";
		public readonly string strDefaultDir = "SDRComm";
		public readonly string strDefaultDirKey = "DefaultDir";
		public readonly string strDownloadSpanKey = "DownloadSpan";
		public readonly string strDownloadStartTimeKey = "DownloadStartTime";
		public readonly string strDownloadEndTimeKey = "DownloadEndTime";
		public readonly string strDownloadContentIdxKey = "DownloadContentIdx";
		public readonly string strDownloadFormatIdxKey = "DownloadFormatIdx";
		public readonly string strSeparateDateTimeKey = "SeparateDateTime";
		public readonly string strOpenAfterDownloadKey = "OpenAfterDownload";
		public readonly string strDisplayAfterDownloadKey = "DisplayAfterDownload";

		/// <summary>
		/// Bytes of a firmware image sent in one frame.
		/// </summary>
		public const int UpgradeBlockSize = 512;

		private readonly UpdateConnectStatusDelegate updateConnectStatus;
		private readonly Port port = new Port();
		private Status status = new Status();
		private Setup setup = new Setup();

		public SDRCore(UpdateConnectStatusDelegate updateConnectStatus)
		{
			this.updateConnectStatus = updateConnectStatus;
		}

		public Port Port
		{
			get { return port; }
		}

		public string PortName
		{
			get { return port.PortName; }
			set { port.PortName = value; }
		}

		public string IPAddress
		{
			get { return port.IPAddress; }
			set { port.IPAddress = value; }
		}

		public int IPPort
		{
			get { return port.IPPort; }
			set { port.IPPort = value; }
		}

		public Status Status
		{
			get { return status; }
		}

		public Setup Setup
		{
			get { return setup; }
			set { setup = value; }
		}

		public string AppVersion
		{
			get { return "SDRComm version " + Assembly.GetExecutingAssembly().GetName().Version; }
		}

		/// <summary>
		/// Opens the port and greets the device.
		/// </summary>
		public bool AppInit()
		{
			return Open() && SayHello();
		}

		public void AppExit()
		{
			Close();
		}

		public bool Open()
		{
			if (port.Open())
				return true;
			Report(false);
			return false;
		}

		public void Close()
		{
			port.Close();
		}

		public bool SayHello()
		{
			return Exchange(ECommands.Hello, null);
		}

		public bool GetVersion(ref string info)
		{
			byte[] reply;
			if (!Exchange(ECommands.GetVersion, null, out reply))
				return false;
			info = Encoding.ASCII.GetString(reply);
			return true;
		}

		public bool FetchStatus()
		{
			byte[] reply;
			if (!Exchange(ECommands.GetStatus, null, out reply))
				return false;
			Status s = new Status();
			s.FromBytes(reply);
			s.TimeDelta = DateTime.Now - s.Time;
			status = s;
			return true;
		}

		public bool FetchSetup(Setup s)
		{
			byte[] reply;
			if (!Exchange(ECommands.GetSetup, null, out reply))
				return false;
			s.FromBytes(reply);
			return true;
		}

		/// <summary>
		/// Replaces the kept setup with the device's.
		/// </summary>
		public bool UpdateSetupFromDevice()
		{
			Setup s = new Setup();
			if (!FetchSetup(s))
				return false;
			setup = s;
			return true;
		}

		public bool SendSetup(Setup s)
		{
			return Exchange(ECommands.SendSetup, s.ToBytes());
		}

		public bool SetSetupToDefaults()
		{
			return Exchange(ECommands.SetSetupToDefaults, null);
		}

		public bool SetToFactoryDefaults()
		{
			return Exchange(ECommands.SetToFactoryDefaults, null);
		}

		public bool ResetPassword()
		{
			return Exchange(ECommands.ResetPassword, null);
		}

		/// <summary>
		/// Makes the given sensor (1 or 2) read value from now on.
		/// </summary>
		public bool Calibrate(double value, int sensor)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((byte)sensor);
			w.Write(value);
			return Exchange(ECommands.Calibrate, ms.ToArray());
		}

		public bool SetAcceleratedMode()
		{
			return Exchange(ECommands.SetAcceleratedMode, null);
		}

		public string GetAsserts()
		{
			byte[] reply;
			if (!Exchange(ECommands.GetAsserts, null, out reply))
				return "";
			return Encoding.ASCII.GetString(reply);
		}

		public bool ClearAsserts()
		{
			return Exchange(ECommands.ClearAsserts, null);
		}

		/// <summary>
		/// The gate's opening, in percent of the maximum gate height, or as a height in the
		/// setup's units; empty when the device does not answer.
		/// </summary>
		public string GetGatePosition(bool percent)
		{
			byte[] reply;
			if (!Exchange(ECommands.GetGatePosition, null, out reply))
				return "";
			float position = BitConverter.ToSingle(reply, 0);
			if (percent)
				return position.ToString("0") + " %";
			return (position / 100 * setup.MaxGateHeight).ToString("0.00")
				+ (setup.StageUnits == EStageUnits.Feet ? " ft" : " m");
		}

		public bool SetGateControl(bool enable)
		{
			return Exchange(ECommands.SetGateControl, new byte[] { enable ? (byte)1 : (byte)0 });
		}

		/// <summary>
		/// Moves the gate to percent (0 to 100) of the maximum gate height.
		/// </summary>
		public bool MoveGate(int percent)
		{
			return Exchange(ECommands.MoveGate, new byte[] { (byte)percent });
		}

		public bool ResetVolumeDelivered()
		{
			return Exchange(ECommands.ResetVolumeDelivered, null);
		}

		public bool SetTime(DateTime time)
		{
			return Exchange(ECommands.SetTime, BitConverter.GetBytes(time.Ticks));
		}

		public bool DeleteRatingTable()
		{
			return Exchange(ECommands.DeleteRatingTable, null);
		}

		/// <summary>
		/// Sends the first numPairs rows of values (level, discharge).
		/// </summary>
		public bool SendRatingTable(float[,] values, int numPairs)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((ushort)numPairs);
			for (int i = 0; i < numPairs; i++)
			{
				w.Write(values[i, 0]);
				w.Write(values[i, 1]);
			}
			return Exchange(ECommands.SendRatingTable, ms.ToArray());
		}

		public bool GetRatingTable(out float[,] values, out int numPairs)
		{
			byte[] reply;
			values = new float[0, 2];
			numPairs = 0;
			if (!Exchange(ECommands.GetRatingTable, null, out reply))
				return false;
			BinaryReader r = new BinaryReader(new MemoryStream(reply));
			numPairs = r.ReadUInt16();
			values = new float[numPairs, 2];
			for (int i = 0; i < numPairs; i++)
			{
				values[i, 0] = r.ReadSingle();
				values[i, 1] = r.ReadSingle();
			}
			return true;
		}

		/// <summary>
		/// Sends the image of a .upg file in blocks; the device checks the image against the
		/// checksum in its last four bytes and takes it, or refuses it.
		/// </summary>
		public bool UpgradeFirmware(string fileName, UpgradeProgressDelegate progress)
		{
			byte[] image;
			try
			{
				image = File.ReadAllBytes(fileName);
			}
			catch (Exception)
			{
				return false;
			}

			if (!Exchange(ECommands.UpgradeStart, BitConverter.GetBytes(image.Length)))
				return false;
			for (int offset = 0; offset < image.Length; offset += UpgradeBlockSize)
			{
				int count = Math.Min(UpgradeBlockSize, image.Length - offset);
				byte[] block = new byte[count + 4];
				BitConverter.GetBytes(offset).CopyTo(block, 0);
				Array.Copy(image, offset, block, 4, count);
				if (!Exchange(ECommands.UpgradeBlock, block))
					return false;
				if (progress != null)
					progress(offset + count, image.Length);
			}
			return Exchange(ECommands.UpgradeEnd, null);
		}

		private bool Exchange(ECommands command, byte[] payload)
		{
			byte[] reply;
			return Exchange(command, payload, out reply);
		}

		private bool Exchange(ECommands command, byte[] payload, out byte[] reply)
		{
			bool result = port.Request((byte)command, payload, out reply);
			Trace.WriteLine(command + (result ? ": answered." : ": no answer."));
			Report(result);
			return result;
		}

		/// <summary>
		/// Hands the result to the delegate on the thread of the form that owns it.
		/// </summary>
		private void Report(bool result)
		{
			if (updateConnectStatus == null)
				return;
			Control owner = updateConnectStatus.Target as Control;
			if (owner != null && owner.InvokeRequired)
			{
				try
				{
					owner.BeginInvoke(updateConnectStatus, result);
				}
				catch (InvalidOperationException)
				{
				}
			}
			else
				updateConnectStatus(result);
		}
	}
}

using System;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// The role of the device. ADTS is the DitchMaster.
	/// </summary>
	public enum EDeviceTypes : byte
	{
		Stage,
		Discharge,
		ADTS,
		GP156
	}

	public enum EStageUnits : byte
	{
		Feet,
		Meters
	}

	/// <summary>
	/// In the order of SensorDlg's list: the shaft encoder, the six analog inputs, SDI-12.
	/// </summary>
	public enum ESensorTypes : byte
	{
		Shaft_Encoder,
		Analog_A_5V,
		Analog_4_20ma,
		Analog_Diff_C,
		Analog_B_0_5V,
		Analog_Diff_D,
		Analog_Diff_E,
		Analog_Sdi_12
	}

	public enum EBatteryTypes : ushort
	{
		Gell,
		Alkaline,
		Other
	}

	public enum ERotationDirections : byte
	{
		Clockwise,
		CounterCW
	}

	public enum EStageIntervals : ushort
	{
		Min1,
		Min5,
		Min10,
		Min15,
		Min30,
		Min60
	}

	public enum ERatingTableTypes : ushort
	{
		Linear,
		LogLinear,
		LinearLog,
		Log
	}

	public enum EGateControlFailureActions : ushort
	{
		CloseGate,
		Nothing
	}

	public enum EDischargeEquations : byte
	{
		Parshall,
		Weir,
		LinearQ,
		Orifice,
		OpenChannel,
		None
	}

	public enum EWheelSizes : byte
	{
		Inches18,
		Inches12,
		Mm375,
		CustomInches,
		CustomMm
	}

	public enum EOperatingMode : byte
	{
		OperationalMode,
		AcceleratedMode
	}

	/// <summary>
	/// Command codes of the frames exchanged with the device; a reply carries the code of its
	/// request, or Nak when the device refuses it.
	/// </summary>
	public enum ECommands : byte
	{
		Hello = 0x01,
		GetVersion,
		GetStatus,
		GetSetup,
		SendSetup,
		SetSetupToDefaults,
		SetToFactoryDefaults,
		ResetPassword,
		Calibrate,
		SetAcceleratedMode,
		GetAsserts,
		ClearAsserts,
		GetGatePosition,
		SetGateControl,
		ResetVolumeDelivered,
		DeleteRatingTable,
		SendRatingTable,
		GetRatingTable,
		SetTime,
		MoveGate,
		UpgradeStart,
		UpgradeBlock,
		UpgradeEnd,
		LogOpen = 0x20,
		LogRead,
		LogClose,
		Nak = 0xFF
	}
}

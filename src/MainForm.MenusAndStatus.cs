/*
 * Runs the main window's menu commands, its open and close sequence and its status tab for a
 * serial or network connected device. On load it reads saved connection settings from the current
 * user's registry, initialises the core, fills the status and setup views, and then starts two
 * update paths. A background thread fetches status and setup into `sdrCore` every 750 ms, and a UI
 * timer repaints the controls from those cached values. The flags `connected`,
 * `inhibitPeriodicUpdate` and `quitBackgroundUpdate` are shared by the thread, the timer and the
 * dialogs; several commands raise `inhibitPeriodicUpdate` around their own device exchanges. On
 * close, unsent setup edits may be sent, the thread is told to stop, and the connection settings
 * are written back to the registry.
 */
using System;
using Garvevex.SDRComm;
using Garvevex.SerialComm;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Resources;
using Microsoft.Win32;

namespace Garvevex.SDRCommPC
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment for common dialogs such as the file
		/// picker used below. `Application.Run` blocks until the main form closes.
		/// </summary>
		[STAThread]
			private static void Main()
			{
				Application.Run(new MainForm());
				return;
			}

			private void OnFileExit(object sender, System.EventArgs e)
		{
			// Goes through the form's normal close sequence instead of ending the process
			// directly.
			Close();
		}

		private void OnToolsGetVersion(object sender, System.EventArgs e)
		{
			string info = "";
			// Taken before the query, so the refresh below depends on whether the form was
			// connected before the device answered.
			bool wasConnected = connected;

			if (sdrCore.GetVersion(ref info))
			{
				MessageBox.Show(info, "SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.None,
					MessageBoxDefaultButton.Button1);	
			
				
				// Fields are only refreshed when the form was previously disconnected, so the
				// "Disconnected." placeholders are replaced once the device answers.
				if (!wasConnected)
				{
					UpdateStatusFields();
					UpdateSetupFields();
				}
			}
		}

		private void OnToolsUpgradeFirmware(object sender, System.EventArgs e)
		{
			OpenFileDialog od = new OpenFileDialog();

			// Only files whose names end in one of these two patterns are offered.
			od.Filter = "Upgrade Files|*SDR.upg;*1260.upg";
			od.InitialDirectory = Application.StartupPath;
			if (od.ShowDialog() == DialogResult.OK)
			{
	            // Background polling is held off for the whole upgrade, the pause and the refresh,
	            // so it cannot talk to the device in the middle of them.
	            inhibitPeriodicUpdate = true;
				UpgradeDlg dlg = new UpgradeDlg(sdrCore, od.FileName);
				
				dlg.ShowDialog();
				dlg.Dispose();

				Cursor.Current = Cursors.WaitCursor;
				// Blocks the UI thread for one second under a wait cursor before the version query
				// below. That query shows the version reported after the upgrade.
				System.Threading.Thread.Sleep(1000);
				Cursor.Current = Cursors.Default;
				OnToolsGetVersion(null, null);

				UpdateStatusFields();
				UpdateSetupFields();
				inhibitPeriodicUpdate = false;
			}
		}

		private void OnToolsAboutSDRComm(object sender, System.EventArgs e)
		{
			MessageBox.Show(sdrCore.AppVersion + ".\r\nCopyright, Garvevex, Corp.");
		}

		private void OnOptionsSetCommPort(object sender, System.EventArgs e)
		{
			ComPortDlg dlg = new ComPortDlg();

			dlg.cbComPort.Text = sdrCore.PortName;
			dlg.cbIPAddress.Text = sdrCore.IPAddress;
			dlg.textPort.Text = sdrCore.IPPort.ToString();

			DialogResult dr = dlg.ShowDialog();

			if (dr == DialogResult.OK)
			{
				inhibitPeriodicUpdate = true;
				// The connection is closed before the new port, address and IP port are assigned,
				// so they only take effect on the next `Open`.
				sdrCore.Close();
				sdrCore.PortName = dlg.cbComPort.Text;
				sdrCore.IPAddress = dlg.cbIPAddress.Text;
				// A port that isn't a number fails like a connection that can't be made.
				int ipPort;
				bool portOk = int.TryParse(dlg.textPort.Text, out ipPort);
				if (portOk)
					sdrCore.IPPort = ipPort;

				// Short-circuit order matters: `Open` is attempted only for a valid port, and
				// `SayHello` only after `Open` succeeds. The new settings stay assigned even when
				// this fails.
				if (!portOk || !sdrCore.Open() || !sdrCore.SayHello())
				{
					MessageBox.Show("Failed communicating with device. Please check comm settings and connections.",
						"SDRComm",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);	
				}
				else
				{
					UpdateStatusFields();
					UpdateSetupFields();					
				}
				
				inhibitPeriodicUpdate = false;
			}
			// Disposed on both OK and Cancel.
			dlg.Dispose();
		}

		private void OnToolsSetSetupDefault(object sender, System.EventArgs e)
		{
			// Button2 (No) is the default, so pressing Enter does not reset the unit.
			// `SetSetupToDefaults` runs only after Yes.
			DialogResult dr = 
				MessageBox.Show("This will reset all setup settings in the unit to the default! Are you sure you want to do this?", "SDRComm",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);	

			if (dr == DialogResult.Yes && sdrCore.SetSetupToDefaults())
			{
				UpdateStatusFields();
				UpdateSetupFields();
			}
		}

		private void OnToolsResetPassword(object sender, System.EventArgs e)
		{
			DialogResult dr =
				MessageBox.Show("This will reset the password in the device to none. Are you sure you want to do this?", "SDRComm",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);	

			// On failure no message is shown; the success box appears only when `ResetPassword`
			// returns true.
			if (dr == DialogResult.Yes && sdrCore.ResetPassword())
			{
				MessageBox.Show("The password has been reset.");
			}
		}

		private void OnToolsChangeDeviceType(object sender, System.EventArgs e)
		{
			// A fresh `Setup` is filled from the device. What gets sent back is the device's
			// stored setup with only `DeviceType` replaced, not the form's unsent edits.
			Setup setup = new Setup();

			if (!sdrCore.FetchSetup(setup))
			{
				MessageBox.Show("An error occurred retrieving the setup. Please check port settings and connections, and try again.", "SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);		
				return;
			}

			//save the old type
			EDeviceTypes oldType = setup.DeviceType;

			// The question-mark image on the setup status box marks unsent edits. Those edits are
			// overwritten by the setup refresh that follows a successful change.
			if (pbSetupStatus1.Image == (Bitmap)rm.GetObject("pbQuestionMark.Image"))
			{//changes pending
				if (MessageBox.Show("Changes you've made to the setup will be lost! To save changes, press Cancel and send the setup to the device. To lose the changes made and continue changing the device type, press Ok.", 
					"SDRComm",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
				{
					// Returns before `inhibitPeriodicUpdate` is set, so the flag is never left
					// raised on this path.
					return;
				}
			}

			inhibitPeriodicUpdate = true;
			// The combo index is cast to and from `EDeviceTypes`, so the combo's item order must
			// match the enum's numeric values.
			deviceSelectDlg.cbDevice.SelectedIndex = (int)oldType;

			if (DialogResult.OK == deviceSelectDlg.ShowDialog())
			{
				EDeviceTypes newType = (EDeviceTypes)deviceSelectDlg.cbDevice.SelectedIndex;

				if (newType != oldType)
				{
					setup.DeviceType = newType;

					if (sdrCore.SendSetup(setup))
					{
						MessageBox.Show("The device type has been changed.");
						// The core's cached setup is replaced only after the device accepted the
						// new type.
						sdrCore.Setup = setup;

						UpdateStatusFields();
						UpdateSetupFields();
					}
					else
					{
						MessageBox.Show("An error occurred trying to change the setup. The device type has NOT been changed.");
					}
				}
			}

			inhibitPeriodicUpdate = false;
		}

		private void OnCheckUpdatePeriodically(object sender, System.EventArgs e)
		{
			// The item is toggled by hand. Its state is read by the timer and the background
			// thread, and saved on close.
			menuOptionsUpdatePeriodically.Checked = !menuOptionsUpdatePeriodically.Checked;
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Placeholders go in first, so the form shows "Disconnected." if `AppInit` fails
			// below.
			ShowHideStatusControls();
			SetStatusToDisconnected();

			RegistryKey rKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey);

			if (rKey != null)
			{
				// A missing value falls back to the core's current setting. The IP port is read
				// with an `(int)` cast because it is written back as an integer value on close.
				sdrCore.PortName = (string)rKey.GetValue(sdrCore.strPortKey, sdrCore.PortName);
				sdrCore.IPAddress = (string)rKey.GetValue(sdrCore.strIPAddressKey, sdrCore.IPAddress);
				sdrCore.IPPort = (int)rKey.GetValue(sdrCore.strIPPortKey, sdrCore.IPPort);
				// Periodic updating defaults to on when no value was saved.
				menuOptionsUpdatePeriodically.Checked = Convert.ToBoolean(rKey.GetValue(sdrCore.strPeriodicUpdateKey, true));
				rKey.Close();
			}

			if (sdrCore.AppInit())
			{
				tabControl1.SelectedTab = tabMain;
				UpdateStatusFields();
				UpdateSetupFields();
				CheckWarnHardwareError();
			}

			// The tab handler is attached only after the initial updates. Until then `ehTabChange`
			// is null, so the `-=` and `+=` in `ShowHideStatusControls` have no effect and
			// selecting `tabMain` above fires nothing.
			ehTabChange = new System.EventHandler(OnTabChange);
			tabControl1.SelectedIndexChanged += ehTabChange;

			threadBackgroundUpdate = new Thread(new ThreadStart(UpdateThread));
			// As a background thread it does not keep the process alive after the form closes.
			threadBackgroundUpdate.IsBackground = true;
			threadBackgroundUpdate.Start();
			timer1.Enabled = true;
		}

		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// `setupInSync` false means there are setup edits not yet sent. Cancel (Button3) is
			// the default answer.
			if (!setupInSync)
			{
				DialogResult dr = MessageBox.Show("You have made changes to the setup that have not been sent to the SDR device. Do you want to send the setup before exiting?", "SDRComm",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button3);	

				if (dr == DialogResult.Yes)
				{
					if (!SendSetup())
					{
						MessageBox.Show("An error occurred sending the setup. Please check port settings and connections, and try again.", "SDRComm",
						MessageBoxButtons.OK,
						MessageBoxIcon.Warning,
						MessageBoxDefaultButton.Button1);		
						// A failed send cancels the close, so the edits are not lost. Answering No
						// closes without sending.
						e.Cancel = true;
						return;
					}
				}
				else if (dr == DialogResult.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}

			// The thread checks this flag once per loop, after each sleep. `Join` waits at most
			// one second; if the thread is still busy, closing continues anyway.
			quitBackgroundUpdate = true;
			threadBackgroundUpdate.Join(1000);
		}

		private void OnClosed(object sender, System.EventArgs e)
		{
			// The timer is stopped before `AppExit`, so `OnTimer` does not run against a closed
			// core.
			timer1.Enabled = false;
			sdrCore.AppExit();

			// Opened writable, or created if absent. Settings are saved even when the last
			// connection attempt failed.
			RegistryKey rKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey, true);

			if (rKey == null)
			{
				rKey = Registry.CurrentUser.CreateSubKey(sdrCore.strRegKey);
			}
			
			rKey.SetValue(sdrCore.strPortKey, sdrCore.PortName);
			rKey.SetValue(sdrCore.strIPAddressKey, sdrCore.IPAddress);
			rKey.SetValue(sdrCore.strIPPortKey, sdrCore.IPPort);
			rKey.SetValue(sdrCore.strPeriodicUpdateKey, menuOptionsUpdatePeriodically.Checked);

			rKey.Close();
		}

		/// <summary>
		/// On failure, all three pages get placeholders. On success, only the flag and the status
		/// bar change, and field refreshing is left to the callers.
		/// </summary>
		private void UpdateConnectStatus(bool lastCommResult)
		{
			if (!lastCommResult)
			{
				connected = false;
				statusBar.Panels[0].Text = "Disconnected. Please check comm settings and connections.";
				SetStatusToDisconnected();
				SetSetupToDisconnected();
				SetDataToDisconnected();
			}
			else
			{
				connected = true;
				statusBar.Panels[0].Text = "Connected.";
			}
		}

		private void OnTabChange(object sender, EventArgs e)
		{
			TabPage selTab = tabControl1.SelectedTab;

			// Tab changes do nothing while disconnected.
			if (connected)
			{
				if (selTab == tabMain)
				{
					// The "Disconnected." placeholder in the station name shows the main tab was
					// last drawn while disconnected, so it is refreshed only then.
					if (textStationName.Text == "Disconnected.")
					{
						UpdateStatusFields();
						CheckWarnHardwareError();
					}

					inhibitPeriodicUpdate = false;
				}
				else if (selTab == tabData)
				{
					// Periodic updates are held off while the data or debug tab is shown, and
					// resumed on the main and other tabs.
					inhibitPeriodicUpdate = true;

					// The data list is reloaded only when it is empty or holds just the single
					// placeholder row, so an existing listing is kept when returning to this tab.
					if (listViewData.Items.Count <= 0 || (listViewData.Items.Count == 1
						&& listViewData.Items[0].Text == "Disconnected."))
					{
						cbViewData.SelectedIndex = 0;
						UpdateDataPage();
					}
				}
				else if (selTab == tabDebug)
				{
					inhibitPeriodicUpdate = true;
					textAsserts.Text = sdrCore.GetAsserts();
				}
				else
				{
					// Covers the setup tab and any other page: the setup is refreshed only if its
					// status label still shows the disconnected text.
					if (labelSetupStatus1.Text.StartsWith("Disconnected"))
					{
						UpdateSetupFields();
					}

					inhibitPeriodicUpdate = false;
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread and repaints from values the background thread already fetched
		/// into `sdrCore`.
		/// </summary>
		private void OnTimer(object sender, System.EventArgs e)
		{
			if (sdrCore.Port.IsOpen)
			{
				// The DSR line dropping on an open port marks the connection as lost. This happens
				// once, because `connected` is then false.
				if (!sdrCore.Port.DSRState && connected)
				{
					UpdateConnectStatus(false);	
				}

				if (connected && menuOptionsUpdatePeriodically.Checked && !inhibitPeriodicUpdate)
				{
					PopulateStatusFields();

					// Setup fields are repainted only when the checkbox image shows no pending
					// edits, so polling does not overwrite the user's unsent changes.
					if (pbSetupStatus1.Image == (Bitmap)rm.GetObject("pbCheckBox.Image"))
					{//no changes pending
						PopulateSetupFields();
					}
				}
			}
		}

		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+S pressed twice in a row toggles the diagnostics tab; any other key in between
			// resets the count.
			if (e.Control && e.KeyCode == Keys.S)
			{
				if (detectedFirstPress)
				{
					detectedFirstPress = false;

					if (!showDiagnostics)
					{
						showDiagnostics = true;
						tabControl1.TabPages.Add(tabDebug);
						tabControl1.SelectedTab = tabDebug;
					}
					else
					{
						showDiagnostics = false;
						//note: don't leave if we're presently ON debug tab
						TabPage origTab = tabControl1.SelectedTab;
						tabControl1.TabPages.Remove(tabDebug);

						// If the debug tab was selected when removed, the tab control picks the
						// new selection itself.
						if (origTab != tabDebug)
						{
							tabControl1.SelectedTab = origTab;
						}
					}
				}
				else
				{
					detectedFirstPress = true;
				}
			}
			else
			{
				detectedFirstPress = false;
			}
		}

		private void OnBtnRefreshMain(object sender, System.EventArgs e)
		{
			UpdateStatusFields();
			CheckWarnHardwareError();

			// `connected` is read after the refresh attempt, so the warning reflects the state
			// that attempt left.
			if (!connected)
			{
				MessageBox.Show("Failed communicating with device. Please check port settings and connections.", "SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);	
			}
		}

		private void UpdateStatusFields()
		{
			Cursor.Current = Cursors.WaitCursor;

			// `ShowHideStatusControls` runs before `PopulateStatusFields`, so the pages and
			// controls match the device type before text is written. On failure, the fields keep
			// their previous contents.
			if (sdrCore.FetchStatus())
			{
				ShowHideStatusControls();
				PopulateStatusFields();
			}

			Cursor.Current = Cursors.Default;
		}

		private void ShowHideStatusControls()
		{
			bool isDischargeTool = (sdrCore.Status.DeviceType == EDeviceTypes.Discharge);
			bool isDitchMaster = (sdrCore.Status.DeviceType == EDeviceTypes.ADTS);

			// Detaching the tab handler stops page removal and insertion from firing
			// `OnTabChange`, which would change `inhibitPeriodicUpdate` and start device fetches.
			tabControl1.SelectedIndexChanged -= ehTabChange;
			this.SuspendLayout();
			tabControl1.SuspendLayout();

			foreach (TabPage page in tabControl1.TabPages)
			{
				page.SuspendLayout();
			}
		
			TabPage currTab = tabControl1.SelectedTab;
			// Under Mono, removing the page that holds the active control makes the tab control
			// active before its selected index is brought up to date, so it is made active first.
			if (currTab != null && currTab.Contains(ActiveControl))
				ActiveControl = tabControl1;

			//change things around
			if (tabControl1.TabPages.Contains(tabDebug))
			{
				// The debug tab is taken out here and re-added at the end, so it always stays
				// last.
				tabControl1.TabPages.Remove(tabDebug);
			}

			if (isDischargeTool || isDitchMaster)
			{
				if (!tabControl1.TabPages.Contains(tabDischarge))
				{
					//do the change
					if (tabControl1.TabPages.Contains(tabDitchMaster))
					{
						tabControl1.TabPages.Remove(tabDitchMaster);
					}
					// The data tab is removed and re-added so it stays after the device-specific
					// pages. For ADTS starting from neither page, the order ends as Discharge,
					// then the ditch page, then Data, then Debug when shown.
					tabControl1.TabPages.Remove(tabData);

					tabControl1.TabPages.Add(tabDischarge);
					tabControl1.TabPages.Add(tabData);
				}

				if (isDitchMaster)
				{
					if (!tabControl1.TabPages.Contains(tabDitchMaster))
					{
						//do the change
						tabControl1.TabPages.Remove(tabData);
						tabControl1.TabPages.Add(tabDitchMaster);
						tabControl1.TabPages.Add(tabData);
					}
				}
				else
				{
					tabControl1.TabPages.Remove(tabDitchMaster);
				}
			}
			else
			{
				tabControl1.TabPages.Remove(tabDischarge);
				tabControl1.TabPages.Remove(tabDitchMaster);
			}

			if (showDiagnostics)
			{
				tabControl1.TabPages.Add(tabDebug);
			}

			//restore originally-selected tab
			if (tabControl1.SelectedTab != currTab && tabControl1.TabPages.Contains(currTab))
			{
				tabControl1.SelectedTab = currTab;
			}

			tabControl1.ResumeLayout();
			foreach (TabPage page in tabControl1.TabPages)
			{
				page.ResumeLayout();
			}
			// `false` skips an immediate layout pass for the form.
			this.ResumeLayout(false);
			
			tabControl1.SelectedIndexChanged += ehTabChange;

			//now show it all!
			if (sdrCore.Status.SecondarySensorEnable && (isDischargeTool || isDitchMaster))
			{
				textStage2.Show();
				labelStage2.Show();
				btnSetStage2.Show();
			}
			else
			{
				textStage2.Hide();
				labelStage2.Hide();
				btnSetStage2.Hide();
			}

			if (isDischargeTool || isDitchMaster)
			{
				pbDischargeEnabled.Show();
				textDischargeEqStatus.Show();
				labelVolume.Show();
				textVolume.Show();
			}
			else
			{
				pbDischargeEnabled.Hide();
				textDischargeEqStatus.Hide();
				labelStage2.Hide();
				textStage2.Hide();
				labelVolume.Hide();
				textVolume.Hide();
			}			

			if (isDitchMaster)
			{
				pbGateControl.Show();
				textGateControl.Show();
				labelGatePosition.Show();
				textGatePosition.Show();
				labelTargetLevel.Show();
				textTargetLevel.Show();
			}
			else
			{
				pbGateControl.Hide();
				textGateControl.Hide();
				labelGatePosition.Hide();
				textGatePosition.Hide();
				labelTargetLevel.Hide();
				textTargetLevel.Hide();
			}
		}

		private void PopulateStatusFields()
		{
			bool isDischargeTool = (sdrCore.Status.DeviceType == EDeviceTypes.Discharge);
			bool isDitchMaster = (sdrCore.Status.DeviceType == EDeviceTypes.ADTS);

			// `StageNotSet` takes precedence over `Overspeed`. Only a Discharge device gets the
			// stage-specific wording.
			if (sdrCore.Status.StageNotSet)
			{
				if (isDischargeTool)
				{
					textCalibrationStatus.Text = "Stage not set! Please calibrate!";
				}
				else
				{
					textCalibrationStatus.Text = "Please calibrate!";
				}
				pbCalOk.Image = (Bitmap)rm.GetObject("pbRedX.Image");
			}
			else if (sdrCore.Status.Overspeed)
			{
				textCalibrationStatus.Text = "Overspeed condition! Please calibrate!";
				pbCalOk.Image = (Bitmap)rm.GetObject("pbRedX.Image");
			}
			else
			{
				textCalibrationStatus.Text = "Calibration Ok.";
				pbCalOk.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
			}

			// Any `BatteryLife` value other than 1 counts as low. `{0:f}` uses the culture's
			// default decimal count, so 12.6 shows as "12.60" when that count is two.
			if (sdrCore.Status.BatteryLife != 1)
			{
				pbBatteryOk.Image = (Bitmap)rm.GetObject("pbRedX.Image");
				textBatteryStatus.Text = string.Format("Low battery voltage: {0:f}V!", sdrCore.Status.BatteryVoltage);	
			}
			else
			{
				pbBatteryOk.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
				textBatteryStatus.Text = string.Format("Battery voltage = {0:f}V.", sdrCore.Status.BatteryVoltage);	
			}

			if (sdrCore.Status.TimeNotSet)
			{
				textTimeStatus.Text = "Time not set!";
				pbTimeSet.Image = (Bitmap)rm.GetObject("pbRedX.Image");
			}
			else
			{
				textTimeStatus.Text = sdrCore.Status.Time.ToString("MM/dd/yyyy HH:mm:ss");
				pbTimeSet.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
			}

			textStationName.Text = sdrCore.Status.StationName;
			textDeviceType.Text = sdrCore.Status.DeviceType.ToString();


			bool british = (sdrCore.Status.Units == EStageUnits.Feet);
			// Builds a format string such as "F03" from `StageRightDigits` 3, which renders 1.5 as
			// "1.500". Feet selects the ft suffixes; any other unit selects metric ones.
			textStage.Text = sdrCore.Status.Stage.ToString("F" + sdrCore.Setup.StageRightDigits.ToString("00"))
				+ (british ? " ft" : " m");
			textStage2.Text = sdrCore.Status.SecondarySensorReading.ToString("F" + sdrCore.Setup.StageRightDigits.ToString("00"))
				+ (british ? " ft" : " m");

			if (isDischargeTool || isDitchMaster)
			{
				labelStage.Text = "Stage:";
				labelDischarge.Text = "Discharge:";
				if (sdrCore.Status.DischargeCalcEnabled)
				{
					textDischargeEqStatus.Text = "Discharge calculations enabled.";
					textDischarge.Text = sdrCore.Status.Discharge.ToString("0.000")
						+ (british ? " CFS" : " CMS");
					pbDischargeEnabled.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
					textVolume.Text = sdrCore.Status.Volume.ToString("0.0000")
						+ (british ? " AF" : " TCM");
					textVolume.Enabled = true;
				}
				else
				{
					textDischargeEqStatus.Text = "Discharge calculations disabled.";
					pbDischargeEnabled.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
					textDischarge.Text = "Disabled";
					textVolume.Text = "";	
					textVolume.Enabled = false;
				}
			}
			else
			{
				labelStage.Text = "Level:";
				labelDischarge.Text = "Dist to Water:";
				// For other device types the `Discharge` value is shown as a distance to water in
				// ft or m.
				textDischarge.Text = sdrCore.Status.Discharge.ToString("0.000")
					+ (british ? " ft" : " m");
			}

			//special ditchmaster stuff
			if (isDitchMaster)
			{
				// These labels overwrite those set above for the Discharge/ADTS case.
				labelStage.Text = "Canal level:";
				labelStage2.Text = "Ditch level:";

				// Starts as OFF with a question mark. It is upgraded when control is on, or when
				// an automatic start is scheduled.
				pbGateControl.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
				textGateControl.Text = "Gate Control OFF";

				if (sdrCore.Status.GateControlEnable)
				{
					pbGateControl.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
					textGateControl.Text = "Gate Control ON";

					if (sdrCore.Status.AutoOffEnable)
					{
						textGateControl.Text = String.Format("Control ON til {0}", sdrCore.Status.AutoOffTime.ToString());
					}
				}
				else if (sdrCore.Status.AutoStartEnable == true)
				{
					pbGateControl.Image = (Bitmap)rm.GetObject("pbCheckBox.Image");
					textGateControl.Text = String.Format("Scheduled for {0}", sdrCore.Status.AutoStartTime.ToString());
				}
				
				// Mirrors the final gate text into a second control.
				textGateControl2.Text = textGateControl.Text;

				textGatePosition.Text = sdrCore.GetGatePosition(false);
				if (sdrCore.Status.TargetLevel)
				{
					labelTargetLevel.Text = "Target level:";
					// The suffix is a literal in the custom format, so a `Target` of 2.5 shows as
					// "2.50 ft" whatever the `Units` setting.
					textTargetLevel.Text = sdrCore.Status.Target.ToString("0.00 ft");
				}
				else
				{
					labelTargetLevel.Text = "Target discharge:";
					textTargetLevel.Text = sdrCore.Status.Target.ToString("0.00 cfs");
				}
			}
			else
			{
				labelStage2.Text = "Stage2:";
			}
		}

		private void CheckWarnHardwareError()
		{
			// Reads the cached status. The two checks are independent, so both warnings can appear
			// one after the other.
			if (sdrCore.Status.HardwareMalfunction)
			{
				MessageBox.Show("The device reports that it has a hardware malfunction.Please contact customer service.", "SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);	
			}

			if (sdrCore.Status.OperatingMode != EOperatingMode.OperationalMode)
			{//non-production and not user-mode
				MessageBox.Show("The device reports that it is in debug or production test mode. Please reset the device to factory defaults and reboot.", "SDRComm",
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button1);	
			}
		}

		private void UpdateThread()
		{
			while (!quitBackgroundUpdate)
			{
				// Only fetches into `sdrCore`; controls are repainted by `OnTimer` on the UI
				// thread. The flags are written by the UI thread and read here once per loop.
				if (connected && menuOptionsUpdatePeriodically.Checked && !inhibitPeriodicUpdate)
				{
					sdrCore.FetchStatus();
					sdrCore.UpdateSetupFromDevice();
				}
				Thread.Sleep(750);
			}
		}

		private void SetStatusToDisconnected()
		{
			// The "Disconnected." texts double as markers that `OnTabChange` checks to decide
			// whether a tab needs refreshing.
			textCalibrationStatus.Text = "Disconnected.";
			pbCalOk.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
			textBatteryStatus.Text = "Disconnected.";
			pbBatteryOk.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
			textDischargeEqStatus.Text = "Disconnected.";
			pbDischargeEnabled.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
			textTimeStatus.Text = "Disconnected.";
			pbTimeSet.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
			textGateControl.Text = "Disconnected";
			pbGateControl.Image = (Bitmap)rm.GetObject("pbQuestionMark.Image");
			textStationName.Text = "Disconnected.";
			textDeviceType.Text = "Disconnected.";
			textStage.Text = "Disconnected.";
			textStage2.Text = "Disconnected.";
			textDischarge.Text = "Disconnected.";
			textVolume.Text = "Disconnected.";
			textGatePosition.Text = "Disconnected.";
			textTargetLevel.Text = "Disconnected.";						
		}

		private void OnBtnSetTime(object sender, System.EventArgs e)
		{
			SetTimeDlg dlg = new SetTimeDlg(sdrCore);

			// The result is captured before `Dispose`, and the status is refreshed only after OK
			// while connected.
			DialogResult result = dlg.ShowDialog();
			dlg.Dispose();

			if (result == DialogResult.OK && connected)
			{
				UpdateStatusFields();
			}
		}

		private void OnBtnSetStage(object sender, System.EventArgs e)
		{
			int sensor = 1;
			double currStage = sdrCore.Status.Stage;
			
			// The sender decides which sensor the dialog sets: 1 by default, 2 for the second
			// sensor's button.
			if (sender.Equals(btnSetStage2))
			{
				sensor = 2;
				currStage = sdrCore.Status.SecondarySensorReading;
			}
			
			// For a discharge device the dialog is primed with the discharge reading instead of
			// the stage, even when it was opened for the second sensor.
			if (sdrCore.Status.DeviceType == EDeviceTypes.Discharge)
			{//we show discharge here
				currStage = sdrCore.Status.Discharge;
			}

			SetStageDlg dlg = new SetStageDlg(sdrCore, currStage, sensor);

			DialogResult result = dlg.ShowDialog();
			dlg.Dispose();

			if (result == DialogResult.OK && connected)
			{
				UpdateStatusFields();
			}
		}

		private void UpdateSetupFields()
		{
			Cursor.Current = Cursors.WaitCursor;

			// The setup view is repopulated only when the device read succeeds; otherwise it is
			// left as it was.
			if (sdrCore.UpdateSetupFromDevice())
			{
				PopulateSetupFields();
			}
			
			Cursor.Current = Cursors.Default;
		}
	}
}

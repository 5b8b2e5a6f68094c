/*
 * Handles the form's rating-table, gate-control, data-view, diagnostics and event-logging
 * controls, each working through the shared sdrCore connection object. Text-box validators cancel
 * a Validating event when the entry is out of range, but they accept the "Disconnected"
 * placeholder. Rating tables pass between a two-column comma-separated text file and the device in
 * both directions, and periodic updates are inhibited during each transfer. The data page builds a
 * view list for the device type, downloads log entries into logEntries, then filters them into
 * listViewData by the selected view index. Event logging attaches a file-backed trace listener,
 * and the chosen path is remembered in the registry.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Text;
using Microsoft.Win32;

using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so every MainForm instance shares one resource manager built from ImageForm's
		/// type.
		/// </summary>
		private static ResourceManager rm = new ImageResourceManager(typeof(ImageForm));
		private static bool detectedFirstPress = false;

		void ValidateGateControlInterval(object sender, CancelEventArgs e)
		{
			// The -1 start value means a failed conversion also fails the range test below, so
			// only one message is shown.
			int		temp = -1;

			// Setting Cancel on a Validating event keeps focus in the text box until the entry
			// passes.
			e.Cancel = false;
			// If we are disconnected, assume valid entry as we can't query...
			if (textControlInterval.Text == "Disconnected")
				return;

			try
			{
				// Example: "0" converts but fails the 1 to 300 test; "abc" throws, temp stays -1,
				// and the range test cancels again.
				temp = Convert.ToInt32(textControlInterval.Text);
			}
			catch
			{
				e.Cancel = true;
			}
			// to be safe, better make sure we can get this top
			if ((temp < 1) || (temp > 300))
				e.Cancel = true;

			if (e.Cancel)
				MessageBox.Show("Control interval must be between 1 and 300, inclusive. ",
								"SDRComm", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Shared Validating handler for any TextBox; the sender cast assumes it is only wired to
		/// text boxes.
		/// </summary>
		void ValidatePositive(object sender, CancelEventArgs e)
		{
			Single	temp = -1;
			TextBox	textBox = (TextBox) sender;

			e.Cancel = false;
			// If we are disconnected, assume valid entry as we can't query...
			if (textBox.Text == "Disconnected")
				return;
			try
			{
				// Single parsing accepts fractions, so "0.5" passes while "0" and "-2" are
				// rejected.
				temp = Convert.ToSingle(textBox.Text);
			}
			catch
			{
				e.Cancel = true;
			}
			// to be safe, better make sure we can get this top
			if (temp <= 0)
				e.Cancel = true;

			if (e.Cancel)
				MessageBox.Show("Value must be greater than 0. ",
								"SDRComm", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Same as ValidatePositive except zero is accepted; "0" passes and "-0.1" is rejected.
		/// </summary>
		void ValidatePositiveOrZero(object sender, CancelEventArgs e)
		{
			Single	temp = -1;
			TextBox	textBox = (TextBox) sender;

			e.Cancel = false;
			// If we are disconnected, assume valid entry as we can't query...
			if (textBox.Text == "Disconnected")
				return;
			try
			{
				temp = Convert.ToSingle(textBox.Text);
			}
			catch
			{
				e.Cancel = true;
			}
			// to be safe, better make sure we can get this top
			if (temp < 0)
				e.Cancel = true;

			if (e.Cancel)
				MessageBox.Show("Value must be greater than or equal to 0. ",
								"SDRComm", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Integer entry from 0 to 100 inclusive; "50.5" fails conversion and is rejected like
		/// text.
		/// </summary>
		void ValidateStartupHeight(object sender, CancelEventArgs e)
		{
			int		temp = -1;

			e.Cancel = false;
			// If we are disconnected, assume valid entry as we can't query...
			if (textStartupGateHeight.Text == "Disconnected")
				return;
	
			try
			{
				temp = Convert.ToInt32(textStartupGateHeight.Text);
			}
			catch
			{
				e.Cancel = true;
			}
			// to be safe, better make sure we can get this top
			if ((temp < 0) || (temp > 100))
				e.Cancel = true;

			if (e.Cancel)
				MessageBox.Show("Starting gate height must be between 0 and 100, inclusive. ",
								"SDRComm", MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
		}

		/// <summary>
		/// Reads a file of comma-separated pairs, one pair per line, then deletes the device's
		/// rating table and sends the new one.
		/// </summary>
		private void OnBtnSendRatingTable(object sender, System.EventArgs e)
		{
			// ofDlg is shared with saving the table and with event logging, so the existence check
			// is switched on only for this dialog and then restored.
			bool oldCheckFileExists = ofDlg.CheckFileExists;
			ofDlg.CheckFileExists = true;
			DialogResult dlgResult = ofDlg.ShowDialog();
			ofDlg.CheckFileExists = oldCheckFileExists;

			if (dlgResult == DialogResult.OK)
			{
				StreamReader sr = null;
				string[] stringValues = null;
				// Holds at most 50 pairs; the split below yields at most 100 tokens, so i / 2
				// never passes 49.
				float[,] values = new float[50, 2];
				int numPairs = 0;
				bool success;

				try
				{
					// Splitting on both comma and newline gives a flat list in which even tokens
					// are first columns and odd tokens are second columns.
					char[] delimiters = ",\n".ToCharArray(); 
					sr = new StreamReader(ofDlg.FileName, System.Text.Encoding.ASCII);

					string text = sr.ReadToEnd();
					// With a limit of 100, any text after the 99th delimiter stays in the last
					// token, and that token then fails to convert.
					stringValues = text.Split(delimiters, 100);

					for (int i = 0; i < stringValues.Length; i++)
					{
						// An empty token ends the table, so a trailing newline or a blank line
						// stops reading. Example: "1,2\n3,4\n" gives "1","2","3","4","" and loads
						// 2 pairs.
						if (stringValues[i].Length <= 0)
							break;

						// Pairs are written as they are read. Example: token 3 goes to
						// values[1,1].
						values[i / 2, i % 2] = Convert.ToSingle(stringValues[i]);
						
						// A pair is counted only when its second value arrives, so a lone first
						// value at the end is stored but not sent.
						if ((i % 2) > 0)
							numPairs++;
					}
				}
				catch(Exception ex)
				{
					// Any parse or read error abandons the load before the device is touched.
					MessageBox.Show("An error occurred interpreting file: " + ex.ToString(), 
									 "SDRComm", MessageBoxButtons.OK, 
									 MessageBoxIcon.Exclamation);
					if(sr!=null)
						sr.Close();
					

					return;
				}
				sr.Close();
				string message = string.Format("{0} element pairs will be loaded. Press OK to continue, otherwise, press Cancel.", numPairs.ToString());

                // The user sees the pair count before anything changes on the device.
                if (DialogResult.OK == MessageBox.Show(message, "SDRComm", MessageBoxButtons.OKCancel))
				{
					Cursor.Current = Cursors.WaitCursor;
					inhibitPeriodicUpdate = true;

					// Try to accomplish all data transfer at once
					success = false;
					// The send is attempted only after a successful delete; success needs both
					// steps to succeed.
					if (sdrCore.DeleteRatingTable())
					{
						if (sdrCore.SendRatingTable(values, numPairs))
							success = true;
					}

					Cursor.Current = Cursors.Default;
					if (success)
						MessageBox.Show("Rating table loaded successfully.", "SDRComm", 
										 MessageBoxButtons.OK, 
										 MessageBoxIcon.Exclamation);
					else
						MessageBox.Show("An error occurred loading new rating table.", "SDRComm", 
										 MessageBoxButtons.OK, 
										 MessageBoxIcon.Exclamation);

					// Cleared after the result message, so the inhibit flag covers the whole
					// transfer and its report.
					inhibitPeriodicUpdate = false;
				}
			}
		}

		/// <summary>
		/// Reads the rating table from the device and writes it as "first, second" lines, the same
		/// layout OnBtnSendRatingTable reads back.
		/// </summary>
		private void OnBtnGetRatingTable(object sender, System.EventArgs e)
		{
			DialogResult result = ofDlg.ShowDialog();

			if (result == DialogResult.OK)
			{
				// Confirm will overwrite if file already exists
				if (System.IO.File.Exists(ofDlg.FileName))
				{
					// The dialog's own existence check is not relied on here; overwriting an
					// existing file is confirmed by this prompt.
					result = MessageBox.Show("Are you sure you want to overwrite the file?", "SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
					if (result == DialogResult.Cancel)
						return;
				}

				StreamWriter sw = null;
				Cursor.Current = Cursors.WaitCursor;

				try
				{
					float[,] values = null;
					int numPairs = 0;
					inhibitPeriodicUpdate = true;
					// The table is read before the file is opened, so a failed read leaves the
					// file as it was.
					if (!sdrCore.GetRatingTable(out values, out numPairs))
					{
						// Each exit path clears the inhibit flag and restores the cursor before
						// showing its message.
						inhibitPeriodicUpdate = false;
						Cursor.Current = Cursors.Default;
						MessageBox.Show("An error occurred getting the rating table.", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						return;
					}
					// Create StreamWriter, always overwriting existing file
					sw = new StreamWriter(ofDlg.FileName, false, System.Text.Encoding.ASCII);
					// Only the first numPairs rows of the returned array are written.
					for (int i = 0; i < numPairs; i++)
						sw.WriteLine("{0}, {1}", values[i, 0], values[i, 1]);
					sw.Flush();
					sw.Close();
					inhibitPeriodicUpdate = false;
				}
				catch(Exception ex)
				{
					inhibitPeriodicUpdate = false;
					Cursor.Current = Cursors.Default;
					MessageBox.Show("An error occurred getting the rating table: " + ex.ToString(), "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					if (sw != null)
						sw.Close();
					return;
				}

				Cursor.Current = Cursors.Default;
				MessageBox.Show("The rating table has been saved.", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Walks the user through a chain of prompts for target type, target value, start schedule,
		/// stop time and daily repeat, then sends one setup built from the answers.
		/// </summary>
		private void OnBtnModifyGateControl(object sender, System.EventArgs e)
		{
			DialogResult dr;

			// The setup sent at the end is copied from sdrCore.Setup, so the changes the user has
			// made but not sent are sent along with it.
			if (!setupInSync)
			{
				dr = MessageBox.Show("You have made changes to the setup that " + 
					"have not been sent to the device. These changes will be sent" + 
					" after modifying gate control parameters. If this is acceptable, press" +
					" \"Ok\". Otherwise, press \"Cancel\" (gate control paramters will not change)."
					, "SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button2);
				// Cancelling at any prompt returns without sending; once gate control has been
				// stopped below, it stays stopped.
				if (dr == DialogResult.Cancel)
					return;
			}

			// Stop gate control; necessary before modifying gate control parameters.
			if (sdrCore.Status.GateControlEnable)
			{
				dr = MessageBox.Show("Gate control must be stopped in order to modify gate control parameters. Would you like to stop it now?",
					"SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.OK)
					sdrCore.SetGateControl(false);
				else
					return;
			}

			// Each local starts from the device's current setup, so a skipped or cancelled value
			// dialog keeps the existing setting.
			bool		targetWaterLevel = sdrCore.Setup.TargetWaterLevel;
			float		targetValue;
			bool		scheduled = sdrCore.Setup.AutoStartEnable;
			TimeSpan	startTimeOfDay = sdrCore.Setup.AutoStartTime;
			bool		stopAtTime = sdrCore.Setup.AutoShutoffEnable;
			TimeSpan	stopTimeOfDay = sdrCore.Setup.AutoShutoffTime;
			bool		repeatDaily;
			
			// Get target type
			dr = MessageBox.Show("Would you like to target Water Level? (\"No\" targets Discharge)",
								  "SDRComm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

			if (dr == DialogResult.Cancel)
				return;
			else if (dr == DialogResult.Yes)
				targetWaterLevel = true;
			else
				targetWaterLevel = false;
			
			// Get target value
			GetValueDlg gdlg = new GetValueDlg();
			// One GetValueDlg instance is reused for the target, start time and stop time prompts
			// by changing its label and text each time.
			gdlg.labelValue.Text = targetWaterLevel ? "Target level:" : "Target discharge:";
			// If the value dialog is cancelled, targetValue keeps the current setup value of the
			// chosen target type.
			targetValue = targetWaterLevel ? sdrCore.Setup.TargetLevel : sdrCore.Setup.TargetDischarge;
			gdlg.textValue.Text = targetValue.ToString();
			dr = gdlg.ShowDialog();
			if ( dr == DialogResult.OK)
			{
				try
				{
					// A bad entry or a value of 0 or below aborts the whole change rather than
					// asking again.
					targetValue = Convert.ToSingle(gdlg.textValue.Text);
				}
				catch
				{
					MessageBox.Show("An error occurred converting the value entered. Please try again.",
							   "SDRComm", MessageBoxButtons.OK);
					return;
			    }
                if (targetValue <= 0)
				{
					 MessageBox.Show("Target value must be greater than 0.",
					 "SDRComm", MessageBoxButtons.OK);
				     return;
				}
				
			}
			
			// Get schedule
			dr = MessageBox.Show("Start gate control on a schedule? (\"No\" starts now)",
								  "SDRComm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Cancel)
				return;
			else if (dr == DialogResult.Yes)
			{
				gdlg.labelValue.Text = "Start time:";
				// The current TimeSpan is shown as text, and Convert.ToDateTime then parses the
				// reply, of which only the time of day is kept.
				gdlg.textValue.Text = startTimeOfDay.ToString();
				dr = gdlg.ShowDialog();
				// If the start-time dialog is cancelled, scheduled keeps its value from the setup
				// rather than becoming true.
				if (dr == DialogResult.OK)
				{
					try
					{
						startTimeOfDay = Convert.ToDateTime(gdlg.textValue.Text).TimeOfDay;
						
					}
					catch
					{
						MessageBox.Show("An error occurred converting the value entered. Please try again.",
							"SDRComm", MessageBoxButtons.OK);
						return;
					}
					scheduled = true;
				}
			}
			else
			{
				// Answering "No" clears scheduling, which means control starts immediately after
				// the setup is sent.
				scheduled = false;
			}

			// Get auto stop time
			dr = MessageBox.Show("Stop gate control at a certain time?",
								  "SDRComm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (dr == DialogResult.Cancel)
				return;
			else if (dr ==DialogResult.Yes)
			{
				gdlg.labelValue.Text = "Stop time:";
				gdlg.textValue.Text = stopTimeOfDay.ToString();
				dr = gdlg.ShowDialog();
				// If the stop-time dialog is cancelled, stopAtTime keeps the setup's
				// AutoShutoffEnable value.
				if (dr == DialogResult.OK)
				{
					try
					{
						stopTimeOfDay = Convert.ToDateTime(gdlg.textValue.Text).TimeOfDay;
					}
					catch
					{
						MessageBox.Show("An error occurred converting the value entered. Please try again.",
									"SDRComm", MessageBoxButtons.OK);
						return;
					}
					stopAtTime = true;
				}
			}
			else
			{
				stopAtTime = false;
			}
			// Get repeat daily. Only a schedule with a stop time can repeat; the question below
			// sets it for one.
			repeatDaily = scheduled && stopAtTime;
			if (scheduled)
			{
				if (stopAtTime)
				{
					dr = MessageBox.Show("Would you like to repeat this schedule every day?",
						"SDRComm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel)
						return;
					else if (dr == DialogResult.Yes)
						repeatDaily = true;
					else
						repeatDaily = false;
				}
			}

			// Determine whether to start now
			bool	startNow = false;
			if (repeatDaily)
			{
				// Shifts the PC clock by Status.TimeDelta so the comparison below uses the same
				// time base as the scheduled start and stop times.
				DateTime now = DateTime.Now - sdrCore.Status.TimeDelta;
				
				// A window past midnight, such as 22:00 to 06:00, holds the times after its start
				// or before its stop.
				if (startTimeOfDay <= stopTimeOfDay ?
					(now.TimeOfDay > startTimeOfDay) && (now.TimeOfDay < stopTimeOfDay) :
					(now.TimeOfDay > startTimeOfDay) || (now.TimeOfDay < stopTimeOfDay))
				{
					// Asked only when a daily window is already open; outside it the device waits
					// for the next start time.
					dr = MessageBox.Show("Would you like to start now? (\"No\" waits till tomorrow)",
									  "SDRComm", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel)
						return;
					else if (dr == DialogResult.Yes)
						startNow = true;
					else
						startNow = false;
				}
			}

			// Fill in setup weir parameters and send setup
			Setup weirSetup = new Setup();
			// Changes go into a copy, so sdrCore.Setup is replaced only after the device accepts
			// the new setup.
			sdrCore.Setup.CopyTo(weirSetup);
			weirSetup.TargetWaterLevel = targetWaterLevel;
			if (targetWaterLevel)
				weirSetup.TargetLevel = targetValue;
			else
				weirSetup.TargetDischarge = targetValue;
			weirSetup.AutoStartEnable = scheduled;
			weirSetup.AutoStartTime = startTimeOfDay;
			weirSetup.AutoShutoffEnable = stopAtTime;
			weirSetup.AutoShutoffTime = stopTimeOfDay;
			weirSetup.RepeatDaily = repeatDaily;

			// If the send fails, nothing is assigned, gate control is not started, and no message
			// is shown.
			if (sdrCore.SendSetup(weirSetup))
			{
				sdrCore.Setup = weirSetup;
				// Start gate control if appropriate
				if ((!scheduled) || (startNow))
					sdrCore.SetGateControl(true);
				return;
			}
		}

		/// <summary>
		/// Manual gate moves need gate control off, so the user is offered a stop first; declining
		/// leaves the dialog unopened.
		/// </summary>
		private void OnBtnMoveGate(object sender, System.EventArgs e)
		{
			// Must stop gate control first
			if (sdrCore.Status.GateControlEnable)
			{
				DialogResult dr = MessageBox.Show("Gate control must be stopped in order " +
					"to move the gate. Would you like to stop it now?",
					"SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
				if (dr == DialogResult.OK)
					sdrCore.SetGateControl(false);
				else
					return;
			}

			MoveGateDlg mdlg = new MoveGateDlg(sdrCore);
			mdlg.ShowDialog();
			// The modal dialog is disposed explicitly once ShowDialog returns.
			mdlg.Dispose();
		}

		private void OnResetVolumeDelivered(object sender, System.EventArgs e)
		{
			sdrCore.ResetVolumeDelivered();
		}

		private void OnBtnRefreshData(object sender, System.EventArgs e)
		{
			UpdateDataPage();
		}

		/// <summary>
		/// Rebuilds the view list for the device type, then downloads entries covering
		/// downloadDuration up to the device's current time and refills the list view.
		/// </summary>
		void UpdateDataPage()
		{
			bool		sdr = (sdrCore.Status.DeviceType == SDRComm.EDeviceTypes.Stage);
			bool	weir = (sdrCore.Status.DeviceType == EDeviceTypes.ADTS);

			// If there is a secondary instrument, we need to add headings for both
			int		i = cbViewData.SelectedIndex;
			cbViewData.Items.Clear();
			if (sdr)
			{
				// The secondary sensor adds two views at indexes 9 and 10.
				if (!sdrCore.Setup.SecondarySensorEnable)
					cbViewData.Items.AddRange(new object[] {"Data","Events", 
											 "Data and Events", "Stage", "Daily Stage",
											  "Discharge", "Volume", "Battery Voltage", "Daily Discharge"});
				else
					cbViewData.Items.AddRange(new object[] {"Data","Events", 
											 "Data and Events", "Stage", "Daily Stage",
											 "Discharge", "Volume", "Battery Voltage", "Daily Discharge",
											 "Stage 2", "Daily Stage 2"});
			}
			else if (weir)
			{
				if (!sdrCore.Setup.SecondarySensorEnable)
					cbViewData.Items.AddRange(new object[] {"Data","Events", 
											 "Data and Events", "Ditch Level", "Daily Ditch",
											 "Discharge", "Volume", "Battery Voltage", "Daily Discharge"});
				else
					cbViewData.Items.AddRange(new object[] {"Data","Events", 
											 "Data and Events", "Ditch Level", "Daily Ditch",
											"Discharge", "Volume", "Battery Voltage", "Daily Discharge",
											 "Canal Level", "Daily Canal"});
			}
			else
				cbViewData.Items.AddRange(new object[] {"Data","Events", 
									 "Data and Events", "Water Level", "Daily Water Level",
									 "Battery Voltage"});

			// Example: index 10 with the secondary sensor on, then 9 items after it is turned off,
			// so the selection falls back to 0 ("Data").
			cbViewData.SelectedIndex = (i < cbViewData.Items.Count) ? i : 0;

			// Download
            DownloadDlg dlg = new DownloadDlg(sdrCore);
            dlg.Span = SDRComm.EDownloadSpans.NumberOfDays;
            // The start is device time minus downloadDuration, so raising the duration in
            // OnBtnMore widens the window backward.
            dlg.StartTime = DateTime.Now - sdrCore.Status.TimeDelta - downloadDuration;
            dlg.RealDownload = false;
            dlg.Content = SDRComm.EDownloadContents.LevelAndDischargeMeasurements;
            dlg.ExportToCSV = false;
            // The dialog is set to return a log entry collection, not to export to CSV; that
            // collection replaces logEntries below.
            dlg.ConvertToLogEntryCollection = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                logEntries = dlg.LogEntries;
                
                this.Invalidate();
                this.Update();

                // Filters the new entries into the list view using the current view selection.
                PopulateListView();

                // If we were disconnected, we are no longer...because if we are here
                //		with valid data, we must know the device is connected
                if (!connected && dlg.Connected)
                    UpdateConnectStatus(true);
            }
			dlg.Dispose();
		}

		void SetDataToDisconnected()
		{
			listViewData.Items.Clear();
			ListViewItem item = new ListViewItem("Disconnected.");
			listViewData.Items.Add(item);
		}

		/// <summary>
		/// Refilters the already downloaded logEntries without another download.
		/// </summary>
		void OnViewTypeChange(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			PopulateListView();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clears and refills listViewData from logEntries, keeping the entries that match
		/// cbViewData's selected index, then reapplies the previous sort column and scrolls to the
		/// end.
		/// </summary>
		void PopulateListView()
		{
			//make sure there isn't anything already there
			if (listViewData.Items.Count > 0)
				listViewData.Items.Clear();

			Cursor.Current = Cursors.WaitCursor;

			listViewData.SuspendLayout();

			// The sorter is detached while items are added and reattached after, so the list is
			// sorted once rather than on each insert.
			ListViewItemComparer saveComparer = 
				(ListViewItemComparer) listViewData.ListViewItemSorter;
			listViewData.ListViewItemSorter = null;

			bool	sdr = (sdrCore.Status.DeviceType == SDRComm.EDeviceTypes.Stage);
			bool	weir = (sdrCore.Status.DeviceType == EDeviceTypes.ADTS);
		
			for (int i = 0; i < logEntries.Count; i++)
			{
				if (sdr)
				{
					// Debug entries are always shown. Indexes 0 to 2 select by category, and
					// higher indexes select one header type in the same order as the strings added
					// in UpdateDataPage.
					if (logEntries.Item(i).IsDebug || (((cbViewData.SelectedIndex == 0) && logEntries.Item(i).IsMeasurement)  ||
						((cbViewData.SelectedIndex == 1) && logEntries.Item(i).IsEvent) || 
						((cbViewData.SelectedIndex == 2) && (logEntries.Item(i).IsMeasurement ||
						logEntries.Item(i).IsEvent))			|| 
						((cbViewData.SelectedIndex == 3) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DistMeasurement)) || 
						((cbViewData.SelectedIndex == 4) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DistDailyMeasurement))   || 
						((cbViewData.SelectedIndex == 5) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeMeasurement)) ||
						((cbViewData.SelectedIndex == 6) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeVolumeMeasurement)) ||
						((cbViewData.SelectedIndex == 7) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_BatteryVoltageMeasurement)) ||
						((cbViewData.SelectedIndex == 8) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeDailyMeasurement)) ||
						((cbViewData.SelectedIndex == 9) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DistMeasurement2)) ||
						((cbViewData.SelectedIndex == 10) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DistDailyMeasurement2))))
					{
						ListViewItem item = logEntries.Item(i).ToListViewItem();
						// The Tag stores the entry's position in logEntries, so a list item can be
						// traced back to its source entry after sorting.
						item.Tag = i;
						listViewData.Items.Add(item);
					}
				}
				else if (weir)
				{
					// Same as the stage test except that indexes 3, 4, 9 and 10 use the weir ditch
					// types; indexes 5 to 8 share the stage discharge, volume and battery types.
					if (logEntries.Item(i).IsDebug || (((cbViewData.SelectedIndex == 0) && logEntries.Item(i).IsMeasurement)  ||
						((cbViewData.SelectedIndex == 1) && logEntries.Item(i).IsEvent) || 
						((cbViewData.SelectedIndex == 2) && (logEntries.Item(i).IsMeasurement ||
						logEntries.Item(i).IsEvent))			|| 
						((cbViewData.SelectedIndex == 3) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Weir_DitchMeasurement)) || 
						((cbViewData.SelectedIndex == 4) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Weir_DitchDailyMeasurement))   || 
						((cbViewData.SelectedIndex == 5) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeMeasurement)) ||
						((cbViewData.SelectedIndex == 6) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeVolumeMeasurement)) ||
						((cbViewData.SelectedIndex == 7) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_BatteryVoltageMeasurement)) ||
						((cbViewData.SelectedIndex == 8) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_DischargeDailyMeasurement)) ||
						((cbViewData.SelectedIndex == 9) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Weir_DitchMeasurement2)) ||
						((cbViewData.SelectedIndex == 10) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Weir_DitchDailyMeasurement2))))
					{
						ListViewItem item = logEntries.Item(i).ToListViewItem();
						item.Tag = i;
						listViewData.Items.Add(item);
					}
				}
				else
				{
					// For other devices there are only six views, and index 5 is battery voltage.
					if (logEntries.Item(i).IsDebug || (((cbViewData.SelectedIndex == 0) && logEntries.Item(i).IsMeasurement)  ||
						((cbViewData.SelectedIndex == 1) && logEntries.Item(i).IsEvent) || 
						((cbViewData.SelectedIndex == 2) && (logEntries.Item(i).IsMeasurement ||
						logEntries.Item(i).IsEvent))			|| 
						((cbViewData.SelectedIndex == 3) && (logEntries.Item(i).Type == SDRComm.EHeaderType.WeirSimple_LevelMeasurement)) || 
						((cbViewData.SelectedIndex == 4) && (logEntries.Item(i).Type == SDRComm.EHeaderType.WeirSimple_LevelDailyMeasurement))   || 
						((cbViewData.SelectedIndex == 5) && (logEntries.Item(i).Type == SDRComm.EHeaderType.Sdr_BatteryVoltageMeasurement))))
					{
						ListViewItem item = logEntries.Item(i).ToListViewItem();
						item.Tag = i;
						listViewData.Items.Add(item);
					}
				}
			}

			if (saveComparer != null)
			{
				// A new comparer is built on the same column but bound to the current logEntries,
				// because logEntries may have been replaced by a new download.
				listViewData.ListViewItemSorter = new ListViewItemComparer(saveComparer.Column, logEntries);
				listViewData.Sort();
			}

			listViewData.ResumeLayout(false);

			// Ensure that the last item in the list is visible
			if (listViewData.Items.Count > 0)
                listViewData.EnsureVisible(listViewData.Items.Count - 1);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Each header click sorts by the clicked column, and PopulateListView reapplies that
		/// column on the next refill.
		/// </summary>
		void OnDataColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			listViewData.ListViewItemSorter = new ListViewItemComparer(e.Column, logEntries);
			listViewData.Sort();
		}

		void OnBtnDownload(object sender, System.EventArgs e)
		{
			ExportLogDlg	dlg = new ExportLogDlg(sdrCore);

			dlg.ShowDialog();
			dlg.Dispose();
		}

		/// <summary>
		/// Graphs the entries already in logEntries; nothing is downloaded here.
		/// </summary>
		void OnBtnGraph(object sender, System.EventArgs e)
		{
			GraphDlg	dlg = new GraphDlg(logEntries);

			dlg.ShowDialog();
			dlg.Dispose();
		}

		void OnBtnMore(object sender, System.EventArgs e)
		{
			MoreDataDlg dlg = new MoreDataDlg();

			if (DialogResult.OK == dlg.ShowDialog())
			{
				// The duration grows each time this is used rather than being reset. Example:
				// "Week" then "Day" widens the window by 8 days in total, with a fresh download
				// after each.
				if (dlg.rbDay.Checked == true)
				{
					downloadDuration += new TimeSpan(1, 0, 0, 0);
					UpdateDataPage();
				}
				else if (dlg.rbWeek.Checked == true)
				{
					downloadDuration += new TimeSpan(7, 0, 0, 0);
					UpdateDataPage();
				}
				else
				{
					downloadDuration += new TimeSpan(31, 0, 0, 0);
					UpdateDataPage();
				}
			}
			dlg.Dispose();
		}

		void OnBtnSetToFactoryDefaults(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("This will reset the device to factory defaults, " +
				"which includes erasing the entire log. Are you sure you want to do this?",
				"SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
				MessageBoxDefaultButton.Button1);

			if (dr == DialogResult.OK)
			{
				Cursor.Current = Cursors.WaitCursor;
				if (sdrCore.SetToFactoryDefaults())
				{
					// The status and setup fields are refreshed only when the reset succeeds.
					UpdateStatusFields();
					UpdateSetupFields();
				}
				Cursor.Current = Cursors.Default;
			}
		}

		private void OnBtnSetAcceleratedMode(object sender, System.EventArgs e)
		{
			DialogResult dr = MessageBox.Show("This will cause the device to measure at an accelerated pace for testing purposes. " +
				"Are you sure you want to do this?",
				"SDRComm", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
				MessageBoxDefaultButton.Button1);

			if (dr == DialogResult.OK)
			{
				sdrCore.SetAcceleratedMode();
			}
		}

		private void OnBtnGetAsserts(object sender, System.EventArgs e)
		{
			textAsserts.Text = sdrCore.GetAsserts();
		}

		private void OnBtnClearAsserts(object sender, System.EventArgs e)
		{
			// The default button is the second one, "No", so pressing Enter does not clear the
			// errors.
			DialogResult dr = MessageBox.Show("This will erase all software and hardware errors. " +
				"Are you sure you want to do this?",
				"SDRComm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
				MessageBoxDefaultButton.Button2);

			if (dr == DialogResult.Yes)
			{
				if (!sdrCore.ClearAsserts())
				{
					textAsserts.Text = "Error clearing asserts!";
					return;
				}
				else
					textAsserts.Text = sdrCore.GetAsserts();
			}
		}

		private void OnButtonEnableEventLogging(object sender, System.EventArgs e)
		{
			// The button text changes to "Disable" only if StartEventLogging actually set
			// eventLoggingEnabled; a cancelled dialog or a failed open leaves it unchanged.
			if (eventLoggingEnabled)
			{
				StopEventLogging();
				btnEnableEventLogging.Text = "Enable Event Logging...";
			}
			else
			{
				StartEventLogging();
				if (eventLoggingEnabled)
					btnEnableEventLogging.Text = "Disable Event Logging";
			}
		}

		/// <summary>
		/// Picks a log file, records its path under sdrCore.strRegKey, and opens it for appending
		/// as a Trace listener, so Trace output from then on goes to the file.
		/// </summary>
		void StartEventLogging()
		{
			if (!eventLoggingEnabled)
			{
				// Get default file name & path from registry
				string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				if (!path.EndsWith("\\"))
					path += "\\";
		
				path += "EventLog.txt";
			
				RegistryKey	regKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey);
				if (regKey != null)
				{
					// GetValue returns the default built above when the value name is absent.
					path =  (string) regKey.GetValue(sdrCore.strEventLogKey, path);
					// Close registry key
					regKey.Close();
				}

				ofDlg.FileName = Path.GetFileName(path);
				ofDlg.InitialDirectory = Path.GetDirectoryName(path);
				if (DialogResult.OK == ofDlg.ShowDialog(this))
				{
					// Store path & file name
					regKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey, true);
					if (regKey == null)
						regKey = Registry.CurrentUser.CreateSubKey(sdrCore.strRegKey);
					// The path is stored before the file is opened, so it is remembered even if
					// opening fails.
					regKey.SetValue(sdrCore.strEventLogKey, ofDlg.FileName);
					regKey.Close();

					// Start logging
					try
					{
						// Append mode keeps earlier logs; FileShare.Read lets other programs read
						// the file while logging is running.
						streamTrace = new FileStream(ofDlg.FileName, 
							System.IO.FileMode.Append,
							System.IO.FileAccess.Write,
							System.IO.FileShare.Read);
						traceFile = new MyTextWriterTraceListener(streamTrace);
						Trace.Listeners.Add(traceFile);
						// The flag is set only after the listener is added, so a failed open
						// leaves logging off.
						eventLoggingEnabled = true;
						Trace.WriteLine("Starting event logging.");
					}
					catch(Exception e)
					{
						MessageBox.Show("An error occurred starting event logging: " + e.Message,
										 "SDRComm", MessageBoxButtons.OK,
										 MessageBoxIcon.Exclamation,
										 MessageBoxDefaultButton.Button1);
					}
				}
			}
		}

		/// <summary>
		/// Writes a closing line while the listener is still attached, then flushes, closes and
		/// removes it so later Trace output no longer goes to the file.
		/// </summary>
		void StopEventLogging()
		{
			if (eventLoggingEnabled)
			{
				Trace.WriteLine("Stopping event logging.");
				traceFile.Flush();
				traceFile.Close();
				Trace.Listeners.Remove(traceFile);
				
				eventLoggingEnabled = false;
			}
		}

	}
    
}

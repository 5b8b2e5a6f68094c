/*
 * Drives MainForm and its dialogs against an in-memory Device that lacks the analog option,
 * showing a window only where a control must take focus. Get and Call reach private fields and
 * handlers through reflection. The constructor sets the form's sdrCore to TCP/IP on the server's
 * port and runs AppInit itself, so the form is connected without its Load, which WinForms raises
 * only on first show. Each fact calls update methods and timer, key and column-click handlers
 * directly, then reads control text back. The facts cover status and setup display, edit
 * detection, the data list and its sorting, the debug tab toggle and the sensor dialog.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garvevex.SDRComm;
using Garvevex.SDRCommPC;
using Garvevex.SdrDevice;
using Xunit;

namespace Garvevex.SDRComm.Tests
{
	/// <summary>
	/// The program's main window against the device stand-in, its handlers called below any
	/// MessageBox or ShowDialog.
	/// </summary>
	public class FormTests : IDisposable
	{
		private readonly DeviceServer server;
		private readonly MainForm form;
		private readonly SDRCore core;

		public FormTests() : this(new Device(0x24, EDeviceTypes.Stage, false))
		{
		}

		private FormTests(Device device)
		{
			// Port 0 takes a free port, so server.Port is copied into the core only after Start.
			server = new DeviceServer(device, 0);
			server.Start();
			form = new MainForm();
			// The form's own core is used, so everything the form shows comes from this device.
			core = Get<SDRCore>(form, "sdrCore");
			core.PortName = "TCP/IP";
			core.IPAddress = "127.0.0.1";
			core.IPPort = server.Port;
			Assert.True(core.AppInit());
		}

		public void Dispose()
		{
			core.AppExit();
			server.Stop();
			form.Dispose();
		}

		internal static T Get<T>(object o, string field)
		{
			// Reads a private instance field by name; a wrong name gives a null FieldInfo and the
			// call throws.
			return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		internal static object Call(object o, string method, params object[] args)
		{
			// DeclaredOnly keeps the search to methods MainForm or the dialog declares itself, so
			// names such as OnKeyDown or OnLoad do not also match the protected Control methods
			// and make GetMethod ambiguous.
			return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).Invoke(o, args);
		}

		private string Text(string control)
		{
			return Get<Control>(form, control).Text;
		}

		[Fact]
		public void MainStatusAfterConnect()
		{
			Call(form, "UpdateStatusFields");
			Assert.Equal("Connected.", Get<StatusBar>(form, "statusBar").Panels[0].Text);
			Assert.Equal("SDR", Text("textStationName"));
			Assert.Equal("Stage", Text("textDeviceType"));
			Assert.Matches(@"^\d+\.\d\d ft$", Text("textStage"));
			Assert.Equal("Time not set!", Text("textTimeStatus"));
			Assert.Equal("Please calibrate!", Text("textCalibrationStatus"));

			// A connection that drops is seen on the next timer tick.
			server.Stop();
			// Waits up to 20 × 50 ms for the core to notice the dropped connection before the
			// timer tick that should report it.
			for (int i = 0; i < 20 && core.Port.DSRState; i++)
				System.Threading.Thread.Sleep(50);
			Call(form, "OnTimer", null, EventArgs.Empty);
			Assert.Equal("Disconnected.", Text("textStationName"));
		}

		[Fact]
		public void SetupFieldsAndChangeDetection()
		{
			Call(form, "UpdateSetupFields");
			Assert.Equal("SDR", Text("textStationName2"));
			Assert.Equal("15 min", Text("cbInterval"));
			Assert.Equal("Feet", Text("cbUnits"));
			Assert.Equal("Setup is in-sync with device.", Text("labelSetupStatus1"));

			Get<Control>(form, "textStationName2").Text = "Upper Ditch";
			// The status follows the difference from the device setup, not the fact of an edit:
			// typing the device's value back restores the in-sync text.
			Assert.StartsWith("Setup changed.", Text("labelSetupStatus1"));
			Assert.False(Get<bool>(form, "setupInSync"));
			Get<Control>(form, "textStationName2").Text = "SDR";
			Assert.Equal("Setup is in-sync with device.", Text("labelSetupStatus1"));

			Get<Control>(form, "textStationName2").Text = "Upper Ditch";
			// After a send the form counts itself in sync again, and the device holds the new
			// name.
			Assert.True((bool)Call(form, "SendSetup"));
			Assert.True(core.UpdateSetupFromDevice());
			Assert.Equal("Upper Ditch", core.Setup.StationName);
			Assert.True(Get<bool>(form, "setupInSync"));

			// A fixed gate area locks the gate width, the first time an ADTS setup is shown.
			Setup s = new Setup();
			s.DeviceType = EDeviceTypes.ADTS;
			s.FixedGateArea = true;
			Assert.True(core.SendSetup(s));
			Assert.True(core.UpdateSetupFromDevice());
			Call(form, "UpdateSetupFields");
			Assert.False(Get<Control>(form, "textGateWidth").Enabled);
		}

		[Fact]
		public void PeriodicUpdateKeepsPendingEdits()
		{
			// Fields are filled once first, so the timer refresh below is an update of shown
			// values.
			Call(form, "UpdateSetupFields");
			Setup s = new Setup();
			s.StationName = "Lower Ditch";
			Assert.True(core.SendSetup(s));
			Assert.True(core.UpdateSetupFromDevice());
			Call(form, "OnTimer", null, EventArgs.Empty);
			Assert.Equal("Lower Ditch", Text("textStationName2"));

			// An edit not yet sent is not overwritten by the next refresh.
			Get<Control>(form, "textWDID").Text = "42";
			s.StationName = "Canal";
			Assert.True(core.SendSetup(s));
			Assert.True(core.UpdateSetupFromDevice());
			Call(form, "OnTimer", null, EventArgs.Empty);
			Assert.Equal("Lower Ditch", Text("textStationName2"));
			Assert.Equal("42", Text("textWDID"));
		}

		[Fact]
		public void DataListFromADownload()
		{
			Assert.True(core.FetchStatus());
			// Gate control on leaves one event in the log, the single entry the events view must
			// show.
			Assert.True(core.SetGateControl(true));
			// As UpdateDataPage sets it up, the dialog's timer steps called in turn.
			DownloadDlg dlg = new DownloadDlg(core);
			dlg.Span = EDownloadSpans.NumberOfDays;
			// The start is in device time: host time minus TimeDelta, then 12 hours back.
			dlg.StartTime = DateTime.Now - core.Status.TimeDelta - TimeSpan.FromHours(12);
			dlg.RealDownload = false;
			dlg.Content = EDownloadContents.LevelAndDischargeMeasurements;
			dlg.ExportToCSV = false;
			dlg.ConvertToLogEntryCollection = true;
			dlg.FileName = System.IO.Path.GetTempFileName();
			// The file is filled beforehand; with ExportToCSV off, its content must still be
			// "kept" when the dialog ends.
			System.IO.File.WriteAllText(dlg.FileName, "kept");
			// Runs the dialog's timer step up to 400 times, 10 ms apart, until the dialog reports
			// OK.
			for (int i = 0; i < 400 && dlg.DialogResult != DialogResult.OK; i++)
			{
				Call(dlg, "TimerEventProcessor", null, EventArgs.Empty);
				System.Threading.Thread.Sleep(10);
			}
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.True(dlg.Connected);
			Assert.Equal("kept", System.IO.File.ReadAllText(dlg.FileName));
			System.IO.File.Delete(dlg.FileName);

			// The converted entries are put into the form's logEntries by reflection, and each
			// view change then rebuilds the list from them.
			form.GetType().GetField("logEntries", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, dlg.LogEntries);
			ComboBox view = Get<ComboBox>(form, "cbViewData");
			ListView list = Get<ListView>(form, "listViewData");
			view.SelectedIndex = 1;
			Assert.Equal("Gate Control On", list.Items.Cast<ListViewItem>().Single().Text);
			view.SelectedIndex = 7;
			// 12 hours at the 15-minute interval give 48 battery readings, one either way for
			// where the window falls.
			Assert.InRange(list.Items.Count, 47, 49);
			Assert.All(list.Items.Cast<ListViewItem>(), item => Assert.Equal("Battery Voltage", item.Text));
			view.SelectedIndex = 2;
			Assert.Equal(dlg.LogEntries.Count, list.Items.Count);

			// Sorted by the value column, the time breaking ties.
			view.SelectedIndex = 3;
			// Reading Handle creates the list's window before the column clicks.
			Assert.NotEqual(IntPtr.Zero, list.Handle);
			Call(form, "OnDataColumnClick", list, new ColumnClickEventArgs(1));
			// Item tags are indexes into the entry collection, mapping rows back to their entries.
			DateTime[] times = list.Items.Cast<ListViewItem>().Select(item => dlg.LogEntries.Item((int)item.Tag).Time).ToArray();
			double[] values = list.Items.Cast<ListViewItem>().Select(item => dlg.LogEntries.Item((int)item.Tag).Reading).ToArray();
			Assert.Equal(values.OrderBy(v => v), values);
			// Sorted by value, the rows are no longer in time order; sorted by column 3 they are.
			Assert.NotEqual(times.OrderBy(t => t), times);
			Call(form, "OnDataColumnClick", list, new ColumnClickEventArgs(3));
			times = list.Items.Cast<ListViewItem>().Select(item => dlg.LogEntries.Item((int)item.Tag).Time).ToArray();
			Assert.Equal(times.OrderBy(t => t), times);

			// Events have no value: sorted by value, they come first and the rest stays in order.
			view.SelectedIndex = 2;
			Call(form, "OnDataColumnClick", list, new ColumnClickEventArgs(1));
			LogEntry[] sorted = list.Items.Cast<ListViewItem>().Select(item => dlg.LogEntries.Item((int)item.Tag)).ToArray();
			Assert.False(sorted.First().HasReading());
			Assert.Equal(sorted.Where(e => e.HasReading()).Select(e => e.Reading).OrderBy(v => v), sorted.Where(e => e.HasReading()).Select(e => e.Reading));

			// A log without readings opens an empty graph.
			Call(new GraphDlg(new LogEntryCollection()), "OnFormLoad", null, EventArgs.Empty);
		}

		[Fact]
		public void DebugTabAfterCtrlSTwice()
		{
			Call(form, "UpdateStatusFields");
			TabControl tabs = Get<TabControl>(form, "tabControl1");
			TabPage debug = Get<TabPage>(form, "tabDebug");
			Assert.DoesNotContain(debug, tabs.TabPages.Cast<TabPage>());
			byte[] reply;
			// A refused request records an assert for the debug tab to show later.
			core.Port.Request(0x7E, null, out reply);

			KeyEventArgs ctrlS = new KeyEventArgs(Keys.Control | Keys.S);
			// Two Ctrl+S presses in a row show the debug tab and select it.
			Call(form, "OnKeyDown", tabs, ctrlS);
			Call(form, "OnKeyDown", tabs, ctrlS);
			Assert.Contains(debug, tabs.TabPages.Cast<TabPage>());
			Assert.Same(debug, tabs.SelectedTab);
			Call(form, "OnBtnGetAsserts", null, EventArgs.Empty);
			Assert.Contains("Unknown command 126", Text("textAsserts"));

			Call(form, "OnKeyDown", tabs, ctrlS);
			// Another key between the presses breaks the pair, so the tab stays; two more presses
			// in a row hide it.
			Call(form, "OnKeyDown", tabs, new KeyEventArgs(Keys.A));
			Call(form, "OnKeyDown", tabs, ctrlS);
			Assert.Contains(debug, tabs.TabPages.Cast<TabPage>());
			Call(form, "OnKeyDown", tabs, ctrlS);
			Assert.DoesNotContain(debug, tabs.TabPages.Cast<TabPage>());
		}

		[Fact]
		public void DebugTabStaysSelectedWhenItsButtonHasTheFocus()
		{
			// Shown, so that a button can take the focus, without the load's connection from the
			// saved settings.
			form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "OnLoad");
			form.Show();
			TabControl tabs = Get<TabControl>(form, "tabControl1");
			TabPage debug = Get<TabPage>(form, "tabDebug");
			KeyEventArgs ctrlS = new KeyEventArgs(Keys.Control | Keys.S);
			Call(form, "OnKeyDown", tabs, ctrlS);
			Call(form, "OnKeyDown", tabs, ctrlS);
			// Focus needs a shown form; the status refresh after a factory reset must then leave
			// the debug tab selected.
			Assert.True(Get<Button>(form, "btnSetToFactoryDefaults").Focus());

			Assert.True(core.SetToFactoryDefaults());
			Call(form, "UpdateStatusFields");
			Assert.Same(debug, tabs.SelectedTab);
		}

		[Fact]
		public void SensorDialogContent()
		{
			Setup s = new Setup();
			s.SensorType = ESensorTypes.Analog_Sdi_12;
			Assert.True(core.SendSetup(s));
			Assert.True(core.FetchStatus());
			Call(form, "UpdateSetupFields");

			// Without the analog option the SDI-12 sensor is the list's second entry, and sending
			// the setup maps it back.
			SensorDlg dlg = Get<SensorDlg>(form, "sensor1Dlg");
			// Without the analog option the list has two entries and the SDI-12 sensor shows with
			// its address field enabled, matching the device, so Changed is false.
			Assert.Equal(2, dlg.cbSensorType.Items.Count);
			Assert.Equal("SDI-12", dlg.cbSensorType.Text);
			Assert.True(dlg.textSDIAddress.Enabled);
			Assert.False(dlg.Changed());
			Assert.True((bool)Call(form, "SendSetup"));
			Assert.True(core.UpdateSetupFromDevice());
			Assert.Equal(ESensorTypes.Analog_Sdi_12, core.Setup.SensorType);

			// Entry 0 enables the rotation choice and differs from the device setup, so Changed
			// turns true.
			dlg.cbSensorType.SelectedIndex = 0;
			Assert.True(dlg.cbRotation.Enabled);
			Assert.True(dlg.Changed());
		}
	}
}

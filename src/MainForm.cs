/*
 * Main window of the SDR program, written as a partial class. The constructor creates one SDRCore,
 * wires its connection-status callback to this form, and hands that same core to two sensor
 * dialogs. Fields hold connection, logging and background-update state. Dispose stops event
 * logging before releasing designer components.
 */
using Garvevex.SDRComm;
using Garvevex.SerialComm;
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Garvevex.SDRCommPC
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private SDRCore sdrCore;
        private bool connected;
        private bool inhibitChangeDetect;
        private LogEntryCollection logEntries = new LogEntryCollection();
        private bool setupInSync = true;
        private Stream streamTrace;
        private MyTextWriterTraceListener traceFile;
        private bool eventLoggingEnabled;
        private SensorDlg sensor1Dlg, sensor2Dlg;
        private DeviceSelectDlg deviceSelectDlg;
        /// <summary>
        /// Defaults to 12 hours, 0 minutes, 0 seconds.
        /// </summary>
        private TimeSpan downloadDuration = new TimeSpan(12, 0, 0);
        private System.EventHandler ehTabChange;
        private bool showDiagnostics;
        private Thread threadBackgroundUpdate;
        private bool inhibitPeriodicUpdate;
        private bool quitBackgroundUpdate;

        public MainForm()
        {
            InitializeComponent();

            // The core reports connection changes through UpdateConnectStatus. It must exist
            // before the sensor dialogs, which are given it.
            sdrCore = new SDRCore(new UpdateConnectStatusDelegate(this.UpdateConnectStatus));
            // Must follow InitializeComponent, which creates the combo box.
            cbViewData.SelectedIndex = 0;

            // Setup sensor dialogs
            sensor1Dlg = new SensorDlg(sdrCore, 1);
            // Both dialogs share one core and differ only by sensor number 1 or 2.
            sensor2Dlg = new SensorDlg(sdrCore, 2);

            // Setup device select dialog
            deviceSelectDlg = new DeviceSelectDlg();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // Runs only on explicit disposal, not from a finalizer.
                StopEventLogging();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
    }
}

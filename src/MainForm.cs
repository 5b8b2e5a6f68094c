using Garvevex.SDRComm;
using SerialComm;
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
        /// <summary>
        /// A field initializer runs before any constructor body, so this collection is never null
        /// inside the constructor or InitializeComponent.
        /// </summary>
        private LogEntryCollection logEntries = new LogEntryCollection();
        /// <summary>
        /// Starts as true, so the setup counts as in sync until something clears this flag.
        /// </summary>
        private bool setupInSync = true;
        private Stream streamTrace;
        private MyTextWriterTraceListener traceFile;
        private bool eventLoggingEnabled;
        /// <summary>
        /// Both dialogs are created once in the constructor and reused, not rebuilt each time they
        /// are shown.
        /// </summary>
        private SensorDlg sensor1Dlg, sensor2Dlg;
        /// <summary>
        /// This dialog is also created once in the constructor and kept for reuse.
        /// </summary>
        private DeviceSelectDlg deviceSelectDlg;
        /// <summary>
        /// Default download span is 12 hours, which is 43,200 seconds.
        /// </summary>
        private TimeSpan downloadDuration = new TimeSpan(12, 0, 0);
        private System.EventHandler ehTabChange;
        private bool showDiagnostics;
        private Thread threadBackgroundUpdate;
        private bool inhibitPeriodicUpdate;
        private bool quitBackgroundUpdate;
        private System.Windows.Forms.TextBox textMeasuringPoint;
        private System.Windows.Forms.Label labelMeasuringPoint;
        private System.Windows.Forms.TextBox textReferencePoint;
        private System.Windows.Forms.Label labelReferencePoint;
        private System.Windows.Forms.GroupBox gbErrors;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuFileExit;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.TabPage tabData;
        private System.Windows.Forms.TabPage tabSetup;
        private System.Windows.Forms.TextBox textStationName;
        private System.Windows.Forms.Label labelStationName;
        private System.Windows.Forms.Label labelStage;
        private System.Windows.Forms.TextBox textStage;
        private System.Windows.Forms.TextBox textTimeStatus;
        private System.Windows.Forms.TextBox textBatteryStatus;
        private System.Windows.Forms.TextBox textCalibrationStatus;
        private System.Windows.Forms.TextBox textDischargeEqStatus;
        private System.Windows.Forms.Label labelDischarge;
        private System.Windows.Forms.TextBox textDischarge;
        private System.Windows.Forms.Label labelVolume;
        private System.Windows.Forms.TextBox textVolume;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuOptionsSetCommPort;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.Button btnRefreshMain;
        private System.Windows.Forms.MenuItem menuItem11;
        private System.Windows.Forms.MenuItem menuToolsGetSDRVersion;
        private System.Windows.Forms.MenuItem menuToolsUpgradeFirmware;
        private System.Windows.Forms.PictureBox pbCalOk;
        private System.Windows.Forms.PictureBox pbBatteryOk;
        private System.Windows.Forms.PictureBox pbDischargeEnabled;
        private System.Windows.Forms.PictureBox pbTimeSet;
        private System.Windows.Forms.Button btnSetTime;
        private System.Windows.Forms.Label labelSetupStatus1;
        private System.Windows.Forms.PictureBox pbSetupStatus1;
        private System.Windows.Forms.Button btnGetSetup1;
        private System.Windows.Forms.Button btnSendSetup1;
        private System.Windows.Forms.ComboBox cbBatteryType;
        private System.Windows.Forms.TextBox textWDID;
        private System.Windows.Forms.ComboBox cbInterval;
        private System.Windows.Forms.TextBox textStationName2;
        private System.Windows.Forms.Label labelBatteryType;
        private System.Windows.Forms.Label labelWDID;
        private System.Windows.Forms.Label labelStationName2;
        private System.Windows.Forms.Button btnSetStage;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Label labelView;
        private System.Windows.Forms.ComboBox cbViewData;
        private System.Windows.Forms.ListView listViewData;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ColumnHeader colQuality;
        private System.Windows.Forms.ColumnHeader colDateTime;
        private System.Windows.Forms.Button btnRefreshData;
        private System.Windows.Forms.TabPage tabDebug;
        private System.Windows.Forms.Button btnSetAcceleratedMode;
        private System.Windows.Forms.Button btnSetToFactoryDefaults;
        private System.Windows.Forms.MenuItem menuToolsSetSetupDefault;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuToolsAboutSDRComm;
        private System.Windows.Forms.MenuItem menuToolsResetPassword;
        private System.Windows.Forms.Button btnGraph;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.StatusBarPanel sbPanelMain;
        private System.Windows.Forms.TextBox textAsserts;
        private System.Windows.Forms.Button btnGetAsserts;
        private System.Windows.Forms.Button btnClearAsserts;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnMore;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.MenuItem menuToolsChangeDeviceType;
        private System.Windows.Forms.Button btnEnableEventLogging;
        internal System.Windows.Forms.OpenFileDialog ofDlg;
        private System.Windows.Forms.TextBox textDeviceType;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.CheckBox checkLogDailyValues;
        private System.Windows.Forms.Label labelStage2;
        private System.Windows.Forms.Button btnSetStage2;
        private System.Windows.Forms.TabPage tabDischarge;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabDitchMaster;
        private System.Windows.Forms.TextBox textParshallWidth;
        private System.Windows.Forms.TextBox textCoefficientB;
        private System.Windows.Forms.Label labelCoefficientB;
        private System.Windows.Forms.TextBox textCoefficientA;
        private System.Windows.Forms.Label labelCoefficientA;
        private System.Windows.Forms.TextBox textWeirCoefficient;
        private System.Windows.Forms.Label labelWeirCoefficient;
        private System.Windows.Forms.ComboBox cbDischargeEquation;
        private System.Windows.Forms.Label labelParshallWidth;
        private System.Windows.Forms.Label labelDischargeEqEnabled;
        private System.Windows.Forms.Label labelTargetLevel;
        private System.Windows.Forms.TextBox textTargetLevel;
        private System.Windows.Forms.Label labelGatePosition;
        private System.Windows.Forms.TextBox textGatePosition;
        private System.Windows.Forms.TextBox textStage2;
        private System.Windows.Forms.Button btnConfigSensor2;
        private System.Windows.Forms.Button btnConfigSensor1;
        private System.Windows.Forms.CheckBox checkEnableSensor2;
        private System.Windows.Forms.TextBox textRightDigits;
        private System.Windows.Forms.Label labelRightDigits;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.GroupBox gbRatingTable;
        private System.Windows.Forms.CheckBox checkGateAreaFixed;
        private System.Windows.Forms.TextBox textGateArea;
        private System.Windows.Forms.Label labelGateArea;
        private System.Windows.Forms.TextBox textCoefficientC;
        private System.Windows.Forms.Label labelCoefficientC;
        private System.Windows.Forms.TextBox textGaugeHeightShift;
        private System.Windows.Forms.Label labelGaugeHeightShift;
        private System.Windows.Forms.PictureBox pbGateControl;
        private System.Windows.Forms.Button btnMoveGate;
        private System.Windows.Forms.GroupBox gbGateControl;
        private System.Windows.Forms.Button btnGetTable;
        private System.Windows.Forms.Button btnSendTable;
        private System.Windows.Forms.ComboBox cbTableType;
        private System.Windows.Forms.Label labelTableType;
        private System.Windows.Forms.Button btnGetSetup2;
        private System.Windows.Forms.Button btnSendSetup2;
        private System.Windows.Forms.Button btnGetSetup3;
        private System.Windows.Forms.Button btnSendSetup3;
        private System.Windows.Forms.Label labelSetupStatus2;
        private System.Windows.Forms.PictureBox pbSetupStatus2;
        private System.Windows.Forms.ComboBox cbGateFailureAction;
        private System.Windows.Forms.Label labelGateFailureAction;
        private System.Windows.Forms.TextBox textMaxGateHeight;
        private System.Windows.Forms.Label labelMaxGateHeight;
        private System.Windows.Forms.TextBox textGateWidth;
        private System.Windows.Forms.Label labelGateWidth;
        private System.Windows.Forms.TextBox textControlInterval;
        private System.Windows.Forms.Label labelControlInterval;
        private System.Windows.Forms.TextBox textDeadband;
        private System.Windows.Forms.Label labelDeadband;
        private System.Windows.Forms.TextBox textKFactor;
        private System.Windows.Forms.Label labelKFactor;
        private System.Windows.Forms.TextBox textStartupGateHeight;
        private System.Windows.Forms.Label labelStartupGateHeight;
        private System.Windows.Forms.TextBox textDitchLevel;
        private System.Windows.Forms.Label labelDitchLevel;
        private System.Windows.Forms.ComboBox cbTarget;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.Label labelSetupStatus3;
        private System.Windows.Forms.PictureBox pbSetupStatus3;
        private System.Windows.Forms.TextBox textGateControl2;
        private System.Windows.Forms.Button btnModifyGateControl;
        private System.Windows.Forms.MenuItem menuOptionsUpdatePeriodically;
        private System.Windows.Forms.Button btnResetVolDelivered;
        private System.Windows.Forms.TextBox textGateControl;

        public MainForm()
        {
            // InitializeComponent must run first because the constructor body goes on to use
            // controls it creates. cbViewData is set right after, and setting SelectedIndex on a
            // control that does not exist yet would throw a NullReferenceException.
            InitializeComponent();

            // The core is given a delegate bound to this form's UpdateConnectStatus, so connection
            // status changes are reported back to this form instance. It is created after
            // InitializeComponent, so the controls exist by the time it is constructed.
            sdrCore = new SDRCore(new UpdateConnectStatusDelegate(this.UpdateConnectStatus));
            // Selecting index 0 puts the view combo box on its first entry at startup. This
            // requires the box to hold at least one item, otherwise an ArgumentOutOfRangeException
            // is thrown.
            cbViewData.SelectedIndex = 0;

            // Setup sensor dialogs
            sensor1Dlg = new SensorDlg(sdrCore, 1);
            // Both sensor dialogs receive the sdrCore built just above, so it must be constructed
            // before them. Otherwise they would be handed null. Each dialog is bound to a sensor
            // number, 1 or 2, and both share the one core instance.
            sensor2Dlg = new SensorDlg(sdrCore, 2);

            // Setup device select dialog
            deviceSelectDlg = new DeviceSelectDlg();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // disposing is true only on an explicit Dispose call, not when running from a
            // finalizer. Managed objects such as the event logging and the designer components are
            // touched only on that path.
            if( disposing )
            {
                // Event logging is stopped before the designer components are disposed, so it is
                // shut down while the form's other members still exist.
                StopEventLogging();

                // components can be null when the designer placed nothing that needs it, so it is
                // checked before use.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base class is always called, whichever value disposing has, so the form's own
            // resources are released on both paths.
            base.Dispose( disposing );
        }
    }
}

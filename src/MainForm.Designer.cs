namespace Garvevex.SDRCommPC
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm: Form
    {
        private System.ComponentModel.Container components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuFileExit;
        private MenuItem menuItem4;
        private MenuItem menuToolsGetSDRVersion;
        private MenuItem menuToolsResetPassword;
        private MenuItem menuToolsUpgradeFirmware;
        private MenuItem menuToolsChangeDeviceType;
        private MenuItem menuItem5;
        private MenuItem menuToolsAboutSDRComm;
        private MenuItem menuItem2;
        private MenuItem menuOptionsSetCommPort;
        private MenuItem menuToolsSetSetupDefault;
        private TabControl tabControl1;
        private TabPage tabSetup;
        private TabPage tabMain;
        private TabPage tabDebug;
        private TabPage tabData;
        private TabPage tabDischarge;
        private TabPage tabDitchMaster;
        private ListView listViewData;
        private ColumnHeader colDateTime;
        private Button btnRefreshData;
        private Button btnRefreshMain;
        private Button btnSetStage;
        private Button btnSetTime;
        private Label labelVolume;
        private Label labelDischarge;
        private Label labelStage;
        private TextBox textVolume;
        private TextBox textDischarge;
        private TextBox textStage;
        private Button btnSendSetup1;
        private Button btnDownload;
        private Button btnGraph;
        private ComboBox cbViewData;
        private Label labelView;
        private StatusBar statusBar;
        private StatusBarPanel sbPanelMain;
        private Timer timer1;
        private TextBox textStationName;
        private Label labelStationName;
        private Label labelStationName2;
        private TextBox textStationName2;
        private Label labelUnits;
        private Label labelInterval;
        private Label labelWDID;
        private Label labelBatteryType;
        private ComboBox cbUnits;
        private ComboBox cbInterval;
        private TextBox textWDID;
        private ComboBox cbBatteryType;
        private ToolTip toolTip1;
        private TextBox textGateControl;
        private PictureBox pbGateControl;
        private Label labelTargetLevel;
        private TextBox textTargetLevel;
        private Label labelGatePosition;
        private TextBox textGatePosition;
        private Button btnSetStage2;
        private Label labelStage2;
        private TextBox textStage2;
        private TextBox textDeviceType;
        private Label labelDeviceType;
        private TextBox textTimeStatus;
        private TextBox textDischargeEqStatus;
        private TextBox textBatteryStatus;
        private TextBox textCalibrationStatus;
        private PictureBox pbTimeSet;
        private PictureBox pbDischargeEnabled;
        private PictureBox pbBatteryOk;
        private PictureBox pbCalOk;
        private Label labelRightDigits;
        private Label labelSetupStatus1;
        private PictureBox pbSetupStatus1;
        private CheckBox checkLogDailyValues;
        private TextBox textRightDigits;
        private Label labelSetupStatus2;
        private PictureBox pbSetupStatus2;
        private Label labelGaugeHeightShift;
        private Label labelDischargeEqEnabled;
        private Label labelParshallWidth;
        private TextBox textParshallWidth;
        private Label labelCoefficientB;
        private TextBox textCoefficientB;
        private Label labelCoefficientA;
        private TextBox textCoefficientA;
        private Label labelWeirCoefficient;
        private TextBox textWeirCoefficient;
        private TextBox textGaugeHeightShift;
        private ComboBox cbDischargeEquation;
        private Label labelCoefficientC;
        private TextBox textCoefficientC;
        private Label labelGateArea;
        private TextBox textGateArea;
        private CheckBox checkGateAreaFixed;
        private Label labelMaxGateHeight;
        private TextBox textMaxGateHeight;
        private Label labelGateWidth;
        private TextBox textGateWidth;
        private Label labelControlInterval;
        private TextBox textControlInterval;
        private Label labelDeadband;
        private TextBox textDeadband;
        private Label labelKFactor;
        private TextBox textKFactor;
        private Label labelStartupGateHeight;
        private TextBox textStartupGateHeight;
        private Label labelDitchLevel;
        private TextBox textDitchLevel;
        private Label labelTarget;
        private ComboBox cbTarget;
        private Label labelGateFailureAction;
        private Label labelSetupStatus3;
        private PictureBox pbSetupStatus3;
        private Button btnMore;
        private TextBox textAsserts;
        private Button btnClearAsserts;
        private Label labelTableType;
        private ComboBox cbTableType;
        private Button btnGetTable;
        private Button btnSendTable;
        private Button btnGetSetup1;
        private Button btnGetSetup2;
        private Button btnGetSetup3;
        private Button btnSetToFactoryDefaults;
        private Label labelReferencePoint;
        private TextBox textReferencePoint;
        private Label labelMeasuringPoint;
        private TextBox textMeasuringPoint;
        private Button btnConfigSensor2;
        private Button btnConfigSensor1;
        private CheckBox checkEnableSensor2;
        private Button btnMoveGate;
        private Button btnGetAsserts;
        private Button btnSendSetup2;
        private Button btnSendSetup3;
        private ComboBox cbGateFailureAction;
        private GroupBox gbErrors;
        private Button btnSetAcceleratedMode;
        private Button btnModifyGateControl;
        private GroupBox gbGateControl;
        private TextBox textGateControl2;
        private Button btnResetVolDelivered;
        private MenuItem menuOptionsUpdatePeriodically;
        private ColumnHeader colValue;
        private ColumnHeader colQuality;
        private ColumnHeader colName;
        private Button btnEnableEventLogging;
        private MenuItem menuItem11;
        private OpenFileDialog ofDlg;
        private GroupBox gbRatingTable;
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuFileExit = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuToolsGetSDRVersion = new System.Windows.Forms.MenuItem();
            this.menuToolsUpgradeFirmware = new System.Windows.Forms.MenuItem();
            this.menuItem11 = new System.Windows.Forms.MenuItem();
            this.menuToolsSetSetupDefault = new System.Windows.Forms.MenuItem();
            this.menuToolsResetPassword = new System.Windows.Forms.MenuItem();
            this.menuToolsChangeDeviceType = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuToolsAboutSDRComm = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuOptionsSetCommPort = new System.Windows.Forms.MenuItem();
            this.menuOptionsUpdatePeriodically = new System.Windows.Forms.MenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.textGateControl = new System.Windows.Forms.TextBox();
            this.pbGateControl = new System.Windows.Forms.PictureBox();
            this.labelTargetLevel = new System.Windows.Forms.Label();
            this.textTargetLevel = new System.Windows.Forms.TextBox();
            this.labelGatePosition = new System.Windows.Forms.Label();
            this.textGatePosition = new System.Windows.Forms.TextBox();
            this.btnSetStage2 = new System.Windows.Forms.Button();
            this.labelStage2 = new System.Windows.Forms.Label();
            this.textStage2 = new System.Windows.Forms.TextBox();
            this.textDeviceType = new System.Windows.Forms.TextBox();
            this.labelDeviceType = new System.Windows.Forms.Label();
            this.btnSetStage = new System.Windows.Forms.Button();
            this.btnSetTime = new System.Windows.Forms.Button();
            this.labelVolume = new System.Windows.Forms.Label();
            this.textVolume = new System.Windows.Forms.TextBox();
            this.labelDischarge = new System.Windows.Forms.Label();
            this.textDischarge = new System.Windows.Forms.TextBox();
            this.textStationName = new System.Windows.Forms.TextBox();
            this.labelStationName = new System.Windows.Forms.Label();
            this.labelStage = new System.Windows.Forms.Label();
            this.textStage = new System.Windows.Forms.TextBox();
            this.textTimeStatus = new System.Windows.Forms.TextBox();
            this.textDischargeEqStatus = new System.Windows.Forms.TextBox();
            this.textBatteryStatus = new System.Windows.Forms.TextBox();
            this.textCalibrationStatus = new System.Windows.Forms.TextBox();
            this.pbTimeSet = new System.Windows.Forms.PictureBox();
            this.pbDischargeEnabled = new System.Windows.Forms.PictureBox();
            this.pbBatteryOk = new System.Windows.Forms.PictureBox();
            this.pbCalOk = new System.Windows.Forms.PictureBox();
            this.btnRefreshMain = new System.Windows.Forms.Button();
            this.tabSetup = new System.Windows.Forms.TabPage();
            this.textReferencePoint = new System.Windows.Forms.TextBox();
            this.labelReferencePoint = new System.Windows.Forms.Label();
            this.textMeasuringPoint = new System.Windows.Forms.TextBox();
            this.labelMeasuringPoint = new System.Windows.Forms.Label();
            this.btnConfigSensor2 = new System.Windows.Forms.Button();
            this.btnConfigSensor1 = new System.Windows.Forms.Button();
            this.checkEnableSensor2 = new System.Windows.Forms.CheckBox();
            this.checkLogDailyValues = new System.Windows.Forms.CheckBox();
            this.textRightDigits = new System.Windows.Forms.TextBox();
            this.labelRightDigits = new System.Windows.Forms.Label();
            this.labelSetupStatus1 = new System.Windows.Forms.Label();
            this.pbSetupStatus1 = new System.Windows.Forms.PictureBox();
            this.btnGetSetup1 = new System.Windows.Forms.Button();
            this.btnSendSetup1 = new System.Windows.Forms.Button();
            this.cbBatteryType = new System.Windows.Forms.ComboBox();
            this.textWDID = new System.Windows.Forms.TextBox();
            this.cbInterval = new System.Windows.Forms.ComboBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.textStationName2 = new System.Windows.Forms.TextBox();
            this.labelBatteryType = new System.Windows.Forms.Label();
            this.labelWDID = new System.Windows.Forms.Label();
            this.labelInterval = new System.Windows.Forms.Label();
            this.labelUnits = new System.Windows.Forms.Label();
            this.labelStationName2 = new System.Windows.Forms.Label();
            this.tabDischarge = new System.Windows.Forms.TabPage();
            this.gbRatingTable = new System.Windows.Forms.GroupBox();
            this.btnGetTable = new System.Windows.Forms.Button();
            this.btnSendTable = new System.Windows.Forms.Button();
            this.cbTableType = new System.Windows.Forms.ComboBox();
            this.labelTableType = new System.Windows.Forms.Label();
            this.checkGateAreaFixed = new System.Windows.Forms.CheckBox();
            this.textGateArea = new System.Windows.Forms.TextBox();
            this.labelGateArea = new System.Windows.Forms.Label();
            this.textCoefficientC = new System.Windows.Forms.TextBox();
            this.labelCoefficientC = new System.Windows.Forms.Label();
            this.textParshallWidth = new System.Windows.Forms.TextBox();
            this.textCoefficientB = new System.Windows.Forms.TextBox();
            this.labelCoefficientB = new System.Windows.Forms.Label();
            this.textCoefficientA = new System.Windows.Forms.TextBox();
            this.labelCoefficientA = new System.Windows.Forms.Label();
            this.textWeirCoefficient = new System.Windows.Forms.TextBox();
            this.labelWeirCoefficient = new System.Windows.Forms.Label();
            this.textGaugeHeightShift = new System.Windows.Forms.TextBox();
            this.cbDischargeEquation = new System.Windows.Forms.ComboBox();
            this.labelParshallWidth = new System.Windows.Forms.Label();
            this.labelGaugeHeightShift = new System.Windows.Forms.Label();
            this.labelDischargeEqEnabled = new System.Windows.Forms.Label();
            this.labelSetupStatus2 = new System.Windows.Forms.Label();
            this.pbSetupStatus2 = new System.Windows.Forms.PictureBox();
            this.btnGetSetup2 = new System.Windows.Forms.Button();
            this.btnSendSetup2 = new System.Windows.Forms.Button();
            this.tabDitchMaster = new System.Windows.Forms.TabPage();
            this.btnResetVolDelivered = new System.Windows.Forms.Button();
            this.gbGateControl = new System.Windows.Forms.GroupBox();
            this.textGateControl2 = new System.Windows.Forms.TextBox();
            this.btnModifyGateControl = new System.Windows.Forms.Button();
            this.btnMoveGate = new System.Windows.Forms.Button();
            this.cbGateFailureAction = new System.Windows.Forms.ComboBox();
            this.labelGateFailureAction = new System.Windows.Forms.Label();
            this.textMaxGateHeight = new System.Windows.Forms.TextBox();
            this.labelMaxGateHeight = new System.Windows.Forms.Label();
            this.textGateWidth = new System.Windows.Forms.TextBox();
            this.labelGateWidth = new System.Windows.Forms.Label();
            this.textControlInterval = new System.Windows.Forms.TextBox();
            this.labelControlInterval = new System.Windows.Forms.Label();
            this.textDeadband = new System.Windows.Forms.TextBox();
            this.labelDeadband = new System.Windows.Forms.Label();
            this.textKFactor = new System.Windows.Forms.TextBox();
            this.labelKFactor = new System.Windows.Forms.Label();
            this.textStartupGateHeight = new System.Windows.Forms.TextBox();
            this.labelStartupGateHeight = new System.Windows.Forms.Label();
            this.textDitchLevel = new System.Windows.Forms.TextBox();
            this.labelDitchLevel = new System.Windows.Forms.Label();
            this.cbTarget = new System.Windows.Forms.ComboBox();
            this.labelTarget = new System.Windows.Forms.Label();
            this.labelSetupStatus3 = new System.Windows.Forms.Label();
            this.pbSetupStatus3 = new System.Windows.Forms.PictureBox();
            this.btnGetSetup3 = new System.Windows.Forms.Button();
            this.btnSendSetup3 = new System.Windows.Forms.Button();
            this.tabData = new System.Windows.Forms.TabPage();
            this.btnMore = new System.Windows.Forms.Button();
            this.btnGraph = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.labelView = new System.Windows.Forms.Label();
            this.cbViewData = new System.Windows.Forms.ComboBox();
            this.listViewData = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colQuality = new System.Windows.Forms.ColumnHeader();
            this.colDateTime = new System.Windows.Forms.ColumnHeader();
            this.btnRefreshData = new System.Windows.Forms.Button();
            this.tabDebug = new System.Windows.Forms.TabPage();
            this.btnEnableEventLogging = new System.Windows.Forms.Button();
            this.gbErrors = new System.Windows.Forms.GroupBox();
            this.btnClearAsserts = new System.Windows.Forms.Button();
            this.btnGetAsserts = new System.Windows.Forms.Button();
            this.textAsserts = new System.Windows.Forms.TextBox();
            this.btnSetAcceleratedMode = new System.Windows.Forms.Button();
            this.btnSetToFactoryDefaults = new System.Windows.Forms.Button();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.sbPanelMain = new System.Windows.Forms.StatusBarPanel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ofDlg = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1.SuspendLayout();
            this.tabMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGateControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTimeSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDischargeEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBatteryOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalOk)).BeginInit();
            this.tabSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus1)).BeginInit();
            this.tabDischarge.SuspendLayout();
            this.gbRatingTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus2)).BeginInit();
            this.tabDitchMaster.SuspendLayout();
            this.gbGateControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus3)).BeginInit();
            this.tabData.SuspendLayout();
            this.tabDebug.SuspendLayout();
            this.gbErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelMain)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItem4,
            this.menuItem2});
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 0;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileExit});
            this.menuItem1.Text = "&File";
            // 
            // menuFileExit
            // 
            this.menuFileExit.Index = 0;
            this.menuFileExit.Text = "E&xit";
            this.menuFileExit.Click += new System.EventHandler(this.OnFileExit);
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 1;
            this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuToolsGetSDRVersion,
            this.menuToolsUpgradeFirmware,
            this.menuItem11,
            this.menuToolsSetSetupDefault,
            this.menuToolsResetPassword,
            this.menuToolsChangeDeviceType,
            this.menuItem5,
            this.menuToolsAboutSDRComm});
            this.menuItem4.Text = "&Tools";
            // 
            // menuToolsGetSDRVersion
            // 
            this.menuToolsGetSDRVersion.Index = 0;
            this.menuToolsGetSDRVersion.Text = "&Get SDR version";
            this.menuToolsGetSDRVersion.Click += new System.EventHandler(this.OnToolsGetVersion);
            // 
            // menuToolsUpgradeFirmware
            // 
            this.menuToolsUpgradeFirmware.Index = 1;
            this.menuToolsUpgradeFirmware.Text = "&Upgrade firmware...";
            this.menuToolsUpgradeFirmware.Click += new System.EventHandler(this.OnToolsUpgradeFirmware);
            // 
            // menuItem11
            // 
            this.menuItem11.Index = 2;
            this.menuItem11.Text = "-";
            // 
            // menuToolsSetSetupDefault
            // 
            this.menuToolsSetSetupDefault.Index = 3;
            this.menuToolsSetSetupDefault.Text = "&Set setup to default...";
            this.menuToolsSetSetupDefault.Click += new System.EventHandler(this.OnToolsSetSetupDefault);
            // 
            // menuToolsResetPassword
            // 
            this.menuToolsResetPassword.Index = 4;
            this.menuToolsResetPassword.Text = "&Reset password...";
            this.menuToolsResetPassword.Click += new System.EventHandler(this.OnToolsResetPassword);
            // 
            // menuToolsChangeDeviceType
            // 
            this.menuToolsChangeDeviceType.Index = 5;
            this.menuToolsChangeDeviceType.Text = "&Change device type...";
            this.menuToolsChangeDeviceType.Click += new System.EventHandler(this.OnToolsChangeDeviceType);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 6;
            this.menuItem5.Text = "-";
            // 
            // menuToolsAboutSDRComm
            // 
            this.menuToolsAboutSDRComm.Index = 7;
            this.menuToolsAboutSDRComm.Text = "&About SDRComm...";
            this.menuToolsAboutSDRComm.Click += new System.EventHandler(this.OnToolsAboutSDRComm);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 2;
            this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuOptionsSetCommPort,
            this.menuOptionsUpdatePeriodically});
            this.menuItem2.Text = "&Options";
            // 
            // menuOptionsSetCommPort
            // 
            this.menuOptionsSetCommPort.Index = 0;
            this.menuOptionsSetCommPort.Text = "&Set comm port...";
            this.menuOptionsSetCommPort.Click += new System.EventHandler(this.OnOptionsSetCommPort);
            // 
            // menuOptionsUpdatePeriodically
            // 
            this.menuOptionsUpdatePeriodically.Checked = true;
            this.menuOptionsUpdatePeriodically.Index = 1;
            this.menuOptionsUpdatePeriodically.Text = "Update periodically";
            this.menuOptionsUpdatePeriodically.Click += new System.EventHandler(this.OnCheckUpdatePeriodically);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabMain);
            this.tabControl1.Controls.Add(this.tabSetup);
            this.tabControl1.Controls.Add(this.tabDischarge);
            this.tabControl1.Controls.Add(this.tabDitchMaster);
            this.tabControl1.Controls.Add(this.tabData);
            this.tabControl1.Controls.Add(this.tabDebug);
            this.tabControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(572, 507);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.textGateControl);
            this.tabMain.Controls.Add(this.pbGateControl);
            this.tabMain.Controls.Add(this.labelTargetLevel);
            this.tabMain.Controls.Add(this.textTargetLevel);
            this.tabMain.Controls.Add(this.labelGatePosition);
            this.tabMain.Controls.Add(this.textGatePosition);
            this.tabMain.Controls.Add(this.btnSetStage2);
            this.tabMain.Controls.Add(this.labelStage2);
            this.tabMain.Controls.Add(this.textStage2);
            this.tabMain.Controls.Add(this.textDeviceType);
            this.tabMain.Controls.Add(this.labelDeviceType);
            this.tabMain.Controls.Add(this.btnSetStage);
            this.tabMain.Controls.Add(this.btnSetTime);
            this.tabMain.Controls.Add(this.labelVolume);
            this.tabMain.Controls.Add(this.textVolume);
            this.tabMain.Controls.Add(this.labelDischarge);
            this.tabMain.Controls.Add(this.textDischarge);
            this.tabMain.Controls.Add(this.textStationName);
            this.tabMain.Controls.Add(this.labelStationName);
            this.tabMain.Controls.Add(this.labelStage);
            this.tabMain.Controls.Add(this.textStage);
            this.tabMain.Controls.Add(this.textTimeStatus);
            this.tabMain.Controls.Add(this.textDischargeEqStatus);
            this.tabMain.Controls.Add(this.textBatteryStatus);
            this.tabMain.Controls.Add(this.textCalibrationStatus);
            this.tabMain.Controls.Add(this.pbTimeSet);
            this.tabMain.Controls.Add(this.pbDischargeEnabled);
            this.tabMain.Controls.Add(this.pbBatteryOk);
            this.tabMain.Controls.Add(this.pbCalOk);
            this.tabMain.Controls.Add(this.btnRefreshMain);
            this.tabMain.Location = new System.Drawing.Point(4, 29);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(564, 474);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Main";
            // 
            // textGateControl
            // 
            this.textGateControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGateControl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textGateControl.Location = new System.Drawing.Point(196, 144);
            this.textGateControl.Name = "textGateControl";
            this.textGateControl.ReadOnly = true;
            this.textGateControl.Size = new System.Drawing.Size(226, 19);
            this.textGateControl.TabIndex = 54;
            this.textGateControl.TabStop = false;
            this.textGateControl.Text = "Gate Control OFF";
            this.toolTip1.SetToolTip(this.textGateControl, "Reports the current status of gate control");
            // 
            // pbGateControl
            // 
            this.pbGateControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbGateControl.Location = new System.Drawing.Point(145, 136);
            this.pbGateControl.Name = "pbGateControl";
            this.pbGateControl.Size = new System.Drawing.Size(32, 32);
            this.pbGateControl.TabIndex = 55;
            this.pbGateControl.TabStop = false;
            this.toolTip1.SetToolTip(this.pbGateControl, "If gate control is disabled, a question \"?\" mark appears.");
            // 
            // labelTargetLevel
            // 
            this.labelTargetLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTargetLevel.Location = new System.Drawing.Point(104, 420);
            this.labelTargetLevel.Name = "labelTargetLevel";
            this.labelTargetLevel.Size = new System.Drawing.Size(136, 24);
            this.labelTargetLevel.TabIndex = 53;
            this.labelTargetLevel.Text = "Target level:";
            this.labelTargetLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textTargetLevel
            // 
            this.textTargetLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textTargetLevel.Location = new System.Drawing.Point(248, 416);
            this.textTargetLevel.Name = "textTargetLevel";
            this.textTargetLevel.ReadOnly = true;
            this.textTargetLevel.Size = new System.Drawing.Size(176, 26);
            this.textTargetLevel.TabIndex = 52;
            this.textTargetLevel.Text = "32.95";
            this.toolTip1.SetToolTip(this.textTargetLevel, "The current target value used in controlling the gate (when control is active)");
            // 
            // labelGatePosition
            // 
            this.labelGatePosition.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGatePosition.Location = new System.Drawing.Point(104, 368);
            this.labelGatePosition.Name = "labelGatePosition";
            this.labelGatePosition.Size = new System.Drawing.Size(136, 24);
            this.labelGatePosition.TabIndex = 51;
            this.labelGatePosition.Text = "Gate position:";
            this.labelGatePosition.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textGatePosition
            // 
            this.textGatePosition.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGatePosition.Location = new System.Drawing.Point(248, 364);
            this.textGatePosition.Multiline = true;
            this.textGatePosition.Name = "textGatePosition";
            this.textGatePosition.ReadOnly = true;
            this.textGatePosition.Size = new System.Drawing.Size(176, 48);
            this.textGatePosition.TabIndex = 50;
            this.textGatePosition.Text = "Open 50%=1.00ft, stationary";
            this.toolTip1.SetToolTip(this.textGatePosition, "The current position and movement status of the gate.");
            // 
            // btnSetStage2
            // 
            this.btnSetStage2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSetStage2.Location = new System.Drawing.Point(368, 272);
            this.btnSetStage2.Name = "btnSetStage2";
            this.btnSetStage2.Size = new System.Drawing.Size(56, 24);
            this.btnSetStage2.TabIndex = 4;
            this.btnSetStage2.Text = "C&al...";
            this.toolTip1.SetToolTip(this.btnSetStage2, "Click to calibrate the secondary sensor.");
            this.btnSetStage2.Click += new System.EventHandler(this.OnBtnSetStage);
            // 
            // labelStage2
            // 
            this.labelStage2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStage2.Location = new System.Drawing.Point(104, 272);
            this.labelStage2.Name = "labelStage2";
            this.labelStage2.Size = new System.Drawing.Size(136, 24);
            this.labelStage2.TabIndex = 44;
            this.labelStage2.Text = "Stage2:";
            this.labelStage2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textStage2
            // 
            this.textStage2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStage2.Location = new System.Drawing.Point(248, 268);
            this.textStage2.Name = "textStage2";
            this.textStage2.ReadOnly = true;
            this.textStage2.Size = new System.Drawing.Size(112, 26);
            this.textStage2.TabIndex = 43;
            this.textStage2.Text = "32.95";
            this.toolTip1.SetToolTip(this.textStage2, "The current secondary sensor measurement (if present) as reported by the SDR.");
            // 
            // textDeviceType
            // 
            this.textDeviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textDeviceType.Location = new System.Drawing.Point(248, 204);
            this.textDeviceType.Name = "textDeviceType";
            this.textDeviceType.ReadOnly = true;
            this.textDeviceType.Size = new System.Drawing.Size(176, 26);
            this.textDeviceType.TabIndex = 41;
            this.textDeviceType.Text = "SDR";
            this.toolTip1.SetToolTip(this.textDeviceType, "The type of device connected. ");
            // 
            // labelDeviceType
            // 
            this.labelDeviceType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDeviceType.Location = new System.Drawing.Point(104, 208);
            this.labelDeviceType.Name = "labelDeviceType";
            this.labelDeviceType.Size = new System.Drawing.Size(136, 24);
            this.labelDeviceType.TabIndex = 42;
            this.labelDeviceType.Text = "Device type:";
            this.labelDeviceType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnSetStage
            // 
            this.btnSetStage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSetStage.Location = new System.Drawing.Point(368, 240);
            this.btnSetStage.Name = "btnSetStage";
            this.btnSetStage.Size = new System.Drawing.Size(56, 24);
            this.btnSetStage.TabIndex = 3;
            this.btnSetStage.Text = "&Cal...";
            this.toolTip1.SetToolTip(this.btnSetStage, "Click to calibrate the primary sensor.");
            this.btnSetStage.Click += new System.EventHandler(this.OnBtnSetStage);
            // 
            // btnSetTime
            // 
            this.btnSetTime.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSetTime.Location = new System.Drawing.Point(440, 44);
            this.btnSetTime.Name = "btnSetTime";
            this.btnSetTime.Size = new System.Drawing.Size(116, 28);
            this.btnSetTime.TabIndex = 2;
            this.btnSetTime.Text = "Set T&ime...";
            this.toolTip1.SetToolTip(this.btnSetTime, "Click to set the SDR\'s time.");
            this.btnSetTime.Click += new System.EventHandler(this.OnBtnSetTime);
            // 
            // labelVolume
            // 
            this.labelVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelVolume.Location = new System.Drawing.Point(104, 336);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(136, 24);
            this.labelVolume.TabIndex = 40;
            this.labelVolume.Text = "Volume:";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textVolume
            // 
            this.textVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textVolume.Location = new System.Drawing.Point(248, 332);
            this.textVolume.Name = "textVolume";
            this.textVolume.ReadOnly = true;
            this.textVolume.Size = new System.Drawing.Size(176, 26);
            this.textVolume.TabIndex = 7;
            this.textVolume.Text = "32.95";
            this.toolTip1.SetToolTip(this.textVolume, "The current volume as reported by the SDR.");
            // 
            // labelDischarge
            // 
            this.labelDischarge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDischarge.Location = new System.Drawing.Point(104, 304);
            this.labelDischarge.Name = "labelDischarge";
            this.labelDischarge.Size = new System.Drawing.Size(136, 24);
            this.labelDischarge.TabIndex = 38;
            this.labelDischarge.Text = "Discharge:";
            this.labelDischarge.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textDischarge
            // 
            this.textDischarge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textDischarge.Location = new System.Drawing.Point(248, 300);
            this.textDischarge.Name = "textDischarge";
            this.textDischarge.ReadOnly = true;
            this.textDischarge.Size = new System.Drawing.Size(176, 26);
            this.textDischarge.TabIndex = 6;
            this.textDischarge.Text = "32.95";
            this.toolTip1.SetToolTip(this.textDischarge, "The current discharge as reported by the SDR.");
            // 
            // textStationName
            // 
            this.textStationName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStationName.Location = new System.Drawing.Point(248, 172);
            this.textStationName.Name = "textStationName";
            this.textStationName.ReadOnly = true;
            this.textStationName.Size = new System.Drawing.Size(176, 26);
            this.textStationName.TabIndex = 4;
            this.textStationName.Text = "Garvevex SDR";
            this.toolTip1.SetToolTip(this.textStationName, "The station name as reported by the SDR.");
            // 
            // labelStationName
            // 
            this.labelStationName.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStationName.Location = new System.Drawing.Point(104, 176);
            this.labelStationName.Name = "labelStationName";
            this.labelStationName.Size = new System.Drawing.Size(136, 24);
            this.labelStationName.TabIndex = 35;
            this.labelStationName.Text = "Station name:";
            this.labelStationName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelStage
            // 
            this.labelStage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStage.Location = new System.Drawing.Point(104, 240);
            this.labelStage.Name = "labelStage";
            this.labelStage.Size = new System.Drawing.Size(136, 24);
            this.labelStage.TabIndex = 36;
            this.labelStage.Text = "Stage:";
            this.labelStage.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textStage
            // 
            this.textStage.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStage.Location = new System.Drawing.Point(248, 236);
            this.textStage.Name = "textStage";
            this.textStage.ReadOnly = true;
            this.textStage.Size = new System.Drawing.Size(112, 26);
            this.textStage.TabIndex = 5;
            this.textStage.Text = "32.95";
            this.toolTip1.SetToolTip(this.textStage, "The current primary sensor measurement as reported by the SDR.");
            // 
            // textTimeStatus
            // 
            this.textTimeStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textTimeStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textTimeStatus.Location = new System.Drawing.Point(193, 80);
            this.textTimeStatus.Name = "textTimeStatus";
            this.textTimeStatus.ReadOnly = true;
            this.textTimeStatus.Size = new System.Drawing.Size(226, 19);
            this.textTimeStatus.TabIndex = 11;
            this.textTimeStatus.TabStop = false;
            this.textTimeStatus.Text = "Time not set!";
            this.toolTip1.SetToolTip(this.textTimeStatus, "The SDR\'s current time.");
            // 
            // textDischargeEqStatus
            // 
            this.textDischargeEqStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textDischargeEqStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textDischargeEqStatus.Location = new System.Drawing.Point(193, 112);
            this.textDischargeEqStatus.Name = "textDischargeEqStatus";
            this.textDischargeEqStatus.ReadOnly = true;
            this.textDischargeEqStatus.Size = new System.Drawing.Size(226, 19);
            this.textDischargeEqStatus.TabIndex = 10;
            this.textDischargeEqStatus.TabStop = false;
            this.textDischargeEqStatus.Text = "Discharge equations disabled";
            this.toolTip1.SetToolTip(this.textDischargeEqStatus, "Reports whether discharge calculations are enabled. If they are disabled, a quest" +
                    "ion \"?\" mark appears in the image to the left.");
            // 
            // textBatteryStatus
            // 
            this.textBatteryStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textBatteryStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBatteryStatus.Location = new System.Drawing.Point(193, 48);
            this.textBatteryStatus.Name = "textBatteryStatus";
            this.textBatteryStatus.ReadOnly = true;
            this.textBatteryStatus.Size = new System.Drawing.Size(226, 19);
            this.textBatteryStatus.TabIndex = 9;
            this.textBatteryStatus.TabStop = false;
            this.textBatteryStatus.Text = "Battery Ok";
            this.toolTip1.SetToolTip(this.textBatteryStatus, "The battery voltage reported by the SDR.");
            // 
            // textCalibrationStatus
            // 
            this.textCalibrationStatus.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textCalibrationStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textCalibrationStatus.Location = new System.Drawing.Point(193, 16);
            this.textCalibrationStatus.Name = "textCalibrationStatus";
            this.textCalibrationStatus.ReadOnly = true;
            this.textCalibrationStatus.Size = new System.Drawing.Size(226, 19);
            this.textCalibrationStatus.TabIndex = 8;
            this.textCalibrationStatus.TabStop = false;
            this.textCalibrationStatus.Text = "Calibration Ok";
            this.toolTip1.SetToolTip(this.textCalibrationStatus, "If the stage needs to be calibrated, this area indicates the reason why, and a re" +
                    "d \"X\" appears in the image to the left.");
            // 
            // pbTimeSet
            // 
            this.pbTimeSet.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbTimeSet.Location = new System.Drawing.Point(145, 72);
            this.pbTimeSet.Name = "pbTimeSet";
            this.pbTimeSet.Size = new System.Drawing.Size(32, 32);
            this.pbTimeSet.TabIndex = 29;
            this.pbTimeSet.TabStop = false;
            this.toolTip1.SetToolTip(this.pbTimeSet, "Reports whether the SDR\'s time has been set. If it has not been set, a red \"X\" a" +
                    "ppears.");
            // 
            // pbDischargeEnabled
            // 
            this.pbDischargeEnabled.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbDischargeEnabled.Location = new System.Drawing.Point(145, 104);
            this.pbDischargeEnabled.Name = "pbDischargeEnabled";
            this.pbDischargeEnabled.Size = new System.Drawing.Size(32, 32);
            this.pbDischargeEnabled.TabIndex = 28;
            this.pbDischargeEnabled.TabStop = false;
            this.toolTip1.SetToolTip(this.pbDischargeEnabled, "If discharge equations are disabled, a question \"?\" mark appears.");
            // 
            // pbBatteryOk
            // 
            this.pbBatteryOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbBatteryOk.Location = new System.Drawing.Point(145, 40);
            this.pbBatteryOk.Name = "pbBatteryOk";
            this.pbBatteryOk.Size = new System.Drawing.Size(32, 32);
            this.pbBatteryOk.TabIndex = 27;
            this.pbBatteryOk.TabStop = false;
            this.toolTip1.SetToolTip(this.pbBatteryOk, "A red \"X\" appears if the SDR reports the battery is getting low.");
            // 
            // pbCalOk
            // 
            this.pbCalOk.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbCalOk.Location = new System.Drawing.Point(145, 8);
            this.pbCalOk.Name = "pbCalOk";
            this.pbCalOk.Size = new System.Drawing.Size(32, 32);
            this.pbCalOk.TabIndex = 26;
            this.pbCalOk.TabStop = false;
            this.toolTip1.SetToolTip(this.pbCalOk, "If the stage needs to be calibrated, a red \"X\" appears and the area to the right" +
                    " indicates the reason why.");
            // 
            // btnRefreshMain
            // 
            this.btnRefreshMain.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefreshMain.Location = new System.Drawing.Point(440, 8);
            this.btnRefreshMain.Name = "btnRefreshMain";
            this.btnRefreshMain.Size = new System.Drawing.Size(116, 28);
            this.btnRefreshMain.TabIndex = 1;
            this.btnRefreshMain.Text = "&Refresh";
            this.toolTip1.SetToolTip(this.btnRefreshMain, "Click to update the contents of this page with data from the SDR.");
            this.btnRefreshMain.Click += new System.EventHandler(this.OnBtnRefreshMain);
            // 
            // tabSetup
            // 
            this.tabSetup.Controls.Add(this.textReferencePoint);
            this.tabSetup.Controls.Add(this.labelReferencePoint);
            this.tabSetup.Controls.Add(this.textMeasuringPoint);
            this.tabSetup.Controls.Add(this.labelMeasuringPoint);
            this.tabSetup.Controls.Add(this.btnConfigSensor2);
            this.tabSetup.Controls.Add(this.btnConfigSensor1);
            this.tabSetup.Controls.Add(this.checkEnableSensor2);
            this.tabSetup.Controls.Add(this.checkLogDailyValues);
            this.tabSetup.Controls.Add(this.textRightDigits);
            this.tabSetup.Controls.Add(this.labelRightDigits);
            this.tabSetup.Controls.Add(this.labelSetupStatus1);
            this.tabSetup.Controls.Add(this.pbSetupStatus1);
            this.tabSetup.Controls.Add(this.btnGetSetup1);
            this.tabSetup.Controls.Add(this.btnSendSetup1);
            this.tabSetup.Controls.Add(this.cbBatteryType);
            this.tabSetup.Controls.Add(this.textWDID);
            this.tabSetup.Controls.Add(this.cbInterval);
            this.tabSetup.Controls.Add(this.cbUnits);
            this.tabSetup.Controls.Add(this.textStationName2);
            this.tabSetup.Controls.Add(this.labelBatteryType);
            this.tabSetup.Controls.Add(this.labelWDID);
            this.tabSetup.Controls.Add(this.labelInterval);
            this.tabSetup.Controls.Add(this.labelUnits);
            this.tabSetup.Controls.Add(this.labelStationName2);
            this.tabSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabSetup.Location = new System.Drawing.Point(4, 29);
            this.tabSetup.Name = "tabSetup";
            this.tabSetup.Size = new System.Drawing.Size(564, 474);
            this.tabSetup.TabIndex = 1;
            this.tabSetup.Text = "Setup";
            // 
            // textReferencePoint
            // 
            this.textReferencePoint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textReferencePoint.Location = new System.Drawing.Point(436, 228);
            this.textReferencePoint.MaxLength = 7;
            this.textReferencePoint.Name = "textReferencePoint";
            this.textReferencePoint.Size = new System.Drawing.Size(120, 26);
            this.textReferencePoint.TabIndex = 9;
            this.toolTip1.SetToolTip(this.textReferencePoint, "User setting not used in calculation.");
            this.textReferencePoint.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelReferencePoint
            // 
            this.labelReferencePoint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelReferencePoint.Location = new System.Drawing.Point(288, 232);
            this.labelReferencePoint.Name = "labelReferencePoint";
            this.labelReferencePoint.Size = new System.Drawing.Size(144, 24);
            this.labelReferencePoint.TabIndex = 106;
            this.labelReferencePoint.Text = "Reference Point:";
            this.labelReferencePoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textMeasuringPoint
            // 
            this.textMeasuringPoint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textMeasuringPoint.Location = new System.Drawing.Point(436, 192);
            this.textMeasuringPoint.MaxLength = 7;
            this.textMeasuringPoint.Name = "textMeasuringPoint";
            this.textMeasuringPoint.Size = new System.Drawing.Size(120, 26);
            this.textMeasuringPoint.TabIndex = 8;
            this.toolTip1.SetToolTip(this.textMeasuringPoint, "Water monitor measuring point, combined with distance to water to calculate water" +
                    " level.");
            this.textMeasuringPoint.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelMeasuringPoint
            // 
            this.labelMeasuringPoint.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelMeasuringPoint.Location = new System.Drawing.Point(288, 196);
            this.labelMeasuringPoint.Name = "labelMeasuringPoint";
            this.labelMeasuringPoint.Size = new System.Drawing.Size(144, 24);
            this.labelMeasuringPoint.TabIndex = 104;
            this.labelMeasuringPoint.Text = "Measuring Point:";
            this.labelMeasuringPoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnConfigSensor2
            // 
            this.btnConfigSensor2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfigSensor2.Location = new System.Drawing.Point(204, 344);
            this.btnConfigSensor2.Name = "btnConfigSensor2";
            this.btnConfigSensor2.Size = new System.Drawing.Size(156, 28);
            this.btnConfigSensor2.TabIndex = 12;
            this.btnConfigSensor2.Text = "Config Sensor 2...";
            this.toolTip1.SetToolTip(this.btnConfigSensor2, "Opens a dialog allowing you to configure how to measure the secondary sensor. ");
            this.btnConfigSensor2.Click += new System.EventHandler(this.OnClickConfigSensor2);
            // 
            // btnConfigSensor1
            // 
            this.btnConfigSensor1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfigSensor1.Location = new System.Drawing.Point(204, 268);
            this.btnConfigSensor1.Name = "btnConfigSensor1";
            this.btnConfigSensor1.Size = new System.Drawing.Size(156, 28);
            this.btnConfigSensor1.TabIndex = 10;
            this.btnConfigSensor1.Text = "Config Sensor 1...";
            this.toolTip1.SetToolTip(this.btnConfigSensor1, "Opens a dialog allowing you to configure how to measure the primary sensor. ");
            this.btnConfigSensor1.Click += new System.EventHandler(this.OnClickConfigSensor1);
            // 
            // checkEnableSensor2
            // 
            this.checkEnableSensor2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkEnableSensor2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkEnableSensor2.Location = new System.Drawing.Point(204, 312);
            this.checkEnableSensor2.Name = "checkEnableSensor2";
            this.checkEnableSensor2.Size = new System.Drawing.Size(148, 24);
            this.checkEnableSensor2.TabIndex = 11;
            this.checkEnableSensor2.Text = "Enable sensor 2:";
            this.checkEnableSensor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.checkEnableSensor2, "When checked, the device measures a second sensor attached to the device.");
            this.checkEnableSensor2.Click += new System.EventHandler(this.OnClick);
            // 
            // checkLogDailyValues
            // 
            this.checkLogDailyValues.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkLogDailyValues.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkLogDailyValues.Location = new System.Drawing.Point(12, 164);
            this.checkLogDailyValues.Name = "checkLogDailyValues";
            this.checkLogDailyValues.Size = new System.Drawing.Size(164, 24);
            this.checkLogDailyValues.TabIndex = 3;
            this.checkLogDailyValues.Text = "Log daily values:";
            this.checkLogDailyValues.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.checkLogDailyValues, "When unchecked, daily values (like daily volumn) are not logged. ");
            this.checkLogDailyValues.Click += new System.EventHandler(this.OnClick);
            // 
            // textRightDigits
            // 
            this.textRightDigits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textRightDigits.Location = new System.Drawing.Point(436, 120);
            this.textRightDigits.Name = "textRightDigits";
            this.textRightDigits.Size = new System.Drawing.Size(120, 26);
            this.textRightDigits.TabIndex = 6;
            this.toolTip1.SetToolTip(this.textRightDigits, "Number of right digits to use when displaying measurements.");
            this.textRightDigits.TextChanged += new System.EventHandler(this.OnChange);
            this.textRightDigits.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateRightDigits);
            // 
            // labelRightDigits
            // 
            this.labelRightDigits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelRightDigits.Location = new System.Drawing.Point(288, 124);
            this.labelRightDigits.Name = "labelRightDigits";
            this.labelRightDigits.Size = new System.Drawing.Size(144, 24);
            this.labelRightDigits.TabIndex = 61;
            this.labelRightDigits.Text = "Right digits:";
            this.labelRightDigits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSetupStatus1
            // 
            this.labelSetupStatus1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelSetupStatus1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSetupStatus1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSetupStatus1.Location = new System.Drawing.Point(86, 8);
            this.labelSetupStatus1.Name = "labelSetupStatus1";
            this.labelSetupStatus1.Size = new System.Drawing.Size(346, 64);
            this.labelSetupStatus1.TabIndex = 18;
            this.labelSetupStatus1.Text = "Setup is NOT synced with device!!!";
            // 
            // pbSetupStatus1
            // 
            this.pbSetupStatus1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbSetupStatus1.Location = new System.Drawing.Point(50, 8);
            this.pbSetupStatus1.Name = "pbSetupStatus1";
            this.pbSetupStatus1.Size = new System.Drawing.Size(32, 32);
            this.pbSetupStatus1.TabIndex = 19;
            this.pbSetupStatus1.TabStop = false;
            this.toolTip1.SetToolTip(this.pbSetupStatus1, "A question \"?\" mark appears when the setup is out-of-sync with the SDR.");
            // 
            // btnGetSetup1
            // 
            this.btnGetSetup1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGetSetup1.Location = new System.Drawing.Point(440, 44);
            this.btnGetSetup1.Name = "btnGetSetup1";
            this.btnGetSetup1.Size = new System.Drawing.Size(116, 28);
            this.btnGetSetup1.TabIndex = 14;
            this.btnGetSetup1.Text = "&Get Setup";
            this.toolTip1.SetToolTip(this.btnGetSetup1, "Click to retrieve the setup from the SDR, overwriting any changes made.");
            this.btnGetSetup1.Click += new System.EventHandler(this.OnGetSetup);
            // 
            // btnSendSetup1
            // 
            this.btnSendSetup1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendSetup1.Location = new System.Drawing.Point(440, 8);
            this.btnSendSetup1.Name = "btnSendSetup1";
            this.btnSendSetup1.Size = new System.Drawing.Size(116, 28);
            this.btnSendSetup1.TabIndex = 13;
            this.btnSendSetup1.Text = "&Send Setup";
            this.toolTip1.SetToolTip(this.btnSendSetup1, "Click to send the setup to the SDR, overwriting it\'s current setup.");
            this.btnSendSetup1.Click += new System.EventHandler(this.OnSendSetup);
            // 
            // cbBatteryType
            // 
            this.cbBatteryType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbBatteryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBatteryType.Items.AddRange(new object[] {
            "Gell",
            "Alkaline",
            "Other"});
            this.cbBatteryType.Location = new System.Drawing.Point(436, 84);
            this.cbBatteryType.Name = "cbBatteryType";
            this.cbBatteryType.Size = new System.Drawing.Size(120, 28);
            this.cbBatteryType.TabIndex = 5;
            this.toolTip1.SetToolTip(this.cbBatteryType, "The type of battery powering the device. If the type is not \"Other\", then the dev" +
                    "ice calculates remaining capacity and warns you when it is low.");
            this.cbBatteryType.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbBatteryType.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbBatteryType.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // textWDID
            // 
            this.textWDID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textWDID.Location = new System.Drawing.Point(160, 196);
            this.textWDID.MaxLength = 7;
            this.textWDID.Name = "textWDID";
            this.textWDID.Size = new System.Drawing.Size(120, 26);
            this.textWDID.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textWDID, "The SDR\'s WDID.");
            this.textWDID.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // cbInterval
            // 
            this.cbInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterval.Items.AddRange(new object[] {
            "1 min",
            "5 min",
            "10 min",
            "15 min",
            "30 min",
            "60 min"});
            this.cbInterval.Location = new System.Drawing.Point(160, 124);
            this.cbInterval.Name = "cbInterval";
            this.cbInterval.Size = new System.Drawing.Size(120, 28);
            this.cbInterval.TabIndex = 2;
            this.toolTip1.SetToolTip(this.cbInterval, "How often to make measurements. ");
            this.cbInterval.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbInterval.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbInterval.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // cbUnits
            // 
            this.cbUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUnits.Items.AddRange(new object[] {
            "Feet",
            "Meters"});
            this.cbUnits.Location = new System.Drawing.Point(436, 156);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(120, 28);
            this.cbUnits.TabIndex = 7;
            this.toolTip1.SetToolTip(this.cbUnits, "The units of the measurements. Also determines the units of computed values (disc" +
                    "harge, volume, etc.).");
            this.cbUnits.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbUnits.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // textStationName2
            // 
            this.textStationName2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStationName2.Location = new System.Drawing.Point(160, 84);
            this.textStationName2.MaxLength = 19;
            this.textStationName2.Name = "textStationName2";
            this.textStationName2.Size = new System.Drawing.Size(120, 26);
            this.textStationName2.TabIndex = 1;
            this.toolTip1.SetToolTip(this.textStationName2, "The station name assigned to the device.");
            this.textStationName2.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelBatteryType
            // 
            this.labelBatteryType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelBatteryType.Location = new System.Drawing.Point(288, 88);
            this.labelBatteryType.Name = "labelBatteryType";
            this.labelBatteryType.Size = new System.Drawing.Size(144, 24);
            this.labelBatteryType.TabIndex = 29;
            this.labelBatteryType.Text = "Batt type:";
            this.labelBatteryType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelWDID
            // 
            this.labelWDID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelWDID.Location = new System.Drawing.Point(12, 200);
            this.labelWDID.Name = "labelWDID";
            this.labelWDID.Size = new System.Drawing.Size(144, 24);
            this.labelWDID.TabIndex = 30;
            this.labelWDID.Text = "WDID:";
            this.labelWDID.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelInterval
            // 
            this.labelInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelInterval.Location = new System.Drawing.Point(12, 128);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(144, 24);
            this.labelInterval.TabIndex = 31;
            this.labelInterval.Text = "Meas interval:";
            this.labelInterval.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelUnits
            // 
            this.labelUnits.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelUnits.Location = new System.Drawing.Point(288, 160);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Size = new System.Drawing.Size(144, 24);
            this.labelUnits.TabIndex = 32;
            this.labelUnits.Text = "Units:";
            this.labelUnits.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelStationName2
            // 
            this.labelStationName2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStationName2.Location = new System.Drawing.Point(12, 88);
            this.labelStationName2.Name = "labelStationName2";
            this.labelStationName2.Size = new System.Drawing.Size(144, 24);
            this.labelStationName2.TabIndex = 34;
            this.labelStationName2.Text = "Station name:";
            this.labelStationName2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tabDischarge
            // 
            this.tabDischarge.Controls.Add(this.gbRatingTable);
            this.tabDischarge.Controls.Add(this.checkGateAreaFixed);
            this.tabDischarge.Controls.Add(this.textGateArea);
            this.tabDischarge.Controls.Add(this.labelGateArea);
            this.tabDischarge.Controls.Add(this.textCoefficientC);
            this.tabDischarge.Controls.Add(this.labelCoefficientC);
            this.tabDischarge.Controls.Add(this.textParshallWidth);
            this.tabDischarge.Controls.Add(this.textCoefficientB);
            this.tabDischarge.Controls.Add(this.labelCoefficientB);
            this.tabDischarge.Controls.Add(this.textCoefficientA);
            this.tabDischarge.Controls.Add(this.labelCoefficientA);
            this.tabDischarge.Controls.Add(this.textWeirCoefficient);
            this.tabDischarge.Controls.Add(this.labelWeirCoefficient);
            this.tabDischarge.Controls.Add(this.textGaugeHeightShift);
            this.tabDischarge.Controls.Add(this.cbDischargeEquation);
            this.tabDischarge.Controls.Add(this.labelParshallWidth);
            this.tabDischarge.Controls.Add(this.labelGaugeHeightShift);
            this.tabDischarge.Controls.Add(this.labelDischargeEqEnabled);
            this.tabDischarge.Controls.Add(this.labelSetupStatus2);
            this.tabDischarge.Controls.Add(this.pbSetupStatus2);
            this.tabDischarge.Controls.Add(this.btnGetSetup2);
            this.tabDischarge.Controls.Add(this.btnSendSetup2);
            this.tabDischarge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabDischarge.Location = new System.Drawing.Point(4, 22);
            this.tabDischarge.Name = "tabDischarge";
            this.tabDischarge.Size = new System.Drawing.Size(564, 481);
            this.tabDischarge.TabIndex = 5;
            this.tabDischarge.Text = "Discharge";
            // 
            // gbRatingTable
            // 
            this.gbRatingTable.Controls.Add(this.btnGetTable);
            this.gbRatingTable.Controls.Add(this.btnSendTable);
            this.gbRatingTable.Controls.Add(this.cbTableType);
            this.gbRatingTable.Controls.Add(this.labelTableType);
            this.gbRatingTable.Location = new System.Drawing.Point(292, 88);
            this.gbRatingTable.Name = "gbRatingTable";
            this.gbRatingTable.Size = new System.Drawing.Size(264, 112);
            this.gbRatingTable.TabIndex = 68;
            this.gbRatingTable.TabStop = false;
            this.gbRatingTable.Text = "Rating Table";
            // 
            // btnGetTable
            // 
            this.btnGetTable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGetTable.Location = new System.Drawing.Point(136, 68);
            this.btnGetTable.Name = "btnGetTable";
            this.btnGetTable.Size = new System.Drawing.Size(116, 28);
            this.btnGetTable.TabIndex = 12;
            this.btnGetTable.Text = "Get Table...";
            this.toolTip1.SetToolTip(this.btnGetTable, "Click to download to your PC the rating table currently in the DitchMaster");
            this.btnGetTable.Click += new System.EventHandler(this.OnBtnGetRatingTable);
            // 
            // btnSendTable
            // 
            this.btnSendTable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendTable.Location = new System.Drawing.Point(12, 68);
            this.btnSendTable.Name = "btnSendTable";
            this.btnSendTable.Size = new System.Drawing.Size(116, 28);
            this.btnSendTable.TabIndex = 11;
            this.btnSendTable.Text = "Send Table...";
            this.toolTip1.SetToolTip(this.btnSendTable, "Click to load a new rating table into the DitchMaster, from a file on your PC hav" +
                    "ing stage and discharge element pairs, separated by comma, on separate lines.");
            this.btnSendTable.Click += new System.EventHandler(this.OnBtnSendRatingTable);
            // 
            // cbTableType
            // 
            this.cbTableType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTableType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTableType.Items.AddRange(new object[] {
            "Linear",
            "Log Linear",
            "Linear Log",
            "Log"});
            this.cbTableType.Location = new System.Drawing.Point(76, 32);
            this.cbTableType.Name = "cbTableType";
            this.cbTableType.Size = new System.Drawing.Size(176, 28);
            this.cbTableType.TabIndex = 10;
            this.toolTip1.SetToolTip(this.cbTableType, "The type of rating table to use when computing discharge based on a rating table.");
            this.cbTableType.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbTableType.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbTableType.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // labelTableType
            // 
            this.labelTableType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTableType.Location = new System.Drawing.Point(12, 36);
            this.labelTableType.Name = "labelTableType";
            this.labelTableType.Size = new System.Drawing.Size(56, 24);
            this.labelTableType.TabIndex = 72;
            this.labelTableType.Text = "Type:";
            this.labelTableType.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkGateAreaFixed
            // 
            this.checkGateAreaFixed.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkGateAreaFixed.Location = new System.Drawing.Point(16, 336);
            this.checkGateAreaFixed.Name = "checkGateAreaFixed";
            this.checkGateAreaFixed.Size = new System.Drawing.Size(152, 24);
            this.checkGateAreaFixed.TabIndex = 8;
            this.checkGateAreaFixed.Text = "Gate area fixed:";
            this.checkGateAreaFixed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.checkGateAreaFixed, "When checked, the gate area is a fixed value. ");
            this.checkGateAreaFixed.Click += new System.EventHandler(this.OnClick);
            // 
            // textGateArea
            // 
            this.textGateArea.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGateArea.Location = new System.Drawing.Point(160, 368);
            this.textGateArea.Name = "textGateArea";
            this.textGateArea.Size = new System.Drawing.Size(120, 26);
            this.textGateArea.TabIndex = 9;
            this.toolTip1.SetToolTip(this.textGateArea, "When gate area is not fixed, specify it here.");
            this.textGateArea.TextChanged += new System.EventHandler(this.OnChange);
            this.textGateArea.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositive);
            // 
            // labelGateArea
            // 
            this.labelGateArea.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGateArea.Location = new System.Drawing.Point(8, 372);
            this.labelGateArea.Name = "labelGateArea";
            this.labelGateArea.Size = new System.Drawing.Size(148, 24);
            this.labelGateArea.TabIndex = 63;
            this.labelGateArea.Text = "Gate area (sq ft):";
            this.labelGateArea.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textCoefficientC
            // 
            this.textCoefficientC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textCoefficientC.Location = new System.Drawing.Point(160, 260);
            this.textCoefficientC.Name = "textCoefficientC";
            this.textCoefficientC.Size = new System.Drawing.Size(120, 26);
            this.textCoefficientC.TabIndex = 6;
            this.toolTip1.SetToolTip(this.textCoefficientC, "Coefficient used when computing the dual discharge equation");
            this.textCoefficientC.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelCoefficientC
            // 
            this.labelCoefficientC.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelCoefficientC.Location = new System.Drawing.Point(8, 264);
            this.labelCoefficientC.Name = "labelCoefficientC";
            this.labelCoefficientC.Size = new System.Drawing.Size(148, 24);
            this.labelCoefficientC.TabIndex = 61;
            this.labelCoefficientC.Text = "Coefficient C:";
            this.labelCoefficientC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textParshallWidth
            // 
            this.textParshallWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textParshallWidth.Location = new System.Drawing.Point(160, 116);
            this.textParshallWidth.Name = "textParshallWidth";
            this.textParshallWidth.Size = new System.Drawing.Size(120, 26);
            this.textParshallWidth.TabIndex = 2;
            this.toolTip1.SetToolTip(this.textParshallWidth, "The size of the parshall flume width, in inches.");
            this.textParshallWidth.TextChanged += new System.EventHandler(this.OnChange);
            this.textParshallWidth.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateParshallWidth);
            // 
            // textCoefficientB
            // 
            this.textCoefficientB.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textCoefficientB.Location = new System.Drawing.Point(160, 224);
            this.textCoefficientB.Name = "textCoefficientB";
            this.textCoefficientB.Size = new System.Drawing.Size(120, 26);
            this.textCoefficientB.TabIndex = 5;
            this.toolTip1.SetToolTip(this.textCoefficientB, "Coefficient used in the generic discharge equation.");
            this.textCoefficientB.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelCoefficientB
            // 
            this.labelCoefficientB.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelCoefficientB.Location = new System.Drawing.Point(8, 228);
            this.labelCoefficientB.Name = "labelCoefficientB";
            this.labelCoefficientB.Size = new System.Drawing.Size(148, 24);
            this.labelCoefficientB.TabIndex = 49;
            this.labelCoefficientB.Text = "Coefficient B:";
            this.labelCoefficientB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textCoefficientA
            // 
            this.textCoefficientA.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textCoefficientA.Location = new System.Drawing.Point(160, 188);
            this.textCoefficientA.Name = "textCoefficientA";
            this.textCoefficientA.Size = new System.Drawing.Size(120, 26);
            this.textCoefficientA.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textCoefficientA, "Coefficient used in the generic discharge equation.");
            this.textCoefficientA.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelCoefficientA
            // 
            this.labelCoefficientA.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelCoefficientA.Location = new System.Drawing.Point(8, 192);
            this.labelCoefficientA.Name = "labelCoefficientA";
            this.labelCoefficientA.Size = new System.Drawing.Size(148, 24);
            this.labelCoefficientA.TabIndex = 51;
            this.labelCoefficientA.Text = "Coefficient A:";
            this.labelCoefficientA.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textWeirCoefficient
            // 
            this.textWeirCoefficient.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textWeirCoefficient.Location = new System.Drawing.Point(160, 152);
            this.textWeirCoefficient.Name = "textWeirCoefficient";
            this.textWeirCoefficient.Size = new System.Drawing.Size(120, 26);
            this.textWeirCoefficient.TabIndex = 3;
            this.toolTip1.SetToolTip(this.textWeirCoefficient, "Coefficient used in the Weir discharge equation.");
            this.textWeirCoefficient.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelWeirCoefficient
            // 
            this.labelWeirCoefficient.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelWeirCoefficient.Location = new System.Drawing.Point(8, 156);
            this.labelWeirCoefficient.Name = "labelWeirCoefficient";
            this.labelWeirCoefficient.Size = new System.Drawing.Size(148, 24);
            this.labelWeirCoefficient.TabIndex = 53;
            this.labelWeirCoefficient.Text = "Weir coefficient:";
            this.labelWeirCoefficient.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textGaugeHeightShift
            // 
            this.textGaugeHeightShift.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGaugeHeightShift.Location = new System.Drawing.Point(160, 296);
            this.textGaugeHeightShift.Name = "textGaugeHeightShift";
            this.textGaugeHeightShift.Size = new System.Drawing.Size(120, 26);
            this.textGaugeHeightShift.TabIndex = 7;
            this.toolTip1.SetToolTip(this.textGaugeHeightShift, "Value added to stage before calculating discharge.");
            this.textGaugeHeightShift.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // cbDischargeEquation
            // 
            this.cbDischargeEquation.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbDischargeEquation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDischargeEquation.Items.AddRange(new object[] {
            "Parshall Flume",
            "Weir",
            "Generic",
            "Dual",
            "Rating Table",
            "Disabled"});
            this.cbDischargeEquation.Location = new System.Drawing.Point(160, 80);
            this.cbDischargeEquation.Name = "cbDischargeEquation";
            this.cbDischargeEquation.Size = new System.Drawing.Size(120, 28);
            this.cbDischargeEquation.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbDischargeEquation, "The equation to use in calculating discharge.");
            this.cbDischargeEquation.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbDischargeEquation.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbDischargeEquation.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // labelParshallWidth
            // 
            this.labelParshallWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelParshallWidth.Location = new System.Drawing.Point(8, 120);
            this.labelParshallWidth.Name = "labelParshallWidth";
            this.labelParshallWidth.Size = new System.Drawing.Size(148, 24);
            this.labelParshallWidth.TabIndex = 57;
            this.labelParshallWidth.Text = "Parshall width (in):";
            this.labelParshallWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelGaugeHeightShift
            // 
            this.labelGaugeHeightShift.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGaugeHeightShift.Location = new System.Drawing.Point(8, 300);
            this.labelGaugeHeightShift.Name = "labelGaugeHeightShift";
            this.labelGaugeHeightShift.Size = new System.Drawing.Size(148, 24);
            this.labelGaugeHeightShift.TabIndex = 58;
            this.labelGaugeHeightShift.Text = "Gauge height shift:";
            this.labelGaugeHeightShift.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelDischargeEqEnabled
            // 
            this.labelDischargeEqEnabled.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDischargeEqEnabled.Location = new System.Drawing.Point(8, 84);
            this.labelDischargeEqEnabled.Name = "labelDischargeEqEnabled";
            this.labelDischargeEqEnabled.Size = new System.Drawing.Size(148, 24);
            this.labelDischargeEqEnabled.TabIndex = 59;
            this.labelDischargeEqEnabled.Text = "Discharge eq:";
            this.labelDischargeEqEnabled.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSetupStatus2
            // 
            this.labelSetupStatus2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelSetupStatus2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSetupStatus2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSetupStatus2.Location = new System.Drawing.Point(86, 8);
            this.labelSetupStatus2.Name = "labelSetupStatus2";
            this.labelSetupStatus2.Size = new System.Drawing.Size(346, 64);
            this.labelSetupStatus2.TabIndex = 18;
            this.labelSetupStatus2.Text = "Setup is NOT synced with device!!!";
            // 
            // pbSetupStatus2
            // 
            this.pbSetupStatus2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbSetupStatus2.Location = new System.Drawing.Point(50, 8);
            this.pbSetupStatus2.Name = "pbSetupStatus2";
            this.pbSetupStatus2.Size = new System.Drawing.Size(32, 32);
            this.pbSetupStatus2.TabIndex = 19;
            this.pbSetupStatus2.TabStop = false;
            this.toolTip1.SetToolTip(this.pbSetupStatus2, "A question \"?\" mark appears when the setup is out-of-sync with the SDR.");
            // 
            // btnGetSetup2
            // 
            this.btnGetSetup2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGetSetup2.Location = new System.Drawing.Point(440, 44);
            this.btnGetSetup2.Name = "btnGetSetup2";
            this.btnGetSetup2.Size = new System.Drawing.Size(116, 28);
            this.btnGetSetup2.TabIndex = 14;
            this.btnGetSetup2.Text = "&Get Setup";
            this.toolTip1.SetToolTip(this.btnGetSetup2, "Click to retrieve the setup from the SDR, overwriting any changes made.");
            this.btnGetSetup2.Click += new System.EventHandler(this.OnGetSetup);
            // 
            // btnSendSetup2
            // 
            this.btnSendSetup2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendSetup2.Location = new System.Drawing.Point(440, 8);
            this.btnSendSetup2.Name = "btnSendSetup2";
            this.btnSendSetup2.Size = new System.Drawing.Size(116, 28);
            this.btnSendSetup2.TabIndex = 13;
            this.btnSendSetup2.Text = "&Send Setup";
            this.toolTip1.SetToolTip(this.btnSendSetup2, "Click to send the setup to the SDR, overwriting it\'s current setup.");
            this.btnSendSetup2.Click += new System.EventHandler(this.OnSendSetup);
            // 
            // tabDitchMaster
            // 
            this.tabDitchMaster.Controls.Add(this.btnResetVolDelivered);
            this.tabDitchMaster.Controls.Add(this.gbGateControl);
            this.tabDitchMaster.Controls.Add(this.btnMoveGate);
            this.tabDitchMaster.Controls.Add(this.cbGateFailureAction);
            this.tabDitchMaster.Controls.Add(this.labelGateFailureAction);
            this.tabDitchMaster.Controls.Add(this.textMaxGateHeight);
            this.tabDitchMaster.Controls.Add(this.labelMaxGateHeight);
            this.tabDitchMaster.Controls.Add(this.textGateWidth);
            this.tabDitchMaster.Controls.Add(this.labelGateWidth);
            this.tabDitchMaster.Controls.Add(this.textControlInterval);
            this.tabDitchMaster.Controls.Add(this.labelControlInterval);
            this.tabDitchMaster.Controls.Add(this.textDeadband);
            this.tabDitchMaster.Controls.Add(this.labelDeadband);
            this.tabDitchMaster.Controls.Add(this.textKFactor);
            this.tabDitchMaster.Controls.Add(this.labelKFactor);
            this.tabDitchMaster.Controls.Add(this.textStartupGateHeight);
            this.tabDitchMaster.Controls.Add(this.labelStartupGateHeight);
            this.tabDitchMaster.Controls.Add(this.textDitchLevel);
            this.tabDitchMaster.Controls.Add(this.labelDitchLevel);
            this.tabDitchMaster.Controls.Add(this.cbTarget);
            this.tabDitchMaster.Controls.Add(this.labelTarget);
            this.tabDitchMaster.Controls.Add(this.labelSetupStatus3);
            this.tabDitchMaster.Controls.Add(this.pbSetupStatus3);
            this.tabDitchMaster.Controls.Add(this.btnGetSetup3);
            this.tabDitchMaster.Controls.Add(this.btnSendSetup3);
            this.tabDitchMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabDitchMaster.Location = new System.Drawing.Point(4, 22);
            this.tabDitchMaster.Name = "tabDitchMaster";
            this.tabDitchMaster.Size = new System.Drawing.Size(564, 481);
            this.tabDitchMaster.TabIndex = 6;
            this.tabDitchMaster.Text = "DitchMaster";
            // 
            // btnResetVolDelivered
            // 
            this.btnResetVolDelivered.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnResetVolDelivered.Location = new System.Drawing.Point(328, 364);
            this.btnResetVolDelivered.Name = "btnResetVolDelivered";
            this.btnResetVolDelivered.Size = new System.Drawing.Size(204, 28);
            this.btnResetVolDelivered.TabIndex = 104;
            this.btnResetVolDelivered.Text = "Reset Volume Delivered";
            this.toolTip1.SetToolTip(this.btnResetVolDelivered, "Commands DitchMaster to reset the value of Volume Delivered.");
            this.btnResetVolDelivered.Click += new System.EventHandler(this.OnResetVolumeDelivered);
            // 
            // gbGateControl
            // 
            this.gbGateControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.gbGateControl.Controls.Add(this.textGateControl2);
            this.gbGateControl.Controls.Add(this.btnModifyGateControl);
            this.gbGateControl.Location = new System.Drawing.Point(292, 84);
            this.gbGateControl.Name = "gbGateControl";
            this.gbGateControl.Size = new System.Drawing.Size(268, 132);
            this.gbGateControl.TabIndex = 103;
            this.gbGateControl.TabStop = false;
            this.gbGateControl.Text = "Gate Control";
            // 
            // textGateControl2
            // 
            this.textGateControl2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGateControl2.Location = new System.Drawing.Point(12, 32);
            this.textGateControl2.MaxLength = 7;
            this.textGateControl2.Multiline = true;
            this.textGateControl2.Name = "textGateControl2";
            this.textGateControl2.ReadOnly = true;
            this.textGateControl2.Size = new System.Drawing.Size(244, 50);
            this.textGateControl2.TabIndex = 103;
            this.toolTip1.SetToolTip(this.textGateControl2, "Description of the current gate control algorithm.");
            // 
            // btnModifyGateControl
            // 
            this.btnModifyGateControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnModifyGateControl.Location = new System.Drawing.Point(72, 92);
            this.btnModifyGateControl.Name = "btnModifyGateControl";
            this.btnModifyGateControl.Size = new System.Drawing.Size(116, 28);
            this.btnModifyGateControl.TabIndex = 10;
            this.btnModifyGateControl.Text = "Modify...";
            this.toolTip1.SetToolTip(this.btnModifyGateControl, "Starts/stops gate control.");
            this.btnModifyGateControl.Click += new System.EventHandler(this.OnBtnModifyGateControl);
            // 
            // btnMoveGate
            // 
            this.btnMoveGate.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnMoveGate.Location = new System.Drawing.Point(364, 224);
            this.btnMoveGate.Name = "btnMoveGate";
            this.btnMoveGate.Size = new System.Drawing.Size(116, 28);
            this.btnMoveGate.TabIndex = 11;
            this.btnMoveGate.Text = "Move Gate...";
            this.toolTip1.SetToolTip(this.btnMoveGate, "Opens a dialog that allows you to move the gate to a specific position right now." +
                    "");
            this.btnMoveGate.Click += new System.EventHandler(this.OnBtnMoveGate);
            // 
            // cbGateFailureAction
            // 
            this.cbGateFailureAction.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbGateFailureAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGateFailureAction.Items.AddRange(new object[] {
            "Close gate",
            "Nothing"});
            this.cbGateFailureAction.Location = new System.Drawing.Point(160, 368);
            this.cbGateFailureAction.Name = "cbGateFailureAction";
            this.cbGateFailureAction.Size = new System.Drawing.Size(120, 28);
            this.cbGateFailureAction.TabIndex = 9;
            this.toolTip1.SetToolTip(this.cbGateFailureAction, "Determines what action to take when a gate failure occurs. ");
            this.cbGateFailureAction.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbGateFailureAction.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbGateFailureAction.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // labelGateFailureAction
            // 
            this.labelGateFailureAction.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGateFailureAction.Location = new System.Drawing.Point(8, 372);
            this.labelGateFailureAction.Name = "labelGateFailureAction";
            this.labelGateFailureAction.Size = new System.Drawing.Size(148, 24);
            this.labelGateFailureAction.TabIndex = 90;
            this.labelGateFailureAction.Text = "Gate failure action:";
            this.labelGateFailureAction.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textMaxGateHeight
            // 
            this.textMaxGateHeight.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textMaxGateHeight.Location = new System.Drawing.Point(160, 332);
            this.textMaxGateHeight.MaxLength = 7;
            this.textMaxGateHeight.Name = "textMaxGateHeight";
            this.textMaxGateHeight.Size = new System.Drawing.Size(120, 26);
            this.textMaxGateHeight.TabIndex = 8;
            this.toolTip1.SetToolTip(this.textMaxGateHeight, "The maximum gate hieght when fully open in feet. ");
            this.textMaxGateHeight.TextChanged += new System.EventHandler(this.OnChange);
            this.textMaxGateHeight.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositiveOrZero);
            // 
            // labelMaxGateHeight
            // 
            this.labelMaxGateHeight.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelMaxGateHeight.Location = new System.Drawing.Point(8, 336);
            this.labelMaxGateHeight.Name = "labelMaxGateHeight";
            this.labelMaxGateHeight.Size = new System.Drawing.Size(148, 24);
            this.labelMaxGateHeight.TabIndex = 88;
            this.labelMaxGateHeight.Text = "Max gate hght (ft):";
            this.labelMaxGateHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textGateWidth
            // 
            this.textGateWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textGateWidth.Location = new System.Drawing.Point(160, 296);
            this.textGateWidth.MaxLength = 7;
            this.textGateWidth.Name = "textGateWidth";
            this.textGateWidth.Size = new System.Drawing.Size(120, 26);
            this.textGateWidth.TabIndex = 7;
            this.toolTip1.SetToolTip(this.textGateWidth, "The width of the gate in feet.");
            this.textGateWidth.TextChanged += new System.EventHandler(this.OnChange);
            this.textGateWidth.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositiveOrZero);
            // 
            // labelGateWidth
            // 
            this.labelGateWidth.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelGateWidth.Location = new System.Drawing.Point(8, 300);
            this.labelGateWidth.Name = "labelGateWidth";
            this.labelGateWidth.Size = new System.Drawing.Size(148, 24);
            this.labelGateWidth.TabIndex = 86;
            this.labelGateWidth.Text = "Gate width (ft):";
            this.labelGateWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textControlInterval
            // 
            this.textControlInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textControlInterval.Location = new System.Drawing.Point(160, 260);
            this.textControlInterval.MaxLength = 7;
            this.textControlInterval.Name = "textControlInterval";
            this.textControlInterval.Size = new System.Drawing.Size(120, 26);
            this.textControlInterval.TabIndex = 6;
            this.toolTip1.SetToolTip(this.textControlInterval, "The interval in seconds that determines how often to check the gate position agai" +
                    "nst the target.");
            this.textControlInterval.TextChanged += new System.EventHandler(this.OnChange);
            this.textControlInterval.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateGateControlInterval);
            // 
            // labelControlInterval
            // 
            this.labelControlInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelControlInterval.Location = new System.Drawing.Point(8, 264);
            this.labelControlInterval.Name = "labelControlInterval";
            this.labelControlInterval.Size = new System.Drawing.Size(148, 24);
            this.labelControlInterval.TabIndex = 83;
            this.labelControlInterval.Text = "Control interval (s):";
            this.labelControlInterval.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textDeadband
            // 
            this.textDeadband.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textDeadband.Location = new System.Drawing.Point(160, 224);
            this.textDeadband.MaxLength = 7;
            this.textDeadband.Name = "textDeadband";
            this.textDeadband.Size = new System.Drawing.Size(120, 26);
            this.textDeadband.TabIndex = 5;
            this.toolTip1.SetToolTip(this.textDeadband, "The range of difference between target and current gate positioning values in wh" +
                    "ich the gate is not moved.");
            this.textDeadband.TextChanged += new System.EventHandler(this.OnChange);
            this.textDeadband.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositive);
            // 
            // labelDeadband
            // 
            this.labelDeadband.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDeadband.Location = new System.Drawing.Point(8, 228);
            this.labelDeadband.Name = "labelDeadband";
            this.labelDeadband.Size = new System.Drawing.Size(148, 24);
            this.labelDeadband.TabIndex = 81;
            this.labelDeadband.Text = "Deadband:";
            this.labelDeadband.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textKFactor
            // 
            this.textKFactor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textKFactor.Location = new System.Drawing.Point(160, 188);
            this.textKFactor.MaxLength = 7;
            this.textKFactor.Name = "textKFactor";
            this.textKFactor.Size = new System.Drawing.Size(120, 26);
            this.textKFactor.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textKFactor, "The fraction of the difference between current gate position and target to use w" +
                    "hen repositioning the gate. ");
            this.textKFactor.TextChanged += new System.EventHandler(this.OnChange);
            // 
            // labelKFactor
            // 
            this.labelKFactor.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelKFactor.Location = new System.Drawing.Point(8, 192);
            this.labelKFactor.Name = "labelKFactor";
            this.labelKFactor.Size = new System.Drawing.Size(148, 24);
            this.labelKFactor.TabIndex = 79;
            this.labelKFactor.Text = "K-factor:";
            this.labelKFactor.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textStartupGateHeight
            // 
            this.textStartupGateHeight.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textStartupGateHeight.Location = new System.Drawing.Point(160, 152);
            this.textStartupGateHeight.MaxLength = 7;
            this.textStartupGateHeight.Name = "textStartupGateHeight";
            this.textStartupGateHeight.Size = new System.Drawing.Size(120, 26);
            this.textStartupGateHeight.TabIndex = 3;
            this.toolTip1.SetToolTip(this.textStartupGateHeight, "How much to open the gate during the startup phase (percentage open).");
            this.textStartupGateHeight.TextChanged += new System.EventHandler(this.OnChange);
            this.textStartupGateHeight.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateStartupHeight);
            // 
            // labelStartupGateHeight
            // 
            this.labelStartupGateHeight.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelStartupGateHeight.Location = new System.Drawing.Point(8, 156);
            this.labelStartupGateHeight.Name = "labelStartupGateHeight";
            this.labelStartupGateHeight.Size = new System.Drawing.Size(148, 24);
            this.labelStartupGateHeight.TabIndex = 77;
            this.labelStartupGateHeight.Text = "Startup height (%):";
            this.labelStartupGateHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textDitchLevel
            // 
            this.textDitchLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.textDitchLevel.Location = new System.Drawing.Point(160, 116);
            this.textDitchLevel.MaxLength = 7;
            this.textDitchLevel.Name = "textDitchLevel";
            this.textDitchLevel.Size = new System.Drawing.Size(120, 26);
            this.textDitchLevel.TabIndex = 2;
            this.toolTip1.SetToolTip(this.textDitchLevel, "Minimum ditch level used in the startup phase of gate control. ");
            this.textDitchLevel.TextChanged += new System.EventHandler(this.OnChange);
            this.textDitchLevel.Validating += new System.ComponentModel.CancelEventHandler(this.ValidatePositiveOrZero);
            // 
            // labelDitchLevel
            // 
            this.labelDitchLevel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelDitchLevel.Location = new System.Drawing.Point(8, 120);
            this.labelDitchLevel.Name = "labelDitchLevel";
            this.labelDitchLevel.Size = new System.Drawing.Size(148, 24);
            this.labelDitchLevel.TabIndex = 75;
            this.labelDitchLevel.Text = "Min ditch level:";
            this.labelDitchLevel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbTarget
            // 
            this.cbTarget.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cbTarget.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTarget.Items.AddRange(new object[] {
            "Level",
            "Discharge"});
            this.cbTarget.Location = new System.Drawing.Point(160, 80);
            this.cbTarget.Name = "cbTarget";
            this.cbTarget.Size = new System.Drawing.Size(120, 28);
            this.cbTarget.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbTarget, "Target level or discharge?");
            this.cbTarget.SelectionChangeCommitted += new System.EventHandler(this.OnCloseUp);
            this.cbTarget.SelectedIndexChanged += new System.EventHandler(this.OnChange);
            this.cbTarget.DropDown += new System.EventHandler(this.OnDropDown);
            // 
            // labelTarget
            // 
            this.labelTarget.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelTarget.Location = new System.Drawing.Point(8, 84);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(148, 24);
            this.labelTarget.TabIndex = 73;
            this.labelTarget.Text = "Target:";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSetupStatus3
            // 
            this.labelSetupStatus3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelSetupStatus3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSetupStatus3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSetupStatus3.Location = new System.Drawing.Point(86, 8);
            this.labelSetupStatus3.Name = "labelSetupStatus3";
            this.labelSetupStatus3.Size = new System.Drawing.Size(346, 64);
            this.labelSetupStatus3.TabIndex = 18;
            this.labelSetupStatus3.Text = "Setup is NOT synced with device!!!";
            // 
            // pbSetupStatus3
            // 
            this.pbSetupStatus3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbSetupStatus3.Location = new System.Drawing.Point(50, 8);
            this.pbSetupStatus3.Name = "pbSetupStatus3";
            this.pbSetupStatus3.Size = new System.Drawing.Size(32, 32);
            this.pbSetupStatus3.TabIndex = 19;
            this.pbSetupStatus3.TabStop = false;
            this.toolTip1.SetToolTip(this.pbSetupStatus3, "A question \"?\" mark appears when the setup is out-of-sync with the SDR.");
            // 
            // btnGetSetup3
            // 
            this.btnGetSetup3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnGetSetup3.Location = new System.Drawing.Point(440, 44);
            this.btnGetSetup3.Name = "btnGetSetup3";
            this.btnGetSetup3.Size = new System.Drawing.Size(116, 28);
            this.btnGetSetup3.TabIndex = 13;
            this.btnGetSetup3.Text = "&Get Setup";
            this.toolTip1.SetToolTip(this.btnGetSetup3, "Click to retrieve the setup from the ditchmaster, overwriting any changes made.");
            this.btnGetSetup3.Click += new System.EventHandler(this.OnGetSetup);
            // 
            // btnSendSetup3
            // 
            this.btnSendSetup3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSendSetup3.Location = new System.Drawing.Point(440, 8);
            this.btnSendSetup3.Name = "btnSendSetup3";
            this.btnSendSetup3.Size = new System.Drawing.Size(116, 28);
            this.btnSendSetup3.TabIndex = 12;
            this.btnSendSetup3.Text = "&Send Setup";
            this.toolTip1.SetToolTip(this.btnSendSetup3, "Click to send the setup to the ditchmaster, overwriting it\'s current setup.");
            this.btnSendSetup3.Click += new System.EventHandler(this.OnSendSetup);
            // 
            // tabData
            // 
            this.tabData.Controls.Add(this.btnMore);
            this.tabData.Controls.Add(this.btnGraph);
            this.tabData.Controls.Add(this.btnDownload);
            this.tabData.Controls.Add(this.labelView);
            this.tabData.Controls.Add(this.cbViewData);
            this.tabData.Controls.Add(this.listViewData);
            this.tabData.Controls.Add(this.btnRefreshData);
            this.tabData.Location = new System.Drawing.Point(4, 22);
            this.tabData.Name = "tabData";
            this.tabData.Size = new System.Drawing.Size(564, 481);
            this.tabData.TabIndex = 2;
            this.tabData.Text = "Data";
            // 
            // btnMore
            // 
            this.btnMore.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnMore.Location = new System.Drawing.Point(113, 406);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(108, 28);
            this.btnMore.TabIndex = 2;
            this.btnMore.Text = "&More...";
            this.btnMore.Click += new System.EventHandler(this.OnBtnMore);
            // 
            // btnGraph
            // 
            this.btnGraph.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGraph.Location = new System.Drawing.Point(342, 442);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(108, 28);
            this.btnGraph.TabIndex = 5;
            this.btnGraph.Text = "&Graph";
            this.toolTip1.SetToolTip(this.btnGraph, "Click to graph the data displayed in the table.");
            this.btnGraph.Click += new System.EventHandler(this.OnBtnGraph);
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnDownload.Location = new System.Drawing.Point(227, 442);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(108, 28);
            this.btnDownload.TabIndex = 4;
            this.btnDownload.Text = "&Download...";
            this.toolTip1.SetToolTip(this.btnDownload, "Click to download the SDR log.");
            this.btnDownload.Click += new System.EventHandler(this.OnBtnDownload);
            // 
            // labelView
            // 
            this.labelView.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelView.Location = new System.Drawing.Point(233, 410);
            this.labelView.Name = "labelView";
            this.labelView.Size = new System.Drawing.Size(52, 24);
            this.labelView.TabIndex = 7;
            this.labelView.Text = "Filter:";
            this.labelView.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbViewData
            // 
            this.cbViewData.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cbViewData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbViewData.Items.AddRange(new object[] {
            "Data",
            "Events",
            "Data and Events",
            "Stage",
            "Daily Stage",
            "Discharge",
            "Volume",
            "Battery Voltage"});
            this.cbViewData.Location = new System.Drawing.Point(289, 406);
            this.cbViewData.Name = "cbViewData";
            this.cbViewData.Size = new System.Drawing.Size(164, 28);
            this.cbViewData.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbViewData, "Click to specify the kind of data displayed in the table.");
            this.cbViewData.SelectedIndexChanged += new System.EventHandler(this.OnViewTypeChange);
            // 
            // listViewData
            // 
            this.listViewData.AllowColumnReorder = true;
            this.listViewData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colValue,
            this.colQuality,
            this.colDateTime});
            this.listViewData.FullRowSelect = true;
            this.listViewData.Location = new System.Drawing.Point(0, 4);
            this.listViewData.Name = "listViewData";
            this.listViewData.Size = new System.Drawing.Size(564, 394);
            this.listViewData.TabIndex = 6;
            this.listViewData.UseCompatibleStateImageBehavior = false;
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnDataColumnClick);
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 160;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 160;
            // 
            // colQuality
            // 
            this.colQuality.Text = "Qual";
            this.colQuality.Width = 48;
            // 
            // colDateTime
            // 
            this.colDateTime.Text = "Date-Time";
            this.colDateTime.Width = 186;
            // 
            // btnRefreshData
            // 
            this.btnRefreshData.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRefreshData.Location = new System.Drawing.Point(112, 442);
            this.btnRefreshData.Name = "btnRefreshData";
            this.btnRefreshData.Size = new System.Drawing.Size(108, 28);
            this.btnRefreshData.TabIndex = 3;
            this.btnRefreshData.Text = "&Refresh";
            this.toolTip1.SetToolTip(this.btnRefreshData, "Click to refresh the data displayed in the table.");
            this.btnRefreshData.Click += new System.EventHandler(this.OnBtnRefreshData);
            // 
            // tabDebug
            // 
            this.tabDebug.Controls.Add(this.btnEnableEventLogging);
            this.tabDebug.Controls.Add(this.gbErrors);
            this.tabDebug.Controls.Add(this.btnSetAcceleratedMode);
            this.tabDebug.Controls.Add(this.btnSetToFactoryDefaults);
            this.tabDebug.Location = new System.Drawing.Point(4, 22);
            this.tabDebug.Name = "tabDebug";
            this.tabDebug.Size = new System.Drawing.Size(564, 481);
            this.tabDebug.TabIndex = 3;
            this.tabDebug.Text = "Diagnostic";
            // 
            // btnEnableEventLogging
            // 
            this.btnEnableEventLogging.Location = new System.Drawing.Point(180, 424);
            this.btnEnableEventLogging.Name = "btnEnableEventLogging";
            this.btnEnableEventLogging.Size = new System.Drawing.Size(204, 28);
            this.btnEnableEventLogging.TabIndex = 5;
            this.btnEnableEventLogging.Text = "Enable Event Logging...";
            this.btnEnableEventLogging.Click += new System.EventHandler(this.OnButtonEnableEventLogging);
            // 
            // gbErrors
            // 
            this.gbErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbErrors.Controls.Add(this.btnClearAsserts);
            this.gbErrors.Controls.Add(this.btnGetAsserts);
            this.gbErrors.Controls.Add(this.textAsserts);
            this.gbErrors.Location = new System.Drawing.Point(16, 4);
            this.gbErrors.Name = "gbErrors";
            this.gbErrors.Size = new System.Drawing.Size(532, 316);
            this.gbErrors.TabIndex = 3;
            this.gbErrors.TabStop = false;
            this.gbErrors.Text = "Hardware and Software Errors";
            // 
            // btnClearAsserts
            // 
            this.btnClearAsserts.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClearAsserts.Location = new System.Drawing.Point(274, 264);
            this.btnClearAsserts.Name = "btnClearAsserts";
            this.btnClearAsserts.Size = new System.Drawing.Size(128, 28);
            this.btnClearAsserts.TabIndex = 2;
            this.btnClearAsserts.Text = "&Clear Status";
            this.btnClearAsserts.Click += new System.EventHandler(this.OnBtnClearAsserts);
            // 
            // btnGetAsserts
            // 
            this.btnGetAsserts.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGetAsserts.Location = new System.Drawing.Point(130, 264);
            this.btnGetAsserts.Name = "btnGetAsserts";
            this.btnGetAsserts.Size = new System.Drawing.Size(128, 28);
            this.btnGetAsserts.TabIndex = 1;
            this.btnGetAsserts.Text = "&Get Status";
            this.btnGetAsserts.Click += new System.EventHandler(this.OnBtnGetAsserts);
            // 
            // textAsserts
            // 
            this.textAsserts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textAsserts.Location = new System.Drawing.Point(16, 40);
            this.textAsserts.Multiline = true;
            this.textAsserts.Name = "textAsserts";
            this.textAsserts.ReadOnly = true;
            this.textAsserts.Size = new System.Drawing.Size(500, 214);
            this.textAsserts.TabIndex = 5;
            // 
            // btnSetAcceleratedMode
            // 
            this.btnSetAcceleratedMode.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSetAcceleratedMode.Location = new System.Drawing.Point(180, 384);
            this.btnSetAcceleratedMode.Name = "btnSetAcceleratedMode";
            this.btnSetAcceleratedMode.Size = new System.Drawing.Size(204, 28);
            this.btnSetAcceleratedMode.TabIndex = 4;
            this.btnSetAcceleratedMode.Text = "Set &Accelerated Mode";
            this.btnSetAcceleratedMode.Click += new System.EventHandler(this.OnBtnSetAcceleratedMode);
            // 
            // btnSetToFactoryDefaults
            // 
            this.btnSetToFactoryDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnSetToFactoryDefaults.Location = new System.Drawing.Point(180, 344);
            this.btnSetToFactoryDefaults.Name = "btnSetToFactoryDefaults";
            this.btnSetToFactoryDefaults.Size = new System.Drawing.Size(204, 28);
            this.btnSetToFactoryDefaults.TabIndex = 3;
            this.btnSetToFactoryDefaults.Text = "Set to &Factory Defaults";
            this.btnSetToFactoryDefaults.Click += new System.EventHandler(this.OnBtnSetToFactoryDefaults);
            // 
            // statusBar
            // 
            this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.statusBar.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.statusBar.Dock = System.Windows.Forms.DockStyle.None;
            this.statusBar.Location = new System.Drawing.Point(0, 507);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbPanelMain});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(572, 22);
            this.statusBar.TabIndex = 44;
            this.statusBar.Text = "Disconnected. Please check comm settings and connections.";
            // 
            // sbPanelMain
            // 
            this.sbPanelMain.Name = "sbPanelMain";
            this.sbPanelMain.Text = "Disconnected. Please check comm settings and connections.";
            this.sbPanelMain.Width = 568;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.OnTimer);
            // 
            // ofDlg
            // 
            this.ofDlg.CheckFileExists = false;
            this.ofDlg.DefaultExt = "txt";
            this.ofDlg.Filter = "Text files|*.txt|All files|*.*";
            this.ofDlg.Title = "Open event log";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.ClientSize = new System.Drawing.Size(572, 529);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusBar);
            this.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(580, 552);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SDRComm";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Closed += new System.EventHandler(this.OnClosed);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.tabControl1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGateControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTimeSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDischargeEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbBatteryOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCalOk)).EndInit();
            this.tabSetup.ResumeLayout(false);
            this.tabSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus1)).EndInit();
            this.tabDischarge.ResumeLayout(false);
            this.tabDischarge.PerformLayout();
            this.gbRatingTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus2)).EndInit();
            this.tabDitchMaster.ResumeLayout(false);
            this.tabDitchMaster.PerformLayout();
            this.gbGateControl.ResumeLayout(false);
            this.gbGateControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSetupStatus3)).EndInit();
            this.tabData.ResumeLayout(false);
            this.tabDebug.ResumeLayout(false);
            this.gbErrors.ResumeLayout(false);
            this.gbErrors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sbPanelMain)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

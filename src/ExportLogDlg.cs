/*
 * Shows a modal dialog where the user chooses which part of a log to download, what content and
 * CSV layout to use, and where to save it. The constructor fills the controls with defaults, then
 * replaces them with values stored under sdrCore.strRegKey, seeding any value the registry lacks.
 * OnBtnDownload writes the current choices back to the same keys, configures a DownloadDlg from
 * them, and runs it. If that download succeeds, it may show a graph or open the file, then closes
 * this dialog with OK. OnSpanChange keeps the date pickers enabled only for spans that use them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	public class ExportLogDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with every DownloadDlg this form creates; it also supplies the registry key names
		/// and the station name.
		/// </summary>
		private Garvevex.SDRComm.SDRCore sdrCore;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label labelDownload;
		private System.Windows.Forms.Label labelStartTime;
		private System.Windows.Forms.Label labelEndTime;
		private System.Windows.Forms.Label labelFileName;
		private System.Windows.Forms.TextBox textFileName;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.ComboBox cbContent;
		private System.Windows.Forms.Label labelContent;
		private System.Windows.Forms.DateTimePicker dtpStartTime;
		private System.Windows.Forms.DateTimePicker dtpEndTime;
		private System.Windows.Forms.CheckBox checkDisplayGraph;
		private System.Windows.Forms.CheckBox checkOpen;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textDir;
		private System.Windows.Forms.Label labelDirectory;
		private System.Windows.Forms.Label labelFormat;
		private System.Windows.Forms.ComboBox cbFormat;
		private System.Windows.Forms.CheckBox checkSeparateDateTime;
		private System.Windows.Forms.ComboBox cbDownload;

		public ExportLogDlg(SDRCore sdrCore)
		{
			InitializeComponent();

			// Stored before any registry access because every key name below is read from sdrCore.
			this.sdrCore = sdrCore;

			//---set initial values to something reasonable
			cbDownload.SelectedIndex = 0;
			// Setting cbDownload.SelectedIndex raises OnSpanChange, so the pickers start disabled
			// because index 0 uses neither time.
			cbContent.SelectedIndex = 0;
			cbFormat.SelectedIndex = 0;

			// Defaults to the last 24 hours; these values survive only when the registry key is
			// missing.
			TimeSpan span = new TimeSpan(24, 0, 0);
			dtpStartTime.Format = DateTimePickerFormat.Custom;
			dtpStartTime.CustomFormat = "MM/dd/yyyy HH:mm:ss";
			dtpStartTime.Value = System.DateTime.Now - span;
			dtpEndTime.Format = DateTimePickerFormat.Custom;
			dtpEndTime.CustomFormat = "MM/dd/yyyy HH:mm:ss";
			dtpEndTime.Value = System.DateTime.Now;

			System.DateTime current = System.DateTime.Now;
			// An empty station name falls back to "SDR", so the file name never starts with a
			// blank.
			string stationName = sdrCore.Setup.StationName;
			if (stationName.Length == 0)
			{
				stationName = "SDR";
			}

			// Builds "<station> yyyy-MM-dd.csv" using zero padding, so month 3 becomes "03" and
			// the name sorts by date.
			textFileName.Text = string.Format("{0} {1}-{2}-{3}.csv",
				stationName,
				current.Year.ToString("0000"),
				current.Month.ToString("00"),
				current.Day.ToString("00"));
			// Default directory under the user's Personal folder; the registry value read below
			// replaces it.
			textDir.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + sdrCore.strDefaultDir;

			//---get previous values from the registry
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey, true);
			// When the key does not exist, nothing is read or written and the defaults above stay
			// in place.
			if (registryKey != null)
			{
				// Each setting follows the same pattern: if the value is absent, store the current
				// default, then read it back. After the first run, every value is present.
				if (registryKey.GetValue(sdrCore.strDownloadSpanKey) == null)
				{
					registryKey.SetValue(sdrCore.strDownloadSpanKey, cbDownload.SelectedIndex);
				}
				// An int passed to SetValue is stored as a DWORD and comes back as an int, so this
				// cast matches what was written.
				cbDownload.SelectedIndex = (int)(registryKey.GetValue(sdrCore.strDownloadSpanKey));

				if (registryKey.GetValue(sdrCore.strDownloadStartTimeKey) == null)
				{
					// A DateTime is stored through its string form and parsed back by
					// Convert.ToDateTime below.
					registryKey.SetValue(sdrCore.strDownloadStartTimeKey, dtpStartTime.Value);
				}
				dtpStartTime.Value = System.Convert.ToDateTime(registryKey.GetValue(sdrCore.strDownloadStartTimeKey));

				if (registryKey.GetValue(sdrCore.strDownloadEndTimeKey) == null)
				{
					registryKey.SetValue(sdrCore.strDownloadEndTimeKey, dtpEndTime.Value);
				}
				dtpEndTime.Value = System.Convert.ToDateTime(registryKey.GetValue(sdrCore.strDownloadEndTimeKey));

				if (registryKey.GetValue(sdrCore.strDefaultDirKey) == null)
				{
					registryKey.SetValue(sdrCore.strDefaultDirKey, textDir.Text);
				}
				textDir.Text = (string)registryKey.GetValue(sdrCore.strDefaultDirKey);

				if (registryKey.GetValue(sdrCore.strDownloadContentIdxKey) == null)
				{
					registryKey.SetValue(sdrCore.strDownloadContentIdxKey, cbContent.SelectedIndex);
				}
				// The stored indexes are applied without range checks, so they must stay within
				// the item counts set in InitializeComponent.
				cbContent.SelectedIndex = (int)(registryKey.GetValue(sdrCore.strDownloadContentIdxKey));

				if (registryKey.GetValue(sdrCore.strDownloadFormatIdxKey) == null)
				{
					registryKey.SetValue(sdrCore.strDownloadFormatIdxKey, cbFormat.SelectedIndex);
				}
				cbFormat.SelectedIndex = (int)(registryKey.GetValue(sdrCore.strDownloadFormatIdxKey));

				if (registryKey.GetValue(sdrCore.strSeparateDateTimeKey) == null)
				{
					// Booleans are stored as their text form and converted back by
					// Convert.ToBoolean.
					registryKey.SetValue(sdrCore.strSeparateDateTimeKey, checkSeparateDateTime.Checked);
				}
				checkSeparateDateTime.Checked = System.Convert.ToBoolean(registryKey.GetValue(sdrCore.strSeparateDateTimeKey));

				if (registryKey.GetValue(sdrCore.strOpenAfterDownloadKey) == null)
				{
					registryKey.SetValue(sdrCore.strOpenAfterDownloadKey, checkOpen.Checked);
				}
				checkOpen.Checked = System.Convert.ToBoolean(registryKey.GetValue(sdrCore.strOpenAfterDownloadKey));

				if (registryKey.GetValue(sdrCore.strDisplayAfterDownloadKey) == null)
				{
					registryKey.SetValue(sdrCore.strDisplayAfterDownloadKey, checkDisplayGraph.Checked);
				}
				checkDisplayGraph.Checked = System.Convert.ToBoolean(registryKey.GetValue(sdrCore.strDisplayAfterDownloadKey));

				registryKey.Close();
			}

			toolTip.SetToolTip(cbDownload, "Click to specify the span of the download.");
			toolTip.SetToolTip(dtpStartTime, "Use to specify a start time for the data to download.");
			toolTip.SetToolTip(dtpEndTime, "Use to specify an end time for the data to download.");
			toolTip.SetToolTip(textFileName, "The name of the file in which to store the downloaded data.");
			toolTip.SetToolTip(btnBrowse, "Click to specify a path and filename for downloaded file.");
			toolTip.SetToolTip(textDir, "The directory in which to store the downloaded file.");
			toolTip.SetToolTip(cbContent, "Click to specify the kind of data to download.");
			toolTip.SetToolTip(cbFormat, "Click to specify the format of the output file. The \"Group\" format groups all data having the same timestamp onto the same line. The \"Flat\" format contains a separate line for each value.");
			toolTip.SetToolTip(checkSeparateDateTime, "When checked, date and time are separated into different fields (using a comma) in the output file.");
			toolTip.SetToolTip(checkOpen, "When checked, the downloaded data file is opened for viewing.");
			toolTip.SetToolTip(checkDisplayGraph, "When checked, the downloaded data file is opened for viewing.");
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportLogDlg));
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelDownload = new System.Windows.Forms.Label();
            this.cbDownload = new System.Windows.Forms.ComboBox();
            this.labelStartTime = new System.Windows.Forms.Label();
            this.labelEndTime = new System.Windows.Forms.Label();
            this.labelFileName = new System.Windows.Forms.Label();
            this.textFileName = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.cbContent = new System.Windows.Forms.ComboBox();
            this.labelContent = new System.Windows.Forms.Label();
            this.dtpStartTime = new System.Windows.Forms.DateTimePicker();
            this.dtpEndTime = new System.Windows.Forms.DateTimePicker();
            this.checkDisplayGraph = new System.Windows.Forms.CheckBox();
            this.checkOpen = new System.Windows.Forms.CheckBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.textDir = new System.Windows.Forms.TextBox();
            this.labelDirectory = new System.Windows.Forms.Label();
            this.labelFormat = new System.Windows.Forms.Label();
            this.cbFormat = new System.Windows.Forms.ComboBox();
            this.checkSeparateDateTime = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(243, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 28);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.OnBtnCancel);
            // 
            // labelDownload
            // 
            this.labelDownload.Location = new System.Drawing.Point(4, 24);
            this.labelDownload.Name = "labelDownload";
            this.labelDownload.Size = new System.Drawing.Size(104, 20);
            this.labelDownload.TabIndex = 8;
            this.labelDownload.Text = "Download:";
            this.labelDownload.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbDownload
            // 
            this.cbDownload.Items.AddRange(new object[] {
            "Since Last",
            "Whole log",
            "\"Start time\" to \"End time\"",
            "\"Start time\" to end of log",
            "Start of log to \"End time\"",
            "Last 7 days",
            "Last 30 days",
            "Year-to-date"});
            this.cbDownload.Location = new System.Drawing.Point(112, 20);
            this.cbDownload.Name = "cbDownload";
            this.cbDownload.Size = new System.Drawing.Size(268, 28);
            this.cbDownload.TabIndex = 1;
            this.cbDownload.SelectedIndexChanged += new System.EventHandler(this.OnSpanChange);
            // 
            // labelStartTime
            // 
            this.labelStartTime.Location = new System.Drawing.Point(4, 56);
            this.labelStartTime.Name = "labelStartTime";
            this.labelStartTime.Size = new System.Drawing.Size(104, 20);
            this.labelStartTime.TabIndex = 6;
            this.labelStartTime.Text = "Start time:";
            this.labelStartTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelEndTime
            // 
            this.labelEndTime.Location = new System.Drawing.Point(4, 88);
            this.labelEndTime.Name = "labelEndTime";
            this.labelEndTime.Size = new System.Drawing.Size(104, 20);
            this.labelEndTime.TabIndex = 5;
            this.labelEndTime.Text = "End time:";
            this.labelEndTime.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFileName
            // 
            this.labelFileName.Location = new System.Drawing.Point(4, 120);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(104, 20);
            this.labelFileName.TabIndex = 4;
            this.labelFileName.Text = "File name:";
            this.labelFileName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // textFileName
            // 
            this.textFileName.Location = new System.Drawing.Point(112, 116);
            this.textFileName.Name = "textFileName";
            this.textFileName.Size = new System.Drawing.Size(264, 26);
            this.textFileName.TabIndex = 4;
            this.textFileName.Text = "Garvevex SDR 2005-03-15.csv";
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(135, 348);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(96, 28);
            this.btnDownload.TabIndex = 10;
            this.btnDownload.Text = "&Download";
            this.btnDownload.Click += new System.EventHandler(this.OnBtnDownload);
            // 
            // cbContent
            // 
            this.cbContent.Items.AddRange(new object[] {
            "Data",
            "Events",
            "Both"});
            this.cbContent.Location = new System.Drawing.Point(112, 180);
            this.cbContent.Name = "cbContent";
            this.cbContent.Size = new System.Drawing.Size(268, 28);
            this.cbContent.TabIndex = 7;
            // 
            // labelContent
            // 
            this.labelContent.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelContent.Location = new System.Drawing.Point(4, 184);
            this.labelContent.Name = "labelContent";
            this.labelContent.Size = new System.Drawing.Size(104, 20);
            this.labelContent.TabIndex = 0;
            this.labelContent.Text = "Content:";
            this.labelContent.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dtpStartTime
            // 
            this.dtpStartTime.Location = new System.Drawing.Point(112, 52);
            this.dtpStartTime.Name = "dtpStartTime";
            this.dtpStartTime.Size = new System.Drawing.Size(268, 26);
            this.dtpStartTime.TabIndex = 2;
            // 
            // dtpEndTime
            // 
            this.dtpEndTime.Location = new System.Drawing.Point(112, 84);
            this.dtpEndTime.Name = "dtpEndTime";
            this.dtpEndTime.Size = new System.Drawing.Size(268, 26);
            this.dtpEndTime.TabIndex = 3;
            // 
            // checkDisplayGraph
            // 
            this.checkDisplayGraph.Location = new System.Drawing.Point(112, 316);
            this.checkDisplayGraph.Name = "checkDisplayGraph";
            this.checkDisplayGraph.Size = new System.Drawing.Size(244, 24);
            this.checkDisplayGraph.TabIndex = 9;
            this.checkDisplayGraph.Text = "Display &graph after download";
            // 
            // checkOpen
            // 
            this.checkOpen.Location = new System.Drawing.Point(112, 284);
            this.checkOpen.Name = "checkOpen";
            this.checkOpen.Size = new System.Drawing.Size(244, 24);
            this.checkOpen.TabIndex = 8;
            this.checkOpen.Text = "&Open after download";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(384, 116);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(84, 28);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "&Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.OnBtnBrowse);
            // 
            // textDir
            // 
            this.textDir.Location = new System.Drawing.Point(112, 148);
            this.textDir.Name = "textDir";
            this.textDir.ReadOnly = true;
            this.textDir.Size = new System.Drawing.Size(264, 26);
            this.textDir.TabIndex = 6;
            this.textDir.Text = "\\My Documents\\SDRComm\\";
            // 
            // labelDirectory
            // 
            this.labelDirectory.Location = new System.Drawing.Point(4, 152);
            this.labelDirectory.Name = "labelDirectory";
            this.labelDirectory.Size = new System.Drawing.Size(104, 20);
            this.labelDirectory.TabIndex = 16;
            this.labelDirectory.Text = "Directory:";
            this.labelDirectory.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFormat
            // 
            this.labelFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFormat.Location = new System.Drawing.Point(4, 216);
            this.labelFormat.Name = "labelFormat";
            this.labelFormat.Size = new System.Drawing.Size(104, 20);
            this.labelFormat.TabIndex = 17;
            this.labelFormat.Text = "Format:";
            this.labelFormat.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cbFormat
            // 
            this.cbFormat.Items.AddRange(new object[] {
            "Group",
            "Flat"});
            this.cbFormat.Location = new System.Drawing.Point(112, 212);
            this.cbFormat.Name = "cbFormat";
            this.cbFormat.Size = new System.Drawing.Size(268, 28);
            this.cbFormat.TabIndex = 18;
            // 
            // checkSeparateDateTime
            // 
            this.checkSeparateDateTime.Location = new System.Drawing.Point(112, 252);
            this.checkSeparateDateTime.Name = "checkSeparateDateTime";
            this.checkSeparateDateTime.Size = new System.Drawing.Size(244, 24);
            this.checkSeparateDateTime.TabIndex = 19;
            this.checkSeparateDateTime.Text = "&Separate date/time fields";
            // 
            // ExportLogDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(474, 392);
            this.ControlBox = false;
            this.Controls.Add(this.checkSeparateDateTime);
            this.Controls.Add(this.labelFormat);
            this.Controls.Add(this.cbFormat);
            this.Controls.Add(this.textDir);
            this.Controls.Add(this.textFileName);
            this.Controls.Add(this.labelDirectory);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.checkOpen);
            this.Controls.Add(this.checkDisplayGraph);
            this.Controls.Add(this.dtpEndTime);
            this.Controls.Add(this.dtpStartTime);
            this.Controls.Add(this.labelContent);
            this.Controls.Add(this.cbContent);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.labelFileName);
            this.Controls.Add(this.labelEndTime);
            this.Controls.Add(this.labelStartTime);
            this.Controls.Add(this.cbDownload);
            this.Controls.Add(this.labelDownload);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportLogDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Log";
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handling
		private void OnBtnCancel(object sender, System.EventArgs e)
		{
			// Setting DialogResult closes the modal form and returns Cancel to the caller.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Validate the data and return the data to the main form.
		/// </summary>
		/// <param name="sender">ignored</param>
		/// <param name="e">ignored</param>
		private void OnBtnDownload(object sender, System.EventArgs e)
		{
			//---attempt to create the directory
			try
			{
				// The directory is created before anything else, so a bad path stops the download
				// before any settings are saved.
				if (!System.IO.Directory.Exists(textDir.Text))
				{
					System.IO.Directory.CreateDirectory(textDir.Text);
				}
			}
			catch
			{
				MessageBox.Show("Failed creating the specified directory.", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			//---save current settings to the registry
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(sdrCore.strRegKey, true);
			if (registryKey != null)
			{
				// Persists exactly the values the constructor restores, using the same key names,
				// so the next open shows these choices.
				registryKey.SetValue(sdrCore.strDownloadSpanKey, cbDownload.SelectedIndex);
				registryKey.SetValue(sdrCore.strDownloadStartTimeKey, dtpStartTime.Value);
				registryKey.SetValue(sdrCore.strDownloadEndTimeKey, dtpEndTime.Value);
				registryKey.SetValue(sdrCore.strDefaultDirKey, textDir.Text);
				registryKey.SetValue(sdrCore.strDownloadContentIdxKey, cbContent.SelectedIndex);
				registryKey.SetValue(sdrCore.strDownloadFormatIdxKey, cbFormat.SelectedIndex);
				registryKey.SetValue(sdrCore.strSeparateDateTimeKey, checkSeparateDateTime.Checked);
				registryKey.SetValue(sdrCore.strOpenAfterDownloadKey, checkOpen.Checked);
				registryKey.SetValue(sdrCore.strDisplayAfterDownloadKey, checkDisplayGraph.Checked);
				registryKey.Close();
			}

			//---create the DownloadDlg
			DownloadDlg downloadDlg = new DownloadDlg(sdrCore);
			// textDir is read-only in the UI, so its value comes from the registry or from
			// OnBtnBrowse.
			downloadDlg.FileName = Path.Combine(textDir.Text, textFileName.Text);
			downloadDlg.RealDownload = true;
			// The combo box indexes are cast straight to the enums, so item order in
			// InitializeComponent must match the enum order.
			downloadDlg.Content = (EDownloadContents)cbContent.SelectedIndex;
			downloadDlg.ExportToCSV = true;
			downloadDlg.Format = (EExportFormats)cbFormat.SelectedIndex;
			downloadDlg.SeparateDateTime = checkSeparateDateTime.Checked;
			// LogEntries is needed only when a graph will be shown.
			downloadDlg.ConvertToLogEntryCollection = checkDisplayGraph.Checked;

			//---see if the file already exists, if so ask if user wants to overwrite it
			if (File.Exists(downloadDlg.FileName))
			{
				// The overwrite question is asked here because OnBtnBrowse turns off the save
				// dialog's own prompt.
				if (DialogResult.No == MessageBox.Show("The file specified already exists. Overwrite file?", "SDRComm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1))
				{
					return;
				}

				try
				{
					// Opens the existing file for writing and closes it at once. This checks that
					// the file is not locked without emptying it.
					FileStream fs = File.OpenWrite(downloadDlg.FileName);
					fs.Close();
				}
				catch
				{
					MessageBox.Show("The file specified could not be opened for writing. It may be in use.", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return;
				}
			}

			// Maps the Span combo index to a span. Index 1, "Whole log", has no case and falls to
			// default, which is WHOLE.
			switch (cbDownload.SelectedIndex)
			{
				case 0:	//---since last
					downloadDlg.Span = EDownloadSpans.SINCE_LAST;
					break;

				case 2:	//---start - end
					downloadDlg.Span = EDownloadSpans.START_END;
					downloadDlg.StartTime = dtpStartTime.Value;
					downloadDlg.EndTime = dtpEndTime.Value;
					break;

				case 3:	//---start - eof
					downloadDlg.Span = EDownloadSpans.START_EOF;
					downloadDlg.StartTime = dtpStartTime.Value;
					break;

				case 4:	//---bof - end
					downloadDlg.Span = EDownloadSpans.BOF_END;
					downloadDlg.EndTime = dtpEndTime.Value;
					break;

				case 5:	//---last 7 days
					downloadDlg.Span = EDownloadSpans.START_EOF;
					// Start time is the current time shifted by sdrCore.Status.TimeDelta, minus 7
					// days.
					downloadDlg.StartTime = System.DateTime.Now - sdrCore.Status.TimeDelta - new System.TimeSpan(7, 0, 0, 0, 0);
					break;

				case 6:	//---last 30 days
					downloadDlg.Span = EDownloadSpans.START_EOF;
					downloadDlg.StartTime = System.DateTime.Now - sdrCore.Status.TimeDelta - new System.TimeSpan(30, 0, 0, 0, 0);
					break;

				case 7: //---year to date
					downloadDlg.Span = EDownloadSpans.START_EOF;
					int year = (System.DateTime.Now - sdrCore.Status.TimeDelta).Year;
					// Starts at midnight on January 1 of the year of the shifted current time.
					downloadDlg.StartTime = new DateTime(year, 1, 1, 0, 0, 0, 0);
					break;

				default:
					downloadDlg.Span = EDownloadSpans.WHOLE;
					break;
			}

			string str = "";
			// The version is set only when GetVersion succeeds and at least four characters follow
			// "Version ".
			if (sdrCore.GetVersion(ref str))
			{
				int index = str.IndexOf("Version ");
				if (index>-1 && str.Length >= index+12)
				{
					//---if this is a v10, the string is "Version 10.xxxx"
					//	while if it is not v10 it is "Version v9.xxx"
					downloadDlg.Version = "v" + str.Substring(index+8,4);
				}
			}

			//---call download dialog
			if ( DialogResult.OK == downloadDlg.ShowDialog() )
			{
				//---if checkOpen is checked, launch the file be opening it with current CSV handler
				FileInfo fi = new FileInfo(downloadDlg.FileName);

				// A missing or zero-length file counts as an empty log; the graph and the viewer
				// are skipped.
				if ( fi.Exists && fi.Length > 0 )
				{
					//---if display graph
					if (checkDisplayGraph.Checked)
					{
						GraphDlg gd = new GraphDlg(downloadDlg.LogEntries);
						gd.Show();
					}

					if (checkOpen.Checked)
					{
						try
						{
							// Starting a data file path opens it with the program associated with
							// its extension.
							Process.Start(downloadDlg.FileName);
						}
						catch(Exception ex)
						{
							MessageBox.Show("Failed opening download file: " + ex.ToString(), "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						}
					}
				}
				else
				{
					MessageBox.Show("The downloaded log was empty.", "SDRComm", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}

				// Reached on any successful download, even an empty one. If the download dialog
				// does not return OK, this form stays open.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}

			//---free the dialog
			downloadDlg.Dispose();
		}

		private void OnSpanChange(object sender, System.EventArgs e)
		{
			// Enables only the pickers the chosen span reads in OnBtnDownload; indexes 0, 1, 5, 6
			// and 7 use neither picker.
			switch (cbDownload.SelectedIndex)
			{
				case 2: //---start_end
					dtpStartTime.Enabled = true;
					dtpEndTime.Enabled = true;
					break;

				case 3:	//---start_eof
					dtpStartTime.Enabled = true;
					dtpEndTime.Enabled = false;
					break;

				case 4:	//---bof_end
					dtpStartTime.Enabled = false;
					dtpEndTime.Enabled = true;
					break;

				default:	//---since_last and whole_log
					dtpStartTime.Enabled = false;
					dtpEndTime.Enabled = false;
					break;
			}
		}
		private void OnBtnBrowse(object sender, System.EventArgs e)
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.AddExtension = true;
			sfd.FileName = textFileName.Text;
			sfd.Filter = "CSV Files|*.csv";
			// Overwrite confirmation is left to OnBtnDownload, which asks at download time.
			sfd.OverwritePrompt = false;
			sfd.RestoreDirectory = true;
			sfd.ValidateNames = true;
			sfd.InitialDirectory = textDir.Text;

			if ( DialogResult.OK == sfd.ShowDialog() )
			{
				// Splits the chosen path so that textDir and textFileName are rejoined with
				// Path.Combine when the download runs.
				textDir.Text = Path.GetDirectoryName(sfd.FileName);
				textFileName.Text = Path.GetFileName(sfd.FileName);
			}
		}
		#endregion
	}
}

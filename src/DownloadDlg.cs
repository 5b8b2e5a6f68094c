using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
  /// <summary>
  /// Progress dialog run as a state machine by a half-second timer: each tick handles one step of
  /// ESteps and polls the downloader and converter for progress.
  /// </summary>
  public class DownloadDlg : Form
  {
    public string FileName;									// output filename
    public EDownloadSpans Span;						// span of data to download
    public DateTime StartTime;							// start time of data to download
    public DateTime EndTime;								// end time of data to download
    public bool RealDownload;								// boolean: true if omega or prima real data download (false if omega statistics download)
    public EDownloadContents Content;				// download data (errror, data, or both)
    public bool ExportToCSV;								// boolean: true if exporting to csv file
    public EExportFormats Format;						// export format (omega or prima)
    public bool SeparateDateTime;						// true if separate date and time fields for export
    public string Version;									// firmware version of sdr
    public bool ConvertToLogEntryCollection;// true if converting to logentrycollection
    public LogEntryCollection LogEntries;		// log entries to return the converted logs
    public bool Connected;									// true of connected to sdr

    private SDRCore sdrCore;
    private ESteps step;										// current step
    LogDownload downloader;	// download logger class
    LogConvert converter;	// convert log class
    /// <summary>
    /// Static, so every instance shares one timer, and each constructor replaces it.
    /// </summary>
    static Timer progressTimer;							// used for status updates

    private ProgressBar pb;
    private Label labelStatus;
    private Label labelFunction;
    private Button btnCancel;

    /// <summary>
    /// Steps run in declared order. A step can jump to Complete when there is nothing to do or
    /// conversion is not wanted. Cancel is set only by the cancel button, and no tick branch
    /// handles it.
    /// </summary>
    enum ESteps
    {
      InitDownload,
      WaitForDownloadStart,       
      Downloading,
      InitConvert,
      WaitForConvertStart,        
      Converting,
      Complete,
      Cancel
    }

    public DownloadDlg(SDRCore core)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Default output path used unless the caller sets FileName.
      FileName = Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ @"\log.csv";
      Span = new EDownloadSpans();                                // span of log to download
      StartTime = new DateTime();                                 // start time of log to download
      EndTime = new DateTime();                                   // end time of log to download
      RealDownload = true;                                        // real download
      Content = EDownloadContents.Both;                           // default is both errors and data
      ExportToCSV = true;					                              // export to csv
      Format = new EExportFormats();                              // export format omega or prima
      SeparateDateTime = false;				                            // separate date and time fields for export
      Version = "?.??";                                           // firmware version
      ConvertToLogEntryCollection = true;                         // convert to logentrycollection
      Connected = false;                                          // not connected

      sdrCore = core;

      step = ESteps.InitDownload;                                 // first download step

      downloader = new LogDownload( sdrCore.Port );
      converter = new LogConvert();

      // Set up a timer that triggers every half second to update progress.
      progressTimer  = new Timer();

      // Shown again in OnFormLoad, when the timer starts.
      pb.Hide();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownloadDlg));
			this.labelFunction = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pb = new System.Windows.Forms.ProgressBar();
			this.labelStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelFunction
			// 
			this.labelFunction.Location = new System.Drawing.Point(13, 28);
			this.labelFunction.Name = "labelFunction";
			this.labelFunction.Size = new System.Drawing.Size(252, 24);
			this.labelFunction.TabIndex = 3;
			this.labelFunction.Text = "Downloading log...";
			this.labelFunction.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(102, 152);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.OnBtnCancel);
			// 
			// pb
			// 
			this.pb.Location = new System.Drawing.Point(13, 56);
			this.pb.Name = "pb";
			this.pb.Size = new System.Drawing.Size(252, 24);
			this.pb.TabIndex = 1;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(13, 88);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(252, 24);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.Text = "Complete: 0/0k";
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// DownloadDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 17);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(278, 266);
			this.ControlBox = false;
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.pb);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.labelFunction);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Log";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.ResumeLayout(false);

		}
    #endregion


    /// <summary>
    /// Dialog is loaded.
    /// </summary>
    private void OnFormLoad(object sender, EventArgs e)
    {
      progressTimer.Tick += new EventHandler( this.TimerEventProcessor );		// new tick handler

      // Sets the 500 ms polling period for every step.
      progressTimer.Interval = 500;		// update every half second
      progressTimer.Enabled = true;

      pb.Show();
    }

    /// <summary>
    /// Cancels the log download or convert.
    /// </summary>
    private void OnBtnCancel(object sender, EventArgs e)
    {
      // stop timer and set to cancel
      progressTimer.Enabled = false;
      // Set before cancelling the workers. Cancel matches no tick branch, so a tick that still
      // arrives can't restart a step.
      step = ESteps.Cancel;

      labelFunction.Text = "Cancelling...";
      Cursor.Current = Cursors.WaitCursor;
      Update();

      // Both workers are cancelled whichever step was running.
      downloader.Cancel();
      converter.Cancel();
      // The temp file of a converted download is deleted.
      if (ExportToCSV || ConvertToLogEntryCollection)
        DeleteTempFile();

      Cursor.Current = Cursors.Default;	// restore cursor

      // Setting DialogResult closes the modal dialog.
      DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Deletes the raw download's temp file. A failed delete is ignored, so completion and
    /// cancel still close the dialog.
    /// </summary>
    private void DeleteTempFile()
    {
      try
      {
        File.Delete(downloader.FileName);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Timer method called every half second, updates progress bar.
    /// </summary>
    private void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
    {
      // stop timer while we process
      progressTimer.Enabled = false;

      // save thread priority
      System.Threading.ThreadPriority oldPriority = System.Threading.Thread.CurrentThread.Priority;

      // boost the priority of this thread so it has a good chance of sampling iop
      System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;

      // Priority was raised above and is restored on both exits. The Complete branch returns
      // without re-enabling the timer, so ticks stop there.
      if (step == ESteps.InitDownload)
      {
        // init download, set progress bar minimum, name of temp file, start log download
        labelFunction.Text = "Initializing download...";

        pb.Minimum = 0;
        // The raw download goes to a temp file, which is deleted after conversion.
        downloader.FileName = System.IO.Path.GetTempFileName();

        // Without CSV export or conversion, the raw download is written straight to FileName,
        // and the temp file isn't needed. A converted download stays in the temp file.
        if (!ExportToCSV && !ConvertToLogEntryCollection)
        {
          File.Delete(downloader.FileName);
          downloader.FileName = FileName;
        }

        downloader.Span = Span;
        downloader.StartTime = StartTime;
        downloader.EndTime = EndTime;
        downloader.RealDownload = RealDownload;
				downloader.Start();

        step = ESteps.WaitForDownloadStart;
      }
      else if (step == ESteps.WaitForDownloadStart)
      {
        // wait for the downloader to get the file size
        if (downloader.FileSize > 0)	// have file size so there is something to download!
        {
          // step is downloading
          labelFunction.Text = "Downloading log...";          
          // Progress counts 1k packets. Integer division truncates and +1 covers the partial last
          // packet: 25,300 bytes gives 25 + 1 = 26. Any size from 1 to 999 gives 1.
          pb.Maximum = (downloader.FileSize / 1000) + 1;  // 1k per packet mamximum
          Update();

          step = ESteps.Downloading;
        }
        else
        {
          // Size still zero and the downloader has stopped: nothing was downloaded, so conversion
          // is skipped.
          if( !downloader.IsDownloading )
            step = ESteps.Complete;
        }
      }
      else if (step == ESteps.Downloading)
      {
        // step is downloading

        // update progress    
        if( (downloader.CurrentPacket >= pb.Minimum) && (downloader.CurrentPacket <= pb.Maximum))
          pb.Value = downloader.CurrentPacket;

        // update status, until it stops
        labelStatus.Text = String.Format( "Complete: {0}/{1}k", pb.Value, pb.Maximum );
        this.Update();

        if( !downloader.IsDownloading ) 
        {
          // Convert only if some output is wanted and the download reported no error.
          if( ExportToCSV || ConvertToLogEntryCollection )
          {
            // if not an error and wants to export to csv or convert
            // begin converting log file, update progress bar & status with new info

            if( !downloader.Error )
              step = ESteps.InitConvert;
            else
                step = ESteps.Complete;
          }
          else
          {
            // not converting
            step = ESteps.Complete;
          }
        }
      }
      else if (step == ESteps.InitConvert)
      {
        // let user know what is happening
        labelFunction.Text = "Converting log...";
        this.Update();

        // Convert omega log to csv/esri format
        converter.InputFileName = downloader.FileName;
        converter.OutputFileName = FileName;
        converter.Content = Content;
        converter.ExportToCSV = ExportToCSV;
        converter.Version = Version;
        converter.Format = Format;
        converter.SeparateDateTime = SeparateDateTime;
        converter.ConvertToLogEntryCollection = ConvertToLogEntryCollection;

        // fetch setup
        Setup s = new Setup();

        // Reads the setup fresh from the device, and falls back to the cached sdrCore.Setup if
        // that fails.
        if (sdrCore.FetchSetup(s))
          converter.Setup = s;
        else
          converter.Setup = sdrCore.Setup;	// unable to fetch, so use current setup

        // The header is written only for CSV. The output file is overwritten, not appended.
        converter.WriteHeader = ExportToCSV;
        converter.AppendToOutputFile = false;
				converter.Start();

        step = ESteps.WaitForConvertStart;
      }
      else if (step == ESteps.WaitForConvertStart)
      {
        // wait for converter to get total log lines
        if (converter.TotalLogLines > 0)	// have some logs, so convert them
        {
          // step is converting
          pb.Minimum = 0; pb.Value = 0;
          // Value is reset to 0 first, so it stays in range when Maximum drops below the last
          // packet count.
          pb.Maximum = converter.TotalLogLines;
          this.Update();

          step = ESteps.Converting;
        }
        else
        {
          // No log lines and the converter has stopped: nothing to convert.
          if( !converter.IsConverting )
            step = ESteps.Complete;
        }
      }
      else if (step == ESteps.Converting)
      {
        // step is converting

        // update progress
        if( (converter.CurrentLogLine >= pb.Minimum) && (converter.CurrentLogLine <= pb.Maximum) )
          pb.Value = converter.CurrentLogLine; 

        // update status, until it stops
        labelStatus.Text = String.Format( "Converting {0} of {1}", pb.Value, pb.Maximum );
        this.Update();

        if( !converter.IsConverting )
          step = ESteps.Complete;
      }
      else if (step == ESteps.Complete)
      {
        // step is complete
        labelFunction.Text = "Complete.";

        // Connected becomes true only when the download reported no error.
        if (downloader.Error)				// report any errors
        {
          MessageBox.Show( downloader.ErrorDescription, "SDRComm",
            MessageBoxButtons.OK, MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button1 );
        }
        else
          Connected = true;				// connected

        if( ExportToCSV || ConvertToLogEntryCollection )
        {
          // Taken from the converter even when conversion was skipped after a download error.
          LogEntries = converter.LogEntries;
          if (converter.Error)         // report any errors
          {
            MessageBox.Show( converter.ErrorDescription, "SDRComm",
            MessageBoxButtons.OK, MessageBoxIcon.Warning,
            MessageBoxDefaultButton.Button1 );
          }
          // delete the temporary file if all done
          DeleteTempFile();
        }

        DialogResult = DialogResult.OK;

        // restore the thread priority to what it was
        System.Threading.Thread.CurrentThread.Priority = oldPriority;
        return;									// all done!
      }

      // get more data, unless complete or cancelled
      progressTimer.Enabled = true;

      // restore the thread priority to what it was
      System.Threading.Thread.CurrentThread.Priority = oldPriority;
    }
  }
}

/*
 * Shows a fixed-size modal dialog asking how much more data to add to a display, as one of day,
 * week or month; OK and Cancel close it through their DialogResult settings, and the caller reads
 * the checked radio button afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Garvevex.SDRCommPC
{
	public class MoreDataDlg : Form
	{
		private Button btnCancel;
		/// <summary>
		/// Internal so code elsewhere in the assembly can check which span was chosen once the
		/// dialog closes.
		/// </summary>
		internal RadioButton rbDay;
		internal RadioButton rbWeek;
		internal RadioButton rbMonth;
		private Label labelMoreData;
		private Button btnOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public MoreDataDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Day is preselected, so OK never returns with no option checked.
			rbDay.Checked = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MoreDataDlg));
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbDay = new System.Windows.Forms.RadioButton();
            this.rbWeek = new System.Windows.Forms.RadioButton();
            this.rbMonth = new System.Windows.Forms.RadioButton();
            this.labelMoreData = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(150, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 28);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            // 
            // rbDay
            // 
            this.rbDay.Location = new System.Drawing.Point(99, 88);
            this.rbDay.Name = "rbDay";
            this.rbDay.Size = new System.Drawing.Size(92, 24);
            this.rbDay.TabIndex = 1;
            this.rbDay.Text = "&Day";
            // 
            // rbWeek
            // 
            this.rbWeek.Location = new System.Drawing.Point(99, 120);
            this.rbWeek.Name = "rbWeek";
            this.rbWeek.Size = new System.Drawing.Size(92, 24);
            this.rbWeek.TabIndex = 2;
            this.rbWeek.Text = "&Week";
            // 
            // rbMonth
            // 
            this.rbMonth.Location = new System.Drawing.Point(99, 152);
            this.rbMonth.Name = "rbMonth";
            this.rbMonth.Size = new System.Drawing.Size(92, 24);
            this.rbMonth.TabIndex = 3;
            this.rbMonth.Text = "&Month";
            // 
            // labelMoreData
            // 
            this.labelMoreData.Location = new System.Drawing.Point(39, 28);
            this.labelMoreData.Name = "labelMoreData";
            this.labelMoreData.Size = new System.Drawing.Size(212, 48);
            this.labelMoreData.TabIndex = 4;
            this.labelMoreData.Text = "Amount of additional data to add to display:";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(66, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 28);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            // 
            // MoreDataDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(290, 266);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelMoreData);
            this.Controls.Add(this.rbMonth);
            this.Controls.Add(this.rbWeek);
            this.Controls.Add(this.rbDay);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoreDataDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add More Data";
            this.ResumeLayout(false);

        }
		#endregion
	}
}

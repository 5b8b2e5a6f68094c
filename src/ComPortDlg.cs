using System;
using System.Drawing;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using Garvevex.SerialComm;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Asks for the port to reach the device through: one of this PC's serial ports, or "TCP/IP"
	/// with an IP address and port. The caller sets and, after OK, reads cbComPort.Text,
	/// cbIPAddress.Text and textPort.Text.
	/// </summary>
	public class ComPortDlg : System.Windows.Forms.Form
	{

		public System.Windows.Forms.ComboBox cbComPort;
		public System.Windows.Forms.ComboBox cbIPAddress;
		public System.Windows.Forms.TextBox textPort;
		private System.Windows.Forms.Label labelComPort;
		private System.Windows.Forms.Label labelIPAddress;
		private System.Windows.Forms.Label labelPort;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ComPortDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The serial ports this PC has now, then the network choice.
			string[] portNames;
			try
			{
				portNames = SerialPort.GetPortNames();
			}
			catch (Exception)
			{
				portNames = new string[0];
			}
			Array.Sort(portNames);
			foreach (string name in portNames)
				cbComPort.Items.Add(name);
			cbComPort.Items.Add(Port.TcpIpPortName);

			UpdateTcpIpControls();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComPortDlg));
			this.labelComPort = new System.Windows.Forms.Label();
			this.cbComPort = new System.Windows.Forms.ComboBox();
			this.labelIPAddress = new System.Windows.Forms.Label();
			this.cbIPAddress = new System.Windows.Forms.ComboBox();
			this.labelPort = new System.Windows.Forms.Label();
			this.textPort = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelComPort
			// 
			this.labelComPort.Location = new System.Drawing.Point(16, 22);
			this.labelComPort.Name = "labelComPort";
			this.labelComPort.Size = new System.Drawing.Size(112, 24);
			this.labelComPort.TabIndex = 0;
			this.labelComPort.Text = "&Port:";
			// 
			// cbComPort
			// 
			this.cbComPort.Location = new System.Drawing.Point(132, 18);
			this.cbComPort.Name = "cbComPort";
			this.cbComPort.Size = new System.Drawing.Size(170, 28);
			this.cbComPort.TabIndex = 1;
			this.cbComPort.SelectedIndexChanged += new System.EventHandler(this.OnComPortChanged);
			this.cbComPort.TextChanged += new System.EventHandler(this.OnComPortChanged);
			// 
			// labelIPAddress
			// 
			this.labelIPAddress.Location = new System.Drawing.Point(16, 62);
			this.labelIPAddress.Name = "labelIPAddress";
			this.labelIPAddress.Size = new System.Drawing.Size(112, 24);
			this.labelIPAddress.TabIndex = 2;
			this.labelIPAddress.Text = "&IP address:";
			// 
			// cbIPAddress
			// 
			this.cbIPAddress.Location = new System.Drawing.Point(132, 58);
			this.cbIPAddress.Name = "cbIPAddress";
			this.cbIPAddress.Size = new System.Drawing.Size(170, 28);
			this.cbIPAddress.TabIndex = 3;
			// 
			// labelPort
			// 
			this.labelPort.Location = new System.Drawing.Point(16, 102);
			this.labelPort.Name = "labelPort";
			this.labelPort.Size = new System.Drawing.Size(112, 24);
			this.labelPort.TabIndex = 4;
			this.labelPort.Text = "IP p&ort:";
			// 
			// textPort
			// 
			this.textPort.Location = new System.Drawing.Point(132, 98);
			this.textPort.Name = "textPort";
			this.textPort.Size = new System.Drawing.Size(80, 26);
			this.textPort.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(62, 148);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(90, 28);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(166, 148);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 28);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			// 
			// ComPortDlg
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(318, 196);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.textPort);
			this.Controls.Add(this.labelPort);
			this.Controls.Add(this.cbIPAddress);
			this.Controls.Add(this.labelIPAddress);
			this.Controls.Add(this.cbComPort);
			this.Controls.Add(this.labelComPort);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ComPortDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Communication Port";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The IP address and port apply only to the TCP/IP choice.
		/// </summary>
		private void UpdateTcpIpControls()
		{
			bool tcpIp = (cbComPort.Text == Port.TcpIpPortName);

			labelIPAddress.Enabled = tcpIp;
			cbIPAddress.Enabled = tcpIp;
			labelPort.Enabled = tcpIp;
			textPort.Enabled = tcpIp;
		}

		#region Event Handling

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			// The caller sets cbComPort.Text before showing the dialog; a text set that way does
			// not always raise TextChanged, so the controls are brought up to date here too.
			UpdateTcpIpControls();
		}

		private void OnComPortChanged(object sender, System.EventArgs e)
		{
			UpdateTcpIpControls();
		}
		#endregion
	}
}

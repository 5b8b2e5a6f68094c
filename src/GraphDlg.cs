/*
 * Shows a chosen series of log readings as a line graph over time, with buttons for zooming out
 * and closing. The constructor fills the series list from the log entries. Loading the form
 * selects the first series, and each selection calls BuildGraph. BuildGraph collects the matching
 * entries into date and value arrays and hands them to the graph control.
 */
using System;
using Garvevex.SDRComm;
using System.Windows.Forms;
using System.Drawing;

namespace Garvevex.SDRCommPC
{
	public class GraphDlg : System.Windows.Forms.Form
	{
		private LogEntryCollection logEntries;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ComboBox cbSeries;
		private System.Windows.Forms.Label labelEmptyGraph;
		private System.Windows.Forms.Label labelSeries;
		private Mooseworks.GI.Graph gr;
		private System.Windows.Forms.Button btnZoomOut;
		private System.Windows.Forms.Button btnZoomNormal;
		private System.Windows.Forms.Button btnClose;
		private ToolTip tt;

		public GraphDlg(LogEntryCollection lec)
		{
			InitializeComponent();
			logEntries = lec;

			// prep the tool tips
			tt.SetToolTip(btnZoomOut, "Click to zoom out to last zoom point.");
			tt.SetToolTip(btnZoomNormal, "Click to zoom out to view the entire graph.");
			tt.SetToolTip(cbSeries, "Click to select the data to graph.");

			// fill the series list
			cbSeries.Items.Clear();

			// A type is listed once, and only if at least one entry of that type is a measurement
			// with a reading. Clearing the list first removes the designer's placeholder strings.
			foreach(LogEntry le in logEntries)
			{
				if (!cbSeries.Items.Contains(le.Type) && le.IsMeasurement && le.HasReading())
					cbSeries.Items.Add(le.Type);
			}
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GraphDlg));
			this.cbSeries = new System.Windows.Forms.ComboBox();
			this.labelEmptyGraph = new System.Windows.Forms.Label();
			this.labelSeries = new System.Windows.Forms.Label();
			this.gr = new Mooseworks.GI.Graph();
			this.btnZoomOut = new System.Windows.Forms.Button();
			this.btnZoomNormal = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.tt = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// cbSeries
			// 
			this.cbSeries.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cbSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSeries.Items.AddRange(new object[] {
														  "Stage",
														  "Daily Stage",
														  "Discharge",
														  "Volume",
														  "Battery Voltage"});
			this.cbSeries.Location = new System.Drawing.Point(336, 484);
			this.cbSeries.Name = "cbSeries";
			this.cbSeries.Size = new System.Drawing.Size(128, 28);
			this.cbSeries.TabIndex = 1;
			this.cbSeries.SelectedIndexChanged += new System.EventHandler(this.OnSeriesChange);
			// 
			// labelEmptyGraph
			// 
			this.labelEmptyGraph.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.labelEmptyGraph.Location = new System.Drawing.Point(128, 204);
			this.labelEmptyGraph.Name = "labelEmptyGraph";
			this.labelEmptyGraph.Size = new System.Drawing.Size(312, 23);
			this.labelEmptyGraph.TabIndex = 2;
			this.labelEmptyGraph.Text = "There is no data in the selected series.";
			this.labelEmptyGraph.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelSeries
			// 
			this.labelSeries.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.labelSeries.Location = new System.Drawing.Point(276, 488);
			this.labelSeries.Name = "labelSeries";
			this.labelSeries.Size = new System.Drawing.Size(60, 24);
			this.labelSeries.TabIndex = 3;
			this.labelSeries.Text = "Series:";
			this.labelSeries.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// gr
			// 
			this.gr.AllowZoom = true;
			this.gr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gr.Border = new Mooseworks.GI.Border((System.Windows.Forms.BorderStyle)(System.Windows.Forms.BorderStyle.Fixed3D), System.Drawing.Color.Black, System.Drawing.Color.LightGray, (System.Int16)1);
			this.gr.Legend = new Mooseworks.GI.Legend(false, new System.Drawing.Font("Arial", 8F), System.Drawing.Color.Black, System.Drawing.Color.Empty, (Mooseworks.GI.LegendPlacement)(Mooseworks.GI.LegendPlacement.InsideLeftTop), (Mooseworks.GI.LegendSymbol)(Mooseworks.GI.LegendSymbol.Line));
			this.gr.Location = new System.Drawing.Point(4, -8);
			this.gr.MajorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray);
			this.gr.MinorGrid = new Mooseworks.GI.Grid(false, false, System.Drawing.Color.Gray);
			this.gr.Name = "gr";
			this.gr.PlotBackgroundColor = System.Drawing.Color.Linen;
			this.gr.Plots = new Mooseworks.GI.Plot[] {
														 new Mooseworks.GI.Plot(System.Drawing.Color.Red, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 1", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.RoyalBlue, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 2", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Purple, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 3", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Turquoise, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 4", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Magenta, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 5", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Aqua, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 6", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.CadetBlue, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 7", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.LightSlateGray, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 8", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Orange, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 9", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Black, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 10", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.DarkKhaki, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 11", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null)),
														 new Mooseworks.GI.Plot(System.Drawing.Color.Green, true, (Mooseworks.GI.PlotType)(Mooseworks.GI.PlotType.Line), "Label 12", (System.Int32)(0), (Mooseworks.GI.Symbol)(Mooseworks.GI.Symbol.None), (System.Object)(null))};
			this.gr.Size = new System.Drawing.Size(560, 484);
			this.gr.TabIndex = 4;
			this.gr.Text = "Log graph";
			this.gr.Title = new Mooseworks.GI.Title(true, "", new System.Drawing.Font("Arial", 8F), System.Drawing.Color.Black);
			this.gr.XAxis = new Mooseworks.GI.XAxis(0, 10, new System.DateTime(2005, 3, 30, 10, 11, 36, 856), new System.DateTime(2005, 3, 30, 10, 21, 36, 856), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F), new System.Drawing.Font("Arial", 8F), 1, "", "MM/dd/yy HH:mm:ss", (Mooseworks.GI.LabelFormat)(Mooseworks.GI.LabelFormat.Auto), (Mooseworks.GI.AxisType)(Mooseworks.GI.AxisType.Normal), true, false);
			this.gr.XAxisAutoScale = true;
			this.gr.XAxisScrollbar = new Mooseworks.GI.AxisScrollbar((Mooseworks.GI.ScrollMode)(Mooseworks.GI.ScrollMode.None), 0, 10);
			this.gr.XLabels = null;
			this.gr.YLeftAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2005, 3, 30, 10, 11, 36, 856), new System.DateTime(2005, 3, 30, 10, 21, 36, 856), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F), new System.Drawing.Font("Arial", 8F), 1, "", "h:mm:ss", (Mooseworks.GI.LabelFormat)(Mooseworks.GI.LabelFormat.Auto), (Mooseworks.GI.AxisType)(Mooseworks.GI.AxisType.Normal), true, Mooseworks.GI.AxisPlacement.Left);
			this.gr.YLeftAxisAutoScale = true;
			this.gr.YLeftAxisScrollbar = new Mooseworks.GI.AxisScrollbar((Mooseworks.GI.ScrollMode)(Mooseworks.GI.ScrollMode.None), 0, 10);
			this.gr.YRightAxis = new Mooseworks.GI.YAxis(0, 10, new System.DateTime(2005, 3, 30, 10, 11, 36, 856), new System.DateTime(2005, 3, 30, 10, 21, 36, 856), 4, 4, System.Drawing.Color.Red, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Black, new System.Drawing.Font("Arial", 8F), new System.Drawing.Font("Arial", 8F), 1, "", "h:mm:ss", (Mooseworks.GI.LabelFormat)(Mooseworks.GI.LabelFormat.Auto), (Mooseworks.GI.AxisType)(Mooseworks.GI.AxisType.Normal), false, Mooseworks.GI.AxisPlacement.Right);
			this.gr.YRightAxisAutoScale = true;
			this.gr.YRightAxisScrollbar = new Mooseworks.GI.AxisScrollbar((Mooseworks.GI.ScrollMode)(Mooseworks.GI.ScrollMode.None), 0, 10);
			this.gr.ZoomNormalMenu = "Zoom Normal";
			this.gr.ZoomOutMenu = "Zoom Out";
			// 
			// btnZoomOut
			// 
			this.btnZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnZoomOut.Location = new System.Drawing.Point(4, 484);
			this.btnZoomOut.Name = "btnZoomOut";
			this.btnZoomOut.Size = new System.Drawing.Size(128, 28);
			this.btnZoomOut.TabIndex = 5;
			this.btnZoomOut.Text = "Zoom &Out";
			this.btnZoomOut.Click += new System.EventHandler(this.OnBtnZoomOut);
			// 
			// btnZoomNormal
			// 
			this.btnZoomNormal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnZoomNormal.Location = new System.Drawing.Point(140, 484);
			this.btnZoomNormal.Name = "btnZoomNormal";
			this.btnZoomNormal.Size = new System.Drawing.Size(128, 28);
			this.btnZoomNormal.TabIndex = 6;
			this.btnZoomNormal.Text = "Zoom &Normal";
			this.btnZoomNormal.Click += new System.EventHandler(this.OnBtnZoomNormal);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(476, 484);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(84, 28);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.OnBtnClose);
			// 
			// GraphDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(568, 518);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnZoomNormal);
			this.Controls.Add(this.btnZoomOut);
			this.Controls.Add(this.labelEmptyGraph);
			this.Controls.Add(this.gr);
			this.Controls.Add(this.labelSeries);
			this.Controls.Add(this.cbSeries);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(576, 552);
			this.Name = "GraphDlg";
			this.Text = "SDRComm Graph";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.ResumeLayout(false);

		}
		#endregion

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			// These settings are applied here at load rather than in InitializeComponent.
			gr.XAxis.MajorTickCount = 1;
			gr.XAxis.LabelFormat = Mooseworks.GI.LabelFormat.Simple;
			gr.Plots[0].PlotType = Mooseworks.GI.PlotType.Line;
			// Without a series the label tells that the graph is empty. Setting the index also
			// raises OnSeriesChange.
			if (cbSeries.Items.Count == 0)
				return;
			cbSeries.SelectedIndex = 0;

			BuildGraph();
		}

		private void BuildGraph()
		{
			// The data is swapped between SuspendLayout and ResumeLayout, and ZoomNormal drops any
			// zoom left over from the previous series.
			gr.SuspendLayout();
			gr.ZoomNormal();

			// The list holds EHeaderType values, not the designer's strings, so this cast
			// relies on the list being rebuilt.
			EHeaderType select = (EHeaderType)cbSeries.SelectedItem;

			gr.Title.Text = select.ToString();
			int size = 0, i, index = 0;

			// The first pass only counts the matching entries, so that both arrays can be given
			// their exact size.
			for(i = 0; i < logEntries.Count; ++i)
			{
				if (logEntries.Item(i).Type == select)
				{
					size++;
				}
			}

			// This is one row holding a single plot, with one column for each matching entry.
			double[, ] d = new double[1, size];
			double low = 0.0, high = 0.0;
			System.DateTime[] dates = new System.DateTime[size];

			for(i = 0; i < logEntries.Count; ++i)
			{
				if (logEntries.Item(i).Type == select)
				{
					dates[index] = logEntries.Item(i).Time;
					d[0, index] = logEntries.Item(i).Reading;
					// The first match puts its units into the title and seeds both low and high.
					if(index == 0)
					{
						gr.Title.Text = gr.Title.Text + " (" + logEntries.Item(i).Units + ")";
						low = high = d[0, index];
					}
					else
					{
						low  = Math.Min(d[0, index], low);
						high = Math.Max(d[0, index], high);
					}
					index++;
				}//if log entry type selected
			}//for all log entries

		
			gr.XDateValues = dates;
			gr.YValues = d;

			// kludge fix for when all the values on a graph are the same
			// since Graph.NET doesn't handle graphs with all values being
			// the same correctly.
			if (low == high)
			{
				// With every reading at 10, diff is max(2, 1) = 2 and the axis spans 8 to 12. With
				// every reading at 0 or -10, diff is 1, giving -1 to 1 or -11 to -9.
				double diff = Math.Max(high * 0.2, 1.0);
				gr.YLeftAxisAutoScale = false;
				gr.YLeftAxis.MinValue = (low - diff);
				gr.YLeftAxis.MaxValue = (high + diff);
			}
			else
				gr.YLeftAxisAutoScale = true;

			gr.ResumeLayout();

			// The empty label also shows when exactly one point was plotted.
			if (dates.Length <= 1)
				labelEmptyGraph.Show();
			else
				labelEmptyGraph.Hide();
		}

		private void OnSeriesChange(object sender, System.EventArgs e)
		{
			BuildGraph();
		}

		private void OnBtnZoomOut(object sender, System.EventArgs e)
		{
			gr.ZoomOut();
		}

		private void OnBtnZoomNormal(object sender, System.EventArgs e)
		{
			gr.ZoomNormal();
		}

		private void OnBtnClose(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}

// Stand-in for the third-party graph control that GraphDlg places (Mooseworks.GI.Graph),
// written from its callers. It draws the first row of YValues against XDateValues as a line,
// with a title, a date x axis and a value y axis, and zooms into a rectangle dragged with the
// left mouse button.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Mooseworks.GI
{
	public class Graph : Control
	{
		// A shown range: x in DateTime ticks, y in data units.
		private struct View
		{
			public double X0, X1, Y0, Y1;

			public View(double x0, double x1, double y0, double y1)
			{
				X0 = x0; X1 = x1; Y0 = y0; Y1 = y1;
			}
		}

		private DateTime[] xDateValues = new DateTime[0];
		private double[,] yValues = new double[0, 0];
		private Title title = new Title(true, "", null, Color.Black);
		private XAxis xAxis;
		private YAxis yLeftAxis;
		private Plot[] plots = new Plot[0];
		private Border border = new Border(BorderStyle.None, Color.Black, Color.Empty, 1);
		private Color plotBackgroundColor = Color.White;
		private bool xAxisAutoScale = true;
		private bool yLeftAxisAutoScale = true;

		// null is the full view, both as the current zoom and on the stack.
		private View? zoom;
		private Stack<View?> zoomStack = new Stack<View?>();
		private Rectangle plotArea;
		private bool dragging;
		private Point dragStart, dragEnd;

		public Graph()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			XAxis = new XAxis(0, 10, DateTime.Today, DateTime.Today.AddDays(1), 4, 4, Color.Red, Color.Black,
				Color.Black, Color.Black, null, null, 1, "", "g", LabelFormat.Auto, AxisType.Normal, true, false);
			YLeftAxis = new YAxis(0, 10, DateTime.Today, DateTime.Today.AddDays(1), 4, 4, Color.Red, Color.Black,
				Color.Black, Color.Black, null, null, 1, "", "", LabelFormat.Auto, AxisType.Normal, true, AxisPlacement.Left);
		}

		// Settings kept as plain values; nothing draws them.
		public Legend Legend { get; set; }
		public Grid MajorGrid { get; set; }
		public Grid MinorGrid { get; set; }
		public AxisScrollbar XAxisScrollbar { get; set; }
		public AxisScrollbar YLeftAxisScrollbar { get; set; }
		public AxisScrollbar YRightAxisScrollbar { get; set; }
		public YAxis YRightAxis { get; set; }
		public bool YRightAxisAutoScale { get; set; }
		public string[] XLabels { get; set; }
		public string ZoomNormalMenu { get; set; }
		public string ZoomOutMenu { get; set; }

		/// <summary>Dragging a rectangle with the left mouse button zooms into it.</summary>
		public bool AllowZoom { get; set; }

		public Border Border
		{
			get { return border; }
			set { border = value; Invalidate(); }
		}

		public Color PlotBackgroundColor
		{
			get { return plotBackgroundColor; }
			set { plotBackgroundColor = value; Invalidate(); }
		}

		public Title Title
		{
			get { return title; }
			set { title = Attach(value); }
		}

		public XAxis XAxis
		{
			get { return xAxis; }
			set { xAxis = Attach(value); }
		}

		public YAxis YLeftAxis
		{
			get { return yLeftAxis; }
			set { yLeftAxis = Attach(value); }
		}

		/// <summary>Row i of YValues is drawn with Plots[i]; only the first row is drawn.</summary>
		public Plot[] Plots
		{
			get { return plots; }
			set
			{
				plots = value ?? new Plot[0];
				foreach (Plot p in plots)
					Attach(p);
			}
		}

		/// <summary>When false the x axis spans XAxis.MinDate to XAxis.MaxDate.</summary>
		public bool XAxisAutoScale
		{
			get { return xAxisAutoScale; }
			set { xAxisAutoScale = value; Invalidate(); }
		}

		/// <summary>When false the y axis spans YLeftAxis.MinValue to YLeftAxis.MaxValue.</summary>
		public bool YLeftAxisAutoScale
		{
			get { return yLeftAxisAutoScale; }
			set { yLeftAxisAutoScale = value; Invalidate(); }
		}

		/// <summary>The x value of each point.</summary>
		public DateTime[] XDateValues
		{
			get { return xDateValues; }
			set { xDateValues = value ?? new DateTime[0]; Invalidate(); }
		}

		/// <summary>The y values, one row per series and one column per x value.</summary>
		public double[,] YValues
		{
			get { return yValues; }
			set { yValues = value ?? new double[0, 0]; Invalidate(); }
		}

		private T Attach<T>(T part) where T : GraphPart
		{
			if (part != null)
				part.Owner = this;
			Invalidate();
			return part;
		}

		/// <summary>Goes back to the view before the last zoom.</summary>
		public void ZoomOut()
		{
			if (zoomStack.Count > 0)
				zoom = zoomStack.Pop();
			Invalidate();
		}

		/// <summary>Forgets all zooms and shows everything.</summary>
		public void ZoomNormal()
		{
			zoomStack.Clear();
			zoom = null;
			Invalidate();
		}

		private int PointCount
		{
			get { return yValues.GetLength(0) == 0 ? 0 : Math.Min(xDateValues.Length, yValues.GetLength(1)); }
		}

		private View FullView()
		{
			int n = PointCount;
			View v = new View(xAxis.MinDate.Ticks, xAxis.MaxDate.Ticks, yLeftAxis.MinValue, yLeftAxis.MaxValue);
			if (n > 0 && xAxisAutoScale)
			{
				v.X0 = v.X1 = xDateValues[0].Ticks;
				for (int i = 1; i < n; i++)
				{
					v.X0 = Math.Min(v.X0, xDateValues[i].Ticks);
					v.X1 = Math.Max(v.X1, xDateValues[i].Ticks);
				}
			}
			if (n > 0 && yLeftAxisAutoScale)
			{
				v.Y0 = v.Y1 = yValues[0, 0];
				for (int i = 1; i < n; i++)
				{
					v.Y0 = Math.Min(v.Y0, yValues[0, i]);
					v.Y1 = Math.Max(v.Y1, yValues[0, i]);
				}
				// a little room above and below the line
				double pad = (v.Y1 - v.Y0) * 0.05;
				v.Y0 -= pad;
				v.Y1 += pad;
			}
			// an empty range would divide by zero
			if (v.X1 <= v.X0)
			{
				v.X0 -= TimeSpan.TicksPerMinute;
				v.X1 = v.X0 + 2 * TimeSpan.TicksPerMinute;
			}
			if (v.Y1 <= v.Y0)
			{
				v.Y0 -= 1.0;
				v.Y1 = v.Y0 + 2.0;
			}
			return v;
		}

		private View CurrentView()
		{
			return zoom.HasValue ? zoom.Value : FullView();
		}

		// The round step (1, 2 or 5 times a power of ten) nearest to range / count.
		private static double NiceStep(double range, int count)
		{
			double raw = range / Math.Max(count, 1);
			double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double f = raw / mag;
			return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * mag;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			View v = CurrentView();
			Rectangle client = ClientRectangle;
			Font titleFont = title != null && title.Font != null ? title.Font : Font;
			Font xFont = xAxis.LabelFont ?? Font;
			Font yFont = yLeftAxis.LabelFont ?? Font;

			// y labels: round values inside the shown range
			double yStep = NiceStep(v.Y1 - v.Y0, yLeftAxis.MajorTickCount + 1);
			string yFormat = "F" + Math.Max(0, (int)-Math.Floor(Math.Log10(yStep)));
			List<double> yTicks = new List<double>();
			for (double y = Math.Ceiling(v.Y0 / yStep) * yStep; y <= v.Y1 + yStep * 1e-9; y += yStep)
				yTicks.Add(y);
			float yLabelWidth = 0;
			foreach (double y in yTicks)
				yLabelWidth = Math.Max(yLabelWidth, g.MeasureString(y.ToString(yFormat), yFont).Width);

			// x labels: evenly spaced dates, MajorTickCount of them between the two ends
			int xIntervals = Math.Max(xAxis.MajorTickCount, 0) + 1;
			string dateFormat = string.IsNullOrEmpty(xAxis.DateFormat) ? "g" : xAxis.DateFormat;
			string[] xLabels = new string[xIntervals + 1];
			for (int i = 0; i <= xIntervals; i++)
				xLabels[i] = new DateTime((long)(v.X0 + (v.X1 - v.X0) * i / xIntervals)).ToString(dateFormat);
			SizeF firstX = g.MeasureString(xLabels[0], xFont);
			SizeF lastX = g.MeasureString(xLabels[xIntervals], xFont);

			// lay out the plot area around the title and labels
			int top = 12;
			bool showTitle = title != null && title.Visible && !string.IsNullOrEmpty(title.Text);
			if (showTitle)
				top += (int)g.MeasureString(title.Text, titleFont).Height + 4;
			int left = 8 + (int)Math.Max(yLabelWidth + 6, firstX.Width / 2);
			int right = 8 + (int)(lastX.Width / 2);
			int bottom = 8 + (int)firstX.Height + 6;
			plotArea = new Rectangle(client.Left + left, client.Top + top,
				Math.Max(client.Width - left - right, 1), Math.Max(client.Height - top - bottom, 1));
			Rectangle pa = plotArea;

			if (border != null && border.Style == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, client, Border3DStyle.Sunken);
			else if (border != null && border.Style == BorderStyle.FixedSingle)
				using (Pen pen = new Pen(border.LineColor, Math.Max((int)border.Width, 1)))
					g.DrawRectangle(pen, client.Left, client.Top, client.Width - 1, client.Height - 1);

			if (showTitle)
				using (Brush b = new SolidBrush(title.Color))
				{
					float w = g.MeasureString(title.Text, titleFont).Width;
					g.DrawString(title.Text, titleFont, b, client.Left + (client.Width - w) / 2, client.Top + 10);
				}

			using (Brush b = new SolidBrush(plotBackgroundColor))
				g.FillRectangle(b, pa);

			if (yLeftAxis.Visible)
				using (Pen pen = new Pen(yLeftAxis.LineColor))
				using (Brush b = new SolidBrush(yLeftAxis.LabelColor))
				{
					g.DrawLine(pen, pa.Left, pa.Top, pa.Left, pa.Bottom);
					foreach (double y in yTicks)
					{
						float py = (float)(pa.Bottom - (y - v.Y0) / (v.Y1 - v.Y0) * pa.Height);
						string s = y.ToString(yFormat);
						SizeF size = g.MeasureString(s, yFont);
						g.DrawLine(pen, pa.Left - 4, py, pa.Left, py);
						g.DrawString(s, yFont, b, pa.Left - 6 - size.Width, py - size.Height / 2);
					}
				}

			if (xAxis.Visible)
				using (Pen pen = new Pen(xAxis.LineColor))
				using (Brush b = new SolidBrush(xAxis.LabelColor))
				{
					g.DrawLine(pen, pa.Left, pa.Bottom, pa.Right, pa.Bottom);
					for (int i = 0; i <= xIntervals; i++)
					{
						float px = pa.Left + (float)pa.Width * i / xIntervals;
						SizeF size = g.MeasureString(xLabels[i], xFont);
						g.DrawLine(pen, px, pa.Bottom, px, pa.Bottom + 4);
						g.DrawString(xLabels[i], xFont, b, px - size.Width / 2, pa.Bottom + 6);
					}
				}

			int n = PointCount;
			Plot plot = plots.Length > 0 ? plots[0] : null;
			if (n >= 2 && (plot == null || plot.Visible))
			{
				PointF[] points = new PointF[n];
				for (int i = 0; i < n; i++)
					points[i] = new PointF(
						(float)(pa.Left + (xDateValues[i].Ticks - v.X0) / (v.X1 - v.X0) * pa.Width),
						(float)(pa.Bottom - (yValues[0, i] - v.Y0) / (v.Y1 - v.Y0) * pa.Height));
				GraphicsState state = g.Save();
				g.SetClip(pa);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (Pen pen = new Pen(plot != null ? plot.Color : ForeColor, plot != null ? Math.Max(plot.LineWidth, 1) : 1))
					g.DrawLines(pen, points);
				g.Restore(state);
			}

			if (dragging)
				using (Pen pen = new Pen(ForeColor))
				{
					pen.DashStyle = DashStyle.Dash;
					g.DrawRectangle(pen, DragRectangle());
				}
		}

		private Rectangle DragRectangle()
		{
			return Rectangle.FromLTRB(Math.Min(dragStart.X, dragEnd.X), Math.Min(dragStart.Y, dragEnd.Y),
				Math.Max(dragStart.X, dragEnd.X), Math.Max(dragStart.Y, dragEnd.Y));
		}

		private Point ClampToPlot(Point p)
		{
			return new Point(Math.Max(plotArea.Left, Math.Min(p.X, plotArea.Right)),
				Math.Max(plotArea.Top, Math.Min(p.Y, plotArea.Bottom)));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (AllowZoom && e.Button == MouseButtons.Left && plotArea.Contains(e.Location))
			{
				dragging = true;
				dragStart = dragEnd = e.Location;
				Invalidate();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging)
			{
				dragEnd = ClampToPlot(e.Location);
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!dragging || e.Button != MouseButtons.Left)
				return;
			dragging = false;
			dragEnd = ClampToPlot(e.Location);
			Rectangle r = DragRectangle();
			// a click or a thin sliver is not a zoom
			if (r.Width >= 4 && r.Height >= 4)
			{
				View v = CurrentView();
				Rectangle pa = plotArea;
				double dx = (v.X1 - v.X0) / pa.Width, dy = (v.Y1 - v.Y0) / pa.Height;
				zoomStack.Push(zoom);
				zoom = new View(v.X0 + (r.Left - pa.Left) * dx, v.X0 + (r.Right - pa.Left) * dx,
					v.Y0 + (pa.Bottom - r.Bottom) * dy, v.Y0 + (pa.Bottom - r.Top) * dy);
			}
			Invalidate();
		}
	}
}

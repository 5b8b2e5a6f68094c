// Stand-in for the third-party graph control that GraphDlg places (Mooseworks.GI.Graph),
// written from its callers. These are the setting objects GraphDlg hands to the graph, with
// the constructor argument lists its designer code uses. Settings that the graph does not
// draw are taken and not kept.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mooseworks.GI
{
	/// <summary>
	/// Base of the settings whose changes repaint the graph that holds them.
	/// </summary>
	public abstract class GraphPart
	{
		internal Control Owner;

		protected void Changed()
		{
			if (Owner != null)
				Owner.Invalidate();
		}
	}

	public class Border
	{
		public BorderStyle Style;
		public Color LineColor;
		public short Width;

		public Border(BorderStyle style, Color lineColor, Color backColor, short width)
		{
			Style = style;
			LineColor = lineColor;
			Width = width;
		}
	}

	public class Legend
	{
		public Legend(bool visible, Font font, Color textColor, Color backColor, LegendPlacement placement, LegendSymbol symbol)
		{
		}
	}

	public class Grid
	{
		public Grid(bool horizontal, bool vertical, Color color)
		{
		}
	}

	public class Title : GraphPart
	{
		private string text;

		public bool Visible;
		public Font Font;
		public Color Color;

		public Title(bool visible, string text, Font font, Color color)
		{
			Visible = visible;
			this.text = text;
			Font = font;
			Color = color;
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}
	}

	/// <summary>
	/// One data series' look. Row i of Graph.YValues is drawn with Plots[i].
	/// </summary>
	public class Plot : GraphPart
	{
		private PlotType plotType;

		public Color Color;
		public bool Visible;
		/// <summary>Pen width in pixels; 0 draws the thinnest line.</summary>
		public int LineWidth;

		public Plot(Color color, bool visible, PlotType plotType, string label, int lineWidth, Symbol symbol, object tag)
		{
			Color = color;
			Visible = visible;
			this.plotType = plotType;
			LineWidth = lineWidth;
		}

		public PlotType PlotType
		{
			get { return plotType; }
			set { plotType = value; Changed(); }
		}
	}

	/// <summary>
	/// What the x and y axes share: the fixed range used when auto scaling is off, the tick
	/// count, colours, the label font and the label format.
	/// </summary>
	public abstract class Axis : GraphPart
	{
		private double minValue, maxValue;
		private int majorTickCount;
		private LabelFormat labelFormat;

		public DateTime MinDate;
		public DateTime MaxDate;
		public Color LineColor;
		public Color LabelColor;
		public Font LabelFont;
		/// <summary>Format string for date labels.</summary>
		public string DateFormat;
		public bool Visible;

		protected Axis(double minValue, double maxValue, DateTime minDate, DateTime maxDate,
			int majorTickCount, int minorTickCount, Color highlightColor, Color lineColor,
			Color labelColor, Color captionColor, Font labelFont, Font captionFont, int lineWidth,
			string caption, string dateFormat, LabelFormat labelFormat, AxisType axisType, bool visible)
		{
			this.minValue = minValue;
			this.maxValue = maxValue;
			MinDate = minDate;
			MaxDate = maxDate;
			this.majorTickCount = majorTickCount;
			LineColor = lineColor;
			LabelColor = labelColor;
			LabelFont = labelFont;
			DateFormat = dateFormat;
			this.labelFormat = labelFormat;
			Visible = visible;
		}

		/// <summary>Low end of the axis when it is not auto scaled.</summary>
		public double MinValue
		{
			get { return minValue; }
			set { minValue = value; Changed(); }
		}

		/// <summary>High end of the axis when it is not auto scaled.</summary>
		public double MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; Changed(); }
		}

		/// <summary>Number of labelled ticks between the two end ticks.</summary>
		public int MajorTickCount
		{
			get { return majorTickCount; }
			set { majorTickCount = value; Changed(); }
		}

		public LabelFormat LabelFormat
		{
			get { return labelFormat; }
			set { labelFormat = value; Changed(); }
		}
	}

	/// <summary>
	/// The x axis, always drawn along the bottom.
	/// </summary>
	public class XAxis : Axis
	{
		public XAxis(double minValue, double maxValue, DateTime minDate, DateTime maxDate,
			int majorTickCount, int minorTickCount, Color highlightColor, Color lineColor,
			Color labelColor, Color captionColor, Font labelFont, Font captionFont, int lineWidth,
			string caption, string dateFormat, LabelFormat labelFormat, AxisType axisType, bool visible,
			bool atTop)
			: base(minValue, maxValue, minDate, maxDate, majorTickCount, minorTickCount, highlightColor,
				lineColor, labelColor, captionColor, labelFont, captionFont, lineWidth, caption, dateFormat,
				labelFormat, axisType, visible)
		{
		}
	}

	public class YAxis : Axis
	{
		public YAxis(double minValue, double maxValue, DateTime minDate, DateTime maxDate,
			int majorTickCount, int minorTickCount, Color highlightColor, Color lineColor,
			Color labelColor, Color captionColor, Font labelFont, Font captionFont, int lineWidth,
			string caption, string dateFormat, LabelFormat labelFormat, AxisType axisType, bool visible,
			AxisPlacement placement)
			: base(minValue, maxValue, minDate, maxDate, majorTickCount, minorTickCount, highlightColor,
				lineColor, labelColor, captionColor, labelFont, captionFont, lineWidth, caption, dateFormat,
				labelFormat, axisType, visible)
		{
		}
	}

	public class AxisScrollbar
	{
		public AxisScrollbar(ScrollMode mode, double minimum, double maximum)
		{
		}
	}
}

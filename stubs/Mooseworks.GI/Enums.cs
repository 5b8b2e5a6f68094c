// Stand-in for the third-party graph control that GraphDlg places (Mooseworks.GI.Graph),
// written from its callers. Only the enum values GraphDlg uses are defined.

namespace Mooseworks.GI
{
	public enum LegendPlacement
	{
		InsideLeftTop
	}

	public enum LegendSymbol
	{
		Line
	}

	public enum PlotType
	{
		Line
	}

	public enum Symbol
	{
		None
	}

	/// <summary>
	/// How axis labels are formatted. Both values draw dates with the axis' date format.
	/// </summary>
	public enum LabelFormat
	{
		Auto,
		Simple
	}

	public enum AxisType
	{
		Normal
	}

	public enum ScrollMode
	{
		None
	}

	public enum AxisPlacement
	{
		Left,
		Right
	}
}

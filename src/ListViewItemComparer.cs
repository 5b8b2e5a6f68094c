/*
 * Orders log list view rows by one column, ranking each row by the log entry its tag points to.
 * The chosen column decides first, and ties fall through to the other fields in a fixed order.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Garvevex.SDRComm;

namespace Garvevex.SDRCommPC
{
	/// <summary>
	/// Sorts the log list view by the selected column.
	/// </summary>
	internal class ListViewItemComparer : IComparer
	{
		/// <summary>
		/// Index of the sort column, where 0 is name, 1 reading, 2 quality and 3 time.
		/// </summary>
		private int col;
		private LogEntryCollection lec;

		public ListViewItemComparer(LogEntryCollection logEntries)
		{
			col = 0;
			lec = logEntries;
		}

		public ListViewItemComparer(int column, LogEntryCollection logEntries)
		{
			col = column;
			lec = logEntries;
		}

		public int Column 
		{
			get { return col; }
		}

		public int Compare(object x, object y)
		{
			int result = 0;
			// A blank cell in the sort column sorts before every filled one, and blank cells
			// compare equal.
			if (((ListViewItem)x).SubItems[col].Text == "" ||
				((ListViewItem)y).SubItems[col].Text == "")
				return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);

			// Each row's Tag must hold an int index into lec, or this unboxing cast throws.
			int ix = (int)((ListViewItem)x).Tag;
			int iy = (int)((ListViewItem)y).Tag;

			string xname = lec.Item(ix).Name;
			string yname = lec.Item(iy).Name;

			// An entry with no reading compares as 0.0.
			double xreading = 0.0;
			if (lec.Item(ix).HasReading())
				xreading = lec.Item(ix).Reading;

			double yreading = 0.0;
			if (lec.Item(iy).HasReading())
				yreading = lec.Item(iy).Reading;

			string xquality = lec.Item(ix).QualityShort;
			string yquality = lec.Item(iy).QualityShort;

			DateTime xtime = lec.Item(ix).Time;
			DateTime ytime = lec.Item(iy).Time;

			// Any column other than 0 to 3 leaves result at 0, so every pair of rows compares
			// equal.
			switch (col)
			{
				case 0: // Name
					result = String.Compare(xname, yname); 
					if (result == 0)
					{
						// A name tie is broken by time, then by reading.
						result = (xtime == ytime ? 0 : (xtime < ytime ? -1 : 1));
						if (result == 0)
							result = (xreading == yreading ? 0 : (xreading < yreading ? -1 : 1));
					}
					break;
				
				case 1: // Reading
					result = (xreading == yreading ? 0 : (xreading < yreading ? -1 : 1));
					if (result == 0)
					{
						result = (xtime == ytime ? 0 : (xtime < ytime ? -1 : 1));
						if (result == 0)
							result = String.Compare(xname, yname); 
					}
					break;
				
				case 2: // Quality
					result = String.Compare(xquality, yquality); 
					if (result == 0)
					{
						result = (xtime == ytime ? 0 : (xtime < ytime ? -1 : 1));
						if (result == 0)
						{
							result = String.Compare(xname, yname); 
							if (result == 0)
								result = (xreading == yreading ? 0 : (xreading < yreading ? -1 : 1));
						}
					}
					break;
				
				case 3: // Time
					result = (xtime == ytime ? 0 : (xtime < ytime ? -1 : 1));
					if (result == 0)
					{
						result = String.Compare(xname, yname); 
						if (result == 0)
							result = (xreading == yreading ? 0 : (xreading < yreading ? -1 : 1));
					}
					break;
			}
			return result;
		}
	}
}

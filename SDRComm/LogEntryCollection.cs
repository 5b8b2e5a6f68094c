/*
 * Holds the LogEntry objects a conversion keeps, in log order, and exposes a count, indexed access
 * and enumeration over the underlying list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// The entries of a converted log, in the log's order.
	/// </summary>
	public class LogEntryCollection : IEnumerable<LogEntry>
	{
		private readonly List<LogEntry> entries = new List<LogEntry>();

		public int Count
		{
			get { return entries.Count; }
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException outside 0 to Count minus one.
		/// </summary>
		public LogEntry Item(int index)
		{
			return entries[index];
		}

		public void Add(LogEntry entry)
		{
			entries.Add(entry);
		}

		/// <summary>
		/// The list's own enumerator, so adding during a foreach throws.
		/// </summary>
		public IEnumerator<LogEntry> GetEnumerator()
		{
			return entries.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return entries.GetEnumerator();
		}
	}
}

using System;
using System.IO;

namespace Garvevex.SDRComm
{
	/// <summary>
	/// Field codecs for the binary layouts of Status and Setup: each call writes the value when
	/// the writer is given and reads it when the reader is, so one list of calls is the layout.
	/// </summary>
	internal static class Layout
	{
		/// <summary>
		/// The bytes that a layout's list of calls writes.
		/// </summary>
		public static byte[] Write(Action<BinaryWriter, BinaryReader> transfer)
		{
			MemoryStream ms = new MemoryStream();
			transfer(new BinaryWriter(ms), null);
			return ms.ToArray();
		}

		/// <summary>
		/// Reads data through a layout's list of calls.
		/// </summary>
		public static void Read(Action<BinaryWriter, BinaryReader> transfer, byte[] data)
		{
			transfer(null, new BinaryReader(new MemoryStream(data)));
		}

		public static void Bool(BinaryWriter w, BinaryReader r, ref bool v)
		{
			if (w != null) w.Write(v); else v = r.ReadBoolean();
		}

		public static void Byte(BinaryWriter w, BinaryReader r, ref byte v)
		{
			if (w != null) w.Write(v); else v = r.ReadByte();
		}

		public static void Char(BinaryWriter w, BinaryReader r, ref char v)
		{
			if (w != null) w.Write((byte)v); else v = (char)r.ReadByte();
		}

		public static void Int(BinaryWriter w, BinaryReader r, ref int v)
		{
			if (w != null) w.Write(v); else v = r.ReadInt32();
		}

		public static void Float(BinaryWriter w, BinaryReader r, ref float v)
		{
			if (w != null) w.Write(v); else v = r.ReadSingle();
		}

		public static void Double(BinaryWriter w, BinaryReader r, ref double v)
		{
			if (w != null) w.Write(v); else v = r.ReadDouble();
		}

		public static void String(BinaryWriter w, BinaryReader r, ref string v)
		{
			if (w != null) w.Write(v ?? ""); else v = r.ReadString();
		}

		public static void Time(BinaryWriter w, BinaryReader r, ref DateTime v)
		{
			if (w != null) w.Write(v.Ticks); else v = new DateTime(r.ReadInt64());
		}

		public static void Span(BinaryWriter w, BinaryReader r, ref TimeSpan v)
		{
			if (w != null) w.Write(v.Ticks); else v = new TimeSpan(r.ReadInt64());
		}

		public static void Enum<T>(BinaryWriter w, BinaryReader r, ref T v) where T : struct
		{
			if (w != null) w.Write(Convert.ToUInt16(v)); else v = (T)System.Enum.ToObject(typeof(T), r.ReadUInt16());
		}
	}
}

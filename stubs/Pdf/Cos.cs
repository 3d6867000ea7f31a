// Stand-in for the object layer (Mivoza.Pdf.Core.Cos) of the renderer's document model, which is
// outside code: plain PDF objects with the members that the renderer's own files call. The
// Docnet-based document reader (Document.cs) builds none of them; they serve the interpreter's
// files, which the stand-in interpreter host does not run.
using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf.Core;

namespace Mivoza.Pdf.Core.Cos
{
	public enum PdfCosObjectType
	{
		Null,
		Boolean,
		Number,
		String,
		Name,
		Array,
		Dictionary,
		Stream
	}

	public abstract class PdfCosObject
	{
		public abstract PdfCosObjectType Type { get; }
	}

	public class PdfCosBoolean : PdfCosObject
	{
		public PdfCosBoolean(bool value) { Value = value; }

		public bool Value { get; set; }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Boolean; } }
	}

	public class PdfCosNumber : PdfCosObject
	{
		public PdfCosNumber(double value) { Value = value; }

		public double Value { get; set; }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Number; } }
	}

	public class PdfCosString : PdfCosObject
	{
		public PdfCosString(byte[] binaryValue) { BinaryValue = binaryValue; }

		public byte[] BinaryValue { get; set; }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.String; } }
	}

	/// <summary>
	/// A name; its Value keeps the leading slash, as in "/Helvetica".
	/// </summary>
	public class PdfCosName : PdfCosObject
	{
		public PdfCosName(string value) { Value = value; }

		public string Value { get; set; }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Name; } }

		public override string ToString() { return Value; }

		public override bool Equals(object obj) { return obj is PdfCosName name && name.Value == Value; }

		public override int GetHashCode() { return Value.GetHashCode(); }
	}

	public class PdfCosArray : PdfCosObject
	{
		private List<PdfCosObject> items = new List<PdfCosObject>();

		public PdfCosArray(params PdfCosObject[] items) { this.items.AddRange(items); }

		public int Length { get { return items.Count; } }

		public PdfCosObject this[int index] { get { return items[index]; } }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Array; } }

		public double GetElementAsNumber(int index)
		{
			return ((PdfCosNumber)items[index]).Value;
		}

		public bool GetElementAsBool(int index)
		{
			return ((PdfCosBoolean)items[index]).Value;
		}
	}

	public class PdfCosDictionary : PdfCosObject
	{
		private Dictionary<PdfCosName, PdfCosObject> entries = new Dictionary<PdfCosName, PdfCosObject>();

		/// <summary>
		/// A missing key gives null; setting null removes the key.
		/// </summary>
		public PdfCosObject this[PdfCosName key]
		{
			get { return entries.TryGetValue(key, out PdfCosObject value) ? value : null; }
			set
			{
				if (value == null)
				{
					entries.Remove(key);
				}
				else
				{
					entries[key] = value;
				}
			}
		}

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Dictionary; } }

		public double GetKeyValueAsNumber(PdfCosName key, double defaultValue)
		{
			return this[key] is PdfCosNumber number ? number.Value : defaultValue;
		}

		public string GetKeyValueAsString(PdfCosName key, string defaultValue)
		{
			return this[key] is PdfCosName name ? name.Value : defaultValue;
		}
	}

	/// <summary>
	/// A dictionary read from an indirect object, numbered as in the file.
	/// </summary>
	public class PdfCosDictionaryContainer : PdfCosDictionary
	{
		public long OriginalObjectNumber { get; set; }
	}

	/// <summary>
	/// A stream object: its dictionary, its data as stored and its data after the filters.
	/// </summary>
	public class PdfCosStream : PdfCosDictionary
	{
		public Stream InternalStream { get; set; }

		public PdfStream DecodedStream { get; set; }

		public override PdfCosObjectType Type { get { return PdfCosObjectType.Stream; } }
	}
}

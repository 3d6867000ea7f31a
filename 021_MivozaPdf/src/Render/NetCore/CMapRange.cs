/*
 * Holds one code range as a start code, an extent, a range type and a ushort value, plus a static
 * comparison that sorts ranges by start code.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class CMapRange
	{
		private ushort firstValue;
		private ushort secondValue;
		private CMapRangeType layout;
		private ushort fourthValue;

		/// <summary>
		/// Leaves both codes and the value at zero and the type at its default.
		/// </summary>
		internal CMapRange() { }

		internal CMapRange(ushort firstValue, ushort secondValue, CMapRangeType layout, ushort fourthValue)
		{
			this.firstValue = firstValue;
			this.secondValue = secondValue;
			this.layout = layout;
			this.fourthValue = fourthValue;
		}

		internal ushort CodeLow 
		{
			get { return this.firstValue; }
			set { this.firstValue = value; }
		}

		internal ushort Extent
		{
			get { return this.secondValue; }
			set { this.secondValue = value; }
		}

		internal ushort CodeHigh
		{
			// The upper code is CodeLow plus Extent, so CodeLow 32 with Extent 94 gives 126; a sum
			// above 65535 is cut to 16 bits by the cast.
			get { return (ushort)(this.firstValue + this.secondValue); }
		}

		internal CMapRangeType Type
		{
			get { return this.layout; }
			set { this.layout = value; }
		}

		internal ushort Value
		{
			get { return this.fourthValue; }
			set { this.fourthValue = value; }
		}

		/// <summary>
		/// Comparison that orders ranges by CodeLow ascending; ushort operands widen to
		/// int, so the subtraction cannot overflow.
		/// </summary>
		internal static int CompareByCodeLow(CMapRange left, CMapRange right)
		{
			return left.CodeLow - right.CodeLow;
		}
	}
}

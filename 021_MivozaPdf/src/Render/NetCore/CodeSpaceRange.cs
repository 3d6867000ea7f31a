/*
 * Stores a code space range as a byte count with low and high ushort bounds, each settable after
 * construction.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class CodeSpaceRange
	{
		private ushort firstValue;
		private ushort secondValue;
		private ushort thirdValue;

		/// <summary>
		/// Arguments go in the order byte count, Low, then High.
		/// </summary>
		internal CodeSpaceRange(ushort firstValue, ushort secondValue, ushort thirdValue)
		{ 
			this.firstValue = firstValue;
			this.secondValue = secondValue;
			this.thirdValue = thirdValue;
		}

		internal ushort ByteCount
		{
			get { return this.firstValue; }
			set { this.firstValue = value; }
		}

		internal ushort Low
		{
			get { return this.secondValue; }
			set { this.secondValue = value; }
		}

		internal ushort High
		{
			get { return this.thirdValue; }
			set { this.thirdValue = value; }
		}
	}
}

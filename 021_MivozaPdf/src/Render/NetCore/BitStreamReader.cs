namespace Mivoza.Pdf.Render.NetCore
{
	using System.IO;

	/// <summary>
	/// Reads unsigned values of up to 32 bits from a stream, most significant bit first, as the
	/// mesh shadings pack their vertices.
	/// </summary>
	internal class BitStreamReader
	{
		private Stream stream;

		private int current;

		private int bitsLeft;

		internal BitStreamReader(Stream stream)
		{
			this.stream = stream;
		}

		internal bool MoreData
		{
			get { return bitsLeft > 0 || stream.Position < stream.Length; }
		}

		internal int ReadBits(int count)
		{
			long value = 0;
			while (count > 0)
			{
				if (bitsLeft == 0)
				{
					current = stream.ReadByte();
					bitsLeft = 8;
					if (current < 0)
					{
						current = 0;
					}
				}
				int take = count < bitsLeft ? count : bitsLeft;
				value = (value << take) | (uint)((current >> (bitsLeft - take)) & ((1 << take) - 1));
				bitsLeft -= take;
				count -= take;
			}
			return (int)value;
		}
	}
}

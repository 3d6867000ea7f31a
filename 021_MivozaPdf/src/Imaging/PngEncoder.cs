using System.IO;
using System.IO.Compression;
using Mivoza.Pdf.Core;

namespace Mivoza.Pdf.Imaging.Png
{
	/// <summary>
	/// Writes rows read from the input as a PNG image. The channels come from the input length:
	/// at 8 bits, 1 byte per pixel is gray, 2 gray and alpha, 3 RGB and 4 RGBA; at 1 bit the rows
	/// are packed gray, a set bit white.
	/// </summary>
	public class PngEncoder
	{
		private static readonly uint[] crcTable = CreateCrcTable();

		private int width;

		private int height;

		private PdfStream input;

		public PngEncoder(int width, int height, PdfStream input)
		{
			this.width = width;
			this.height = height;
			this.input = input;
			BitsPerComponent = 8;
		}

		public int BitsPerComponent { get; set; }

		public void Encode(Stream output)
		{
			int rowBytes = (int)(input.Length / height);
			int channels = BitsPerComponent == 8 ? rowBytes / width : 1;
			byte colorType = new byte[] { 0, 0, 4, 2, 6 }[channels];
			output.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			WriteInt(header, 0, width);
			WriteInt(header, 4, height);
			header[8] = (byte)BitsPerComponent;
			header[9] = colorType;
			WriteChunk(output, "IHDR", header);
			MemoryStream data = new MemoryStream();
			using (ZLibStream zlib = new ZLibStream(data, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[rowBytes + 1];
				for (int y = 0; y < height; y++)
				{
					// Filter type 0 (none) leads every row.
					input.ReadExactly(row, 1, rowBytes);
					zlib.Write(row, 0, row.Length);
				}
			}
			WriteChunk(output, "IDAT", data.ToArray());
			WriteChunk(output, "IEND", new byte[0]);
		}

		private static void WriteChunk(Stream output, string type, byte[] data)
		{
			byte[] chunk = new byte[data.Length + 12];
			WriteInt(chunk, 0, data.Length);
			for (int i = 0; i < 4; i++)
			{
				chunk[4 + i] = (byte)type[i];
			}
			data.CopyTo(chunk, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++)
			{
				crc = crcTable[(crc ^ chunk[i]) & 0xFF] ^ (crc >> 8);
			}
			WriteInt(chunk, data.Length + 8, (int)~crc);
			output.Write(chunk, 0, chunk.Length);
		}

		private static void WriteInt(byte[] buffer, int offset, int value)
		{
			buffer[offset] = (byte)(value >> 24);
			buffer[offset + 1] = (byte)(value >> 16);
			buffer[offset + 2] = (byte)(value >> 8);
			buffer[offset + 3] = (byte)value;
		}

		private static uint[] CreateCrcTable()
		{
			uint[] table = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				}
				table[n] = c;
			}
			return table;
		}
	}
}

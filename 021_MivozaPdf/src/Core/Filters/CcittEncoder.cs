using System.IO;
using BitMiracle.LibTiff.Classic;

namespace Mivoza.Pdf.Core.Filters
{
	/// <summary>
	/// CCITT Group 4 encoding of packed 1-bit rows. LibTiff.NET encodes them into a one-strip TIFF
	/// in memory, and the strip is taken out as the result.
	/// </summary>
	public class CcittEncoder
	{
		private int width;

		private int height;

		private PdfStream input;

		private bool blackIsZero;

		/// <param name="blackIsZero">True when a 0 bit is black, as the black-and-white surface
		/// stores it.</param>
		public CcittEncoder(int width, int height, PdfStream input, bool blackIsZero)
		{
			this.width = width;
			this.height = height;
			this.input = input;
			this.blackIsZero = blackIsZero;
		}

		public PdfStream Encode()
		{
			MemoryStream memory = new MemoryStream();
			using (Tiff tiff = Tiff.ClientOpen("ccitt", "w", memory, new TiffStream()))
			{
				tiff.SetField(TiffTag.IMAGEWIDTH, width);
				tiff.SetField(TiffTag.IMAGELENGTH, height);
				tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
				tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
				tiff.SetField(TiffTag.PHOTOMETRIC, blackIsZero ? Photometric.MINISBLACK : Photometric.MINISWHITE);
				tiff.SetField(TiffTag.ROWSPERSTRIP, height);
				tiff.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
				byte[] row = new byte[(width + 7) / 8];
				for (int y = 0; y < height; y++)
				{
					input.ReadExactly(row, 0, row.Length);
					tiff.WriteScanline(row, y);
				}
			}
			using (Tiff tiff = Tiff.ClientOpen("ccitt", "r", new MemoryStream(memory.ToArray()), new TiffStream()))
			{
				byte[] data = new byte[tiff.RawStripSize(0)];
				tiff.ReadRawStrip(0, data, 0, data.Length);
				return new PdfStream(data);
			}
		}
	}
}

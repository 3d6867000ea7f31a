using System.IO;
using BitMiracle.LibTiff.Classic;
using Mivoza.Pdf.Core;

namespace Mivoza.Pdf.Imaging.Tiff
{
	/// <summary>
	/// Writes one TIFF page per EncodeFrame call through LibTiff.NET. Flag 0x02 starts the file
	/// and 0x01 ends it, so a multipage file takes the first flag on its first page and the second
	/// on its last. Compression is the TIFF code (1 none, 5 LZW, 8 Deflate); 0 means the input is
	/// already CCITT Group 4 data from CcittEncoder.
	/// </summary>
	public class TiffEncoder
	{
		private BitMiracle.LibTiff.Classic.Tiff tiff;

		public TiffEncoder(int width, int height, PdfStream input)
		{
			Width = width;
			Height = height;
			Input = input;
			PhotometricInterpretation = 2;
			BitsPerComponent = 8;
			DpiX = DpiY = 96;
		}

		public PdfStream Input { get; set; }

		public int Width { get; set; }

		public int Height { get; set; }

		public int DpiX { get; set; }

		public int DpiY { get; set; }

		/// <summary>
		/// TIFF photometric value: 2 RGB, 1 black is zero.
		/// </summary>
		public short PhotometricInterpretation { get; set; }

		public bool IncludeAlphaChannel { get; set; }

		public int BitsPerComponent { get; set; }

		public void EncodeFrame(Stream output, int flags, int compression)
		{
			if ((flags & 0x02) != 0)
			{
				tiff = BitMiracle.LibTiff.Classic.Tiff.ClientOpen("page", "w", output, new CallerStream());
			}
			int samples = (PhotometricInterpretation == 2 ? 3 : 1) + (IncludeAlphaChannel ? 1 : 0);
			tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
			tiff.SetField(TiffTag.IMAGEWIDTH, Width);
			tiff.SetField(TiffTag.IMAGELENGTH, Height);
			tiff.SetField(TiffTag.BITSPERSAMPLE, BitsPerComponent);
			tiff.SetField(TiffTag.SAMPLESPERPIXEL, samples);
			tiff.SetField(TiffTag.PHOTOMETRIC, (Photometric)PhotometricInterpretation);
			tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
			tiff.SetField(TiffTag.ROWSPERSTRIP, Height);
			tiff.SetField(TiffTag.XRESOLUTION, (float)DpiX);
			tiff.SetField(TiffTag.YRESOLUTION, (float)DpiY);
			tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
			if (IncludeAlphaChannel)
			{
				tiff.SetField(TiffTag.EXTRASAMPLES, 1, new short[] { (short)ExtraSample.UNASSALPHA });
			}
			if (compression == 0)
			{
				tiff.SetField(TiffTag.COMPRESSION, Compression.CCITTFAX4);
				byte[] data = Input.ToArray();
				tiff.WriteRawStrip(0, data, data.Length);
			}
			else
			{
				tiff.SetField(TiffTag.COMPRESSION, (Compression)compression);
				byte[] row = new byte[(Width * samples * BitsPerComponent + 7) / 8];
				for (int y = 0; y < Height; y++)
				{
					Input.ReadExactly(row, 0, row.Length);
					tiff.WriteScanline(row, y);
				}
			}
			tiff.WriteDirectory();
			if ((flags & 0x01) != 0)
			{
				tiff.Close();
				tiff = null;
			}
		}

		/// <summary>
		/// Leaves the caller's stream open when the TIFF is closed.
		/// </summary>
		private class CallerStream : TiffStream
		{
			public override void Close(object clientData)
			{
			}
		}
	}
}

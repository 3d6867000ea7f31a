// Stand-in for the decoded images (Mivoza.Pdf.Content) of the renderer's document model, which
// is outside code: the decoded samples and the image dictionary values that the renderer's
// pixel providers read.
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Content
{
	public class PdfVisualImage
	{
		public PdfVisualImage()
		{
		}

		public PdfVisualImage(PdfVisualImage source)
		{
			Width = source.Width;
			Height = source.Height;
			BitsPerComponent = source.BitsPerComponent;
			ColorSpace = source.ColorSpace;
			ImageStream = new PdfStream(source.ImageStream.ToArray());
			Palette = source.Palette;
			ChromaKeyMask = source.ChromaKeyMask;
			IsImageMask = source.IsImageMask;
			Interpolate = source.Interpolate;
			Mask = source.Mask;
		}

		public int Width { get; set; }

		public int Height { get; set; }

		public int BitsPerComponent { get; set; }

		public PdfColorSpace ColorSpace { get; set; }

		/// <summary>
		/// The samples after decoding, rows padded to whole bytes.
		/// </summary>
		public PdfStream ImageStream { get; set; }

		/// <summary>
		/// Indexed images: four bytes per entry.
		/// </summary>
		public byte[] Palette { get; set; }

		/// <summary>
		/// Colour key ranges from /Mask, a minimum and maximum per component.
		/// </summary>
		public int[] ChromaKeyMask { get; set; }

		public bool IsImageMask { get; set; }

		public bool Interpolate { get; set; }

		public PdfVisualImage Mask { get; set; }
	}
}

namespace Mivoza.Pdf.Core
{
	/// <summary>
	/// Decoded image samples kept as strips, one byte array each.
	/// </summary>
	public class PdfImageStream : PdfStream
	{
		public byte[][] Strips { get; set; }
	}
}

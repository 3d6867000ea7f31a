/*
 * Base for readers that copy pixels from a PdfVisualImage's stream into a caller's byte buffer.
 * Create picks a subclass from the color space type and treats a missing color space as
 * DeviceGray. It unwraps an ICC space to its alternate and, when that alternate is ICC too, to
 * gray, RGB or CMYK by component count. It then sets isMask on the result, so subclasses need not
 * take the flag themselves. ReadPixelAt turns a flat pixel index into x and y before it calls
 * ReadPixel.
 */
using System;
using System.ComponentModel;
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.NetCore;

namespace Mivoza.Pdf.Rendering.Core.PixelProviders
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class PixelProvider
	{
		protected bool isMask;

		protected PdfVisualImage image;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfVisualImage Image
		{
			get
			{
				return image;
			}
			set
			{
				image = value;
			}
		}

		internal bool IsMask => isMask;

		protected PixelProvider(PdfVisualImage image)
		{
			this.image = image;
			isMask = false;
		}

		internal abstract void ReadPixel(int x, int y, byte[] pixel, int index);

		internal abstract void ReadPixels(int x, int y, int count, byte[] pixels, int index);

		internal void ReadPixelAt(int i, byte[] pixels, int offset)
		{
			// The index is row-major: width 10 and i = 23 give x = 3 and y = 2.
			int x = i % image.Width;
			int y = i / image.Width;
			ReadPixel(x, y, pixels, offset);
		}

		internal static PixelProvider Create(PdfVisualImage image, bool isMask)
		{
			PixelProvider result = null;
			PdfColorSpaceType pdfColorSpaceType = PdfColorSpaceType.DeviceGray;
			if (image.ColorSpace != null)
			{
				pdfColorSpaceType = image.ColorSpace.Type;
				if (pdfColorSpaceType == PdfColorSpaceType.ICC)
				{
					switch (pdfColorSpaceType = (image.ColorSpace as PdfIccColorSpace).AlternateColorSpace.Type)
					{
					case PdfColorSpaceType.ICC:
						// An ICC alternate with 1, 3 or 4 components becomes gray, RGB or CMYK.
						// Any other count stays ICC and reaches the default case, which throws.
						switch ((image.ColorSpace as PdfIccColorSpace).ColorComponents)
						{
						case 1:
							pdfColorSpaceType = PdfColorSpaceType.DeviceGray;
							break;
						case 3:
							pdfColorSpaceType = PdfColorSpaceType.DeviceRGB;
							break;
						case 4:
							pdfColorSpaceType = PdfColorSpaceType.DeviceCMYK;
							break;
						}
						break;
					}
				}
			}
			switch (pdfColorSpaceType)
			{
			case PdfColorSpaceType.DeviceRGB:
			case PdfColorSpaceType.CalRGB:
				result = new RgbPixelProvider(image);
				break;
			case PdfColorSpaceType.DeviceCMYK:
				result = new CmykPixelProvider(image);
				break;
			case PdfColorSpaceType.DeviceGray:
			case PdfColorSpaceType.CalGray:
				result = new GrayPixelProvider(image, isMask);
				break;
			case PdfColorSpaceType.Indexed:
				result = new IndexedPixelProvider(image);
				break;
			case PdfColorSpaceType.Separation:
				result = new SeparationPixelProvider(image);
				break;
			case PdfColorSpaceType.DeviceN:
				result = new MultiComponentPixelProvider(image);
				break;
			default:
				throw new NotImplementedException("PixelProvider: ColorSpace not supported");
			}
			result.isMask = isMask;
			return result;
		}
	}
}

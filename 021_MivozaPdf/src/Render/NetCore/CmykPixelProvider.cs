/*
 * Copies four-byte CMYK pixels from the image stream into a caller's buffer and adds an opaque 255
 * alpha byte, so each output pixel takes five bytes.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class CmykPixelProvider : PixelProvider
	{
		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			int num = (y * image.Width + x) * 4;
			image.ImageStream.Position = num;
			image.ImageStream.Read(pixel, index, 4);
			pixel[index + 4] = byte.MaxValue;
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			int num = 0;
			int num2 = 0;
			while (count-- > 0)
			{
				// The offset assumes one byte per component and no row padding; x = 2 and y = 1 on
				// a 10-wide image give (10 + 2) * 4 = 48.
				num = (y * image.Width + x) * 4;
				image.ImageStream.Position = num;
				image.ImageStream.Read(pixels, index + 5 * num2, 4);
				pixels[index + 5 * num2 + 4] = byte.MaxValue;
				num2++;
				x++;
			}
		}

		internal CmykPixelProvider(PdfVisualImage image)
			: base(image)
		{
		}
	}
}

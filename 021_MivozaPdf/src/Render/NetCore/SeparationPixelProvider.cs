/*
 * Reads single-component samples. ReadPixel takes one byte at y * Width + x, scales it to 0..1 and
 * has the color space convert it to RGB with opaque alpha. ReadPixels returns raw gray-and-255
 * pairs instead: it unpacks 1-bit samples to 0 or 255, copies 8-bit samples as they are, and
 * writes nothing for other depths.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class SeparationPixelProvider : PixelProvider
	{
		private double[] components;

		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			int num = y * image.Width + x;
			image.ImageStream.Position = num;
			byte b = (byte)image.ImageStream.ReadByte();
			components[0] = (double)(int)b / 255.0;
			image.ColorSpace.ConvertToRgb(components, 0, pixel, index);
			pixel[index + 3] = byte.MaxValue;
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			byte[] array = null;
			switch (image.BitsPerComponent)
			{
			case 1:
			{
				array = new byte[(x % 8 + count + 7) / 8];
				// A 1-bit row is padded to whole bytes: width 10 gives (10 + 7) / 8 = 2 bytes per
				// row.
				int num2 = (image.Width + 7) / 8;
				image.ImageStream.Position = y * num2 + x / 8;
				image.ImageStream.Read(array, 0, array.Length);
				for (int j = 0; j < count; j++)
				{
					// Bits are read from the byte at x / 8, and the bit offset adds x % 8 to j, so the
					// run may start part way through a byte.
					pixels[index] = (byte)((array[(x % 8 + j) / 8] >> 7 - (x % 8 + j) % 8 & 1) * 255);
					pixels[index + 1] = byte.MaxValue;
					index += 2;
				}
				break;
			}
			case 8:
			{
				array = new byte[count];
				image.ImageStream.Position = y * image.Width + x;
				image.ImageStream.Read(array, 0, array.Length);
				for (int i = 0; i < count; i++)
				{
					pixels[index] = array[i];
					pixels[index + 1] = byte.MaxValue;
					index += 2;
				}
				break;
			}
			}
		}

		internal SeparationPixelProvider(PdfVisualImage image)
			: base(image)
		{
			components = new double[1];
		}
	}
}

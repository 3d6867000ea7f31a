/*
 * Reads pixels stored as componentCount bytes each, with no row padding. ReadPixel scales each
 * component to 0..1 in a shared scratch array, has the image's color space convert it to RGB and
 * adds an opaque alpha byte. ReadPixels instead copies the raw component bytes and follows each
 * pixel with a 255 byte.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class MultiComponentPixelProvider : PixelProvider
	{
		/// <summary>
		/// A scratch buffer that every ReadPixel call reuses instead of allocating a new one.
		/// </summary>
		private double[] components;

		private int componentCount;

		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			byte[] array = new byte[componentCount];
			int num = (y * image.Width + x) * componentCount;
			image.ImageStream.Position = num;
			image.ImageStream.Read(array, 0, array.Length);
			for (int i = 0; i < array.Length; i++)
			{
				components[i] = (double)(int)array[i] / 255.0;
			}
			image.ColorSpace.ConvertToRgb(components, 0, pixel, index);
			pixel[index + 3] = byte.MaxValue;
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			byte[] array = new byte[count * componentCount];
			image.ImageStream.Position = (y * image.Width + x) * componentCount;
			image.ImageStream.Read(array, 0, array.Length);
			int i = 0;
			for (int j = 0; j < count; j++)
			{
				for (i = 0; i < componentCount; i++)
				{
					pixels[index + j * (componentCount + 1) + i] = array[j * componentCount + i];
				}
				// After the inner loop, i equals componentCount, so this writes the alpha slot;
				// with two components, pixel j takes bytes 3j to 3j + 2.
				pixels[index + j * (componentCount + 1) + i] = byte.MaxValue;
			}
		}

		internal MultiComponentPixelProvider(PdfVisualImage image)
			: base(image)
		{
			componentCount = image.ColorSpace.ColorComponentCount;
			components = new double[componentCount];
		}
	}
}

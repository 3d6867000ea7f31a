/*
 * Unpacks palette indices of 1, 2, 4 or 8 bits from the image stream without looking them up in a
 * palette, and writes each index followed by an alpha byte. The constructor sets a byte-padded row
 * stride. ReadPixels seeks to the byte that holds x and reads only the bytes the run spans. Alpha
 * is 0 when the index lies between the first two chroma key entries, inclusive, and 255 otherwise.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class IndexedPixelProvider : PixelProvider
	{
		private int stride;

		private int streamPosition;

		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			ReadPixels(x, y, 1, pixel, index);
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			int[] array = image.ChromaKeyMask;
			if (array == null)
			{
				// The range -1..-1 can hold no byte value, so without a mask every pixel stays
				// opaque.
				array = new int[2] { -1, -1 };
			}
			if (image.BitsPerComponent == 1)
			{
				// Counts bits from the start of the first byte: x = 5 and count = 4 cover bits
				// 5..8, so (5 + 4 + 7) / 8 = 2 bytes.
				int num = (x % 8 + count + 7) / 8;
				byte[] array2 = new byte[num];
				streamPosition = y * stride + x / 8;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array2, 0, num);
				for (int i = 0; i < count; i++)
				{
					// The bit offset comes from i plus x, so the run starts at its own bit within
					// the first byte.
					pixels[index + 2 * i] = (byte)(array2[(i + x % 8) / 8] >> 7 - (i + x) % 8 & 1);
					pixels[index + 2 * i + 1] = (byte)((pixels[index + 2 * i] >= array[0] && pixels[index + 2 * i] <= array[1]) ? 0 : 255);
				}
			}
			else if (image.BitsPerComponent == 2)
			{
				int num2 = (x % 4 + count + 3) / 4;
				byte[] array3 = new byte[num2];
				streamPosition = y * stride + x / 4;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array3, 0, num2);
				for (int j = 0; j < count; j++)
				{
					// The same scheme for 2-bit indices: the shift 2 * (3 - (j + x) % 4) picks the
					// pair, most significant first, without scaling.
					pixels[index + 2 * j] = (byte)(array3[(j + x % 4) / 4] >> 2 * (3 - (j + x) % 4) & 3);
					pixels[index + 2 * j + 1] = (byte)((pixels[index + 2 * j] >= array[0] && pixels[index + 2 * j] <= array[1]) ? 0 : 255);
				}
			}
			else if (image.BitsPerComponent == 4)
			{
				int num3 = (x % 2 + count + 1) / 2;
				byte[] array4 = new byte[num3];
				streamPosition = y * stride + x / 2;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array4, 0, num3);
				for (int k = 0; k < count; k++)
				{
					// Even pixel positions take the high nibble and odd positions the low one; the
					// raw value 0..15 is kept as the index.
					pixels[index + 2 * k] = (byte)((array4[(k + x % 2) / 2] >> 4 * (1 - (k + x) % 2)) & 0xF);
					pixels[index + 2 * k + 1] = (byte)((pixels[index + 2 * k] >= array[0] && pixels[index + 2 * k] <= array[1]) ? 0 : 255);
				}
			}
			else if (image.BitsPerComponent == 8)
			{
				int num4 = count;
				byte[] array5 = new byte[num4];
				streamPosition = y * stride + x;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array5, 0, num4);
				for (int l = 0; l < count; l++)
				{
					pixels[index + 2 * l] = array5[l];
					pixels[index + 2 * l + 1] = (byte)((pixels[index + 2 * l] >= array[0] && pixels[index + 2 * l] <= array[1]) ? 0 : 255);
				}
			}
		}

		internal IndexedPixelProvider(PdfVisualImage image)
			: base(image)
		{
			// Depths other than 1, 2, 4 and 8 leave stride at 0, and ReadPixels has no branch for
			// them, so it writes nothing.
			switch (image.BitsPerComponent)
			{
			case 1:
				stride = (image.Width + 7) / 8;
				break;
			case 2:
				stride = (image.Width + 3) / 4;
				break;
			case 4:
				stride = (image.Width + 1) / 2;
				break;
			case 8:
				stride = image.Width;
				break;
			}
		}
	}
}

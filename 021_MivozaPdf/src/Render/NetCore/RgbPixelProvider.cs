/*
 * Reads a run of RGB pixels into a scratch array of three bytes per pixel, then writes RGBA. A
 * 16-bit sample keeps its high byte, an 8-bit one is copied as is, and a 4-bit one is unpacked
 * from nibbles and scaled to 0..255. Any other depth leaves the scratch zeroed, which gives black.
 * Alpha is 0 only when all three channels fall inside the ranges of a six-entry chroma key mask.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class RgbPixelProvider : PixelProvider
	{
		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			ReadPixels(x, y, 1, pixel, index);
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			byte[] array = new byte[3 * count];
			if (image.BitsPerComponent == 16)
			{
				byte[] array2 = new byte[6 * count];
				int num = (y * image.Width + x) * 6;
				image.ImageStream.Position = num;
				image.ImageStream.Read(array2, 0, 6 * count);
				for (int i = 0; i < array.Length; i++)
				{
					array[i] = (byte)((array2[2 * i] * 256 + array2[2 * i + 1]) / 256);
				}
			}
			else if (image.BitsPerComponent == 8)
			{
				int num2 = (y * image.Width + x) * 3;
				image.ImageStream.Position = num2;
				image.ImageStream.Read(array, 0, 3 * count);
			}
			else if (image.BitsPerComponent == 4)
			{
				// 4-bit rows are padded to a whole byte: width 5 gives (5 * 3 * 4 + 7) / 8 = 8
				// bytes, and pixel x starts at byte x * 3 / 2.
				int num3 = (image.Width * 3 * image.BitsPerComponent + 7) / 8;
				int num4 = x * 3 / 2;
				image.ImageStream.Position = y * num3 + num4;
				bool flag = true;
				int num5 = 4;
				int num6 = 0;
				int num7 = 0;
				// An odd x starts in the low nibble of its byte: x = 1 starts at byte 1, whose
				// high nibble belongs to pixel 0. The index begins at -1 so that nibble is read
				// and then dropped.
				if (x % 2 == 1)
				{
					num7 = -1;
				}
				while (num7 < array.Length)
				{
					// A new byte is read on every second step; its high nibble (shift 4) is used
					// first, then its low nibble (shift 0).
					if (flag)
					{
						num6 = image.ImageStream.ReadByte();
						num5 = 4;
					}
					if (num7 >= 0)
					{
						// Scales a nibble with 255 * n / 15; for example, 8 gives 136.
						array[num7] = (byte)(255 * ((num6 >> num5) & 0xF) / 15);
					}
					flag = !flag;
					num5 = 0;
					num7++;
				}
			}
			byte b = byte.MaxValue;
			int[] chromaKeyMask = image.ChromaKeyMask;
			for (int j = 0; j < count; j++)
			{
				b = byte.MaxValue;
				// The mask needs at least six entries, so a null or shorter mask keeps every pixel
				// opaque.
				if (chromaKeyMask != null && chromaKeyMask.Length >= 6 && array[3 * j] >= chromaKeyMask[0] && array[3 * j] <= chromaKeyMask[1] && array[3 * j + 1] >= chromaKeyMask[2] && array[3 * j + 1] <= chromaKeyMask[3] && array[3 * j + 2] >= chromaKeyMask[4] && array[3 * j + 2] <= chromaKeyMask[5])
				{
					b = 0;
				}
				pixels[index + 4 * j] = array[3 * j];
				pixels[index + 4 * j + 1] = array[3 * j + 1];
				pixels[index + 4 * j + 2] = array[3 * j + 2];
				pixels[index + 4 * j + 3] = b;
			}
		}

		internal RgbPixelProvider(PdfVisualImage image)
			: base(image)
		{
		}
	}
}

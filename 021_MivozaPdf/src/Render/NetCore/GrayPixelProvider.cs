/*
 * Unpacks gray samples of 1, 2, 4, 8 or 16 bits from the image stream and scales each one to a
 * byte. The constructor sets the row stride in bytes from the bit depth. ReadPixels seeks to the
 * row and to the byte that holds x, then reads only the bytes the run needs. It writes
 * gray-and-255-alpha pairs, or one byte per pixel when isMask is set. ReadPixel is a one-pixel
 * ReadPixels call, and any other bit depth leaves the output untouched.
 */
using Mivoza.Pdf.Content;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class GrayPixelProvider : PixelProvider
	{
		/// <summary>
		/// Bytes per row, rounded up so that each row starts on a byte boundary; at 1 bit, a width
		/// of 10 gives (10 + 7) / 8 = 2.
		/// </summary>
		private int stride;

		private int streamPosition;

		internal override void ReadPixel(int x, int y, byte[] pixel, int index)
		{
			ReadPixels(x, y, 1, pixel, index);
		}

		internal override void ReadPixels(int x, int y, int count, byte[] pixels, int index)
		{
			if (image.BitsPerComponent == 1)
			{
				// One byte more than the run alone would fill, so a run that starts at any bit of
				// its first byte still gets its last bits read.
				int num = (count + 7) / 8 + 1;
				byte[] array = new byte[num];
				streamPosition = y * stride + x / 8;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array, 0, num);
				if (!isMask)
				{
					int num2 = 0;
					for (int i = 0; i < count; i++)
					{
						// Samples are stored most significant bit first, so bit 7 - x % 8 of the
						// current byte is this pixel. Multiplying by 255 maps 0 and 1 to black and
						// white. The byte index moves on each time x reaches a multiple of 8.
						pixels[index + 2 * i] = (byte)((array[num2] >> 7 - x % 8 & 1) * 255);
						pixels[index + 2 * i + 1] = byte.MaxValue;
						x++;
						if (x % 8 == 0 && x != 0)
						{
							num2++;
						}
					}
				}
				else
				{
					// Mask output packs one byte per pixel with no alpha byte, unlike the pairs
					// above.
					int num3 = 0;
					for (int j = 0; j < count; j++)
					{
						pixels[index + j] = (byte)((array[num3] >> 7 - x % 8 & 1) * 255);
						x++;
						if (x % 8 == 0 && x != 0)
						{
							num3++;
						}
					}
				}
			}
			else if (image.BitsPerComponent == 2)
			{
				// Counts from the start of the first byte, because a run can straddle bytes: x = 3
				// and count = 2 give (2 + 3 + 3) / 4 = 2 bytes.
				int num4 = (count + x % 4 + 3) / 4;
				byte[] array2 = new byte[num4];
				streamPosition = y * stride + x / 4;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array2, 0, num4);
				if (!isMask)
				{
					for (int k = 0; k < count; k++)
					{
						// The shift 2 * (3 - (k + x) % 4) picks the bit pair, most significant
						// first, and multiplying by 85 spreads 0..3 over 0..255.
						pixels[index + 2 * k] = (byte)((array2[(k + x % 4) / 4] >> 2 * (3 - (k + x) % 4) & 3) * 85);
						pixels[index + 2 * k + 1] = byte.MaxValue;
					}
				}
				else
				{
					for (int l = 0; l < count; l++)
					{
						pixels[index + l] = (byte)((array2[(l + x % 4) / 4] >> 2 * (3 - (l + x) % 4) & 3) * 85);
					}
				}
			}
			else if (image.BitsPerComponent == 4)
			{
				int num5 = (count + x % 2 + 1) / 2;
				byte[] array3 = new byte[num5];
				streamPosition = y * stride + x / 2;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array3, 0, num5);
				if (!isMask)
				{
					for (int m = 0; m < count; m++)
					{
						// The even position takes the high nibble; the next line copies it into
						// both halves, so 0xA becomes 0xAA, which scales 0..15 to 0..255.
						pixels[index + 2 * m] = (byte)((array3[(m + x % 2) / 2] >> 4 * (1 - (m + x) % 2)) & 0xF);
						pixels[index + 2 * m] = (byte)((pixels[index + 2 * m] << 4) + pixels[index + 2 * m]);
						pixels[index + 2 * m + 1] = byte.MaxValue;
					}
				}
				else
				{
					for (int n = 0; n < count; n++)
					{
						pixels[index + n] = (byte)((array3[(n + x % 2) / 2] >> 4 * (1 - (n + x) % 2)) & 0xF);
						pixels[index + n] = (byte)((pixels[index + n] << 4) + pixels[index + n]);
					}
				}
			}
			else if (image.BitsPerComponent == 8)
			{
				int num6 = count;
				byte[] array4 = new byte[num6];
				streamPosition = y * stride + x;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array4, 0, num6);
				if (!isMask)
				{
					for (int num7 = 0; num7 < count; num7++)
					{
						pixels[index + 2 * num7] = array4[num7];
						pixels[index + 2 * num7 + 1] = byte.MaxValue;
					}
				}
				else
				{
					for (int num8 = 0; num8 < count; num8++)
					{
						pixels[index + num8] = array4[num8];
					}
				}
			}
			else
			{
				if (image.BitsPerComponent != 16)
				{
					return;
				}
				int num9 = 2 * count;
				byte[] array5 = new byte[num9];
				streamPosition = y * stride + x * 2;
				image.ImageStream.Position = streamPosition;
				image.ImageStream.Read(array5, 0, num9);
				if (!isMask)
				{
					for (int num10 = 0; num10 < count; num10++)
					{
						// Builds a big-endian 16-bit value and divides it by 256, which keeps only
						// the high byte.
						pixels[index + 2 * num10] = (byte)((array5[2 * num10] * 256 + array5[2 * num10 + 1]) / 256);
						pixels[index + 2 * num10 + 1] = byte.MaxValue;
					}
				}
				else
				{
					for (int num11 = 0; num11 < count; num11++)
					{
						pixels[index + num11] = (byte)((array5[2 * num11] * 256 + array5[2 * num11 + 1]) / 256);
					}
				}
			}
		}

		internal GrayPixelProvider(PdfVisualImage image, bool isMask)
			: base(image)
		{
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
			case 16:
				stride = 2 * image.Width;
				break;
			}
			// Set after the base constructor has cleared the flag; Create sets it again on the
			// result.
			this.isMask = isMask;
		}
	}
}

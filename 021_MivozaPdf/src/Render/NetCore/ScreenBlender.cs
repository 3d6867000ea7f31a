/*
 * Composites a source pixel span onto a backdrop span in place using screen, for packed ARGB ints
 * and RGBA byte quads. Each pixel's mask byte gates and scales the whole source, and both colors
 * are premultiplied by their alpha. Each channel then becomes Cs + Cb - Cs * Cb / 255, and the
 * alphas are merged with the same expression. The overloads differ in pixel layout, and the byte
 * overload writes its results straight into the array.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class ScreenBlender : Blender
	{

		/// <summary>
		/// Offsets and count are in pixels; a zero mask byte or a zero masked alpha leaves the
		/// backdrop pixel untouched.
		/// </summary>
		internal override void Blend(int[] backdrop, int backdropOffset, int count, int[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue, multRed, multGreen, multBlue;

			for (int nIndex = 0; nIndex < count; nIndex++)
			{
				// check the component mask:
				if (mask[maskOffset + nIndex] != 0)
				{
					// do the transfer:
					alpha = (byte)((source[sourceOffset + nIndex] >> 24) & 0xff);
					red = (byte)((source[sourceOffset + nIndex] >> 16) & 0xff);
					green = (byte)((source[sourceOffset + nIndex] >> 8) & 0xff);
					blue = (byte)((source[sourceOffset + nIndex]) & 0xff);

					// Colors and alpha all take the mask, so multRed below carries it twice. For
					// example, red 200, alpha 255 and mask 128 give red 100 and alpha 128, and
					// then multRed = (12800 + 255) >> 8 = 50.
					if (mask[maskOffset + nIndex] < 0xff)
					{
						// multiply the source values by the current opacity:
						red = (byte)(((red * mask[maskOffset + nIndex]) + 0xff) >> 8);
						green = (byte)(((green * mask[maskOffset + nIndex]) + 0xff) >> 8);
						blue = (byte)(((blue * mask[maskOffset + nIndex]) + 0xff) >> 8);
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						// do the backdrop composition:
						backdropRed = (byte)((backdrop[backdropOffset + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((backdrop[backdropOffset + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((backdrop[backdropOffset + nIndex]) & 0xff);
						backdropAlpha = (byte)((backdrop[backdropOffset + nIndex] >> 24) & 0xff);

						// The backdrop is premultiplied the same way. No uncovered-area terms
						// follow, so the result depends only on the two premultiplied colors. For
						// Cs 100 and Cb 200: (20000 + 255) >> 8 = 79, so the channel becomes 100 +
						// 200 - 79 = 221.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// combine the pixels:

						backdropRed = (byte)(multRed + backdropMultRed - (((int)multRed * backdropMultRed + 0xFF) >> 8));
						backdropGreen = (byte)(multGreen + backdropMultGreen - (((int)multGreen * backdropMultGreen + 0xFF) >> 8));
						backdropBlue = (byte)(multBlue + backdropMultBlue - (((int)multBlue * backdropMultBlue + 0xFF) >> 8));
						// For alpha, the same expression is the union as + ab - as * ab / 255, so
						// a zero backdrop alpha keeps the masked source alpha.
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

						// Repacked in the bit layout the backdrop pixel was read from.
						backdrop[backdropOffset + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);
					}
				}
			}
		}

		/// <summary>
		/// Byte overload: four bytes per pixel in red, green, blue, alpha order, indexed by nIndex
		/// * 4, with one mask byte per pixel.
		/// </summary>
		internal override void Blend(byte[] backdrop, int backdropOffset, int count, byte[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue, multRed, multGreen, multBlue;

			for (int nIndex = 0; nIndex < count; nIndex++)
			{
				// check the component mask:
				if (mask[maskOffset + nIndex] != 0)
				{
					// do the transfer:
					red = source[sourceOffset + nIndex * 4];
					green = source[sourceOffset + nIndex * 4 + 1];
					blue = source[sourceOffset + nIndex * 4 + 2];
					alpha = source[sourceOffset + nIndex * 4 + 3];

					if (mask[maskOffset + nIndex] < 0xff)
					{
						// multiply the source values by the current opacity:
						red = (byte)(((red * mask[maskOffset + nIndex]) + 0xff) >> 8);
						green = (byte)(((green * mask[maskOffset + nIndex]) + 0xff) >> 8);
						blue = (byte)(((blue * mask[maskOffset + nIndex]) + 0xff) >> 8);
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						// do the backdrop composition:
						backdropRed = backdrop[backdropOffset + nIndex * 4];
						backdropGreen = backdrop[backdropOffset + nIndex * 4 + 1];
						backdropBlue = backdrop[backdropOffset + nIndex * 4 + 2];
						backdropAlpha = backdrop[backdropOffset + nIndex * 4 + 3];

						// Every backdrop value the writes below need is already held in locals.
						// Overwriting the pixel byte by byte therefore cannot feed back into later
						// channels.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// combine the pixels:

						backdrop[backdropOffset + nIndex * 4] = (byte)(multRed + backdropMultRed - (((int)multRed * backdropMultRed + 0xFF) >> 8));
						backdrop[backdropOffset + nIndex * 4 + 1] = (byte)(multGreen + backdropMultGreen - (((int)multGreen * backdropMultGreen + 0xFF) >> 8));
						backdrop[backdropOffset + nIndex * 4 + 2] = (byte)(multBlue + backdropMultBlue - (((int)multBlue * backdropMultBlue + 0xFF) >> 8));
						backdrop[backdropOffset + nIndex * 4 + 3] = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));
					}
				}
			}
		}
	}
}

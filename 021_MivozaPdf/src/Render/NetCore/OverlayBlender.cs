/*
 * Composites a source pixel span onto a backdrop span in place using overlay, for packed ARGB ints
 * and RGBA byte quads. The mask byte gates and scales the whole source. Each channel then picks a
 * multiply form or a screen form, depending on whether twice the backdrop channel is below the
 * backdrop alpha, and the alphas are merged as a union. The packed overload works on premultiplied
 * values, while the byte overload uses the channel values as read with a different screen-side
 * expression.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class OverlayBlender : Blender
	{

		/// <summary>
		/// Offsets and count are in pixels; a zero mask byte or a zero masked alpha leaves the
		/// backdrop pixel untouched.
		/// </summary>
		internal override void Blend(int[] backdrop, int backdropOffset, int count, int[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue;
			byte multRed, multGreen, multBlue, backdropMultRed, backdropMultGreen, backdropMultBlue;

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

					// Colors and alpha are all scaled by the mask here, and multRed below
					// multiplies the color again by this masked alpha.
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


						// The premultiplied backdrop channel, compared with its alpha, picks the
						// branch. For example, backdrop red 200 at alpha 255 stays 200 and takes
						// the screen form, since 400 is not below 255.
						backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// The multiply branch is 2 * Cs * Cb + Cs * (255 - ab) + Cb * (255 - as),
						// shifted without the +0xFF that only the screen branch adds. For the
						// screen branch with Cs 100 and Cb 200, both opaque: 100 * 510 + 200 * 510
						// - 40000 - 65025 + 255 = 48230, which shifted by 8 gives 188.
						byte inv_mask = (byte)(255 - alpha);//multiplier for the backdrop pixel
						byte inv_alpha = (byte)(255 - backdropAlpha);//multiplier for the source pixel
															 // combine the pixels: Multiply or Screen, depending on the backdrop color

						backdropRed = (byte)((2 * backdropMultRed < backdropAlpha ? 2 * multRed * backdropMultRed + multRed * inv_alpha + backdropMultRed * inv_mask //2 * x * y
								: multRed * (255 + backdropAlpha) + backdropMultRed * (255 + alpha) - 2 * backdropMultRed* multRed - backdropAlpha * alpha + 0xFF)  >> 8);
						backdropGreen = (byte)((2 * backdropMultGreen < backdropAlpha ? 2 * multGreen * backdropMultGreen + multGreen * inv_alpha + backdropMultGreen * inv_mask
								: multGreen * (255 + backdropAlpha) + backdropMultGreen * (255 + alpha) - 2 * backdropMultGreen* multGreen - backdropAlpha * alpha + 0xFF)  >> 8);
						backdropBlue = (byte)((2 * backdropMultBlue < backdropAlpha ? 2 * multBlue * backdropMultBlue + multBlue * inv_alpha + backdropMultBlue * inv_mask
														: multBlue * (255 + backdropAlpha) + backdropMultBlue * (255 + alpha) - 2 * backdropMultBlue* multBlue - backdropAlpha * alpha + 0xFF) >> 8);
						// Alpha is merged after all three colors, so the color formulas still see
						// the original backdrop alpha.
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

						// Repacked in the layout the backdrop pixel was read from.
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
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue;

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
						// do the backdrop composition:
						backdropRed = backdrop[backdropOffset + nIndex * 4];
						backdropGreen = backdrop[backdropOffset + nIndex * 4 + 1];
						backdropBlue = backdrop[backdropOffset + nIndex * 4 + 2];
						backdropAlpha = backdrop[backdropOffset + nIndex * 4 + 3];

						// Nothing is premultiplied here: the raw backdrop channel against its
						// alpha picks the branch. The screen side is premult - 2 * (ab - Cb) * (as
						// - Cs), plus both uncovered terms and 0xFF. For source red 100 and
						// backdrop red 200, both opaque: 65025 - 17050 + 0 + 0 + 255 = 48230,
						// giving 188, which matches the packed overload.
						byte inv_mask = (byte)(255 - alpha);//multiplier for the backdrop pixel
						byte inv_alpha = (byte)(255 - backdropAlpha);//multiplier for the source pixel
						int premult = alpha * backdropAlpha;//premult = backdrop alpha * source alpha
															 // combine the pixels: Multiply or Screen, depending on the backdrop color

						backdropRed = (byte)((2 * backdropRed < backdropAlpha ? 2 * red * backdropRed + red * inv_alpha + backdropRed * inv_mask //2 * x * y
								: premult - 2 * (backdropAlpha - backdropRed) * (alpha - red) + red * inv_alpha + backdropRed * inv_mask + 0xFF) >> 8);
						backdropGreen = (byte)((2 * backdropGreen < backdropAlpha ? 2 * green * backdropGreen + green * inv_alpha + backdropGreen * inv_mask
								: premult - 2 * (backdropAlpha - backdropGreen) * (alpha - green) + green * inv_alpha + backdropGreen * inv_mask + 0xFF) >> 8);
						backdropBlue = (byte)((2 * backdropBlue < backdropAlpha ? 2 * blue * backdropBlue + blue * inv_alpha + backdropBlue * inv_mask
														: premult - 2 * (backdropAlpha - backdropBlue) * (alpha - blue) + blue * inv_alpha + backdropBlue * inv_mask + 0xFF) >> 8);
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

                        // The results overwrite the same four backdrop bytes, with alpha written
                        // last.
                        backdrop[backdropOffset + nIndex * 4] = backdropRed;
						backdrop[backdropOffset + nIndex * 4 + 1] = backdropGreen;
						backdrop[backdropOffset + nIndex * 4 + 2] = backdropBlue;
						backdrop[backdropOffset + nIndex * 4 + 3] = backdropAlpha;
					}
				}
			}
		}
	}
}

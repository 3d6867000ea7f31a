/*
 * Composites a source pixel span onto a backdrop span in place using multiply, for packed ARGB
 * ints and for RGBA byte quads. Each overload walks count pixels and skips those whose mask byte
 * or masked alpha is zero. Both colors are premultiplied by their alpha and combined as their
 * product plus each side's uncovered share. The alphas are merged as a union. The overloads differ
 * only in pixel layout.
 */
namespace Mivoza.Pdf.Render.NetCore
{
	internal class MultiplyBlender : Blender
	{

		/// <summary>
		/// Offsets and count are in pixels, with one mask byte per pixel; a pixel is written only
		/// where both the mask and the masked source alpha are nonzero.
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

					// Colors keep their value here; only alpha is scaled by the mask, and the
					// color reaches the result through multRed below.
					if (mask[maskOffset + nIndex] < 0xff)
					{
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						backdropRed = (byte)((backdrop[backdropOffset + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((backdrop[backdropOffset + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((backdrop[backdropOffset + nIndex]) & 0xff);
						backdropAlpha = (byte)((backdrop[backdropOffset + nIndex] >> 24) & 0xff);

						// Both sides are premultiplied with (x * a + 0xFF) >> 8; for example,
						// backdrop red 128 at alpha 255 stays (32640 + 255) >> 8 = 128.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// Per channel the result is (Cs * Cb + Cs * inv_alpha + Cb * inv_mask +
						// 0xFF) >> 8. For an opaque white source over opaque backdrop red 128,
						// this is 255 * 128 + 0 + 0 + 255 = 32895. Shifting by 8 gives 128, so
						// white leaves the backdrop unchanged.
						byte inv_mask = (byte)(255 - alpha);//multiplier for the backdrop pixel
						byte inv_alpha = (byte)(255 - backdropAlpha);//multiplier for the source pixel
															 // combine the pixels:
															 // Equation: X * y * Ca * Cb + X (1 - αb) * Ca + y (1 - αa)* Cb

						backdropRed = (byte)((multRed * backdropMultRed + multRed * inv_alpha + backdropMultRed * inv_mask + 0xFF) >> 8);
						backdropGreen = (byte)((multGreen * backdropMultGreen + multGreen * inv_alpha + backdropMultGreen * inv_mask + 0xFF) >> 8);
						backdropBlue = (byte)((multBlue * backdropMultBlue + multBlue * inv_alpha + backdropMultBlue * inv_mask + 0xFF) >> 8);

						// Alpha union as + ab - as * ab / 255: if either side is opaque the result
						// is 255, and a zero backdrop alpha keeps the source alpha.
						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));
						// Repacks into the bit layout the backdrop pixel was read from.
						backdrop[backdropOffset + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);

					}
				}
			}
		}

		/// <summary>
		/// Byte overload: four bytes per pixel in red, green, blue, alpha order, so channel indices
		/// step by nIndex * 4 while the mask steps by nIndex; otherwise the math matches the packed
		/// overload.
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
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						backdropRed = backdrop[backdropOffset + nIndex * 4];
						backdropGreen = backdrop[backdropOffset + nIndex * 4 + 1];
						backdropBlue = backdrop[backdropOffset + nIndex * 4 + 2];
						backdropAlpha = backdrop[backdropOffset + nIndex * 4 + 3];

						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);

						byte inv_mask = (byte)(255 - alpha);//multiplier for the backdrop pixel
						byte inv_alpha = (byte)(255 - backdropAlpha);//multiplier for the source pixel
															 // combine the pixels:
															 // Equation: X * y * Ca * Cb + X (1 - αb) * Ca + y (1 - αa)* Cb

						backdropRed = (byte)((multRed * backdropMultRed + multRed * inv_alpha + backdropMultRed * inv_mask + 0xFF) >> 8);
						backdropGreen = (byte)((multGreen * backdropMultGreen + multGreen * inv_alpha + backdropMultGreen * inv_mask + 0xFF) >> 8);
						backdropBlue = (byte)((multBlue * backdropMultBlue + multBlue * inv_alpha + backdropMultBlue * inv_mask + 0xFF) >> 8);

						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));

						// The results overwrite the four backdrop bytes in place.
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

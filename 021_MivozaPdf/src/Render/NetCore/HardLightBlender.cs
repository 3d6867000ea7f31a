namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Hard-light blend. The source colour decides per channel whether the backdrop is multiplied
	/// or screened. Both overloads skip a pixel whose mask byte is 0 and leave it untouched.
	/// </summary>
	internal class HardLightBlender : Blender
	{

		/// <summary>
		/// Packed overload: each int holds alpha in bits 24-31, red in 16-23, green in 8-15 and
		/// blue in 0-7. The loop processes count pixels, starting at the three given
		/// offsets.
		/// </summary>
		internal override void Blend(int[] backdrop, int backdropOffset, int count, int[] source, int sourceOffset, byte[] mask, int maskOffset)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue;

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

					// A mask of 255 means full coverage, so the scaling is skipped and the exact
					// source bytes are kept.
					if (mask[maskOffset + nIndex] < 0xff)
					{
						// multiply the source values by the current opacity:
						red = (byte)(((red * mask[maskOffset + nIndex]) + 0xff) >> 8);
						green = (byte)(((green * mask[maskOffset + nIndex]) + 0xff) >> 8);
						blue = (byte)(((blue * mask[maskOffset + nIndex]) + 0xff) >> 8);
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					// A fully transparent source after masking cannot change the backdrop, so the
					// write is skipped.
					if (alpha != 0)
					{
						// do the backdrop composition:
						backdropAlpha = (byte)((backdrop[backdropOffset + nIndex] >> 24) & 0xff);
						backdropRed = (byte)((backdrop[backdropOffset + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((backdrop[backdropOffset + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((backdrop[backdropOffset + nIndex]) & 0xff);
						// This product is 16-bit scale (up to 65025). Every blend term below is in
						// the same scale before the final >> 8.
						int premult = alpha * backdropAlpha;//premult = backdrop alpha * source alpha
						byte inv_mask = (byte)(255 - backdropAlpha);//multiplier for the source pixel
						byte inv_alpha = (byte)(255 - alpha);//multiplier for the backdrop pixel

						// Multiply or Screen, depending on the source color:
						backdropRed = (byte)((2 * red < alpha
								? 2 * red * backdropRed + red * inv_mask + backdropRed * inv_alpha
								: premult - 2 * (backdropAlpha - backdropRed) * (alpha - red) + red * inv_mask + backdropRed * inv_alpha + 0xFF) >> 8);
						backdropGreen = (byte)((2 * green < alpha
								? 2 * green * backdropGreen + green * inv_mask + backdropGreen * inv_alpha
								: premult - 2 * (backdropAlpha - backdropGreen) * (alpha - green) + green * inv_mask + backdropGreen * inv_alpha + 0xFF) >> 8);
						backdropBlue = (byte)((2 * blue < alpha
								? 2 * blue * backdropBlue + blue * inv_mask + backdropBlue * inv_alpha
								: premult - 2 * (backdropAlpha - backdropBlue) * (alpha - blue) + blue * inv_mask + backdropBlue * inv_alpha + 0xFF) >> 8);
						// Union of coverages: a + b - a*b/255. For example, 128 and 128 give 256 -
						// 64 = 192.
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

						// Shifting alpha by 24 can make the int negative, but the bit pattern
						// still matches the layout that was read.
						backdrop[backdropOffset + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);

					}
				}
			}
		}

		/// <summary>
		/// Byte overload: four bytes per pixel in R, G, B, A order, so pixel n starts at offset +
		/// n*4. The mask is still one byte per pixel.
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
						backdropRed = (backdrop[backdropOffset + nIndex * 4]);
						backdropGreen = (backdrop[backdropOffset + nIndex * 4 + 1]);
						backdropBlue = (backdrop[backdropOffset + nIndex * 4 + 2]);
						backdropAlpha = (backdrop[backdropOffset + nIndex * 4 + 3]);
						byte inv_mask = (byte)(255 - backdropAlpha);//multiplier for the source pixel
						byte inv_alpha = (byte)(255 - alpha);//multiplier for the backdrop pixel
						int premult = alpha * backdropAlpha;//premult = backdrop alpha * source alpha

						// Blending mode = Multiply or Screen, depending on the source color

						backdropRed = (byte)((2 * red < alpha
								? 2 * red * backdropRed + red * inv_mask + backdropRed * inv_alpha
								: premult - 2 * (backdropAlpha - backdropRed) * (alpha - red) + red * inv_mask + backdropRed * inv_alpha + 0xFF) >> 8);
						backdropGreen = (byte)((2 * green < alpha
								? 2 * green * backdropGreen + green * inv_mask + backdropGreen * inv_alpha
								: premult - 2 * (backdropAlpha - backdropGreen) * (alpha - green) + green * inv_mask + backdropGreen * inv_alpha + 0xFF) >> 8);
						backdropBlue = (byte)((2 * blue < alpha
								? 2 * blue * backdropBlue + blue * inv_mask + backdropBlue * inv_alpha
								: premult - 2 * (backdropAlpha - backdropBlue) * (alpha - blue) + blue * inv_mask + backdropBlue * inv_alpha + 0xFF) >> 8);
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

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

/*
 * Composites a source pixel span onto a backdrop span in place using lighten, for packed ARGB ints
 * and for RGBA byte quads. For each pixel, the mask byte gates the source and scales its alpha.
 * Both colors are then multiplied by their own alpha, the larger cross term is kept, and each
 * side's uncovered share is added. The two alphas are merged as a union. The two overloads share
 * this arithmetic and differ only in how channels are read and written.
 */
using System;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class LightenBlender : Blender
	{

		/// <summary>
		/// Offsets and count are in pixels, with one mask byte per pixel; a zero mask byte leaves
		/// that backdrop pixel untouched.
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

					// Only alpha takes the mask, and the colors are left as read: alpha 200 with
					// mask 128 gives (25600 + 255) >> 8 = 100.
					if (mask[maskOffset + nIndex] < 0xff)
					{
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
					}

					// A source whose masked alpha is zero changes nothing, so the backdrop is not
					// even read.
					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						backdropAlpha = (byte)((backdrop[backdropOffset + nIndex] >> 24) & 0xff);
						backdropRed = (byte)((backdrop[backdropOffset + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((backdrop[backdropOffset + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((backdrop[backdropOffset + nIndex]) & 0xff);

						// The backdrop is premultiplied the same way, so both arguments of
						// Math.Max below are on one scale.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// Per channel the result is max(Cs * ab, Cb * as) + Cs * (255 - ab) + Cb *
						// (255 - as), plus 0xFF, shifted right by 8, where Cs and Cb are
						// premultiplied. For example, take source red 100 (already premultiplied
						// at alpha 128) over opaque backdrop red 50. That gives max(25500, 6400) +
						// 0 + 6350 + 255 = 32105, and 32105 >> 8 gives 125.
						byte inv_mask = (byte)(255 - backdropAlpha);//multiplier for the source pixel
						byte inv_alpha = (byte)(255 - alpha);//multiplier for the backdrop pixel
															 // combine the pixels, keeping the lighter one:

						backdropRed = (byte)(Math.Max(multRed * backdropAlpha, backdropMultRed * alpha)
									+ (multRed * inv_mask) + (backdropMultRed * inv_alpha) + 0xFF >> 8);

						backdropGreen = (byte)(Math.Max(multGreen * backdropAlpha, backdropMultGreen * alpha)
										+ (multGreen * inv_mask) + (backdropMultGreen * inv_alpha) + 0xFF >> 8);

						backdropBlue = (byte)(Math.Max(multBlue * backdropAlpha, backdropMultBlue * alpha)
										+ (multBlue * inv_mask) + (backdropMultBlue * inv_alpha) + 0xFF >> 8);

						// Alpha union as + ab - as * ab / 255: source 128 over backdrop 255 gives
						// 128 + 255 - 128 = 255, and a backdrop alpha of 0 yields the source alpha
						// unchanged.
						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));
						// Repacks into the same bit layout the backdrop pixel was read from.
						backdrop[backdropOffset + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);

					}
				}
			}
		}

		/// <summary>
		/// Byte overload: each pixel is four bytes in red, green, blue, alpha order, so channel
		/// indices step by nIndex * 4 while the mask index steps by nIndex.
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

						backdropRed = (backdrop[backdropOffset + nIndex * 4]);
						backdropGreen = (backdrop[backdropOffset + nIndex * 4 + 1]);
						backdropBlue = (backdrop[backdropOffset + nIndex * 4 + 2]);
						backdropAlpha = (backdrop[backdropOffset + nIndex * 4 + 3]);

						// From here the arithmetic matches the packed overload step for step.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);

						byte inv_mask = (byte)(255 - backdropAlpha);//multiplier for the source pixel
						byte inv_alpha = (byte)(255 - alpha);//multiplier for the backdrop pixel
															 // combine the pixels, keeping the lighter one:

						backdropRed = (byte)(Math.Max(multRed * backdropAlpha, backdropMultRed * alpha)
									+ (multRed * inv_mask) + (backdropMultRed * inv_alpha) + 0xFF >> 8);

						backdropGreen = (byte)(Math.Max(multGreen * backdropAlpha, backdropMultGreen * alpha)
										+ (multGreen * inv_mask) + (backdropMultGreen * inv_alpha) + 0xFF >> 8);

						backdropBlue = (byte)(Math.Max(multBlue * backdropAlpha, backdropMultBlue * alpha)
										+ (multBlue * inv_mask) + (backdropMultBlue * inv_alpha) + 0xFF >> 8);

						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));

						// The results overwrite the same four backdrop bytes that were read.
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

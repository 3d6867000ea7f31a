/*
 * Composites a source pixel span onto a backdrop span in place using soft light, for packed ARGB
 * ints and RGBA byte quads, in floating point per channel. The masked source color and alpha are
 * normalized to 0..1, and so are the backdrop color and alpha. Each channel picks one of three
 * formulas, and the result is rounded back to bytes. The output alpha is the integer union of the
 * masked source alpha and the backdrop alpha.
 */
using System;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class SoftLightBlender : Blender
	{

		/// <summary>
		/// Offsets and count are in pixels; a zero mask byte or a zero source alpha leaves that
		/// backdrop pixel untouched.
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
					// set the source colors:
					alpha = (byte)((source[sourceOffset + nIndex] >> 24) & 0xff);
					red = (byte)((source[sourceOffset + nIndex] >> 16) & 0xff);
					green = (byte)((source[sourceOffset + nIndex] >> 8) & 0xff);
					blue = (byte)((source[sourceOffset + nIndex]) & 0xff);

					// Dividing by 65025 (255 * 255) normalizes and folds in the mask at once: red
					// 255 with mask 255 gives 1.0, and red 128 with mask 255 gives about 0.502.
					double cr = (double)((double)red * mask[maskOffset + nIndex]) / 65025.0;
					double cg = (double)((double)green * mask[maskOffset + nIndex]) / 65025.0;
					double cb = (double)((double)blue * mask[maskOffset + nIndex]) / 65025.0;
					double a = (double)((double)alpha * mask[maskOffset + nIndex]) / 65025.0;

					if (a > 0)
					{
						// do the backdrop composition:
						backdropRed = (byte)((backdrop[backdropOffset + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((backdrop[backdropOffset + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((backdrop[backdropOffset + nIndex]) & 0xff);
						backdropAlpha = (byte)((backdrop[backdropOffset + nIndex] >> 24) & 0xff);

						double r = backdropRed / 255.0;
						double g = backdropGreen / 255.0;
						double b = backdropBlue / 255.0;
						// The backdrop color is not premultiplied; a zero backdrop alpha is
						// replaced by 1/255 so the r / arg divisions below stay finite.
						double arg = backdropAlpha != 0 ? (double)backdropAlpha / 255 : 1.0 / 255.0;

						// The byte alpha is masked here only for the output alpha union, since cr,
						// cg, cb and a already include the mask.
						if (mask[maskOffset + nIndex] < 0xff)
						{
							alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
						}

						// If the source is below half its alpha, the first form is used; otherwise
						// a dark backdrop (8 * r <= arg) gets the polynomial form, and anything
						// else gets the square-root form. For opaque black over opaque backdrop
						// red 128, cr = 0 and a = 1, so the first form reduces to r * r: 0.502 *
						// 0.502 = 0.252, stored as 64.
						if (2 * cr < a)
						{ r = (r) * (a + (1 - r / arg) * (2 * cr - a)) + cr * (1 - arg) + r * (1 - a); }
						else if (8 * r <= arg)
						{ r = r * (a + (1 - r / arg) * (2 * cr - a) * (3 - 8 * r / arg)) + cr * (1 - arg) + r * (1 - a); }
						else
						{ r = r * a + (System.Math.Sqrt(r / arg) * arg - r) * (2 * cr - a) + cr * (1 - arg) + r * (1 - a); }

						if (2 * cg < a)
						{ g = (g) * (a + (1 - g / arg) * (2 * cg - a)) + cg * (1 - arg) + g * (1 - a); }
						else if (8 * g <= arg)
						{ g = g * (a + (1 - g / arg) * (2 * cg - a) * (3 - 8 * g / arg)) + cg * (1 - arg) + g * (1 - a); }
						else
						{ g = (g) * a + (System.Math.Sqrt(g / arg) * arg - g) * (2 * cg - a) + cg * (1 - arg) + g * (1 - a); }

						if (2 * cb < a)
						{ b = b * (a + (1 - b / arg) * (2 * cb - a)) + cb * (1 - arg) + b * (1 - a); }
						else if (8 * b <= arg)
						{ b = b * (a + (1 - b / arg) * (2 * cb - a) * (3 - 8 * b / arg)) + cb * (1 - arg) + b * (1 - a); }
						else
						{ b = b * a + (System.Math.Sqrt(b / arg) * arg - b) * (2 * cb - a) + cb * (1 - arg) + b * (1 - a); }

						// Integer alpha union from the masked byte alpha and the backdrop alpha,
						// computed after the colors; masked alpha 128 over backdrop alpha 0 stays
						// 128.
						alpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));
						// Each normalized channel is scaled to 255 and rounded by adding 0.5
						// before the byte cast, then packed with the merged alpha in bits 24-31.
						backdrop[backdropOffset + nIndex] = (alpha << 24) + ((byte)(r * 255.0 + 0.5) << 16) + ((byte)(g * 255.0 + 0.5) << 8) + ((byte)(b * 255.0 + 0.5));
					}
				}
			}
		}

		/// <summary>
		/// Byte overload: four bytes per pixel in red, green, blue, alpha order, indexed by nIndex
		/// * 4, with one mask byte per pixel; the math matches the packed overload.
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
					// set the source colors:
					red = source[sourceOffset + nIndex * 4];
					green = source[sourceOffset + nIndex * 4 + 1];
					blue = source[sourceOffset + nIndex * 4 + 2];
					alpha = source[sourceOffset + nIndex * 4 + 3];

					double cr = (double)((double)red * mask[maskOffset + nIndex]) / 65025.0;
					double cg = (double)((double)green * mask[maskOffset + nIndex]) / 65025.0;
					double cb = (double)((double)blue * mask[maskOffset + nIndex]) / 65025.0;
					double a = (double)((double)alpha * mask[maskOffset + nIndex]) / 65025.0;

					if (a > 0)
					{
						// do the backdrop composition:
						backdropRed = backdrop[backdropOffset + nIndex * 4];
						backdropGreen = backdrop[backdropOffset + nIndex * 4 + 1];
						backdropBlue = backdrop[backdropOffset + nIndex * 4 + 2];
						backdropAlpha = backdrop[backdropOffset + nIndex * 4 + 3];

						double r = backdropRed / 255.0;
						double g = backdropGreen / 255.0;
						double b = backdropBlue / 255.0;
						// As in the packed overload, 1/255 replaces a zero backdrop alpha to keep
						// the divisions finite.
						double arg = (backdropAlpha != 0 ? backdropAlpha / 255.0 : 1.0 / 255.0);

						if (mask[maskOffset + nIndex] < 0xff)
						{
							alpha = (byte)(((alpha * mask[maskOffset + nIndex]) + 0xff) >> 8);
						}

						if (2 * cr < a)
						{ r = (r) * (a + (1 - r / arg) * (2 * cr - a)) + cr * (1 - arg) + r * (1 - a); }
						else if (8 * r <= arg)
						{ r = r * (a + (1 - r / arg) * (2 * cr - a) * (3 - 8 * r / arg)) + cr * (1 - arg) + r * (1 - a); }
						else
						{ r = r * a + (System.Math.Sqrt(r / arg) * arg - r) * (2 * cr - a) + cr * (1 - arg) + r * (1 - a); }

						if (2 * cg < a)
						{ g = (g) * (a + (1 - g / arg) * (2 * cg - a)) + cg * (1 - arg) + g * (1 - a); }
						else if (8 * g <= arg)
						{ g = g * (a + (1 - g / arg) * (2 * cg - a) * (3 - 8 * g / arg)) + cg * (1 - arg) + g * (1 - a); }
						else
						{ g = (g) * a + (System.Math.Sqrt(g / arg) * arg - g) * (2 * cg - a) + cg * (1 - arg) + g * (1 - a); }

						if (2 * cb < a)
						{ b = b * (a + (1 - b / arg) * (2 * cb - a)) + cb * (1 - arg) + b * (1 - a); }
						else if (8 * b <= arg)
						{ b = b * (a + (1 - b / arg) * (2 * cb - a) * (3 - 8 * b / arg)) + cb * (1 - arg) + b * (1 - a); }
						else
						{ b = b * a + (System.Math.Sqrt(b / arg) * arg - b) * (2 * cb - a) + cb * (1 - arg) + b * (1 - a); }

						// Alpha is merged after the colors and written last into the fourth byte.
						alpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

						backdrop[backdropOffset + nIndex * 4] = (byte)(r * 255.0 + 0.5);
						backdrop[backdropOffset + nIndex * 4 + 1] = (byte)(g * 255.0 + 0.5);
						backdrop[backdropOffset + nIndex * 4 + 2] = (byte)(b * 255.0 + 0.5);
						backdrop[backdropOffset + nIndex * 4 + 3] = alpha;
					}
				}
			}
		}
	}
}

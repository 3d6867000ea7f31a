using System;

namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Lighten blend: keeps the lighter of the two premultiplied colours, weighted by the other
	/// layer's alpha.
	/// </summary>
	internal class LightenBlender : Blender
	{

		internal override void Blend(int[] firstCaption, int firstPropStore, int categoryEnabled, int[] parentManager, int lineCount, byte[] queryPosition, int versionList)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue, multRed, multGreen, multBlue;

			for (int nIndex = 0; nIndex < categoryEnabled; nIndex++)
			{
				// check the component mask:
				if (queryPosition[versionList + nIndex] != 0)
				{
					// do the transfer:
					alpha = (byte)((parentManager[lineCount + nIndex] >> 24) & 0xff);
					red = (byte)((parentManager[lineCount + nIndex] >> 16) & 0xff);
					green = (byte)((parentManager[lineCount + nIndex] >> 8) & 0xff);
					blue = (byte)((parentManager[lineCount + nIndex]) & 0xff);

					// Only alpha is scaled by the mask here, because the colours are premultiplied
					// by that scaled alpha just below.
					if (queryPosition[versionList + nIndex] < 0xff)
					{
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * queryPosition[versionList + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						backdropAlpha = (byte)((firstCaption[firstPropStore + nIndex] >> 24) & 0xff);
						backdropRed = (byte)((firstCaption[firstPropStore + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((firstCaption[firstPropStore + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((firstCaption[firstPropStore + nIndex]) & 0xff);

						// The backdrop is premultiplied as well, so both sides of the Max are
						// compared in the same units.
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

						// Same coverage union as the colour path: a + b - a*b/255.
						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));
						firstCaption[firstPropStore + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);

					}
				}
			}
		}

		/// <summary>
		/// Byte overload of the same lighten blend, R, G, B, A order with four bytes per pixel.
		/// </summary>
		internal override void Blend(byte[] firstCaption, int firstPropStore, int categoryEnabled, byte[] parentManager, int lineCount, byte[] queryPosition, int versionList)
		{
			//initialize some alpha values:
			byte backdropAlpha, backdropRed, backdropGreen, backdropBlue, alpha, red, green, blue, multRed, multGreen, multBlue;

			for (int nIndex = 0; nIndex < categoryEnabled; nIndex++)
			{
				// check the component mask:
				if (queryPosition[versionList + nIndex] != 0)
				{
					// do the transfer:
					red = parentManager[lineCount + nIndex * 4];
					green = parentManager[lineCount + nIndex * 4 + 1];
					blue = parentManager[lineCount + nIndex * 4 + 2];
					alpha = parentManager[lineCount + nIndex * 4 + 3];

					if (queryPosition[versionList + nIndex] < 0xff)
					{
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * queryPosition[versionList + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						// In the byte layout the backdrop is read at the same n*4 stride as the
						// source, so both buffers need four bytes for every pixel in the range.
						backdropRed = (firstCaption[firstPropStore + nIndex * 4]);
						backdropGreen = (firstCaption[firstPropStore + nIndex * 4 + 1]);
						backdropBlue = (firstCaption[firstPropStore + nIndex * 4 + 2]);
						backdropAlpha = (firstCaption[firstPropStore + nIndex * 4 + 3]);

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

						firstCaption[firstPropStore + nIndex * 4] = backdropRed;
						firstCaption[firstPropStore + nIndex * 4 + 1] = backdropGreen;
						firstCaption[firstPropStore + nIndex * 4 + 2] = backdropBlue;
						firstCaption[firstPropStore + nIndex * 4 + 3] = backdropAlpha;
					}
				}
			}
		}
	}
}

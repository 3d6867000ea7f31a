namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Multiply blend over premultiplied colours: Cs*Cb plus each layer where the other has no
	/// coverage.
	/// </summary>
	internal class MultiplyBlender : Blender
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

					if (queryPosition[versionList + nIndex] < 0xff)
					{
						// multiply the source alpha by the current opacity:
						alpha = (byte)(((alpha * queryPosition[versionList + nIndex]) + 0xff) >> 8);
					}

					// With zero masked alpha every term of the result would equal the backdrop.
					// Skipping keeps the pixel bit-exact.
					if (alpha != 0)
					{
						// do the backdrop composition:
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						backdropRed = (byte)((firstCaption[firstPropStore + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((firstCaption[firstPropStore + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((firstCaption[firstPropStore + nIndex]) & 0xff);
						backdropAlpha = (byte)((firstCaption[firstPropStore + nIndex] >> 24) & 0xff);

						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// Here inv_mask is 255 minus the source alpha and weights the backdrop,
						// and inv_alpha is 255 minus the backdrop alpha and weights the source.
						// This is the reverse of the hard-light and lighten files.
						byte inv_mask = (byte)(255 - alpha);//multiplier for the backdrop pixel
						byte inv_alpha = (byte)(255 - backdropAlpha);//multiplier for the source pixel
															 // combine the pixels:
															 // Equation: X * y * Ca * Cb + X (1 - αb) * Ca + y (1 - αa)* Cb

						backdropRed = (byte)((multRed * backdropMultRed + multRed * inv_alpha + backdropMultRed * inv_mask + 0xFF) >> 8);
						backdropGreen = (byte)((multGreen * backdropMultGreen + multGreen * inv_alpha + backdropMultGreen * inv_mask + 0xFF) >> 8);
						backdropBlue = (byte)((multBlue * backdropMultBlue + multBlue * inv_alpha + backdropMultBlue * inv_mask + 0xFF) >> 8);

						// Resulting coverage is the union of both alphas and never exceeds 255.
						backdropAlpha = (byte)((alpha + backdropAlpha) - (alpha * backdropAlpha + 0xff >> 8));
						firstCaption[firstPropStore + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);

					}
				}
			}
		}

		/// <summary>
		/// Byte overload with identical arithmetic; channels are at offsets 0 to 3 within each
		/// four-byte pixel.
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

						backdropRed = firstCaption[firstPropStore + nIndex * 4];
						backdropGreen = firstCaption[firstPropStore + nIndex * 4 + 1];
						backdropBlue = firstCaption[firstPropStore + nIndex * 4 + 2];
						backdropAlpha = firstCaption[firstPropStore + nIndex * 4 + 3];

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

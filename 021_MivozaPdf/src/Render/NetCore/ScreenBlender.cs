namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Screen blend over premultiplied colours: Cs + Cb - Cs*Cb, the same union formula used for
	/// alpha.
	/// </summary>
	internal class ScreenBlender : Blender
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
						// multiply the source values by the current opacity:
						red = (byte)(((red * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						green = (byte)(((green * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						blue = (byte)(((blue * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						alpha = (byte)(((alpha * queryPosition[versionList + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						// Colours are premultiplied by the masked alpha, so a half mask halves the
						// screening effect.
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						// do the backdrop composition:
						backdropRed = (byte)((firstCaption[firstPropStore + nIndex] >> 16) & 0xff);
						backdropGreen = (byte)((firstCaption[firstPropStore + nIndex] >> 8) & 0xff);
						backdropBlue = (byte)((firstCaption[firstPropStore + nIndex]) & 0xff);
						backdropAlpha = (byte)((firstCaption[firstPropStore + nIndex] >> 24) & 0xff);

						// Premultiplying the backdrop lets the result be written straight back as
						// a premultiplied value without uncovered-area terms. Screen's formula
						// already accounts for them.
						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// combine the pixels:

						backdropRed = (byte)(multRed + backdropMultRed - (((int)multRed * backdropMultRed + 0xFF) >> 8));
						backdropGreen = (byte)(multGreen + backdropMultGreen - (((int)multGreen * backdropMultGreen + 0xFF) >> 8));
						backdropBlue = (byte)(multBlue + backdropMultBlue - (((int)multBlue * backdropMultBlue + 0xFF) >> 8));
						backdropAlpha = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));

						firstCaption[firstPropStore + nIndex] = (backdropAlpha << 24) + (backdropRed << 16) + (backdropGreen << 8) + (backdropBlue);
					}
				}
			}
		}

		/// <summary>
		/// Byte overload: the blend is written directly into the destination, four bytes per pixel
		/// in R, G, B, A order.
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
						// multiply the source values by the current opacity:
						red = (byte)(((red * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						green = (byte)(((green * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						blue = (byte)(((blue * queryPosition[versionList + nIndex]) + 0xff) >> 8);
						alpha = (byte)(((alpha * queryPosition[versionList + nIndex]) + 0xff) >> 8);
					}

					if (alpha != 0)
					{
						multRed = (byte)(((red * alpha) + 0xff) >> 8);
						multGreen = (byte)(((green * alpha) + 0xff) >> 8);
						multBlue = (byte)(((blue * alpha) + 0xff) >> 8);

						// do the backdrop composition:
						backdropRed = firstCaption[firstPropStore + nIndex * 4];
						backdropGreen = firstCaption[firstPropStore + nIndex * 4 + 1];
						backdropBlue = firstCaption[firstPropStore + nIndex * 4 + 2];
						backdropAlpha = firstCaption[firstPropStore + nIndex * 4 + 3];

						byte backdropMultRed = (byte)(((backdropRed * backdropAlpha) + 0xff) >> 8);
						byte backdropMultGreen = (byte)(((backdropGreen * backdropAlpha) + 0xff) >> 8);
						byte backdropMultBlue = (byte)(((backdropBlue * backdropAlpha) + 0xff) >> 8);
						// combine the pixels:

						firstCaption[firstPropStore + nIndex * 4] = (byte)(multRed + backdropMultRed - (((int)multRed * backdropMultRed + 0xFF) >> 8));
						firstCaption[firstPropStore + nIndex * 4 + 1] = (byte)(multGreen + backdropMultGreen - (((int)multGreen * backdropMultGreen + 0xFF) >> 8));
						firstCaption[firstPropStore + nIndex * 4 + 2] = (byte)(multBlue + backdropMultBlue - (((int)multBlue * backdropMultBlue + 0xFF) >> 8));
						firstCaption[firstPropStore + nIndex * 4 + 3] = (byte)(alpha + backdropAlpha - (((int)alpha * backdropAlpha + 0xFF) >> 8));
					}
				}
			}
		}
	}
}

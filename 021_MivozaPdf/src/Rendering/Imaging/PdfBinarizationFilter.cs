using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Imaging
{
	/// <summary>
	/// Turns the 8-bit gray pixels of a drawn page into the 1-bit pixels of a black-and-white
	/// surface, where a set bit is white.
	/// </summary>
	public abstract class PdfBinarizationFilter
	{
		internal abstract void Binarize(PdfByteRenderingSurface source, PdfBlackWhiteRenderingSurface destination);
	}

	/// <summary>
	/// Threshold at mid gray, with the error of each pixel spread to its neighbours by the
	/// Floyd-Steinberg weights 7/16, 3/16, 5/16 and 1/16.
	/// </summary>
	public class PdfFloydSteinbergDitheringFilter : PdfBinarizationFilter
	{
		internal override void Binarize(PdfByteRenderingSurface source, PdfBlackWhiteRenderingSurface destination)
		{
			int width = source.Width;
			int height = source.Height;
			if (destination.Width != width || destination.Height != height)
			{
				PdfBinarizationFilter filter = destination.BinarizationFilter;
				destination.SetSize(width, height);
				destination.BinarizationFilter = filter;
			}
			int rowBytes = (width + 7) / 8;
			int[] error = new int[(width + 2) * 2];
			for (int y = 0; y < height; y++)
			{
				// Two rows of error, the current one and the next, each padded by one column on both
				// sides.
				int current = (y % 2) * (width + 2);
				int next = ((y + 1) % 2) * (width + 2);
				System.Array.Clear(error, next, width + 2);
				for (int x = 0; x < width; x++)
				{
					int value = source.Bitmap[y * width + x] + error[current + x + 1] / 16;
					int bit = value >= 128 ? 1 : 0;
					int e = value - (bit == 1 ? 255 : 0);
					if (bit == 1)
					{
						destination.Bitmap[y * rowBytes + x / 8] |= (byte)(0x80 >> (x % 8));
					}
					else
					{
						destination.Bitmap[y * rowBytes + x / 8] &= (byte)~(0x80 >> (x % 8));
					}
					error[current + x + 2] += e * 7;
					error[next + x] += e * 3;
					error[next + x + 1] += e * 5;
					error[next + x + 2] += e;
				}
			}
		}
	}
}

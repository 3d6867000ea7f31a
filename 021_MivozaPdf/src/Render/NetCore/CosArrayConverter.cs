/*
 * Copies the numbers of a PDF COS array into an int or double array, element by element at the
 * same index.
 */
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class CosArrayConverter
	{
		public CosArrayConverter() { }

		internal static int[] ToIntArray(PdfCosArray directArray)
		{
			int[] Numbers = new int[directArray.Length];

			for (int i = 0; i < Numbers.Length; i++)
			{
				PdfCosNumber number = directArray[i] as PdfCosNumber;
				// The cast to int drops any fraction, so 2.7 becomes 2.
				Numbers[i] = (int)number.Value;
			}

			return Numbers;
		}

		internal static double[] ToDoubleArray(PdfCosArray directArray)
		{
			if (directArray != null)
			{
				double[] Numbers = new double[directArray.Length];

				for (int i = 0; i < Numbers.Length; i++)
				{
					PdfCosNumber number = directArray[i] as PdfCosNumber;
					Numbers[i] = number.Value;
				}

				return Numbers;
			}

			// A null array yields an empty array.
			return new double[0];
		}
	}
}

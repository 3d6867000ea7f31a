// Stand-in for the PDF functions (Mivoza.Pdf.PdfFunctions) of the renderer's document model,
// which is outside code. Exponential (type 2) and stitching (type 3) functions are evaluated;
// sampled (0) and PostScript (4) ones are not.
using System;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.PdfFunctions
{
	public class PdfFunction
	{
		private PdfCosDictionary function;

		private PdfFunction(PdfCosDictionary function)
		{
			this.function = function;
		}

		public static PdfFunction CreateFromCosFunction(PdfCosDictionary function)
		{
			int type = (int)function.GetKeyValueAsNumber(PdfNames.FunctionType, -1);
			if (type != 2 && type != 3)
			{
				throw new NotSupportedException("PDF function type " + type + " is not evaluated here.");
			}
			return new PdfFunction(function);
		}

		public double[] Calculate(double[] input)
		{
			double[] domain = Numbers(PdfNames.Domain, new double[] { 0, 1 });
			double x = Math.Min(Math.Max(input[0], domain[0]), domain[1]);
			if (function.GetKeyValueAsNumber(PdfNames.FunctionType, 2) == 2)
			{
				double[] c0 = Numbers(PdfNames.C0, new double[] { 0 });
				double[] c1 = Numbers(PdfNames.C1, new double[] { 1 });
				double n = function.GetKeyValueAsNumber(PdfNames.N, 1);
				double[] output = new double[c0.Length];
				for (int i = 0; i < output.Length; i++)
				{
					output[i] = c0[i] + Math.Pow(x, n) * (c1[i] - c0[i]);
				}
				return output;
			}
			PdfCosArray functions = (PdfCosArray)function[PdfNames.Functions];
			double[] bounds = Numbers(PdfNames.Bounds, new double[0]);
			double[] encode = Numbers(PdfNames.Encode, new double[0]);
			int k = 0;
			while (k < bounds.Length && x >= bounds[k])
			{
				k++;
			}
			double low = k == 0 ? domain[0] : bounds[k - 1];
			double high = k == bounds.Length ? domain[1] : bounds[k];
			double t = high == low ? encode[2 * k] : encode[2 * k] + (x - low) * (encode[2 * k + 1] - encode[2 * k]) / (high - low);
			return CreateFromCosFunction((PdfCosDictionary)functions[k]).Calculate(new double[] { t });
		}

		private double[] Numbers(PdfCosName key, double[] defaultValue)
		{
			PdfCosArray array = function[key] as PdfCosArray;
			if (array == null)
			{
				return defaultValue;
			}
			double[] numbers = new double[array.Length];
			for (int i = 0; i < numbers.Length; i++)
			{
				numbers[i] = array.GetElementAsNumber(i);
			}
			return numbers;
		}
	}
}

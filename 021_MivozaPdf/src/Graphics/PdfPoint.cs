/*
 * Mutable x/y pair, as PdfMatrix takes and returns points.
 */
namespace Mivoza.Pdf.Graphics
{
	public class PdfPoint
	{
		public PdfPoint()
		{
		}

		public PdfPoint(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }
	}
}

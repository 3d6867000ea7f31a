/*
 * Mutable width and height pair, settable after construction.
 */
namespace Mivoza.Pdf.Graphics
{
	public class PdfSize
	{
		public PdfSize(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; set; }

		public double Height { get; set; }
	}
}

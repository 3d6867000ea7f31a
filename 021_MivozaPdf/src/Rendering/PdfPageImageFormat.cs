namespace Mivoza.Pdf.Rendering
{
	/// <summary>
	/// Output of a page conversion. The TIFF members carry their TIFF compression code (1 none, 5
	/// LZW, 8 Deflate), which the renderers hand to the TIFF encoder.
	/// </summary>
	public enum PdfPageImageFormat
	{
		Raw = 0,
		Tiff = 1,
		Png = 2,
		TiffLzwCompressed = 5,
		TiffZipCompressed = 8
	}
}

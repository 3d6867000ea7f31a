namespace Mivoza.Pdf.Graphics.Text
{
	/// <summary>
	/// Values as the Tr operator gives them.
	/// </summary>
	public enum PdfTextRenderingMode
	{
		Fill,
		Stroke,
		FillAndStroke,
		Invisible,
		FillAndClip,
		StrokeAndClip,
		FillStrokeAndClip,
		Clip
	}
}

namespace Mivoza.Pdf.Graphics
{
	public enum PdfColorSpaceType
	{
		DeviceGray,
		DeviceRGB,
		DeviceCMYK,
		CalGray,
		CalRGB,
		Lab,
		Icc,
		ICC = Icc,
		Indexed,
		Pattern,
		Separation,
		DeviceN
	}

	public enum PdfFillMode
	{
		NonZero,
		EvenOdd
	}

	/// <summary>
	/// Names as in the PDF /BM entry, so a name without its slash parses to the member.
	/// </summary>
	public enum PdfBlendMode
	{
		Normal,
		Multiply,
		Screen,
		Overlay,
		Darken,
		Lighten,
		ColorDodge,
		ColorBurn,
		HardLight,
		SoftLight,
		Difference,
		Exclusion,
		Hue,
		Saturation,
		Color,
		Luminosity
	}

	/// <summary>
	/// Values as the J operator gives them.
	/// </summary>
	public enum PdfLineCap
	{
		Butt,
		Round,
		Square
	}

	/// <summary>
	/// Values as the j operator gives them.
	/// </summary>
	public enum PdfLineJoin
	{
		Miter,
		Round,
		Bevel
	}
}

/*
 * Names surface pixel layouts. Unknown comes first, so it is the default.
 */
namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
	public enum PdfRenderingSurfaceType
	{
		Unknown,
		ArgbInt,
		ArgbByte,
		RgbaInt,
		RgbaByte,
		RgbByte,
		BgraInt,
		BgraByte,
		BgrByte,
		Gray8,
		BlackWhite
	}
}

using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Render.NetCore
{
	// Callbacks through which the content interpreter (PdfContentInterpreter) hands what it meets to the
	// drawing device that its host wires in, as BoundingBoxDevice's methods show.

	/// <summary>Strokes a path.</summary>
	internal delegate void StrokePathHandler(GraphicPath path, PdfRenderingGraphicsState state, bool strokePath);

	/// <summary>Fills a path.</summary>
	internal delegate void FillPathHandler(GraphicPath path, PdfRenderingGraphicsState state, PdfFillMode fillMode, bool strokePath);

	/// <summary>Fills and strokes a path.</summary>
	internal delegate void FillAndStrokePathHandler(GraphicPath path, PdfRenderingGraphicsState state, PdfFillMode fillMode, bool strokePath);

	/// <summary>Intersects the clip with a path; the last argument marks a text clip.</summary>
	internal delegate void ClipPathHandler(GraphicPath path, PdfRenderingGraphicsState state, PdfFillMode fillMode, bool textClip);

	/// <summary>Releases the last clip.</summary>
	internal delegate void ReleaseClipHandler();

	/// <summary>Paints a shading.</summary>
	internal delegate void ShadingHandler(GraphicShading shading, PdfRenderingGraphicsState state);

	/// <summary>Draws an image, an image mask or an image with its mask.</summary>
	internal delegate void ImageHandler(GraphicImage image, PdfRenderingGraphicsState state);

	/// <summary>Draws a form XObject.</summary>
	internal delegate void FormHandler(PdfCosStream form, PdfRenderingGraphicsState state, bool attachToGroup);

	/// <summary>Sets a tiling pattern as the stroke (true) or fill (false) paint.</summary>
	internal delegate void PatternHandler(PdfCosDictionary pattern, PdfRenderingGraphicsState state, bool stroke);

	/// <summary>Reports the state pushed by q.</summary>
	internal delegate void SaveStateHandler(PdfRenderingGraphicsState state);

	/// <summary>Reports the state on top after Q.</summary>
	internal delegate void RestoreStateHandler(PdfRenderingGraphicsState state);

	/// <summary>Reports a soft mask set or cleared by gs.</summary>
	internal delegate void SoftMaskHandler(PdfRenderingGraphicsState state);

	/// <summary>Reports a blend mode set by gs.</summary>
	internal delegate void BlendModeHandler(PdfRenderingGraphicsState state);

	/// <summary>Hands on the glyphs placed by one show-text operator.</summary>
	internal delegate void ShowTextHandler(PdfRenderingGraphicsState state);
}

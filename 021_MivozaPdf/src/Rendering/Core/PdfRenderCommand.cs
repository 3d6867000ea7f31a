/*
 * Lists rendering operations as values. Twenty-one of the twenty-eight share a name with an
 * IGraphicRenderer method. None comes first, so it is the default value.
 */
using System.ComponentModel;

namespace Mivoza.Pdf.Rendering.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum PdfRenderCommand
	{
		None,
		SaveGraphicsState,
		RestoreGraphicsState,
		SetBlendMode,
		StrokePath,
		FillPath,
		FillAndStrokePath,
		ClipPath,
		ClipStrokePath,
		EndClip,
		FillShading,
		FillImage,
		FillImageMask,
		FillImageWithMask,
		ClipImageMask,
		BeginPatternTile,
		EndPatternTile,
		RenderPattern,
		BeginSoftMask,
		EndSoftMask,
		SetSoftMask,
		BeginTransparencyGroup,
		EndTransparencyGroup,
		BeginType3Glyph,
		EndType3Glyph,
		RenderType3Text,
		BeginGroup,
		EndGroup
	}
}

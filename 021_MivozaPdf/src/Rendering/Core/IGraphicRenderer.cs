/*
 * Declares what a drawing backend must provide to render PDF page content onto a
 * PdfRenderingSurface. Init receives the surface, a rendering matrix and the page geometry.
 * Per-node calls then cover paths and clipping, graphics state, shading, images and masks,
 * patterns, soft masks, groups and Type3 glyphs. Most drawing calls take a PdfRenderNode and the
 * rendering matrix. Image work is split into a Scale call that returns a GraphicImage and a Render
 * call that takes that image back.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Core
{
	public interface IGraphicRenderer
	{
		/// <summary>
		/// EditorBrowsableState.Never hides this from IntelliSense, as on most members here. A
		/// plain string-to-string map can carry any key/value pairs an implementation reports
		/// without changing this interface.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		Dictionary<string, string> Capabilities
		{
			get;
		}

		/// <summary>
		/// Takes the box as lower-left (llx, lly) and upper-right (urx, ury) corners plus a
		/// rotation. It returns a PdfMatrix of the type the drawing calls below take as
		/// renderingMatrix.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		PdfMatrix GetRenderingMatrix(double llx, double lly, double urx, double ury, int rotation);

		/// <summary>
		/// Neither CreatePreferredSurface overload has the EditorBrowsable attribute, so both stay
		/// visible to callers. This overload takes no buffer, so any pixel storage comes from the
		/// implementation.
		/// </summary>
		PdfRenderingSurface CreatePreferredSurface(int x, int y, int width, int height);

		/// <summary>
		/// Same region arguments, but the caller also hands over an int array named surface.
		/// </summary>
		PdfRenderingSurface CreatePreferredSurface(int[] surface, int x, int y, int width, int height);

		/// <summary>
		/// Receives the target surface, rendering matrix, page image bounds, page box, rotation,
		/// the sx and sy values, and a flag for snapping rectangles to the grid, in one call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void Init(PdfRenderingSurface renderingSurface, PdfMatrix renderingMatrix, BoundingBox pageImageBounds, PdfStandardRectangle pageBox, int rotation, double sx, double sy, bool snapRectanglesToGrid);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void Release();


		// path rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		double[] ComputePathBounds(GraphicPath path, PdfGraphicsState gs, PdfMatrix renderingMatrix, bool isStroke);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void StrokePath(PdfRenderNode node, PdfMatrix renderingMatrix);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void ClipStrokePath(PdfRenderNode node, PdfMatrix renderingMatrix);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void FillPath(PdfRenderNode node, PdfMatrix renderingMatrix);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void ClipPath(PdfRenderNode node, PdfMatrix renderingMatrix);

		/// <summary>
		/// Takes no arguments, so whatever clip it applies must already be held by the renderer
		/// from earlier calls such as ClipPath or ClipStrokePath.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void ApplyClipPath();


		// graphic state
		[EditorBrowsable(EditorBrowsableState.Never)]
		void SaveGraphicsState(PdfRenderNode node, PdfMatrix renderingMatrix);

		/// <summary>
		/// Counterpart of SaveGraphicsState, with the same node and matrix parameters.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void RestoreGraphicsState(PdfRenderNode node, PdfMatrix renderingMatrix);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void SetBlendMode(PdfRenderNode node);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void FillShading(PdfRenderNode node, PdfMatrix renderingMatrix);


		// image rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		GraphicImage ScaleImage(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		/// <summary>
		/// Takes only a GraphicImage, such as the one ScaleImage returns, with no node or matrix.
		/// RenderImage then needs both the rendering matrix and the image's own matrix.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void PrepareImage(GraphicImage img);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void RenderImage(PdfRenderNode node, GraphicImage img, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		// image mask rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		GraphicImage ScaleClipImageMask(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		/// <summary>
		/// Consumes a mask of the kind ScaleClipImageMask returns, together with the matrices used
		/// to scale it.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void RenderClipImageMask(PdfRenderNode node, GraphicImage imgMask, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		// image mask
		[EditorBrowsable(EditorBrowsableState.Never)]
		GraphicImage ScaleImageMask(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		/// <summary>
		/// Takes three matrices because the image and the mask each carry their own matrix besides
		/// the rendering matrix.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void RenderImageWithMask(PdfRenderNode node, GraphicImage image, GraphicImage mask, PdfMatrix renderingMatrix, PdfMatrix imageMatrix, PdfMatrix maskMatrix);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void RenderImageMask(PdfRenderNode node, GraphicImage img, PdfMatrix renderingMatrix, PdfMatrix imageMatrix);

		// pattern rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginPatternTile(PdfRenderNode node, PdfMatrix renderingMatrix);

		/// <summary>
		/// EndPatternTile and RenderPattern both receive a renderingCache dictionary from the
		/// caller. Data one stores there is visible to the other only when the caller passes the
		/// same instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void EndPatternTile(PdfRenderNode node, Dictionary<object,object> renderingCache);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void RenderPattern(PdfRenderNode node, PdfMatrix renderingMatrix, Dictionary<object,object> renderingCache);

		// soft mask rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginSoftMask(PdfRenderNode node, double sx, double sy);

		/// <summary>
		/// BeginSoftMask takes sx and sy, while EndSoftMask takes only the node.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void EndSoftMask(PdfRenderNode node);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void SetSoftMask(PdfRenderNode node);

		// group rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginGroup(PdfRenderNode node, double sx, double sy);

		/// <summary>
		/// Works from an explicit bbox array, soft mask and blend mode instead of a node. EndGroup
		/// takes the same soft mask and blend mode.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginGroup(double[] bbox, GraphicSoftMask softMask, PdfBlendMode blendMode);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginGroup(double[] bbox, GraphicSoftMask softMask, PdfBlendMode blendMode, double sx, double sy);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void EndGroup(GraphicSoftMask softMask, PdfBlendMode blendMode);

		// transparency group rendering
		[EditorBrowsable(EditorBrowsableState.Never)]
		void BeginTransparencyGroup(PdfRenderNode node, double sx, double sy);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void EndTransparencyGroup(PdfRenderNode node);

		// Type3 font
		void RenderType3Text(PdfRenderNode node, PdfMatrix renderingMatrix);

		/// <summary>
		/// The only Begin call that returns a value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		int BeginType3Glyph(PdfRenderNode node, double sx, double sy);

		[EditorBrowsable(EditorBrowsableState.Never)]
		void EndType3Glyph(PdfRenderNode node);
	}
}

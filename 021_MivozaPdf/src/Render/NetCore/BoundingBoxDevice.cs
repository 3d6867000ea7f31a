using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Drawing target that only grows the union of device-space bounds of what is drawn; it renders
	/// nothing.
	/// </summary>
	internal class BoundingBoxDevice
	{
		BoundingBox bbox;
		PdfMatrix transMatrix;

		internal BoundingBoxDevice(PdfMatrix trans)
		{
			transMatrix = trans;
			// Starts all zero, so it has zero width and Union replaces it with the first drawn
			// box.
			bbox = new BoundingBox();
		} // BoundingBoxDevice(PdfMatrix)

		internal BoundingBox Bounds
		{
			get {return bbox;}
			set {bbox = value;}
		} // Bounds

		internal void StrokePath(GraphicPath path, PdfGraphicsState state, bool strokePath)
		{
			// The CTM is copied so the multiply does not change the graphics state.
			PdfMatrix m = new PdfMatrix(state.CTM);
			m.Multiply(transMatrix, true);
			// The trailing true here asks for stroke bounds; FillPath passes false.
			double[] pathbbox = PathBoundsCalculator.GetBounds(path.Start, m,
				state.LineWidth, state.MiterLimit, true, false);
			BoundingBox box = new BoundingBox(pathbbox[0], pathbbox[1], 
				pathbbox[2], pathbbox[3]);
			bbox = BoundingBox.Union(bbox, box);
		} // StrokePath(GraphicPath, PdfGraphicsState, bool);

		internal void FillPath(GraphicPath path, PdfGraphicsState state, PdfFillMode fillMode, bool strokePath)
		{
			PdfMatrix m = new PdfMatrix(state.CTM);
			m.Multiply(transMatrix, true);
			double[] pathbbox = PathBoundsCalculator.GetBounds(path.Start, m,
				state.LineWidth, state.MiterLimit, false, false);
			BoundingBox box = new BoundingBox(pathbbox[0], pathbbox[1], 
				pathbbox[2], pathbbox[3]);
			bbox = BoundingBox.Union(bbox, box);

		} // FillPath(GraphicPath, PdfGraphicsState, PdfFillMode, bool);

		internal void FillAndStrokePath(GraphicPath path, PdfGraphicsState state, PdfFillMode fillMode, bool strokePath)
		{
			FillPath(path, state, fillMode, strokePath);
			StrokePath(path, state, strokePath);
		} // FillAndStrokePath(GraphicPath, PdfGraphicsState, PdfFillMode, bool);

		internal void ClipPath(GraphicPath path, PdfGraphicsState state, PdfFillMode fillMode, bool strokePath)
		{
			// Do nothing at the moment.
		} // ClipPath(GraphicPath, PdfGraphicsState, PdfFillMode, bool);

		internal void EndPath()
		{
			// Do nothing at the moment.
		} // EndPath()

		internal void DrawGradient(GraphicShading gradient, PdfGraphicsState state)
		{
			// Do nothing at the moment.
		} // DrawGradient(GraphicShading, PdfGraphicsState);

		internal void DrawImage(GraphicImage image, PdfGraphicsState state)
		{
			PdfMatrix m = new PdfMatrix(state.CTM);
			m.Multiply(transMatrix, true);
			// Images fill the unit square in user space, so its transformed corners bound the
			// image.
			double[] imagebbox = m.TransformRectangle(0, 0, 1, 1);
			BoundingBox box = new BoundingBox(imagebbox[0], imagebbox[1], 
				imagebbox[2], imagebbox[3]);
			bbox = BoundingBox.Union(bbox, box);
		} // DrawImage(GraphicImage, PdfGraphicsState);

		internal void DrawImageMask(GraphicImage image, PdfGraphicsState state)
		{
			PdfMatrix m = new PdfMatrix(state.CTM);
			m.Multiply(transMatrix, true);
			double[] imagebbox = m.TransformRectangle(0, 0, 1, 1);
			BoundingBox box = new BoundingBox(imagebbox[0], imagebbox[1], 
				imagebbox[2], imagebbox[3]);
			bbox = BoundingBox.Union(bbox, box);
		} // DrawImageMask(GraphicImage, PdfGraphicsState);
		
		internal void DrawStencilMask(GraphicImage image, PdfGraphicsState state)
		{
			PdfMatrix m = new PdfMatrix(state.CTM);
			m.Multiply(transMatrix, true);
			double[] imagebbox = m.TransformRectangle(0, 0, 1, 1);
			BoundingBox box = new BoundingBox(imagebbox[0], imagebbox[1], 
				imagebbox[2], imagebbox[3]);
			bbox = BoundingBox.Union(bbox, box);
		} // void DrawStencilMask(GraphicImage, PdfGraphicsState);

		internal void DrawInlineImage(PdfCosStream image, PdfGraphicsState state, bool interpolate)
		{
			// Do nothing at the moment.
		} // DrawInlineImage(PdfCosStream, PdfGraphicsState, bool);

		internal void DrawAnnotation(PdfCosDictionary annot, PdfRenderingGraphicsState state, bool attachToGroup)
		{
			// Do nothing at the moment.
		} // DrawAnnotation(PdfCosDictionary, PdfRenderingGraphicsState, bool)
		
		internal void DrawTransparencyLayer(PdfRenderingGraphicsState state)
		{
			// Do nothing at the moment.
		} // DrawTransparencyLayer(PdfRenderingGraphicsState);

		internal void IsolateTransparencyLayer(PdfRenderingGraphicsState state)
		{
			// Do nothing at the moment.
		} // IsolateTransparencyLayer(PdfRenderingGraphicsState);

		internal void PopTransparencyLayer(PdfRenderingGraphicsState state)
		{
			// Do nothing at the moment.
		} // PopTransparencyLayer(PdfRenderingGraphicsState);

	} // class BoundingBoxDevice
} // namespace Mivoza.Pdf.Render.NetCore

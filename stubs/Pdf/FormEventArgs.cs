// Stand-in for the renderer's default IGraphicRenderer, its rasterizer, which is not rebuilt.
// It draws the one kind of node the interpreter stand-in (AssemblyService) makes: a page image,
// whose pixels Docnet.Core renders at the size the rendering matrix gives, composited into the
// target surface through the surface's own pixel and span methods. Every other command is
// ignored.
using System;
using System.Collections.Generic;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class FormEventArgs : IGraphicRenderer
	{
		private PdfRenderingSurface surface;

		/// <summary>
		/// The rendering cache is not used: nothing is scaled twice here.
		/// </summary>
		internal FormEventArgs(Dictionary<object, object> renderingCache)
		{
		}

		public Dictionary<string, string> Capabilities
		{
			get { return new Dictionary<string, string>(); }
		}

		/// <summary>
		/// Page space to image space at 72 dpi: the upper-left corner of the box goes to the
		/// origin, y is flipped, then the page rotation is applied.
		/// </summary>
		public PdfMatrix GetRenderingMatrix(double llx, double lly, double urx, double ury, int rotation)
		{
			PdfMatrix matrix = new PdfMatrix();
			matrix.Translate(-llx, -ury);
			matrix.Multiply(PdfMatrix.ScaledMatrix(1, -1), true);
			matrix.Multiply(PdfMatrix.RotatedMatrix(rotation), true);
			return matrix;
		}

		public PdfRenderingSurface CreatePreferredSurface(int x, int y, int width, int height)
		{
			return new PdfArgbIntRenderingSurface(x, y, width, height);
		}

		public PdfRenderingSurface CreatePreferredSurface(int[] surface, int x, int y, int width, int height)
		{
			return new PdfArgbIntRenderingSurface(surface, x, y, width, height);
		}

		public void Init(PdfRenderingSurface renderingSurface, PdfMatrix renderingMatrix, BoundingBox pageImageBounds, PdfStandardRectangle pageBox, int rotation, double sx, double sy, bool snapRectanglesToGrid)
		{
			surface = renderingSurface;
		}

		public void Release()
		{
			surface = null;
		}

		/// <summary>
		/// Renders the page of the node at the pixel size of its unit square under the matrix, as
		/// a BGRA surface placed where that square lands.
		/// </summary>
		public GraphicImage ScaleImage(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix)
		{
			PdfPage page = (PdfPage)node.DisplayItem;
			double[] box = renderingMatrix.TransformRectangle(0, 0, 1, 1);
			BoundingBox bounds = new BoundingBox(box[0], box[1], box[2], box[3]);
			int width, height;
			byte[] bgra = page.Document.RenderPage(page.Index, bounds.Width / (page.MediaBox.URX - page.MediaBox.LLX), out width, out height);
			PdfBgraByteRenderingSurface image = new PdfBgraByteRenderingSurface(bounds.X1, bounds.Y1, width, height);
			Buffer.BlockCopy(bgra, 0, image.Bitmap, 0, Math.Min(bgra.Length, image.Bitmap.Length));
			return new GraphicImage(image);
		}

		public void PrepareImage(GraphicImage img)
		{
			img.IsPrepared = true;
		}

		/// <summary>
		/// Source-over compositing of the image, its alpha times the node's, into the part of the
		/// target surface it covers. A one-channel target takes the luminance.
		/// </summary>
		public void RenderImage(PdfRenderNode node, GraphicImage img, PdfMatrix renderingMatrix, PdfMatrix imageMatrix)
		{
			PdfRenderingSurface image = img.Image;
			int x1 = Math.Max(image.Bounds.X1, surface.Bounds.X1);
			int x2 = Math.Min(image.Bounds.X1 + image.Width, surface.Bounds.X1 + surface.Width);
			int y1 = Math.Max(image.Bounds.Y1, surface.Bounds.Y1);
			int y2 = Math.Min(image.Bounds.Y1 + image.Height, surface.Bounds.Y1 + surface.Height);
			if (x2 <= x1 || y2 <= y1)
			{
				return;
			}
			int width = x2 - x1;
			byte[] source = new byte[width * 4];
			byte[] target = new byte[width * 4];
			PdfByteRenderingSurface gray = surface.ChannelCount == 1 ? surface as PdfByteRenderingSurface : null;
			for (int y = y1; y < y2; y++)
			{
				int ty = y - surface.Bounds.Y1;
				int tx = x1 - surface.Bounds.X1;
				image.GetSpan(x1 - image.Bounds.X1, y - image.Bounds.Y1, width, source, 0);
				if (gray == null)
				{
					surface.GetSpan(tx, ty, width, target, 0);
				}
				for (int i = 0; i < width; i++)
				{
					int a = (int)(source[4 * i + 3] * node.Alpha);
					if (gray != null)
					{
						int luminance = (source[4 * i] * 299 + source[4 * i + 1] * 587 + source[4 * i + 2] * 114) / 1000;
						int index = ty * surface.Width + tx + i;
						gray.Bitmap[index] = (byte)((luminance * a + gray.Bitmap[index] * (255 - a)) / 255);
						continue;
					}
					for (int c = 0; c < 3; c++)
					{
						target[4 * i + c] = (byte)((source[4 * i + c] * a + target[4 * i + c] * (255 - a)) / 255);
					}
					target[4 * i + 3] = (byte)(a + target[4 * i + 3] * (255 - a) / 255);
				}
				if (gray == null)
				{
					surface.SetSpan(tx, ty, width, target, 0);
				}
			}
		}

		public double[] ComputePathBounds(GraphicPath path, PdfGraphicsState gs, PdfMatrix renderingMatrix, bool isStroke)
		{
			PdfMatrix matrix = new PdfMatrix(gs.CTM);
			matrix.Multiply(renderingMatrix, true);
			return PathBoundsCalculator.GetBounds(path.Start, matrix, gs.LineWidth, gs.MiterLimit, isStroke, false);
		}

		public void StrokePath(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void ClipStrokePath(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void FillPath(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void ClipPath(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void ApplyClipPath() { }

		public void SaveGraphicsState(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void RestoreGraphicsState(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void SetBlendMode(PdfRenderNode node) { }

		public void FillShading(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public GraphicImage ScaleClipImageMask(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix) { return null; }

		public void RenderClipImageMask(PdfRenderNode node, GraphicImage imgMask, PdfMatrix renderingMatrix, PdfMatrix imageMatrix) { }

		public GraphicImage ScaleImageMask(PdfRenderNode node, PdfMatrix renderingMatrix, PdfMatrix imageMatrix) { return null; }

		public void RenderImageWithMask(PdfRenderNode node, GraphicImage image, GraphicImage mask, PdfMatrix renderingMatrix, PdfMatrix imageMatrix, PdfMatrix maskMatrix) { }

		public void RenderImageMask(PdfRenderNode node, GraphicImage img, PdfMatrix renderingMatrix, PdfMatrix imageMatrix) { }

		public void BeginPatternTile(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public void EndPatternTile(PdfRenderNode node, Dictionary<object, object> renderingCache) { }

		public void RenderPattern(PdfRenderNode node, PdfMatrix renderingMatrix, Dictionary<object, object> renderingCache) { }

		public void BeginSoftMask(PdfRenderNode node, double sx, double sy) { }

		public void EndSoftMask(PdfRenderNode node) { }

		public void SetSoftMask(PdfRenderNode node) { }

		public void BeginGroup(PdfRenderNode node, double sx, double sy) { }

		public void BeginGroup(double[] bbox, GraphicSoftMask softMask, PdfBlendMode blendMode) { }

		public void BeginGroup(double[] bbox, GraphicSoftMask softMask, PdfBlendMode blendMode, double sx, double sy) { }

		public void EndGroup(GraphicSoftMask softMask, PdfBlendMode blendMode) { }

		public void BeginTransparencyGroup(PdfRenderNode node, double sx, double sy) { }

		public void EndTransparencyGroup(PdfRenderNode node) { }

		public void RenderType3Text(PdfRenderNode node, PdfMatrix renderingMatrix) { }

		public int BeginType3Glyph(PdfRenderNode node, double sx, double sy) { return 0; }

		public void EndType3Glyph(PdfRenderNode node) { }
	}
}

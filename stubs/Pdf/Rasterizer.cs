// Stand-ins for the rasterizer's glyph renderers, soft masks and image transforms, which are not
// rebuilt (see FormEventArgs). Only the members that the renderer's own files call are here.
using System;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Core
{
	/// <summary>
	/// Soft mask of a transparency group; the stand-in renderer draws none.
	/// </summary>
	public class GraphicSoftMask
	{
		private GraphicSoftMask(PdfCosDictionary mask)
		{
			Mask = mask;
		}

		/// <summary>
		/// The /SMask dictionary of the graphics state.
		/// </summary>
		internal PdfCosDictionary Mask { get; private set; }

		internal static GraphicSoftMask DetachPage(PdfCosDictionary mask)
		{
			return new GraphicSoftMask(mask);
		}
	}
}

namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Draws glyph coverage in one colour into a surface; the stand-in renderer draws no glyphs,
	/// so this only keeps the surface and the colour.
	/// </summary>
	internal class BuilderList
	{
		protected PdfRenderingSurface surface;

		protected byte[] color;

		internal BuilderList(PdfRenderingSurface surface, byte[] color)
		{
			this.surface = surface;
			this.color = color;
		}
	}

	internal class ConfigContext : BuilderList
	{
		internal ConfigContext(PdfByteRenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	internal class ResourceConverter : BuilderList
	{
		internal ResourceConverter(PdfIntRenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	internal class SelectionList : BuilderList
	{
		internal SelectionList(PdfRgbRenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	internal class GlyphRendererGray : BuilderList
	{
		internal GlyphRendererGray(PdfGray8RenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	internal class GlyphRendererBGR : BuilderList
	{
		internal GlyphRendererBGR(PdfBgrRenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	internal class GlyphRendererGray16 : BuilderList
	{
		internal GlyphRendererGray16(PdfGray16RenderingSurface surface, byte[] color) : base(surface, color) { }
	}

	/// <summary>
	/// Image transforms of the rasterizer, done by nearest-neighbour sampling into an ARGB surface.
	/// </summary>
	internal static class PluginDictionary
	{
		/// <summary>
		/// The part (x, y, w, h) of the image, scaled to the whole pixels of w by h.
		/// </summary>
		internal static PdfRenderingSurface FreeRegistry(PdfRenderingSurface image, double x, double y, double w, double h, bool copy)
		{
			return OpenImage(image, new PdfMatrix(image.Width / w, 0, 0, image.Height / h, -x * image.Width / w, -y * image.Height / h), 0, 0, (int)Math.Ceiling(w), (int)Math.Ceiling(h), copy);
		}

		/// <summary>
		/// The dx by dy pixels at (x, y) of the image transformed by m.
		/// </summary>
		internal static PdfRenderingSurface OpenImage(PdfRenderingSurface image, PdfMatrix m, int x, int y, int dx, int dy, bool copy)
		{
			double det = m.M11 * m.M22 - m.M12 * m.M21;
			PdfMatrix inverse = new PdfMatrix(m.M22 / det, -m.M12 / det, -m.M21 / det, m.M11 / det, (m.M21 * m.TY - m.M22 * m.TX) / det, (m.M12 * m.TX - m.M11 * m.TY) / det);
			PdfArgbIntRenderingSurface result = new PdfArgbIntRenderingSurface(x, y, dx, dy);
			byte[] pixel = new byte[Math.Max(4, image.ChannelCount)];
			for (int j = 0; j < dy; j++)
			{
				for (int i = 0; i < dx; i++)
				{
					PdfPoint p = inverse.TransformPoint(x + i + 0.5, y + j + 0.5);
					int sx = (int)Math.Floor(p.X);
					int sy = (int)Math.Floor(p.Y);
					if (sx >= 0 && sy >= 0 && sx < image.Width && sy < image.Height)
					{
						image.GetPixel(sx, sy, pixel, 0);
						result.SetPixel(i, j, pixel, 0);
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// Colour conversion of an image surface; the stand-in renderer keeps every image in the
	/// RGBA of its surface, so a conversion copies the pixels into an ARGB surface.
	/// </summary>
	internal static class DockingPaneCollection
	{
		internal static PdfRenderingSurface OpenImage(PdfRenderingSurface image, int width, int height, PdfColorSpace colorSpace)
		{
			return PluginDictionary.OpenImage(image, new PdfMatrix(), 0, 0, width, height, true);
		}
	}
}

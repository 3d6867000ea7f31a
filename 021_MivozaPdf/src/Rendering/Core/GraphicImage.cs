/*
 * Wraps a rendering surface with its interpolation setting, chroma key mask and prepared flag, and
 * produces converted, transformed or scaled versions of it. When the surface is an
 * ImageRenderingSurface, the constructor takes the interpolation setting from it and the mask from
 * its pixel provider's image; other surfaces leave both at their defaults. ConvertToColorSpace
 * replaces the wrapped surface in place. TransformImage and ScaleImage return new wrappers
 * instead.
 */
using System;
using System.ComponentModel;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GraphicImage
	{
		private PdfRenderingSurface surface;

		private int[] chromaKeyMask;

		private bool interpolate;

		private bool isPrepared;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfRenderingSurface Image
		{
			get
			{
				return surface;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Image");
				}
				surface = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int[] ChromaKeyMask
		{
			get
			{
				return chromaKeyMask;
			}
			set
			{
				chromaKeyMask = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Interpolate
		{
			get
			{
				return interpolate;
			}
			set
			{
				interpolate = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsPrepared
		{
			get
			{
				return isPrepared;
			}
			set
			{
				isPrepared = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicImage(PdfRenderingSurface image)
		{
			surface = image;
			ImageRenderingSurface imageRenderingSurface = image as ImageRenderingSurface;
			if (imageRenderingSurface != null)
			{
				interpolate = imageRenderingSurface.Interpolate;
				chromaKeyMask = imageRenderingSurface.PixelProvider.Image.ChromaKeyMask;
			}
			// Every new wrapper, including those that TransformImage and ScaleImage return, starts
			// unprepared.
			isPrepared = false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ConvertToColorSpace(PdfColorSpace colorSpace)
		{
			surface = DockingPaneCollection.OpenImage(surface, surface.pixelWidth, surface.pixelHeight, colorSpace);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicImage TransformImage(PdfMatrix m, int x, int y, int dx, int dy)
		{
			// Interpolate is assigned after construction, so it overrides any value the
			// constructor took from the new surface; the mask is not copied from this instance.
			return new GraphicImage(PluginDictionary.OpenImage(surface, m, x, y, dx, dy, true))
			{
				Interpolate = interpolate
			};
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicImage ScaleImage(double x, double y, double w, double h)
		{
			return new GraphicImage(PluginDictionary.FreeRegistry(surface, x, y, w, h, true))
			{
				Interpolate = interpolate
			};
		}
	}
}

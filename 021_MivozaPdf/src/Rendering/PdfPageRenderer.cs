/*
 * Renders one PDF page either to pixels or to a render list that can be drawn later. InitImageBox
 * turns the page's crop box (or its media box when there is no crop box) into a pixel box, using a
 * matrix built from the DPI and the page rotation, and every image path sizes its surface from
 * that box. ConvertPageToImage runs the page through AssemblyService.LoadMemory with a
 * PdfTileRenderer drawing into the surface. ConvertPageToRenderList calls LoadMemory with no
 * renderer and wraps the returned node, so that ConvertRenderListToImage can draw it later. Output
 * goes to PNG, TIFF or raw pixels, and black-and-white targets are drawn in 8-bit gray and
 * binarized at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Filters;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Imaging;
using Mivoza.Pdf.Imaging.Png;
using Mivoza.Pdf.Imaging.Tiff;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering
{
	public class PdfPageRenderer
	{
		public PdfPageRenderer(PdfPage page)
		{
			m_page = page;
		}

		/// <summary>
		/// Optional; when it is null, LoadMemory gets a capabilities dictionary holding only the
		/// Quadrifoglio flag instead of this renderer's own capabilities.
		/// </summary>
		public IGraphicRenderer GraphicRenderer
		{
			get
			{
				return m_graphicRenderer;
			}
			set
			{
				m_graphicRenderer = value;
			}
		}

		/// <summary>
		/// Null when the last ConvertPageToImage or ConvertPageToRenderList call recorded no
		/// errors, never an empty array; ConvertRenderListToImage does not touch it.
		/// </summary>
		public PdfRenderingError[] RenderingErrors
		{
			get
			{
				return _RenderingErrors;
			}
		}

		/// <summary>
		/// Only sizes the new surface from the page box at the given DPI; nothing is drawn into it
		/// here.
		/// </summary>
		public T CreateRenderingSurface<T>(double dpiX, double dpiY) where T : PdfRenderingSurface, new()
		{
			PdfSize size = GetPageImageSize(dpiX, dpiY);
			T surface = new T();
			surface.SetSize((int)size.Width, (int)size.Height);
			return surface;
		}

		public PdfSize GetPageImageSize(double dpi)
		{
			return GetPageImageSize(dpi, dpi);
		}

		/// <summary>
		/// Width and height are corner differences of GetPageImageBox; for example, a box
		/// 0,0,1224,1584 gives 1224 by 1584.
		/// </summary>
		public PdfSize GetPageImageSize(double dpiX, double dpiY)
		{
			int[] imageBox = GetPageImageBox(dpiX, dpiY);
			return new PdfSize(imageBox[2] - imageBox[0], imageBox[3] - imageBox[1]);
		}

		public int[] GetPageImageBox(double dpiX, double dpiY)
		{
			BoundingBox bbox = InitImageBox(dpiX, dpiY);
			return new int[] { bbox.X1, bbox.Y1, bbox.X2, bbox.Y2 };
		}

		/// <summary>
		/// Builds the page-to-pixel matrix and, as a side effect, stores it in
		/// m_pageImageTransfromMatrix, so each call replaces the matrix left by the previous one.
		/// </summary>
		internal BoundingBox InitImageBox(double dpiX, double dpiY)
		{
			PdfStandardRectangle pageRectangle = m_page.CropBox;
			if (pageRectangle == null)
			{
				pageRectangle = m_page.MediaBox;
			}
			// BoundingBox holds integer corners (GetPageImageBox returns them as ints), so the
			// transform starts from those corners rather than from the raw rectangle.
			BoundingBox bbox = new BoundingBox(pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY);
			pageRectangle = new PdfStandardRectangle(bbox.X1, bbox.Y1, bbox.X2, bbox.Y2);
			this.m_pageImageTransfromMatrix = new PdfMatrix();
			// PDF user space has 72 units per inch, so the scale is dpi/72; for example, 144 dpi
			// gives 2.0.
			double scaleX = dpiX / 72.0;
			double scaleY = dpiY / 72.0;
			// Example with crop box 0,0,612,792 at 144 dpi and rotation 0: translating by (0,-792)
			// and then scaling by (2,-2) moves (0,0) to (0,1584) and (612,792) to (1224,0), giving
			// a 1224 by 1584 pixel box; the negative Y scale flips PDF's bottom-up axis into image
			// rows.
			this.m_pageImageTransfromMatrix.Translate(-pageRectangle.LLX, -pageRectangle.URY);
			this.m_pageImageTransfromMatrix.Multiply(PdfMatrix.ScaledMatrix(scaleX, -scaleY), true);
			// The page rotation is folded into the same matrix, so the returned box already
			// reflects it.
			this.m_pageImageTransfromMatrix.Multiply(PdfMatrix.RotatedMatrix(m_page.Rotation), true);
			double[] newBox = m_pageImageTransfromMatrix.TransformRectangle(pageRectangle.LLX, pageRectangle.LLY, pageRectangle.URX, pageRectangle.URY);
			return new BoundingBox(newBox[0], newBox[1], newBox[2], newBox[3]);
		}

		/// <summary>
		/// Raw output into a caller-supplied surface; with no stream nothing is encoded, the pixels
		/// stay in the surface (a black-and-white one gets the binarized gray pixels).
		/// </summary>
		public PdfSize ConvertPageToImage(PdfRendererSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			if (settings.RenderingSurface == null)
			{
				throw new ArgumentNullException("settings.RenderingSurface");
			}
			return ConvertPageToImage(null, PdfPageImageFormat.Raw, settings);
		}

		public PdfSize ConvertPageToImage(double resolution, Stream stream, PdfPageImageFormat pageImageFormat)
		{
			PdfRendererSettings settings = new PdfRendererSettings();
			// The chained assignment also sets InfoDpiX and InfoDpiY through the DpiX and DpiY
			// setters, so the TIFF resolution tags match the render DPI.
			settings.DpiX = settings.DpiY = resolution;
			return ConvertPageToImage(stream, pageImageFormat, settings);
		}

		/// <summary>
		/// Stream may be null, in which case nothing is encoded. Null settings fall back to the
		/// defaults of 96 dpi with a newly allocated surface.
		/// </summary>
		public PdfSize ConvertPageToImage(Stream stream, PdfPageImageFormat pageImageFormat, PdfRendererSettings settings)
		{
			PdfStandardRectangle pageRectangle = this.m_page.CropBox;
			if (pageRectangle == null)
			{
				pageRectangle = this.m_page.MediaBox;
			}
			if (settings == null)
			{
				settings = new PdfRendererSettings();
			}
			// Computed before the surface is chosen, because each surface below is sized and
			// positioned from this box.
			BoundingBox bbox = InitImageBox(settings.DpiX, settings.DpiY);
			PdfRenderingSurface surface = settings.RenderingSurface;
			if (surface != null)
			{
				// A black-and-white surface cannot be drawn into directly; drawing goes to an
				// 8-bit gray surface and is binarized when the PNG or TIFF is written, or with no
				// stream into the caller's surface.
				surface = surface.BaseSurface;
				if (surface.Type == PdfRenderingSurfaceType.BlackWhite)
				{
					surface = new PdfGray8RenderingSurface(bbox.X1, bbox.Y1, bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
				}
			}
			else
			{
				// With no caller surface, a new ARGB surface exactly the size of the box is used;
				// ConvertRenderListToImage uses an RGBA byte surface instead.
				surface = new PdfArgbIntRenderingSurface(bbox.X1, bbox.Y1, bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
			}
			// A surface that cannot hold the box is rejected before anything is drawn.
			if (!surface.CanHold(bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1))
			{
				throw new ArgumentException("Rendering surface is too small for the page.");
			}
			// Bounds and pixel size are overwritten on every call, so a reused surface takes on
			// this page's box.
			surface.Bounds = new BoundingBox(bbox);
			surface.pixelWidth = bbox.X2 - bbox.X1;
			surface.pixelHeight = bbox.Y2 - bbox.Y1;
			// The page rectangle is passed as both rectangle arguments, and ReleaseRendering is
			// called after LoadMemory and before the surface is read for output.
			PdfTileRenderer tileRenderer = new PdfTileRenderer(settings.EnableRenderingCache);
			tileRenderer.GraphicRenderer = m_graphicRenderer;
			tileRenderer.InitializeRendering(surface, bbox, pageRectangle, pageRectangle, settings, m_page.Rotation);
			List<PdfRenderingError> pdfRenderingErrorList = new List<PdfRenderingError>();
			// Stays -1 when the page belongs to no document.
			int pageNumber = -1;
			if (m_page.Document != null)
			{
				pageNumber = m_page.Document.Pages.IndexOf(m_page);
			}
			_Interpreter = new AssemblyService(m_page, pageNumber, pdfRenderingErrorList);
			// When there is no graphic renderer, the dictionary is rebuilt just below with only
			// the Quadrifoglio flag, so this empty fallback is never handed on.
			Dictionary<string, string> capabilities = (m_graphicRenderer != null) ? m_graphicRenderer.Capabilities : new Dictionary<string, string>();
			if (m_graphicRenderer == null)
			{
				capabilities = new Dictionary<string, string>();
				capabilities["Quadrifoglio"] = "true";
			}
			// The scales are pixels per PDF unit, for example 2.0 on each axis at 144 dpi; after
			// this call the error list holds whatever was reported during interpretation.
			PdfRenderNode pdfRenderNode = _Interpreter.LoadMemory(tileRenderer, settings.DpiX / 72.0, settings.DpiY / 72.0, settings, capabilities);
			tileRenderer.ReleaseRendering();
			if (stream != null)
			{
				switch (pageImageFormat)
				{
				case PdfPageImageFormat.Png:
					SaveAsPngFile(surface, settings, stream);
					break;
				case PdfPageImageFormat.Tiff:
				case PdfPageImageFormat.TiffZipCompressed:
				case PdfPageImageFormat.TiffLzwCompressed:
					// The enum value itself is passed as the compression argument; a
					// black-and-white target overrides it inside SaveAsTiffFile.
					SaveAsTiffFile(surface, settings, stream, (int)pageImageFormat);
					break;
				default:
					// Raw and any other format write the surface's pixels without encoding.
					surface.WritePixels(stream);
					break;
				}
			}
			else if (settings.RenderingSurface != null && settings.RenderingSurface.Type == PdfRenderingSurfaceType.BlackWhite)
			{
				PdfBlackWhiteRenderingSurface pdfBlackWhiteRenderingSurface = settings.RenderingSurface as PdfBlackWhiteRenderingSurface;
				pdfBlackWhiteRenderingSurface.BinarizationFilter.Binarize(surface as PdfByteRenderingSurface, pdfBlackWhiteRenderingSurface);
			}
			// Reset on each call, so errors from an earlier conversion do not stay visible.
			_RenderingErrors = null;
			if (pdfRenderingErrorList.Count > 0)
			{
				_RenderingErrors = pdfRenderingErrorList.ToArray();
			}
			// Reports the size of the box, not of the surface, so a larger caller surface still
			// yields the page size.
			return new PdfSize(bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
		}

		public PdfRenderList ConvertPageToRenderList()
		{
			return ConvertPageToRenderList(null);
		}

		/// <summary>
		/// Interprets the page without drawing: LoadMemory gets no tile renderer and zero scales,
		/// and the node it returns becomes the head of the list.
		/// </summary>
		public PdfRenderList ConvertPageToRenderList(PdfRendererSettings settings)
		{
			if (settings == null)
			{
				settings = new PdfRendererSettings();
			}
			List<PdfRenderingError> pdfRenderingErrorList = new List<PdfRenderingError>();
			int pageNumber = -1;
			if (m_page.Document != null)
			{
				pageNumber = m_page.Document.Pages.IndexOf(m_page);
			}
			_Interpreter = new AssemblyService(m_page, pageNumber, pdfRenderingErrorList);
			// Checked after _Interpreter is assigned, so a later stop can reach it through
			// AddDevice. Nothing here clears the flag, so after StopPageToRenderListConversion has
			// run, every later call on this renderer returns null.
			if (m_pageToRenderListConversionCanceled)
			{
				return null;
			}
			Dictionary<string, string> capabilities;
			if (m_graphicRenderer != null)
			{
				capabilities = m_graphicRenderer.Capabilities;
			}
			else
			{
				capabilities = new Dictionary<string, string>();
				capabilities["Quadrifoglio"] = "true";
			}
			PdfRenderList list = new PdfRenderList(_Interpreter.LoadMemory(null, 0.0, 0.0, settings, capabilities));
			// The rotation travels with the list in PageRotation.
			list.PageRotation = m_page.Rotation;
			_RenderingErrors = null;
			if (pdfRenderingErrorList.Count > 0)
			{
				_RenderingErrors = pdfRenderingErrorList.ToArray();
			}
			return list;
		}

		/// <summary>
		/// The flag is volatile so it can be set while a conversion runs; AddDevice is called on
		/// whatever interpreter the last conversion created, or not at all if no conversion has
		/// run.
		/// </summary>
		public void StopPageToRenderListConversion()
		{
			m_pageToRenderListConversionCanceled = true;
			if (_Interpreter != null)
			{
				_Interpreter.AddDevice();
			}
		}

		/// <summary>
		/// Draws a list produced by ConvertPageToRenderList at the DPI given in settings. Surface
		/// choice and output follow ConvertPageToImage, but RenderingErrors is left unchanged.
		/// </summary>
		public PdfSize ConvertRenderListToImage(PdfRenderList renderList, Stream stream, PdfPageImageFormat pageImageFormat, PdfRendererSettings settings)
		{
			PdfStandardRectangle pageRectangle = m_page.CropBox;
			if (pageRectangle == null)
			{
				pageRectangle = m_page.MediaBox;
			}
			if (settings == null)
			{
				settings = new PdfRendererSettings();
			}
			BoundingBox bbox = InitImageBox(settings.DpiX, settings.DpiY);
			PdfRenderingSurface surface = settings.RenderingSurface;
			if (surface != null)
			{
				surface = surface.BaseSurface;
				if (surface.Type == PdfRenderingSurfaceType.BlackWhite)
				{
					surface = new PdfGray8RenderingSurface(bbox.X1, bbox.Y1, bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
				}
			}
			else
			{
				surface = new PdfRgbaByteRenderingSurface(bbox.X1, bbox.Y1, bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
			}
			if (!surface.CanHold(bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1))
			{
				throw new ArgumentException("Rendering surface is too small for the page.");
			}
			surface.Bounds = new BoundingBox(bbox);
			surface.pixelWidth = bbox.X2 - bbox.X1;
			surface.pixelHeight = bbox.Y2 - bbox.Y1;
			new PdfTileRenderer
			{
				GraphicRenderer = m_graphicRenderer
			}.RenderSurface(surface, bbox, pageRectangle, pageRectangle, settings, renderList, m_page.Rotation);
			if (stream != null)
			{
				switch (pageImageFormat)
				{
				case PdfPageImageFormat.Png:
					SaveAsPngFile(surface, settings, stream);
					break;
				case PdfPageImageFormat.Tiff:
				case PdfPageImageFormat.TiffZipCompressed:
				case PdfPageImageFormat.TiffLzwCompressed:
					SaveAsTiffFile(surface, settings, stream, (int)pageImageFormat);
					break;
				default:
					surface.WritePixels(stream);
					break;
				}
			}
			else if (settings.RenderingSurface != null && settings.RenderingSurface.Type == PdfRenderingSurfaceType.BlackWhite)
			{
				PdfBlackWhiteRenderingSurface pdfBlackWhiteRenderingSurface = settings.RenderingSurface as PdfBlackWhiteRenderingSurface;
				pdfBlackWhiteRenderingSurface.BinarizationFilter.Binarize(surface as PdfByteRenderingSurface, pdfBlackWhiteRenderingSurface);
			}
			return new PdfSize(bbox.X2 - bbox.X1, bbox.Y2 - bbox.Y1);
		}

		/// <summary>
		/// For a black-and-white target, the gray pixels are binarized into the caller's surface
		/// and that surface is encoded at 1 bit per component; otherwise the drawn surface is
		/// encoded at 8.
		/// </summary>
		private void SaveAsPngFile(PdfRenderingSurface surface, PdfRendererSettings settings, Stream outputStream)
		{
			int ibpp = 8;
			if (settings.RenderingSurface != null)
			{
				if (settings.RenderingSurface.Type == PdfRenderingSurfaceType.BlackWhite)
				{
					ibpp = 1;
					PdfBlackWhiteRenderingSurface pdfBlackWhiteRenderingSurface = settings.RenderingSurface as PdfBlackWhiteRenderingSurface;
					pdfBlackWhiteRenderingSurface.BinarizationFilter.Binarize(surface as PdfByteRenderingSurface, pdfBlackWhiteRenderingSurface);
					surface = pdfBlackWhiteRenderingSurface;
				}
			}
			// The dimensions come from pixelWidth and pixelHeight of whichever surface is being
			// encoded.
			PngEncoder pngEncoder = new PngEncoder(surface.pixelWidth, surface.pixelHeight, surface.CreateStream());
			pngEncoder.BitsPerComponent = ibpp;
			pngEncoder.Encode(outputStream);
		}

		private void SaveAsTiffFile(PdfRenderingSurface surface, PdfRendererSettings settings, Stream outputStream, int compression)
		{
			// TIFF photometric values: 2 means RGB and 1 means gray with black as zero.
			// Black-and-white targets are drawn on a Gray8 surface, so they also get 1.
			short photometricInterpretation = 2;
			int ibpp = 8;
			PdfStream pdfStream = surface.CreateStream();
			if (surface.Type == PdfRenderingSurfaceType.Gray8)
			{
				photometricInterpretation = 1;
			}
			if (settings.RenderingSurface != null)
			{
				if (settings.RenderingSurface.Type == PdfRenderingSurfaceType.BlackWhite)
				{
					ibpp = 1;
					PdfBlackWhiteRenderingSurface pdfBlackWhiteRenderingSurface = settings.RenderingSurface as PdfBlackWhiteRenderingSurface;
					pdfBlackWhiteRenderingSurface.BinarizationFilter.Binarize(surface as PdfByteRenderingSurface, pdfBlackWhiteRenderingSurface);
					surface = pdfBlackWhiteRenderingSurface;
					// The binarized pixels are CCITT-encoded here, and compression is set to 0
					// because pdfStream now holds that encoded data.
					CcittEncoder ccittEncoder = new CcittEncoder(pdfBlackWhiteRenderingSurface.pixelWidth, pdfBlackWhiteRenderingSurface.pixelHeight, pdfBlackWhiteRenderingSurface.CreateStream(), true);
					pdfStream = ccittEncoder.Encode();
					compression = 0;
				}
			}
			TiffEncoder tiffEncoder = new TiffEncoder(surface.Width, surface.Height, pdfStream);
			// The resolution tags use InfoDpiX and InfoDpiY, which equal the render DPI unless
			// they were set separately after DpiX and DpiY.
			tiffEncoder.DpiX = (int)settings.InfoDpiX;
			tiffEncoder.DpiY = (int)settings.InfoDpiY;
			tiffEncoder.PhotometricInterpretation = photometricInterpretation;
			tiffEncoder.IncludeAlphaChannel = surface.HasAlphaChannel;
			tiffEncoder.BitsPerComponent = ibpp;
			tiffEncoder.EncodeFrame(outputStream, 3, compression);
		}

		private PdfPage m_page;

		/// <summary>
		/// Written by each InitImageBox call.
		/// </summary>
		private PdfMatrix m_pageImageTransfromMatrix;

		/// <summary>
		/// Kept in a field so StopPageToRenderListConversion can reach the most recent conversion.
		/// </summary>
		private AssemblyService _Interpreter;

		/// <summary>
		/// Volatile because StopPageToRenderListConversion may set it while ConvertPageToRenderList
		/// reads it on another thread.
		/// </summary>
		private volatile bool m_pageToRenderListConversionCanceled;

		private IGraphicRenderer m_graphicRenderer;

		private PdfRenderingError[] _RenderingErrors;
	}
}

/*
 * Carries the options for one page conversion: render DPI and reported DPI, an optional target
 * surface, which kinds of content to draw, caching, font substitution and error handling.
 * PdfPageRenderer reads the DPI, the surface, the cache flag and the InfoDpi values directly, and
 * hands the whole object to the tile renderer and LoadMemory.
 */
using System.Collections.Generic;
using Mivoza.Pdf.Imaging;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering
{
	public class PdfRendererSettings
	{
		/// <summary>
		/// Defaults to 96 dpi on both axes with no target surface, so PdfPageRenderer allocates
		/// one.
		/// </summary>
		public PdfRendererSettings() : this(96.0, 96.0)
		{
		}

		public PdfRendererSettings(double dpiX, double dpiY) : this(dpiX, dpiY, null)
		{
		}

		public PdfRendererSettings(double dpiX, double dpiY, PdfRenderingSurface renderingSurface)
		{
			this.m_dpiX = dpiX;
			this.m_dpiY = dpiY;
			this.m_infoDpiX = dpiX;
			this.m_infoDpiY = dpiY;
			this.m_renderingSurface = renderingSurface;
			// BackgroundColor starts at -1; all five content flags start on, while grid snapping
			// and caching start off.
			m_invertPageColors = -1;
			m_snapRectanglesToGrid = false;
			m_enableRenderingCache = false;
			m_renderText = true;
			m_renderImages = true;
			m_renderGraphics = true;
			m_renderAnnotations = true;
			m_renderFormFields = true;
			m_errorHandling = PdfRenderingErrorHandling.IgnorePageContentErrors;
			// A new dictionary keyed by long is created for each instance and exposed only
			// internally.
			m_miscDictionary = new Dictionary<long, object>();
		}

		internal Dictionary<long, object> MiscDictionary
		{
			get
			{
				return m_miscDictionary;
			}
		}

		public int BackgroundColor
		{
			get
			{
				return m_invertPageColors;
			}
			set
			{
				m_invertPageColors = value;
			}
		}

		public double DpiX
		{
			get
			{
				return m_dpiX;
			}
			// Setting DpiX also overwrites InfoDpiX, so a different reported DPI must be set after
			// the render DPI.
			set
			{
				m_dpiX = value;
				m_infoDpiX = value;
			}
		}

		public double DpiY
		{
			get
			{
				return m_dpiY;
			}
			set
			{
				m_dpiY = value;
				m_infoDpiY = value;
			}
		}

		/// <summary>
		/// Only the value written to the TIFF resolution tags; it does not change the pixel size.
		/// </summary>
		public double InfoDpiX
		{
			get
			{
				return m_infoDpiX;
			}
			set
			{
				m_infoDpiX = value;
			}
		}

		public double InfoDpiY
		{
			get
			{
				return m_infoDpiY;
			}
			set
			{
				m_infoDpiY = value;
			}
		}

		/// <summary>
		/// When this is a black-and-white surface, PdfPageRenderer draws into a gray surface and
		/// binarizes the result into this one.
		/// </summary>
		public PdfRenderingSurface RenderingSurface
		{
			get
			{
				return m_renderingSurface;
			}
			set
			{
				m_renderingSurface = value;
			}
		}

		public bool SnapRectanglesToGrid
		{
			get
			{
				return m_snapRectanglesToGrid;
			}
			set
			{
				m_snapRectanglesToGrid = value;
			}
		}

		public bool EnableRenderingCache
		{
			get
			{
				return m_enableRenderingCache;
			}
			set
			{
				m_enableRenderingCache = value;
			}
		}

		/// <summary>
		/// No constructor sets it, so it starts null.
		/// </summary>
		public PdfFontSubstitution FontSubstitution
		{
			get
			{
				return _FontSubstitution;
			}
			set
			{
				_FontSubstitution = value;
			}
		}

		public bool RenderText
		{
			get
			{
				return m_renderText;
			}
			set
			{
				m_renderText = value;
			}
		}

		public bool RenderImages
		{
			get
			{
				return m_renderImages;
			}
			set
			{
				m_renderImages = value;
			}
		}

		public bool RenderGraphics
		{
			get
			{
				return m_renderGraphics;
			}
			set
			{
				m_renderGraphics = value;
			}
		}

		public bool RenderAnnotations
		{
			get
			{
				return m_renderAnnotations;
			}
			set
			{
				m_renderAnnotations = value;
			}
		}

		public bool RenderFormFields
		{
			get
			{
				return m_renderFormFields;
			}
			set
			{
				m_renderFormFields = value;
			}
		}

		public PdfRenderingErrorHandling ErrorHandling
		{
			get
			{
				return m_errorHandling;
			}
			set
			{
				m_errorHandling = value;
			}
		}

		private Dictionary<long, object> m_miscDictionary;

		private int m_invertPageColors;

		private double m_dpiX;

		private double m_dpiY;

		private double m_infoDpiX;

		private double m_infoDpiY;

		private PdfRenderingSurface m_renderingSurface;

		private bool m_snapRectanglesToGrid;

		private bool m_enableRenderingCache;

		private PdfFontSubstitution _FontSubstitution;

		private bool m_renderText;

		private bool m_renderImages;

		private bool m_renderGraphics;

		private bool m_renderAnnotations;

		private bool m_renderFormFields;

		private PdfRenderingErrorHandling m_errorHandling;
	}
}

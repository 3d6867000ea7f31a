using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Filters;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Imaging.Tiff;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.Imaging;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering
{
	/// <summary>
	/// Represents object for rendering PDF pages.
	/// </summary>
	public class PdfDocumentRenderer
	{
		private PdfFixedDocument document;
		private IGraphicRenderer graphicRenderer;
		private PdfRenderingError[] renderingErrors;

		/// <summary>
		/// Initializes a new instance of <see cref="PdfDocumentRenderer"/> class.
		/// </summary>
		/// <param name="document">Document to render pages from</param>
		/// <exception cref="ArgumentNullException"><paramref name="document"/> is null</exception>
		public PdfDocumentRenderer(PdfFixedDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			this.document = document;
		}

		/// <summary>
		/// Gets or sets <see cref="Mivoza.Pdf.Rendering.Core.IGraphicRenderer"/> that is used for exporting a document to image
		/// </summary>
		public IGraphicRenderer GraphicRenderer
		{
			get { return graphicRenderer; }
			set { graphicRenderer = value; }
		}

		/// <summary>
		/// Gets rendering errors that occurred during the rendering process.
		/// </summary>
		public PdfRenderingError[] RenderingErrors
		{
			get { return renderingErrors; }
		}

		/// <summary>
		/// Renders pages of <see cref="PdfDocumentRenderer"/> to multipage-images.
		/// </summary>
		/// <param name="settings">Settings for rendering one page to image</param>
		/// <param name="output">Output for saving multipage-image</param>
		/// <exception cref="ArgumentNullException">Page range string is null or empty, or other parameter is null</exception>
		/// <exception cref="ArgumentOutOfRangeException">Invalid settings, page or none of bitmap file formats is requested</exception>
		/// <exception cref="InvalidOperationException">Rendering prerequisites are not met</exception>
		public void ConvertToMultipageImage(PdfRendererSettings settings, Stream output)
		{
			// With no range given, every page is rendered, e.g. a 3-page document gives "0-2"; an
			// empty document gives "0--1", which parses to no pages.
			string PageRange = "0-" + (document.Pages.Count - 1).ToString(CultureInfo.InvariantCulture);
			ConvertToMultipageImage(PageRange, settings, output);
		}

		/// <summary>
		/// Renders defined pages of <see cref="PdfDocumentRenderer"/> to multipage-image.
		/// </summary>
		/// <param name="pageRange">String value for defining page range </param>
		/// <param name="settings">Settings for rendering one page to image</param>
		/// <param name="output">Output for saving multipage-image</param>
		/// <exception cref="ArgumentNullException">Page range string is null or empty, or other parameter is null</exception>
		/// <exception cref="ArgumentOutOfRangeException">Invalid settings, page index or none of bitmap file formats is requested</exception>
		/// <exception cref="InvalidOperationException">Rendering prerequisites are not met</exception>
		public void ConvertToMultipageImage(string pageRange, PdfRendererSettings settings, Stream output)
		{
			ConvertToMultipageImage(pageRange, settings, PdfPageImageFormat.TiffZipCompressed, output);
		}

		/// <summary>
		/// Renders defined pages of <see cref="PdfDocumentRenderer"/> to multipage-image.
		/// </summary>
		/// <param name="pageRange">String value for defining page range </param>
		/// <param name="settings">Settings for rendering one page to image</param>
		/// <param name="imageFormat">Format of result multipage-image</param>
		/// <param name="output">Output for saving multipage-image</param>
		/// <exception cref="ArgumentNullException">Page range string is null or empty, or other parameter is null</exception>
		/// <exception cref="ArgumentOutOfRangeException">Invalid settings, page index, image format or none of bitmap file formats is requested</exception>
		/// <exception cref="InvalidOperationException">Rendering prerequisites are not met</exception>
		public void ConvertToMultipageImage(string pageRange, PdfRendererSettings settings, PdfPageImageFormat imageFormat, Stream output)
		{
			if (string.IsNullOrEmpty(pageRange))
			{
				throw new ArgumentNullException("pageRange");
			}

			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}

			if (output == null)
			{
				throw new ArgumentNullException("output");
			}

			if (imageFormat != PdfPageImageFormat.Tiff && imageFormat != PdfPageImageFormat.TiffZipCompressed && imageFormat != PdfPageImageFormat.TiffLzwCompressed)
			{
				throw new ArgumentOutOfRangeException("imageFormat", "Supported image formats are Tiff, TiffLzwCompressed and TiffZipCompressed");
			}

			// Invalid or out-of-order parts of the range are dropped silently, so this may be
			// empty; pages are neither de-duplicated nor checked against the page count here.
			int[] Pages = ParsePageRange(pageRange);

			short PhotometricInterpretation = 2;
			int BitsPerComponent = 8;
			bool BlackWhite = false;

			int BmpType = 0;//rgb
			int BytesPerPixel = 3;

			PdfBinarizationFilter BinarizationFilterToUse = null;

			if (settings.RenderingSurface != null)
			{
				if (settings.RenderingSurface.HasAlphaChannel)
				{
					BmpType = 1;//rgba
					BytesPerPixel = 4;
				}

				if (settings.RenderingSurface.Type == PdfRenderingSurfaceType.Gray8)
				{
					PhotometricInterpretation = 1;
					BmpType = 2;//gray
					BytesPerPixel = 1;
				}

				// This test repeats the outer one; black-and-white takes priority over Gray8
				// because it is checked last.
				if (settings.RenderingSurface != null)
				{
					if (settings.RenderingSurface.Type == PdfRenderingSurfaceType.BlackWhite)
					{
						PhotometricInterpretation = 1;
						BitsPerComponent = 1;
						BlackWhite = true;//binarization filter
						BmpType = 2;//gray
						BytesPerPixel = 1;
						// A black-and-white surface draws into 8-bit gray first and is reduced to
						// 1 bit per pixel after drawing.
						BinarizationFilterToUse = (settings.RenderingSurface as PdfBlackWhiteRenderingSurface).BinarizationFilter;
					}
				}
			}

			int TagType = (int)imageFormat;

			TiffEncoder Encoder = new TiffEncoder(0, 0, null);

			PdfRenderingSurface RenderingSurface = null;

			PdfStream ImageInput = null;

			int Flags = 0;

			List<PdfRenderingError> pdfRenderingErrors = new List<PdfRenderingError>();

			for (int i = 0; i < Pages.Length; i++)
			{
				Flags = 0;

				if (i == 0)
				{
					// The first page carries flag 0x02 and the last carries 0x01; a single-page
					// range carries both (0x03).
					Flags = Flags | 0x02;
				}

				if (i == (Pages.Length - 1))
				{
					Flags = Flags | 0x01;
				}

				PdfPageRenderer PgRenderer = new PdfPageRenderer(document.Pages[Pages[i]]);

				PdfSize PageSize = PgRenderer.GetPageImageSize(settings.DpiX, settings.DpiY);

				if (settings.RenderingSurface == null)
				{
					switch (BmpType)
					{
						case 0:
							RenderingSurface = PgRenderer.CreateRenderingSurface<PdfRgbRenderingSurface>(settings.DpiX, settings.DpiY);
							break;
						case 1:
							RenderingSurface = PgRenderer.CreateRenderingSurface<PdfRgbaRenderingSurface<byte>>(settings.DpiX, settings.DpiY);
							break;
						case 2:
							RenderingSurface = PgRenderer.CreateRenderingSurface<PdfGray8RenderingSurface>(settings.DpiX, settings.DpiY);
							break;
					}

					// The created surface is stored back into the caller's settings, so later
					// pages and later calls reuse it; the caller's settings object is changed.
					settings.RenderingSurface = RenderingSurface;
				}
				else
				{
					RenderingSurface = settings.RenderingSurface;

					// Despite its name, this is the page's byte size, e.g. 1000 x 2000 pixels at 3
					// bytes gives 6,000,000.
					long bitmapWidth = (long)(PageSize.Width * PageSize.Height * BytesPerPixel);

					// Page buffers of 2 GB or more are rejected before any surface is created for
					// this page.
					if (bitmapWidth >= int.MaxValue)
					{
						throw new ArgumentOutOfRangeException(string.Format("Page {0} cannot be rendered at {1} dpi, output bitmap exceeds 2GB.", Pages[i], settings.DpiX));
					}

					// The size of the current surface in bytes, compared against the page so that
					// a surface is only replaced when the page needs more room.
					long renderingBitmapSize = settings.RenderingSurface.pixelWidth * settings.RenderingSurface.pixelHeight * BytesPerPixel;

					if (bitmapWidth > renderingBitmapSize)
					{
						switch (BmpType)
						{
							case 0:
								RenderingSurface = PgRenderer.CreateRenderingSurface<PdfRgbRenderingSurface>(settings.DpiX, settings.DpiY);
								break;
							case 1:
								RenderingSurface = PgRenderer.CreateRenderingSurface<PdfRgbaRenderingSurface<byte>>(settings.DpiX, settings.DpiY);
								break;
							case 2:
								RenderingSurface = PgRenderer.CreateRenderingSurface<PdfGray8RenderingSurface>(settings.DpiX, settings.DpiY);
								break;
						}

						// A larger surface replaces the caller's surface in the settings; a
						// smaller page keeps the bigger one.
						settings.RenderingSurface = RenderingSurface;
					}
				}

				// The custom graphic renderer is only passed on when the surface reports this
				// mode.
				if (settings.RenderingSurface.ChannelCount == 4)
				{
					PgRenderer.GraphicRenderer = graphicRenderer;
				}

				PgRenderer.ConvertPageToImage(settings);

				if (PgRenderer.RenderingErrors != null)
				{
					pdfRenderingErrors.AddRange(PgRenderer.RenderingErrors);
				}

				// The gray page is binarized into a fresh 1-bit surface, CCITT-encoded, and the
				// tag type is forced to 0 instead of the requested TIFF compression.
				if (BlackWhite)
				{
					PdfBlackWhiteRenderingSurface bwRenderingSurface = new PdfBlackWhiteRenderingSurface(RenderingSurface.pixelWidth, RenderingSurface.pixelHeight);

					BinarizationFilterToUse.Binarize(RenderingSurface as PdfByteRenderingSurface, bwRenderingSurface);

					RenderingSurface = bwRenderingSurface;

					ImageInput = new CcittEncoder(bwRenderingSurface.pixelWidth, bwRenderingSurface.pixelHeight, bwRenderingSurface.CreateStream(), true).Encode();

					TagType = 0;
				}
				else
				{
					ImageInput = RenderingSurface.CreateStream();
				}

				Encoder.Input = ImageInput;

				Encoder.Width = (int)PageSize.Width;

				Encoder.Height = (int)PageSize.Height;

				// Resolution written to the file comes from InfoDpi, which may differ from the DPI
				// used for drawing.
				Encoder.DpiX = (int)settings.InfoDpiX;

				Encoder.DpiY = (int)settings.InfoDpiY;

				Encoder.PhotometricInterpretation = PhotometricInterpretation;

				Encoder.IncludeAlphaChannel = RenderingSurface.HasAlphaChannel;

				Encoder.BitsPerComponent = BitsPerComponent;

				Encoder.EncodeFrame(output, Flags, TagType);
			}

			// Errors from an earlier call are cleared; the property stays null when no page
			// reported any.
			renderingErrors = null;

			if (pdfRenderingErrors.Count > 0)
			{
				renderingErrors = pdfRenderingErrors.ToArray();
			}
		}

		private int[] ParsePageRange(string pageRange)
		{
			List<int> Pages = new List<int>();

			int Page = -1;
			int Page1, Page2;

			string[] ranges = pageRange.Split(',');

			for (int i = 0; i < ranges.Length; i++)
			{
				int dashIndex = ranges[i].IndexOf('-');

				// A dash at position 0 is not treated as a range, so "-3" parses as a negative
				// single page and is dropped.
				if (dashIndex > 0)
				{
					if (int.TryParse(ranges[i].Substring(0, dashIndex), NumberStyles.Integer, CultureInfo.InvariantCulture, out Page1))
					{
						if (int.TryParse(ranges[i].Substring(dashIndex + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out Page2))
						{
							// Reversed ranges such as "5-2" and negative starts add nothing; the
							// end is not capped.
							if (Page1 >= 0 && Page1 <= Page2)
							{
								for (int j = Page1; j <= Page2; j++)
								{
									Pages.Add(j);
								}
							}
						}
					}

					continue;
				}

				if (int.TryParse(ranges[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out Page))
				{
					if (Page >= 0)
					{
						Pages.Add(Page);
					}
				}
			}

			return Pages.ToArray();
		}
	}
}

// Stand-in for the interpreter host, which runs a page's content through the content interpreter
// and the rasterizer. Those are not rebuilt: the page is handed on as one image node whose pixels
// Docnet.Core draws (see FormEventArgs), so the renderer's own tile renderer, surfaces and
// encoders do the rest.
using System.Collections.Generic;
using Mivoza.Pdf.Core.Exceptions;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Render.NetCore
{
	internal class AssemblyService
	{
		private PdfPage page;

		private int pageNumber;

		private List<PdfRenderingError> errors;

		private volatile bool stopped;

		internal AssemblyService(PdfPage page, int pageNumber, List<PdfRenderingError> errors)
		{
			this.page = page;
			this.pageNumber = pageNumber;
			this.errors = errors;
		}

		/// <summary>
		/// Builds the page's render list and, with a tile renderer, draws it at once. A page whose
		/// object is missing gives no list and a MissingObject error, or throws under
		/// ThrowExceptionForAnyErrors.
		/// </summary>
		internal PdfRenderNode LoadMemory(PdfTileRenderer tileRenderer, double scaleX, double scaleY, PdfRendererSettings settings, Dictionary<string, string> capabilities)
		{
			if (stopped)
			{
				return null;
			}
			if (!page.IsLoaded)
			{
				string message = "Page object " + pageNumber + " could not be found";
				if (settings.ErrorHandling == PdfRenderingErrorHandling.ThrowExceptionForAnyErrors)
				{
					throw new PdfInvalidDataException(message);
				}
				errors.Add(new PdfRenderingError(pageNumber, PdfRenderingErrorType.MissingObject, message));
				return null;
			}
			PdfStandardRectangle box = page.CropBox ?? page.MediaBox;
			double width = box.URX - box.LLX;
			double height = box.URY - box.LLY;
			// The image's unit square covers the page box; at 72 dpi, with rows growing downward,
			// that is x = u * width and y = height - v * height.
			PdfRenderNode node = new PdfRenderNode(PdfRenderCommand.FillImage);
			node.DisplayItem = page;
			node.RenderingMatrix = new PdfMatrix(width, 0, 0, -height, 0, height);
			node.CTM = new PdfMatrix(width, 0, 0, height, box.LLX, box.LLY);
			node.Alpha = 1;
			if (tileRenderer != null)
			{
				tileRenderer.RenderNodes(node, settings);
			}
			return node;
		}

		internal void AddDevice()
		{
			stopped = true;
		}
	}
}

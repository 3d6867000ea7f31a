// Stand-in for the PDF document reader of the renderer's document model (Mivoza.Pdf, .Content),
// which is outside code. It opens the file with Docnet.Core (PDFium) and presents each page as
// it is displayed: rotation already applied, media box [0 0 width height] in whole points.
using System;
using System.Collections.Generic;
using System.IO;
using Docnet.Core;
using Docnet.Core.Models;
using Mivoza.Pdf.Core.Exceptions;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf
{
	public class PdfFixedDocument
	{
		private byte[] data;

		/// <summary>
		/// Reads the whole document; a file that cannot be opened throws PdfInvalidDataException.
		/// </summary>
		public PdfFixedDocument(Stream stream)
		{
			MemoryStream memory = new MemoryStream();
			stream.CopyTo(memory);
			data = memory.ToArray();
			Pages = new List<PdfPage>();
			try
			{
				using (var reader = DocLib.Instance.GetDocReader(data, new PageDimensions(1.0)))
				{
					for (int i = 0; i < reader.GetPageCount(); i++)
					{
						// A page the page tree names but that cannot be loaded keeps the US Letter
						// size; drawing it reports the missing page object.
						PdfPage page = new PdfPage(this, i, 612, 792, false);
						try
						{
							using (var pageReader = reader.GetPageReader(i))
							{
								page = new PdfPage(this, i, pageReader.GetPageWidth(), pageReader.GetPageHeight(), true);
							}
						}
						catch (Exception)
						{
						}
						Pages.Add(page);
					}
				}
			}
			catch (Exception e)
			{
				throw new PdfInvalidDataException("The document cannot be read: " + e.Message, e);
			}
		}

		public List<PdfPage> Pages { get; private set; }

		/// <summary>
		/// Draws a page into BGRA bytes, top row first, at the given points-to-pixels scale.
		/// </summary>
		internal byte[] RenderPage(int index, double scale, out int width, out int height)
		{
			using (var reader = DocLib.Instance.GetDocReader(data, new PageDimensions(scale)))
			using (var pageReader = reader.GetPageReader(index))
			{
				width = pageReader.GetPageWidth();
				height = pageReader.GetPageHeight();
				return pageReader.GetImage();
			}
		}
	}

	public class PdfPage
	{
		internal PdfPage(PdfFixedDocument document, int index, double width, double height, bool isLoaded)
		{
			Document = document;
			Index = index;
			MediaBox = new PdfStandardRectangle(0, 0, width, height);
			IsLoaded = isLoaded;
		}

		public PdfFixedDocument Document { get; private set; }

		public PdfStandardRectangle MediaBox { get; set; }

		/// <summary>
		/// Null: the page is shown in its media box.
		/// </summary>
		public PdfStandardRectangle CropBox { get; set; }

		/// <summary>
		/// 0: the page size is taken as displayed, with its rotation already applied.
		/// </summary>
		public int Rotation { get; set; }

		internal int Index { get; private set; }

		/// <summary>
		/// False for a page that the page tree names but whose object cannot be loaded.
		/// </summary>
		internal bool IsLoaded { get; private set; }
	}
}

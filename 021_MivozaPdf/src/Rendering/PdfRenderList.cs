/*
 * Holds the first PdfRenderNode returned by LoadMemory in ConvertPageToRenderList, together with
 * the page rotation, so that ConvertRenderListToImage can draw it later.
 */
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Rendering
{
	public class PdfRenderList
	{
		internal PdfRenderList(PdfRenderNode firstNode)
		{
			this.m_firstNode = firstNode;
		}

		internal PdfRenderNode FirstNode
		{
			get
			{
				return m_firstNode;
			}
			set
			{
				m_firstNode = value;
			}
		}

		internal int PageRotation
		{
			get
			{
				return m_printContext;
			}
			set
			{
				m_printContext = value;
			}
		}

		private PdfRenderNode m_firstNode;

		private int m_printContext;
	}
}

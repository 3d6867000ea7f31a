/*
 * A read-only record of one rendering problem, holding the page number, error type and message,
 * created only internally; PdfPageRenderer exposes the errors gathered during a conversion through
 * RenderingErrors.
 */
namespace Mivoza.Pdf.Rendering
{
	public class PdfRenderingError
	{
		internal PdfRenderingError(int pageNumber, PdfRenderingErrorType errorType, string message)
		{
			this.m_pageNumber = pageNumber;
			this.m_errorType = errorType;
			this.m_message = message;
		}

		public int PageNumber
		{
			get
			{
				return m_pageNumber;
			}
		}

		public PdfRenderingErrorType ErrorType
		{
			get
			{
				return m_errorType;
			}
		}

		public string Message
		{
			get
			{
				return m_message;
			}
		}

		private int m_pageNumber;

		private PdfRenderingErrorType m_errorType;

		private string m_message;
	}
}

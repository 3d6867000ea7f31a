using System;

namespace Mivoza.Pdf.Core.Exceptions
{
	/// <summary>
	/// Data of the document that cannot be read or decoded.
	/// </summary>
	public class PdfInvalidDataException : Exception
	{
		public PdfInvalidDataException(string message) : base(message)
		{
		}

		public PdfInvalidDataException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A page content stream with an invalid token, operator or nesting.
	/// </summary>
	public class PdfInvalidPageContentException : Exception
	{
		public PdfInvalidPageContentException(string message) : base(message)
		{
		}
	}
}

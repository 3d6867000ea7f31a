using System.IO;

namespace Mivoza.Pdf.Core
{
	/// <summary>
	/// In-memory stream of PDF data. The surface readers derive from it and serve the pixels of a
	/// surface instead of a buffer of their own.
	/// </summary>
	public class PdfStream : MemoryStream
	{
		public PdfStream()
		{
		}

		public PdfStream(byte[] data) : base(data)
		{
		}
	}
}

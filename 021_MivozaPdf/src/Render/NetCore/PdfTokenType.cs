namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Token kinds of the PDF tokenizer (PdfTokenizer).
	/// </summary>
	internal enum PdfTokenType
	{
		/// <summary>Integer number.</summary>
		Integer,
		/// <summary>Real number.</summary>
		Real,
		/// <summary>Keyword R.</summary>
		R,
		/// <summary>Keyword true.</summary>
		True,
		/// <summary>Keyword trailer.</summary>
		Trailer,
		/// <summary>Keyword false.</summary>
		False,
		/// <summary>Keyword null.</summary>
		Null,
		/// <summary>Keyword obj.</summary>
		Obj,
		/// <summary>Keyword endobj.</summary>
		EndObj,
		/// <summary>Keyword endstream.</summary>
		EndStream,
		/// <summary>Keyword stream.</summary>
		Stream,
		/// <summary>Keyword startxref.</summary>
		StartXRef,
		/// <summary>Keyword xref.</summary>
		XRef,
		/// <summary>Any other bare keyword, such as an operator.</summary>
		Keyword,
		/// <summary>End of the stream.</summary>
		EndOfStream,
		/// <summary>Name.</summary>
		Name,
		/// <summary>Literal or hex string.</summary>
		String,
		/// <summary>A byte that starts no token.</summary>
		Invalid,
		/// <summary>Dictionary start.</summary>
		DictionaryStart,
		/// <summary>Dictionary end.</summary>
		DictionaryEnd,
		/// <summary>Array start.</summary>
		ArrayStart,
		/// <summary>Array end.</summary>
		ArrayEnd,
		/// <summary>Brace open.</summary>
		BraceOpen,
		/// <summary>Brace close.</summary>
		BraceClose
	}
}

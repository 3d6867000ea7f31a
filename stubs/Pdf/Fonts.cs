// Stand-in for the font engine, which is not rebuilt: the Docnet-based reader draws text itself.
// A font here decodes character codes (one byte each in simple fonts, two in Type0 fonts, codes
// taken as characters and glyph indexes) and gives widths from /Widths and /FirstChar, or /DW;
// it has no glyph outlines.
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Rendering;
using Mivoza.Pdf.Rendering.Core.Fonts;

namespace Mivoza.Pdf.Render.NetCore
{
	/// <summary>
	/// Kind of glyph outlines a font program has; lineCount is none.
	/// </summary>
	internal enum ProjectInvoker
	{
		lineCount
	}

	internal class EditorSet
	{
		private PdfCosDictionary font;

		internal EditorSet(PdfCosDictionary font, int bytesPerCode)
		{
			this.font = font;
			DisconnectAspect = new FontEncoding(font, bytesPerCode);
			DeleteBitmap = new FontProgram();
		}

		/// <summary>
		/// True for horizontal writing.
		/// </summary>
		internal bool GeneratePane
		{
			get { return true; }
		}

		internal FontEncoding DisconnectAspect { get; private set; }

		internal FontProgram DeleteBitmap { get; private set; }

		/// <summary>
		/// Glyph index of a character.
		/// </summary>
		internal int UnregisterEmulator(int character)
		{
			return character;
		}

		/// <summary>
		/// Writes the metrics of a character; slot 2 is its width in thousandths of an em.
		/// </summary>
		internal void AllocateIcon(int character, double[] metrics)
		{
			int firstChar = (int)font.GetKeyValueAsNumber(new PdfCosName("/FirstChar"), 0);
			PdfCosArray widths = font[new PdfCosName("/Widths")] as PdfCosArray;
			metrics[2] = widths != null && character >= firstChar && character - firstChar < widths.Length
				? widths.GetElementAsNumber(character - firstChar)
				: font.GetKeyValueAsNumber(new PdfCosName("/DW"), 1000);
		}
	}

	internal class FontEncoding
	{
		private int bytesPerCode;

		internal FontEncoding(PdfCosDictionary font, int bytesPerCode)
		{
			this.bytesPerCode = bytesPerCode;
			JoinAddin = font.GetKeyValueAsString(PdfNames.Encoding, null);
		}

		/// <summary>
		/// Name of the encoding, such as "/WinAnsiEncoding".
		/// </summary>
		internal string JoinAddin { get; private set; }

		/// <summary>
		/// The code at the position, high byte first, and the count of its bytes.
		/// </summary>
		internal int DetachTextFile(byte[] text, int position, out int byteCount)
		{
			byteCount = System.Math.Min(bytesPerCode, text.Length - position);
			int code = 0;
			for (int i = 0; i < byteCount; i++)
			{
				code = (code << 8) | text[position + i];
			}
			return code;
		}

		/// <summary>
		/// Character of a code.
		/// </summary>
		internal int DisconnectSymbol(int code)
		{
			return code;
		}
	}

	internal class FontProgram
	{
		internal FontProgram DetachPage
		{
			get { return this; }
		}

		internal ProjectInvoker CheckComponent
		{
			get { return ProjectInvoker.lineCount; }
		}

		/// <summary>
		/// The outline of a glyph: none here.
		/// </summary>
		internal GlyphDefinition AddComponent(int glyphIndex, EditorSet font)
		{
			return new GlyphDefinition();
		}
	}

	/// <summary>
	/// Loads the fonts of a page: simple and Type3 fonts one byte a code, Type0 fonts two.
	/// Substitute font programs are not used, as no outlines are drawn.
	/// </summary>
	internal static class QueueType
	{
		internal static EditorSet OpenImage(PdfCosDictionary font, PdfFontSubstitution substitution)
		{
			return new EditorSet(font, 1);
		}

		internal static EditorSet FreeRegistry(PdfCosDictionary font, PdfFontSubstitution substitution)
		{
			return new EditorSet(font, 2);
		}

		internal static EditorSet DetachPage(PdfCosDictionary font)
		{
			return new EditorSet(font, 1);
		}
	}
}

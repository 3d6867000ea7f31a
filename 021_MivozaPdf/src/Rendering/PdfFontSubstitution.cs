using System.Collections.Generic;
using System.IO;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Rendering.Imaging;

namespace Mivoza.Pdf.Rendering
{
	/// <summary>
	/// Represents font substitution.
	/// </summary>
	public class PdfFontSubstitution
	{
		/// <summary>
		/// Keyed by font name, like the public mappings below.
		/// </summary>
		private Dictionary<string, EditorSet> fontSets;

		private Dictionary<string, Stream> substitutionMapping;

		/// <summary>
		/// Initializes a new instance of <see cref="PdfFontSubstitution"/> class.
		/// </summary>
		public PdfFontSubstitution()
		{
			this.substitutionMapping = new Dictionary<string, Stream>();

			this.fontSets = new Dictionary<string, EditorSet>();
		}

		internal Dictionary<string, EditorSet> FontSets
		{
			get { return fontSets; }
		}

		/// <summary>
		/// Gets font substitution mappings. Key value is name of font to which is substitution applied. Value is stream containing font program.
		/// </summary>
		public Dictionary<string, Stream> Mappings
		{
			get { return substitutionMapping; }
		}
	}
}

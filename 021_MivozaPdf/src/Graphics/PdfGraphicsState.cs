/*
 * Holds the graphics state for one content-stream level, starting from the PDF defaults; the copy
 * constructor builds the state pushed by q. The copy gets new CTM, Tm and Tlm matrices. It shares
 * colour spaces, colour arrays, the dash pattern and the font dictionary with its source, so these
 * must be replaced rather than edited in place if a saved state is to stay as it was.
 */
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics.Text;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// Graphics state of a content stream, with the PDF defaults; a copy owns its matrices, so a
	/// change after q does not reach the saved state.
	/// </summary>
	public class PdfGraphicsState
	{
		/// <summary>
		/// Default stroke colour is one component, 0, which is black in the default gray colour
		/// space.
		/// </summary>
		private double[] strokeColor = { 0 };

		/// <summary>
		/// The fill colour uses the same one-component black, matching the gray default of
		/// FillColorSpace.
		/// </summary>
		private double[] fillColor = { 0 };

		public PdfGraphicsState()
		{
		}

		public PdfGraphicsState(PdfGraphicsState source)
		{
			CTM = new PdfMatrix(source.CTM);
			StrokeColorSpace = source.StrokeColorSpace;
			FillColorSpace = source.FillColorSpace;
			strokeColor = source.strokeColor;
			fillColor = source.fillColor;
			StrokeColorSpaceID = source.StrokeColorSpaceID;
			FillColorSpaceID = source.FillColorSpaceID;
			LineWidth = source.LineWidth;
			LineCap = source.LineCap;
			LineJoin = source.LineJoin;
			MiterLimit = source.MiterLimit;
			DashPattern = source.DashPattern;
			DashPhase = source.DashPhase;
			StrokeAlpha = source.StrokeAlpha;
			FillAlpha = source.FillAlpha;
			BlendMode = source.BlendMode;
			TextRenderingMode = source.TextRenderingMode;
			HorizontalScaling = source.HorizontalScaling;
			TextRise = source.TextRise;
			CharacterSpacing = source.CharacterSpacing;
			WordSpacing = source.WordSpacing;
			TextLeading = source.TextLeading;
			FontSize = source.FontSize;
			FontDictionary = source.FontDictionary;
			// Tm and Tlm stay null until BT sets them, so a state saved outside a text object
			// copies null rather than a matrix.
			Tm = source.Tm == null ? null : new PdfMatrix(source.Tm);
			Tlm = source.Tlm == null ? null : new PdfMatrix(source.Tlm);
			// The clip count carries over, so a clip added after q raises only the copy's depth,
			// and Q brings back the earlier count.
			ClipDepth = source.ClipDepth;
		}

		public PdfMatrix CTM { get; set; } = new PdfMatrix();

		public PdfColorSpace StrokeColorSpace { get; set; } = new PdfGrayColorSpace();

		public PdfColorSpace FillColorSpace { get; set; } = new PdfGrayColorSpace();

		public virtual double[] StrokeColor
		{
			get { return strokeColor; }
			set { strokeColor = value; }
		}

		public virtual double[] FillColor
		{
			get { return fillColor; }
			set { fillColor = value; }
		}

		public string StrokeColorSpaceID { get; set; }

		public string FillColorSpaceID { get; set; }

		/// <summary>
		/// The line width defaults to 1 unit, and LineCap and LineJoin default to their first
		/// members, Butt and Miter.
		/// </summary>
		public double LineWidth { get; set; } = 1;

		public PdfLineCap LineCap { get; set; }

		public PdfLineJoin LineJoin { get; set; }

		public double MiterLimit { get; set; } = 10;

		/// <summary>
		/// An empty dash array with phase 0 draws a solid line.
		/// </summary>
		public double[] DashPattern { get; set; } = new double[0];

		public double DashPhase { get; set; }

		public double StrokeAlpha { get; set; } = 1;

		public double FillAlpha { get; set; } = 1;

		public PdfBlendMode BlendMode { get; set; }

		public PdfTextRenderingMode TextRenderingMode { get; set; }

		/// <summary>
		/// Horizontal scaling is held as a factor, so the default 1 means unscaled text.
		/// </summary>
		public double HorizontalScaling { get; set; } = 1;

		public double TextRise { get; set; }

		public double CharacterSpacing { get; set; }

		public double WordSpacing { get; set; }

		public double TextLeading { get; set; }

		public double FontSize { get; set; }

		public PdfCosDictionary FontDictionary { get; set; }

		/// <summary>
		/// Text matrix and text line matrix, set by BT.
		/// </summary>
		public PdfMatrix Tm { get; set; }

		public PdfMatrix Tlm { get; set; }

		/// <summary>
		/// Number of clips applied in this state and the states it was saved from.
		/// </summary>
		public int ClipDepth { get; set; }
	}
}

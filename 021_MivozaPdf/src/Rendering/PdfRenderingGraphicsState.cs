/*
 * Extends PdfGraphicsState with rendering-side state: stroke and fill patterns, a soft mask,
 * clipping data, glyph clipping marks and two font matrices. A color and a pattern for the same
 * operation exclude each other, because each setter clears the other. The copy constructor builds
 * a new state from an existing one, sharing most references but giving the copy its own glyph list
 * and font initial matrix.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.Core.Fonts;

namespace Mivoza.Pdf.Rendering
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class PdfRenderingGraphicsState : PdfGraphicsState
	{
		/// <summary>
		/// A fresh state has no patterns or masks, FindPath false, DetachToolbar 0, and new
		/// matrices for OrderActivity and SplitPackage.
		/// </summary>
		internal PdfRenderingGraphicsState()
		{
			m_glyphClippingMarks = new List<GlyphDisplayContext>();
			m_fontInitialMatrix = new PdfMatrix();
			m_wordTransformMatrix = new PdfMatrix();
			m_intersectClip = false;
			m_shClippingRule = 0;
		}

		internal PdfRenderingGraphicsState(PdfRenderingGraphicsState source) : base(source)
		{
			m_strokePattern = source.StrokePattern;
			m_fillPattern = source.FillPattern;
			m_contrast = source.m_contrast;
			m_glyphClippingMarks = new List<GlyphDisplayContext>();
			// A new list holding the same entries, so adding marks to one state does not change
			// the other's list.
			m_glyphClippingMarks.AddRange(source.m_glyphClippingMarks);
			// Built as a new PdfMatrix from the source's matrix; SplitPackage and UpdateDeployment
			// are not taken over and start null in the copy.
			m_fontInitialMatrix = new PdfMatrix(source.m_fontInitialMatrix);
			m_intersectClip = source.m_intersectClip;
			// The clipping path, soft mask, patterns and EditorSet are shared by reference with
			// the source.
			m_clippingMask = source.m_clippingMask;
			m_groundClippingMask = source.m_groundClippingMask;
			m_shClippingRule = source.m_shClippingRule;
		}

		internal string UpdateDeployment
		{
			get
			{
				return m_accessLogon;
			}
			set
			{
				m_accessLogon = value;
			}
		}

		public override double[] StrokeColor
		{
			get
			{
				return base.StrokeColor;
			}
			set
			{
				base.StrokeColor = value;
				// Setting a stroke color drops the stroke pattern, so the two never both apply.
				m_strokePattern = null;
			}
		}

		public override double[] FillColor
		{
			get
			{
				return base.FillColor;
			}
			set
			{
				base.FillColor = value;
				m_fillPattern = null;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicPattern StrokePattern
		{
			get
			{
				return m_strokePattern;
			}
			set
			{
				// Setting a pattern nulls the base color instead; assigning a null pattern leaves
				// both null.
				base.StrokeColor = null;
				m_strokePattern = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public GraphicPattern FillPattern
		{
			get
			{
				return m_fillPattern;
			}
			set
			{
				base.FillColor = null;
				m_fillPattern = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GraphicSoftMask SoftMask
		{
			get
			{
				return m_groundClippingMask;
			}
			set
			{
				m_groundClippingMask = value;
			}
		}

		internal bool FindPath
		{
			get
			{
				return m_intersectClip;
			}
			set
			{
				m_intersectClip = value;
			}
		}

		internal int DetachToolbar
		{
			get
			{
				return m_shClippingRule;
			}
			set
			{
				m_shClippingRule = value;
			}
		}

		internal EditorSet Font
		{
			get
			{
				return m_contrast;
			}
			set
			{
				m_contrast = value;
			}
		}

		internal List<GlyphDisplayContext> EditDialog
		{
			get
			{
				return m_glyphClippingMarks;
			}
			set
			{
				m_glyphClippingMarks = value;
			}
		}

		internal GraphicPath OrderMethod
		{
			get
			{
				return m_clippingMask;
			}
			set
			{
				m_clippingMask = value;
			}
		}

		internal PdfMatrix OrderActivity
		{
			get
			{
				return m_fontInitialMatrix;
			}
			set
			{
				m_fontInitialMatrix = value;
			}
		}

		internal PdfMatrix SplitPackage
		{
			get
			{
				return m_wordTransformMatrix;
			}
			set
			{
				m_wordTransformMatrix = value;
			}
		}

		private string m_accessLogon;

		private GraphicPattern m_strokePattern;

		private GraphicPattern m_fillPattern;

		private GraphicSoftMask m_groundClippingMask;

		private bool m_intersectClip;

		private int m_shClippingRule;

		private EditorSet m_contrast;

		private List<GlyphDisplayContext> m_glyphClippingMarks;

		private GraphicPath m_clippingMask;

		private PdfMatrix m_fontInitialMatrix;

		private PdfMatrix m_wordTransformMatrix;
	}
}

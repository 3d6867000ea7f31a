/*
 * Holds stroking state: transform, flatness, line join and cap, width, miter limit, dash pattern
 * and phase, plus working values such as Beg, Seg, Sn, Bn, Toggle, Offset, Phase and the current
 * point. The default constructor only allocates four-element Beg and Seg arrays; every other field
 * keeps its default, so Ctm and DashPattern are null. The copy constructor gives the copy its own
 * Beg, Seg and DashPattern arrays, so changing an element in one object does not reach the other.
 */
using System;
using System.ComponentModel;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Rendering.Core
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class StrokeContext
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfMatrix Ctm;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double Flatness;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfLineJoin LineJoin;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public PdfLineCap LineCap;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double LineWidth;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double MiterLimit;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] Beg;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] Seg;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Sn;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Bn;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IsDot;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] DashPattern;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double DashPhase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Toggle;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Offset;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double Phase;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double CurrentX;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public double CurrentY;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public StrokeContext()
		{
			Beg = new double[4];
			Seg = new double[4];
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public StrokeContext(StrokeContext src)
		{
			// Builds a new PdfMatrix from the source's matrix instead of assigning the same
			// reference.
			Ctm = new PdfMatrix(src.Ctm);
			Flatness = src.Flatness;
			LineJoin = src.LineJoin;
			LineCap = src.LineCap;
			LineWidth = src.LineWidth;
			MiterLimit = src.MiterLimit;
			Beg = new double[4];
			// The source's Beg and Seg need at least four elements, or Array.Copy throws.
			Array.Copy(src.Beg, Beg, 4);
			Seg = new double[4];
			Array.Copy(src.Seg, Seg, 4);
			Sn = src.Sn;
			Bn = src.Bn;
			IsDot = src.IsDot;
			// A null pattern stays null in the copy; it does not become an empty array.
			if (src.DashPattern != null)
			{
				DashPattern = new double[src.DashPattern.Length];
				Array.Copy(src.DashPattern, DashPattern, DashPattern.Length);
			}
			DashPhase = src.DashPhase;
			Toggle = src.Toggle;
			Offset = src.Offset;
			Phase = src.Phase;
			CurrentX = src.CurrentX;
			CurrentY = src.CurrentY;
		}
	}
}

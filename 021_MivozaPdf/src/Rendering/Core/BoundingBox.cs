using System;
using System.ComponentModel;

namespace Mivoza.Pdf.Rendering.Core
{
	/// <summary>
	/// Represents a bounding box structure.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BoundingBox
	{
		/// <summary>
		/// Specifies the X coordinate of the upper-left corner of this Rectangle structure.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int X1;
		/// <summary>
		/// Specifies the Y coordinate of the upper-left corner of this Rectangle structure.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Y1;
		/// <summary>
		/// Specifies the X coordinate of the lower-right corner of this Rectangle structure.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int X2;
		/// <summary>
		/// Specifies the Y coordinate of the lower-right corner of this Rectangle structure.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Y2;

		/// <summary>
		/// Initializes a new instance of the BoundingBox class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BoundingBox()
		{
		} // BoundingBox()

		/// <summary>
		/// Initializes a new instance of the BoundingBox class with the specified values.
		/// </summary>
		/// <param name="x1">Left-top x coordinate.</param>
		/// <param name="y1">Left-top y coordinate.</param>
		/// <param name="x2">Right-bottom x coordinate.</param>
		/// <param name="y2">Right-bottom y coordinate.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BoundingBox(int x1, int y1, int x2, int y2)
		{
			X1 = x1;
			X2 = x2;
			Y1 = y1;
			Y2 = y2;
		} // BoundingBox(int, int, int, int)

		/// <summary>
		/// Initializes a new instance of the BoundingBox class from specified BoundingBox.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BoundingBox(BoundingBox src)
		{
			X1 = src.X1;
			Y1 = src.Y1;
			X2 = src.X2;
			Y2 = src.Y2;
		} // BoundingBox(BoundingBox)

		/// <summary>
		/// Initializes a new instance of the BoundingBox class that encloses the specified coordinates.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public BoundingBox(double x1, double y1, double x2, double y2)
		{
			// Corners may come in any order; they are sorted so the result always has X1 <= X2 and
			// Y1 <= Y2.
			if (x1 > x2)
			{
				double tmp = x2;
				x2 = x1;
				x1 = tmp;
			}
			if (y1 > y2)
			{
				double tmp = y2;
				y2 = y1;
				y1 = tmp;
			}

			// Rounds outward to whole pixels, with 0.001 slack so values like 2.0004 or 4.9996
			// don't grow the box by a pixel.
			X1 = (int)Math.Floor(x1 + 0.001);
			Y1 = (int)Math.Floor(y1 + 0.001);
			X2 = (int)Math.Ceiling(x2 - 0.001);
			Y2 = (int)Math.Ceiling(y2 - 0.001);

		} // BoundingBox(double, double, double, double)

		/// <summary>
		/// Width of the BoundingBox class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Width {get {return X2 - X1;}}
		/// <summary>
		/// Height of the BoundingBox class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int Height {get {return Y2 - Y1;}}

		/// <summary>
		/// Normalize the BoundingBox class instance - make sure that X1 &lt;= X2 and Y1 &lt;= Y2 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Normalize()
		{
			if (X1 > X2)
			{
				int tmp = X2;
				X2 = X1;
				X1 = tmp;
			}
			if (Y1 > Y2)
			{
				int tmp = Y2;
				Y2 = Y1;
				Y1 = tmp;
			}
		} // Normalize()

		/// <summary>
		/// Order is X1, Y1, X2, Y2.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public double[] ToArray()
		{
			return new double[] {X1, Y1, X2, Y2};
		} // ToArray()

		/// <summary>
		/// Returns the intersection of a and b.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static BoundingBox Intersect(BoundingBox a, BoundingBox b)
		{
			// A box with X1 > X2 counts as unset, so the other operand is returned as is, the same
			// instance and not a copy.
			if (a.X1 > a.X2)
				return b;
			if (b.X1 > b.X2)
				return a;

			BoundingBox result = new BoundingBox(0, 0, 0, 0);

			// A zero-width box counts as empty, so the intersection is the all-zero box.
			if (a.X1 == a.X2 || b.X1 == b.X2)
				return result;

			result.X1 = (a.X1 < b.X1) ? b.X1 : a.X1;
			result.Y1 = (a.Y1 < b.Y1) ? b.Y1 : a.Y1;
			result.X2 = (a.X2 > b.X2) ? b.X2 : a.X2;
			result.Y2 = (a.Y2 > b.Y2) ? b.Y2 : a.Y2;
			// Disjoint boxes collapse to the all-zero box instead of keeping inverted corners.
			if (result.X2 < result.X1 || result.Y2 < result.Y1)
				result.X1 = result.Y1 = result.X2 = result.Y2 = 0;
			return result;
		} // Intersect(BoundingBox, BoundingBox)

		/// <summary>
		/// Stores the intersection of a and b in r.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void Intersect(BoundingBox a, BoundingBox b, ref BoundingBox r)
		{
			if (a.X1 > a.X2)
			{
				// Rebinds the caller's reference to b, so later writes through r change b itself.
				r = b;
				return;
			}
			if (b.X1 > b.X2)
			{
				r = a;
				return;
			}
			if (a.X1 == a.X2 || b.X1 == b.X2)
			{
				// Writes into r's existing object.
				r.X1 = r.Y1 = r.X2 = r.Y2 = 0;
				return;
			}

			r.X1 = (a.X1 < b.X1) ? b.X1 : a.X1;
			r.Y1 = (a.Y1 < b.Y1) ? b.Y1 : a.Y1;
			r.X2 = (a.X2 > b.X2) ? b.X2 : a.X2;
			r.Y2 = (a.Y2 > b.Y2) ? b.Y2 : a.Y2;
			if (r.X2 < r.X1 || r.Y2 < r.Y1)
				r.X1 = r.Y1 = r.X2 = r.Y2 = 0;
		} // Intersect(BoundingBox, BoundingBox, ref BoundingBox)

		/// <summary>
		/// Returns the union of a and b.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static BoundingBox Union(BoundingBox a, BoundingBox b)
		{
			// Unset boxes (X1 > X2) win and are returned, while zero-width boxes are dropped in
			// favor of the other operand.
			BoundingBox result = new BoundingBox(0, 0, 0, 0);

			if (a.X1 > a.X2)
				return a;
			if (b.X1 > b.X2)
				return b;
			// A zero-width box only checks X, so a box with width but no height still adds its X
			// range.
			if (a.X1 == a.X2)
				return b;
			if (b.X1 == b.X2)
				return a;

			result.X1 = (a.X1 < b.X1) ? a.X1 : b.X1;
			result.Y1 = (a.Y1 < b.Y1) ? a.Y1 : b.Y1;
			result.X2 = (a.X2 > b.X2) ? a.X2 : b.X2;
			result.Y2 = (a.Y2 > b.Y2) ? a.Y2 : b.Y2;
			return result;
		} // Union(BoundingBox, BoundingBox)

		/// <summary>
		/// Evaluates whether a and b are identical and returns a Boolean value indicating whether they are identical.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool AreEqual(BoundingBox a, BoundingBox b)
		{
			return a.X1 == b.X1 && a.Y1 == b.Y1 && a.X2 == b.X2 && a.Y2 == b.Y2;
		} // AreEqual(BoundingBox, BoundingBox)

		public override string ToString()
		{
			return string.Format("[{0} {1} {2} {3}]", X1, Y1, X2, Y2);
		}// string ToString()

	} // class BoundingBox
} // namespace Mivoza.Pdf.Rendering.Core

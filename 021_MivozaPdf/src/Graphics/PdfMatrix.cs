using System;

namespace Mivoza.Pdf.Graphics
{
	/// <summary>
	/// PDF transformation matrix [M11 M12 M21 M22 TX TY]; a point maps as x' = M11*x + M21*y + TX,
	/// y' = M12*x + M22*y + TY.
	/// </summary>
	public class PdfMatrix
	{
		public double M11;

		public double M12;

		public double M21;

		public double M22;

		public double TX;

		public double TY;

		public PdfMatrix() : this(1, 0, 0, 1, 0, 0)
		{
		}

		public PdfMatrix(double m11, double m12, double m21, double m22, double tx, double ty)
		{
			M11 = m11;
			M12 = m12;
			M21 = m21;
			M22 = m22;
			TX = tx;
			TY = ty;
		}

		public PdfMatrix(PdfMatrix source) : this(source.M11, source.M12, source.M21, source.M22, source.TX, source.TY)
		{
		}

		public static PdfMatrix ScaledMatrix(double sx, double sy)
		{
			return new PdfMatrix(sx, 0, 0, sy, 0, 0);
		}

		/// <summary>
		/// Rotation by the given degrees; in image space, where y grows downward, 90 turns clockwise.
		/// </summary>
		public static PdfMatrix RotatedMatrix(double degrees)
		{
			double a = degrees * Math.PI / 180.0;
			double cos = Math.Round(Math.Cos(a), 15);
			double sin = Math.Round(Math.Sin(a), 15);
			return new PdfMatrix(cos, sin, -sin, cos, 0, 0);
		}

		/// <summary>
		/// Moves the origin within the current space, as the Td operator does.
		/// </summary>
		public void Translate(double tx, double ty)
		{
			Multiply(new PdfMatrix(1, 0, 0, 1, tx, ty), false);
		}

		public void Multiply(PdfMatrix matrix)
		{
			Multiply(matrix, false);
		}

		/// <summary>
		/// With append the given matrix applies after this one (this × matrix); otherwise before it
		/// (matrix × this), as the cm operator concatenates.
		/// </summary>
		public void Multiply(PdfMatrix matrix, bool append)
		{
			PdfMatrix a = append ? this : matrix;
			PdfMatrix b = append ? matrix : this;
			double m11 = a.M11 * b.M11 + a.M12 * b.M21;
			double m12 = a.M11 * b.M12 + a.M12 * b.M22;
			double m21 = a.M21 * b.M11 + a.M22 * b.M21;
			double m22 = a.M21 * b.M12 + a.M22 * b.M22;
			double tx = a.TX * b.M11 + a.TY * b.M21 + b.TX;
			double ty = a.TX * b.M12 + a.TY * b.M22 + b.TY;
			M11 = m11;
			M12 = m12;
			M21 = m21;
			M22 = m22;
			TX = tx;
			TY = ty;
		}

		public void TransformPoint(ref double x, ref double y)
		{
			double tx = M11 * x + M21 * y + TX;
			y = M12 * x + M22 * y + TY;
			x = tx;
		}

		public PdfPoint TransformPoint(double x, double y)
		{
			TransformPoint(ref x, ref y);
			return new PdfPoint(x, y);
		}

		public PdfPoint TransformPoint(PdfPoint point)
		{
			return TransformPoint(point.X, point.Y);
		}

		public void TransformPoints(PdfPoint[] points)
		{
			for (int i = 0; i < points.Length; i++)
			{
				points[i] = TransformPoint(points[i]);
			}
		}

		/// <summary>
		/// Transforms the four corners and returns their bounds as minX, minY, maxX, maxY.
		/// </summary>
		public double[] TransformRectangle(double x1, double y1, double x2, double y2)
		{
			PdfPoint[] corners = { new PdfPoint(x1, y1), new PdfPoint(x1, y2), new PdfPoint(x2, y2), new PdfPoint(x2, y1) };
			TransformPoints(corners);
			double[] box = { corners[0].X, corners[0].Y, corners[0].X, corners[0].Y };
			foreach (PdfPoint p in corners)
			{
				box[0] = Math.Min(box[0], p.X);
				box[1] = Math.Min(box[1], p.Y);
				box[2] = Math.Max(box[2], p.X);
				box[3] = Math.Max(box[3], p.Y);
			}
			return box;
		}
	}
}

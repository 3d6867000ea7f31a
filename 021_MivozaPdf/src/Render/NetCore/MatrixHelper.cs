/*
 * Provides static helpers for PDF transformation matrices: a scale factor taken from the
 * determinant, a test for whether axis-aligned boxes stay axis-aligned, building a matrix from a
 * six-number array, and mapping a box in place. The box helper uses a cheaper two-corner path when
 * the matrix has no rotation or shear and a four-corner path otherwise. All tests for zero compare
 * against one shared tolerance.
 */
using System;

using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Render.NetCore
{
    internal class MatrixHelper
    {
        /// <summary>
        /// Magnitudes below this value count as zero in the rotation, shear and diagonal tests.
        /// </summary>
        private const double tolerance = 2.220446049250313E-16;

        public MatrixHelper()
        {
        }

        internal static double GetScale(PdfMatrix m)
        {
            // Takes the square root of the absolute determinant, giving one average scale factor.
            // A uniform scale of 2 has determinant 4 and gives 2; a mirror with scale 3 has
            // determinant -9 and also gives 3.
            return Math.Sqrt(Math.Abs(m.M11 * m.M22 - m.M12 * m.M21));
        }

        internal static bool IsRectilinear(PdfMatrix m)
        {
            // True when both off-diagonal terms are zero (only scaling) or both diagonal terms are
            // zero (a quarter-turn or swap of axes). In both cases an axis-aligned rectangle stays
            // axis-aligned.
            return (Math.Abs(m.M12) < tolerance && Math.Abs(m.M21) < tolerance) || (Math.Abs(m.M11) < tolerance && Math.Abs(m.M22) < tolerance);
        }

        internal static PdfMatrix FromCosArray(PdfCosArray cosArray)
        {
            // Elements 0 to 5 are read in order as M11, M12, M21, M22, OffsetX, OffsetY.
            double m11 = cosArray.GetElementAsNumber(0);
            double m12 = cosArray.GetElementAsNumber(1);
            double m21 = cosArray.GetElementAsNumber(2);
            double m22 = cosArray.GetElementAsNumber(3);
            double offsetX = cosArray.GetElementAsNumber(4);
            double offsetY = cosArray.GetElementAsNumber(5);
            return new PdfMatrix(m11, m12, m21, m22, offsetX, offsetY);
        }

        /// <summary>
        /// Maps the box held in _quad as [x0, y0, x1, y1] through the matrix and writes the result
        /// back into the same array.
        /// </summary>
        internal static void TransformBox(PdfMatrix matrix, double[] _quad)
        {
            if (Math.Abs(matrix.M12) < tolerance && Math.Abs(matrix.M21) < tolerance)
            {
                // A negative scale reverses the order of the two edges, so they are swapped first
                // to keep x0 <= x1 after mapping. With M11 = -1 and x values 0 and 10, the swap
                // gives 10 and 0, which map to -10 and 0.
                if (matrix.M11 < 0.0)
                {
                    double temp = _quad[0];
                    _quad[0] = _quad[2];
                    _quad[2] = temp;
                }

                if (matrix.M22 < 0.0)
                {
                    double temp2 = _quad[1];
                    _quad[1] = _quad[3];
                    _quad[3] = temp2;
                }

                PdfPoint pdfPoint = matrix.TransformPoint(_quad[0], _quad[1]);
                PdfPoint pdfPoint2 = matrix.TransformPoint(_quad[2], _quad[3]);
                _quad[0] = pdfPoint.X;
                _quad[1] = pdfPoint.Y;
                _quad[2] = pdfPoint2.X;
                _quad[3] = pdfPoint2.Y;
            }
            else
            {
                // Under rotation or shear the two stored corners no longer bound the shape, so all
                // four corners are mapped and their extent is taken.
                PdfPoint[] corners = new PdfPoint[4]
                {
                    new PdfPoint(_quad[0], _quad[1]),
                    new PdfPoint(_quad[0], _quad[3]),
                    new PdfPoint(_quad[2], _quad[3]),
                    new PdfPoint(_quad[2], _quad[1])
                };
                matrix.TransformPoints(corners);
                _quad[0] = Math.Min(Math.Min(corners[0].X, corners[1].X), Math.Min(corners[2].X, corners[3].X));
                _quad[1] = Math.Min(Math.Min(corners[0].Y, corners[1].Y), Math.Min(corners[2].Y, corners[3].Y));
                _quad[2] = Math.Max(Math.Max(corners[0].X, corners[1].X), Math.Max(corners[2].X, corners[3].X));
                _quad[3] = Math.Max(Math.Max(corners[0].Y, corners[1].Y), Math.Max(corners[2].Y, corners[3].Y));
            }
        }
    }
}

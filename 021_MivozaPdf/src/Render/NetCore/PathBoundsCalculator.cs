/*
 * Computes an axis-aligned box [minX, minY, maxX, maxY] for a linked chain of path items by
 * passing each stored point through a matrix and widening the box one point at a time with
 * _UpdateBounds. Curve control points are included, so the box encloses the whole control polygon
 * rather than just the curve. The graphics-state overload reads the matrix, line width and miter
 * limit from that state. When stroking, every side is padded by the same margin.
 */
using System;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Render.NetCore
{
  class PathBoundsCalculator
  {
    public PathBoundsCalculator()
    {
    }

    internal static double[] GetBounds(GraphicPathItem gp, PdfGraphicsState state, Boolean getstrok)
    {
      // Passes false for isMask, so the transformed origin is not added to the box.
      return GetBounds(gp, state.CTM, state.LineWidth, state.MiterLimit, getstrok, false);
    }

    internal static double[] GetBounds(GraphicPathItem gp, PdfMatrix tm,
    double linewidth, double miterlimit, Boolean getstrok, Boolean isMask)
    {
      double[] bounds = new double[4];
      PdfPoint pt = new PdfPoint();

      // Seeds the box with the first transformed point, so min and max start equal. With a null gp
      // the loop is skipped and all four values stay zero.
      if (gp != null)
      {
        pt.X = gp.Points[0];
        pt.Y = gp.Points[1];
        pt = tm.TransformPoint(pt);
        bounds[0] = bounds[2] = pt.X;
        bounds[1] = bounds[3] = pt.Y;
      }

      // Mask bounds also take in the transformed origin (0,0).
      if (isMask)
      {
        pt.X = 0;
        pt.Y = 0;
        pt = tm.TransformPoint(pt);
        bounds = _UpdateBounds(bounds, pt);
      }

      while (gp != null)
      {
        byte cmd = (byte)gp.ItemCommand;

        switch (cmd)
        {
          case GraphicPathItem.CmdMoveTo:
          case GraphicPathItem.CmdLineTo:
            pt.X = gp.Points[0];
            pt.Y = gp.Points[1];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            break;
          case GraphicPathItem.CmdCCurve:
            pt.X = gp.Points[0];
            pt.Y = gp.Points[1];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            pt.X = gp.Points[2];
            pt.Y = gp.Points[3];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            pt.X = gp.Points[4];
            pt.Y = gp.Points[5];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            break;
          // These curve commands contribute only two points, read from the first four values.
          case GraphicPathItem.CmdVCurve:
          case GraphicPathItem.CmdYCurve:
            pt.X = gp.Points[0];
            pt.Y = gp.Points[1];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            pt.X = gp.Points[2];
            pt.Y = gp.Points[3];
            pt = tm.TransformPoint(pt);
            bounds = _UpdateBounds(bounds, pt);
            break;
        }

        gp = gp.Next;
      }

      if (getstrok)
      {
        // Example: linewidth 2 and miterlimit 10 give Math.Max(sin(5) ≈ -0.96, 2) * 0.5 = 1, since
        // Math.Sin takes radians, so each side grows by 1.
        double delta = Math.Max(Math.Sin(miterlimit * 0.5), linewidth) * 0.5;
        bounds[0] -= delta;
        bounds[1] -= delta;
        bounds[2] += delta;
        bounds[3] += delta;
      }

      return bounds;
    }

    /// <summary>
    /// Widens the array in place and returns that same array, so reassigning the result changes
    /// nothing further.
    /// </summary>
    private static double[] _UpdateBounds(double[] bounds, PdfPoint pt)
    {
      if (pt.X < bounds[0])
        bounds[0] = pt.X;
      if (pt.Y < bounds[1])
        bounds[1] = pt.Y;

      if (pt.X > bounds[2])
        bounds[2] = pt.X;
      if (pt.Y > bounds[3])
        bounds[3] = pt.Y;

      return bounds;
    }
  }
}

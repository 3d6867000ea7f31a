/*
 * Builds a path as a singly linked chain of items, adding each move, line and curve at the tail
 * and tracking the current point. After Reset the chain starts with a move to (0,0). PointCount
 * counts coordinate values, not points, and OperatorCount counts items; both are adjusted on every
 * link and unlink. Relative moves add the current point and a one-shot offset from
 * SetPendingOffset. Append links another path's items without copying them, while the copy
 * constructor duplicates each item.
 */
using System.Text;
using System.Security;
using Mivoza.Pdf.Graphics;
using System.ComponentModel;

namespace Mivoza.Pdf.Rendering.Core
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class GraphicPath
  {
    /// <summary>
    /// Pending offset set by SetPendingOffset and folded into the next relative move, then cleared.
    /// </summary>
    private double pendingDx;

    private double pendingDy;

    /// <summary>
    /// Current point, set by MoveTo, LineTo and CurveTo. ClosePath leaves it unchanged.
    /// </summary>
    private double currentX;

    private double currentY;

    /// <summary>
    /// Head of the chain, returned by Start. The tail is lastAddedGraphicPathItem, where new items
    /// are linked.
    /// </summary>
    private GraphicPathItem lastGraphicPathItem;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public int OperatorCount;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public int PointCount;

    private GraphicPathItem lastAddedGraphicPathItem;

    internal GraphicPath()
    {
      this.Reset();
    }

    /// <summary>
    /// Wraps an existing item as both head and tail. PointCount comes from this item's array alone,
    /// so items already linked after it are not counted.
    /// </summary>
    internal GraphicPath(GraphicPathItem value)
    {
      this.lastGraphicPathItem = value;
      this.lastAddedGraphicPathItem = value;
      this.pendingDx = (this.pendingDy = 0);
      this.currentX = (this.currentY = 0);
      this.PointCount = value.Points.Length;
      this.OperatorCount = 1;
    }

    /// <summary>
    /// Each item is cloned, which leaves Next null, and relinked through AddGraphicPathItem, which
    /// rebuilds both counts. The current point and pending offset are not copied and stay zero.
    /// </summary>
    internal GraphicPath(GraphicPath value)
    {
      this.lastGraphicPathItem = new GraphicPathItem(value.lastGraphicPathItem);
      this.lastAddedGraphicPathItem = this.lastGraphicPathItem;
      this.PointCount = this.lastGraphicPathItem.Points.Length;
      this.OperatorCount = 1;
      for (GraphicPathItem gpi = value.lastGraphicPathItem.Next; gpi != null; gpi = gpi.Next)
      {
        this.AddGraphicPathItem(new GraphicPathItem(gpi));
      }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public GraphicPathItem Start
    {
      get { return lastGraphicPathItem; }
    }

    internal GraphicPathItem LastAddedGraphicPathItem
    {
      get { return lastAddedGraphicPathItem; }
    }

    internal void GetBounds(ref double minX, ref double minY, ref double maxX,
      ref double maxY)
    {
      // The sentinels start inverted so that the first point replaces them. Bounds use the raw
      // stored coordinates, with no matrix applied.
      minX = 999999;
      minY = 999999;
      maxX = -999999;
      maxY = -999999;
      double[] a = null;
      for (GraphicPathItem b = lastGraphicPathItem; b != null; b = b.Next)
      {
        a = b.Points;
        // For an even-length array the limit is Length - 1, so i visits each x index and reads y
        // at i + 1. An empty array, such as a close item's, is skipped.
        for (int i = 0; i < a.Length - 0 - (0 == a.Length % 2 ? 1 : 0); i = i + 2)
        {
          if (a[i] < minX)
          {
            minX = a[i];
          }
          if (a[i] > maxX)
          {
            maxX = a[i];
          }
          if (a[i + 1] < minY)
          {
            minY = a[i + 1];
          }
          if (a[i + 1] > maxY)
          {
            maxY = a[i + 1];
          }
        }
      }
    }

    internal void Reset()
    {
      lastGraphicPathItem = new GraphicPathItem();
      lastAddedGraphicPathItem = lastGraphicPathItem;
      pendingDx = pendingDy = 0;
      currentX = currentY = 0;
      lastGraphicPathItem.ItemCommand = 1;
      lastGraphicPathItem.Points = new double[2];
      PointCount = 2;
      OperatorCount = 1;
    }

    internal void Append(GraphicPath last)
    {
      // The other path's items are linked, not copied, so both paths now share them.
      this.lastAddedGraphicPathItem.Next = last.Start;
      this.lastAddedGraphicPathItem = last.LastAddedGraphicPathItem;
      this.PointCount += last.PointCount;
      this.OperatorCount += last.OperatorCount;
    }

    internal void AddGraphicPathItem(GraphicPathItem value)
    {
      lastAddedGraphicPathItem.Next = value;
      lastAddedGraphicPathItem = value;
      this.PointCount += value.Points.Length;
      this.OperatorCount++;
    }

    internal void DropStart()
    {
      // The head is dropped only when another item follows it, so the chain never becomes empty.
      if (lastGraphicPathItem.Next != null)
      {
        this.PointCount -= lastGraphicPathItem.Points.Length;
        OperatorCount--;
        lastGraphicPathItem = lastGraphicPathItem.Next;
      }
    }

    internal void PrependMoveTo(double x, double y)
    {
      GraphicPathItem gpi = new GraphicPathItem();
      gpi.ItemCommand = 1;
      gpi.Points = new double[2] { x, y };
      // Becomes the new head. The tail and the current point are not changed.
      gpi.Next = this.lastGraphicPathItem;
      this.lastGraphicPathItem = gpi;
      this.PointCount += 2;
      OperatorCount++;
    }

    internal void ClosePath()
    {
      var gpi = new GraphicPathItem();
      gpi.ItemCommand = 6;
      // The empty array leaves PointCount unchanged while still counting one operator.
      gpi.Points = new double[0];
      this.AddGraphicPathItem(gpi);
    }

    private void GetCurrentPoint(out double x, out double y)
    {
      x = this.currentX;
      y = this.currentY;
    }

    internal void SetPendingOffset(double dx, double dy)
    {
      this.pendingDx = dx;
      this.pendingDy = dy;
    }

    internal void MoveTo(double x, double y)
    {
      var b = new GraphicPathItem();
      b.ItemCommand = 1;
      b.Points = new double[2] { x, y };
      this.AddGraphicPathItem(b);
      this.currentX = x;
      this.currentY = y;
    }

    internal void RelativeMoveTo(double dx, double dy)
    {
      double a;
      double b;
      GetCurrentPoint(out a, out b);
      // Example: current point (10,20), pending offset (5,0), dx 1 and dy 2 move to (16,22). The
      // pending offset is then cleared, so it applies only once.
      MoveTo((this.pendingDx + a + dx), (this.pendingDy + b + dy));
      this.pendingDx = (this.pendingDy = 0);
    }

    internal void LineTo(double x, double y)
    {
      var a = new GraphicPathItem();
      a.ItemCommand = 2;
      a.Points = new double[2] { x, y };
      this.AddGraphicPathItem(a);
      this.currentX = x;
      this.currentY = y;
    }

    internal void RelativeLineTo(double dx, double dy)
    {
      double a;
      double b;
      GetCurrentPoint(out a, out b);
      // Unlike RelativeMoveTo, this ignores any pending offset.
      LineTo((a + dx), (b + dy));
    }

    internal void CurveTo(double x1, double y1, double x2, double y2,
      double x3, double y3)
    {
      var gpi = new GraphicPathItem();
      gpi.ItemCommand = 3;
      gpi.Points = new double[6] { x1, y1, x2, y2, x3, y3 };
      AddGraphicPathItem(gpi);
      this.currentX = x3;
      this.currentY = y3;
    }

    internal void RelativeCurveTo(double dx1, double dy1, double dx2, double dy2,
      double dx3, double dy3)
    {
      double a;
      double b;
      this.GetCurrentPoint(out a, out b);
      // Each delta is relative to the previous point. From (0,0) with deltas (1,0), (1,1) and
      // (1,0), the points are (1,0), (2,1) and (3,1).
      this.CurveTo((a + dx1), (b + dy1), (a + dx1 + dx2), (b + dy1 + dy2),
        (a + dx1 + dx2 + dx3), (b + dy1 + dy2 + dy3));
    }

    internal void QuadraticCurveTo(double cx, double cy, double x, double y)
    {
      double a = 0;
      double b = 0;
      // The start point comes from the last added item, not the current point: its first pair for
      // a move or line, its end pair for a cubic, and (0,0) otherwise.
      if (lastAddedGraphicPathItem.ItemCommand == 1 || lastAddedGraphicPathItem.ItemCommand == 2)
      {
        a = lastAddedGraphicPathItem.Points[0];
        b = lastAddedGraphicPathItem.Points[1];
      }
      else if (lastAddedGraphicPathItem.ItemCommand == 3)
      {
        a = lastAddedGraphicPathItem.Points[4];
        b = lastAddedGraphicPathItem.Points[5];
      }
      // Converts the quadratic to a cubic by placing each control point two thirds of the way from
      // an end toward (cx, cy). Example: start (0,0), control (3,3) and end (6,0) give (2,2) and
      // (4,2).
      double c = ((a + cx * 2) / 3);
      double d = ((b + cy * 2) / 3);
      double e = ((x + cx * 2) / 3);
      double f = ((y + cy * 2) / 3);

      CurveTo(c, d, e, f, x, y);
    }

    /// <summary>
    /// Transforms every point in place, including points in items shared through Append.
    /// </summary>
    internal void Transform(PdfMatrix matrix)
    {
      for (GraphicPathItem a = lastGraphicPathItem; a != null; a = a.Next)
      {
        a.Transform(matrix);
      }
    }

    public override string ToString()
    {
      StringBuilder a = new StringBuilder();
      for (GraphicPathItem next = lastGraphicPathItem; next != null; next = next.Next)
      {
        // Each item prints its numbers and then its command, with a single space after each item.
        a.Append(next + " ");
      }
      return a.ToString();
    }
  }
}

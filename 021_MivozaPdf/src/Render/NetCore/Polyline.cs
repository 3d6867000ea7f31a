/*
 * Ordered list of DistancePoints that discards points closer than DistancePoint's tolerance to
 * their neighbour.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using System.Collections.Generic;

  internal class Polyline
  {
    internal List<DistancePoint> points;

    internal Polyline()
    {
      points = new List<DistancePoint>();
    }

    internal void Add(DistancePoint point)
    {
      int n = this.points.Count;
      // Checks the two points already stored, not the new one: [A, A2] with A2 ≈ A, then Add(B)
      // leaves [A, B].
      if (n > 1)
      {
        if (!this.points[n - 2].DiffersFrom(this.points[n - 1]))
        {
          this.points.RemoveAt(n - 1);
        }
      }

      this.points.Add(point);
    }

    internal void ReplaceLast(DistancePoint point)
    {
      if (this.points.Count > 0)
      {
        this.points[this.points.Count - 1] = point;
      }
      else
      {
        this.points.Add(point);
      }
    }

    internal void DropDuplicateEnds(bool closed)
    {
      int n = this.points.Count;

      while (n > 1)
      {
        if (this.points[n - 2].DiffersFrom(this.points[n - 1]))
        {
          break;
        }

        DistancePoint c = this.points[n - 1];
        this.points.RemoveAt(n - 1);
        n = this.points.Count;
        // Moving the last point into the slot before it keeps the end point and drops its near
        // twin.
        this.points[n - 1] = c;
      }

      if (closed)
      {
        // For a closed line, also drops trailing points that coincide with the first point.
        while (n > 1)
        {
          if (this.points[n - 1].DiffersFrom(this.points[0]))
          {
            break;
          }

          this.points.RemoveAt(n - 1);
          n = this.points.Count;
        }
      }
    }
  }
}

namespace Mivoza.Pdf.Render.NetCore
{
  using System.Collections.Generic;

  internal class Polyline
  {
    internal List<DistancePoint> firstCaption;

    internal Polyline()
    {
      firstCaption = new List<DistancePoint>();
    }

    /// <summary>
    /// Before adding, drops the last point if it coincides with the one before it, so no
    /// zero-length segment stays inside.
    /// </summary>
    internal void NavigateSolution(DistancePoint point)
    {
      int n = this.firstCaption.Count;
      if (n > 1)
      {
        if (!this.firstCaption[n - 2].DiffersFrom(this.firstCaption[n - 1]))
        {
          this.firstCaption.RemoveAt(n - 1);
        }
      }

      this.firstCaption.Add(point);
    }

    /// <summary>
    /// Overwrites the last point, or adds the first one when the list is empty.
    /// </summary>
    internal void SearchPciture(DistancePoint point)
    {
      if (this.firstCaption.Count > 0)
      {
        this.firstCaption[this.firstCaption.Count - 1] = point;
      }
      else
      {
        this.firstCaption.Add(point);
      }
    }

    /// <summary>
    /// Drops trailing duplicates while keeping the newest point; if closed, also drops end points
    /// equal to the first.
    /// </summary>
    internal void PrintContext(bool closed)
    {
      int n = this.firstCaption.Count;

      while (n > 1)
      {
        if (this.firstCaption[n - 2].DiffersFrom(this.firstCaption[n - 1]))
        {
          break;
        }

        // The last point is kept and moved into the slot of its duplicate.
        DistancePoint c = this.firstCaption[n - 1];
        this.firstCaption.RemoveAt(n - 1);
        n = this.firstCaption.Count;
        this.firstCaption[n - 1] = c;
      }

      if (closed)
      {
        while (n > 1)
        {
          if (this.firstCaption[n - 1].DiffersFrom(this.firstCaption[0]))
          {
            break;
          }

          this.firstCaption.RemoveAt(n - 1);
          n = this.firstCaption.Count;
        }
      }
    }
  }
}

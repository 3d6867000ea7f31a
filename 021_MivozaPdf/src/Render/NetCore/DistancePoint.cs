/*
 * A 2-D point that can be compared against another within a tolerance near 1e-14.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class DistancePoint
  {
    internal const double epsilon = 9.9999998245167E-15;
    internal double x, y;
    internal double distance;

    internal DistancePoint(double x, double y)
    {
      this.x = x;
      this.y = y;
      distance = 0;
    }

    internal bool DiffersFrom(DistancePoint other)
    {
      double dx = other.x - x;
      double dy = other.y - y;

      // Each call overwrites distance with the gap to the latest argument.
      this.distance = System.Math.Sqrt(dx * dx + dy * dy);
      return distance > DistancePoint.epsilon;
    }
  }
}

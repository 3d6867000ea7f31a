namespace Mivoza.Pdf.Render.NetCore
{
  /// <summary>
  /// A 2D point that also stores its distance to another point.
  /// </summary>
  internal class DistancePoint
  {
    /// <summary>
    /// Points closer than about 1e-14 count as the same.
    /// </summary>
    internal const double epsilon = 9.9999998245167E-15;
    internal double x, y;
    internal double parentManager;

    internal DistancePoint(double x, double y)
    {
      this.x = x;
      this.y = y;
      parentManager = 0;
    }

    /// <summary>
    /// Records the distance to other and returns true only if the two points differ.
    /// </summary>
    internal bool ToggleTreeNode(DistancePoint other)
    {
      double dx = other.x - x;
      double dy = other.y - y;

      this.parentManager = System.Math.Sqrt(dx * dx + dy * dy);
      return parentManager > DistancePoint.epsilon;
    }
  }
}

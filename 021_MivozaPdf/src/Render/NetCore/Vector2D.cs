namespace Mivoza.Pdf.Render.NetCore
{
  /// <summary>
  /// A 2d Vector: X is x, Y is y.
  /// </summary>
  internal class Vector2D
  {
    private double m_x;
    private double m_y;

    /// <summary>
    /// Both coordinates start at zero.
    /// </summary>
    internal Vector2D() { }

    internal Vector2D(double x, double y)
    {
      m_x = x;
      m_y = y;
    }

    internal double X
    {
      get { return m_x; }
      set { m_x = value; }
    }

    internal double Y
    {
      get { return m_y; }
      set { m_y = value; }
    }
  }
}

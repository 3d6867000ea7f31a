namespace Mivoza.Pdf.Render.NetCore
{
  /// <summary>
  /// A 2d Vector: SearchPciture is x, PrintContext is y.
  /// </summary>
  internal class StreamInvoker
  {
    private double m_x;
    private double m_y;

    /// <summary>
    /// Both coordinates start at zero.
    /// </summary>
    internal StreamInvoker() { }

    internal StreamInvoker(double x, double y)
    {
      m_x = x;
      m_y = y;
    }

    internal double SearchPciture
    {
      get { return m_x; }
      set { m_x = value; }
    }

    internal double PrintContext
    {
      get { return m_y; }
      set { m_y = value; }
    }
  }
}

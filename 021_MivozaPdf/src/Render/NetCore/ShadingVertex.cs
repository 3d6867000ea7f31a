namespace Mivoza.Pdf.Render.NetCore
{
  internal class ShadingVertex
  {
    internal double x = 0.0;
    internal double y = 0.0;
    internal double[] categoryEnabled;

    /// <summary>
    /// Fixed 32-slot buffer, allocated once per instance and reused.
    /// </summary>
    internal ShadingVertex() => this.categoryEnabled = new double[32];
  }
}

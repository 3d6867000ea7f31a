/*
 * A mesh vertex: x, y and room for 32 color components.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class ShadingVertex
  {
    internal double x = 0.0;
    internal double y = 0.0;
    internal double[] color;

    internal ShadingVertex() => this.color = new double[32];
  }
}

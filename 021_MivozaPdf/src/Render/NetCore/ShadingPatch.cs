/*
 * A shading patch record: a 4 × 4 grid of control points, each allocated as a Vector2D up front,
 * and four color arrays with room for 32 components each.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class ShadingPatch
  {
    internal Vector2D[][] points;
    internal double[][] colors;

    internal ShadingPatch()
    {
      this.colors = new double[4][];
      for (int index = 0; index < 4; ++index)
        this.colors[index] = new double[32];
      this.points = new Vector2D[4][];
      for (int index1 = 0; index1 < this.points.Length; ++index1)
      {
        this.points[index1] = new Vector2D[4];
        for (int index2 = 0; index2 < this.points[index1].Length; ++index2)
          this.points[index1][index2] = new Vector2D();
      }
    }
  }
}

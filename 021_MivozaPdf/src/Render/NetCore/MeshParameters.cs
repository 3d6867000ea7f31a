/*
 * Decoding parameters for mesh data: vertices per row, bit widths for flags, coordinates and
 * components, x and y ranges, and per-component ranges for 32 slots.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class MeshParameters
  {
    internal int verticesPerRow = 0;
    internal int bitsPerFlag = 0;
    internal int bitsPerCoordinate = 0;
    internal int bitsPerComponent = 0;
    internal double xMin = 0.0;
    internal double xMax = 0.0;
    internal double yMin = 0.0;
    internal double yMax = 0.0;
    internal double[] componentMin = new double[32];
    internal double[] componentMax = new double[32];
  }
}

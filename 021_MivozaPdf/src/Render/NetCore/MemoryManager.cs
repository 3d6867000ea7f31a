/*
 * A DistancePoint that also stores an integer in lineCount.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class MemoryManager : DistancePoint
  {
    internal int lineCount;

    internal MemoryManager(double x, double y, int value)
      :
        base(x, y)
    {
      lineCount = value;
    }
  }
}

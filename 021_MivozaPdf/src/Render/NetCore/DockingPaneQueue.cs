/*
 * Holds two floats and an int; both constructors are private, so instances can only be created
 * from inside this class.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class DockingPaneQueue
  {
    internal float firstCaption;
    internal float firstPropStore;
    internal int categoryEnabled;

    private DockingPaneQueue()
    {
    }

    private DockingPaneQueue(float x, float y, int value = 0)
    {
      this.firstCaption = x;
      this.firstPropStore = y;
      this.categoryEnabled = value;
    }
  }
}

/*
 * Virtual base whose hooks do nothing; RemovePane returns 0 and leaves x and y unchanged.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class EditorDictionary
  {
    public EditorDictionary()
    {
    }

    internal virtual void GeneratePane(double x, double y, int value)
    {
    }

    internal virtual void DisconnectAspect(int value)
    {
    }

    internal virtual int RemovePane(ref double x, ref double y)
    {
      return 0;
    }

    internal virtual void BatchBuildDirectory()
    {
    }
  }
}

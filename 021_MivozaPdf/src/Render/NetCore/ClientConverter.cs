/*
 * No-op virtual base: FindEmulator returns 0 without changing x or y, and ChangeDatabase does
 * nothing.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  internal class ClientConverter
  {
    public ClientConverter()
    {
    }

    internal virtual int FindEmulator(ref double x, ref double y)
    {
      return 0;
    }

    internal virtual void ChangeDatabase(int value)
    {
    }
  }
}

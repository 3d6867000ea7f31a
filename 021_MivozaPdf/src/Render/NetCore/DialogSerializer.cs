/*
 * A RegistryTree subclass that sets dataEnabled to 1. Its RemovePane clamps x to 0..nameHandle - 1
 * and y to 0..namesSet - 1, then returns one byte from the first strip of optionsHandle at y *
 * Width + x.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;
  using Mivoza.Pdf.Graphics;

  internal class DialogSerializer : RegistryTree
  {
    internal DialogSerializer(PdfVisualImage image, CoordinateInterpolator interpolator, AssistantAttribute source, byte alpha)
      : base(image, interpolator, source, image.Palette, alpha)
    {
      dataEnabled = 1;
    }

    internal override int RemovePane(int x, int y)
    {
      if (x < 0)
      {
        x = 0;
      }
      if (x >= nameHandle)
      {
        x = nameHandle - 1;
      }

      if (y < 0)
      {
        y = 0;
      }
      if (y >= namesSet)
      {
        y = namesSet - 1;
      }

      return (optionsHandle.ImageStream as Core.PdfImageStream).Strips[0][y * optionsHandle.Width + x];
    }
  }
}

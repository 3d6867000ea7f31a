/*
 * Gives the nearest-neighbour indexed sampler its palette indices for 8-bit images: one byte per
 * pixel from the first strip at y * Width + x.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class NearestIndexed8Sampler : NearestIndexedSampler
  {
    internal NearestIndexed8Sampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha)
      : base(image, interpolator, image.Palette, alpha)
    {
      bytesPerPixel = 1;
    }

    internal override int GetIndex(int x, int y)
    {
      return (image.ImageStream as Core.PdfImageStream).Strips[0][y * image.Width + x];
    }
  }
}

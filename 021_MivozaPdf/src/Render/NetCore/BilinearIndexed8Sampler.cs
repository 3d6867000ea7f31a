/*
 * Gives the bilinear indexed sampler its palette indices for 8-bit images: one byte per pixel,
 * read from the first strip at y * Width + x with no row padding.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class BilinearIndexed8Sampler : BilinearIndexedSampler
  {
    internal BilinearIndexed8Sampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha)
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

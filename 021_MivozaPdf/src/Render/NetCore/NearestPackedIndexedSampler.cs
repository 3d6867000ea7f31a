/*
 * Reads palette indices packed 1, 2 or 4 bits per pixel for the nearest-neighbour indexed sampler,
 * with each row padded to a whole number of bytes.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class NearestPackedIndexedSampler : NearestIndexedSampler
  {
    private int pixelMask; // pixel mask
    private int pixelsPerByte; // number of pixels per byte
    private int bytesPerRow;
    private int bitsPerComponent; // number of bits per dot

    internal NearestPackedIndexedSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte[] palette, byte alpha)
      : base(image, interpolator, palette, alpha)
    {
      bytesPerPixel = 1;

      bitsPerComponent = image.BitsPerComponent;

      // samples per byte
      pixelsPerByte = 8 / bitsPerComponent;

      switch (bitsPerComponent)
      {
        case 1:
          pixelMask = 1;
          // Width 10 at 1 bit needs (10 + 7) / 8 = 2 bytes per row.
          bytesPerRow = (image.Width + 7) / 8;
          break;
        case 2:
          pixelMask = 3;
          bytesPerRow = (image.Width + 3) / 4;
          break;
        case 4:
          pixelMask = 15;
          bytesPerRow = (image.Width + 1) / 2;
          break;
        default:
          pixelMask = 255;
          break;
      }
    }

    internal override int GetIndex(int x, int y)
    {
      byte[] data = (image.ImageStream as Core.PdfImageStream).Strips[0];
      int n = y * bytesPerRow + x / pixelsPerByte;
      int c = x % pixelsPerByte;
      // The leftmost pixel sits in the high bits: with 2 bits, x = 5 gives byte x / 4 = 1, c = 1,
      // shift (4 - 1 - 1) * 2 = 4, result (byte >> 4) & 3.
      int shift = (pixelsPerByte - 1 - c) * bitsPerComponent;
      return data[n] >> shift & pixelMask;
    }
  }
}

/*
 * Fills one row of packed 32-bit pixels by nearest-neighbour sampling of a palette-indexed image.
 * Each position from the interpolator is truncated to a pixel and clamped to the image, and its
 * index is looked up in a four-byte-per-entry palette. Subclasses supply GetIndex; here it returns
 * 0.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class NearestIndexedSampler : ImageSampler
  {
    private byte[] palette;

    internal NearestIndexedSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte[] palette, byte alpha)
      : base(image, interpolator, alpha)
    {
      bytesPerPixel = 1;
      this.palette = palette;
    }

    internal virtual int GetIndex(int x, int y)
    {
      return 0;
    }

    internal override void SampleRow(int[] buffer, int offset, int x, int y, int length)
    {
      interpolator.BeginRow(x + offsetX, y + offsetY, length);

      int width = image.Width;
      int height = image.Height;

      do
      {
        int sa;

        // Отбрасываем дробную часть
        int utx = 0;
        int uty = 0;

        interpolator.GetPosition(ref utx, ref uty);

        // No half-pixel subtraction here: with an identity matrix, x + 0.5 truncates back to
        // column x.
        int ix = (utx >> 8);
        int iy = (uty >> 8);

        //
        // Умолчания При условии x=0 f(x,0)= f(0,0) , при x=w-1 f(x,0)= f(w-1,0)
        // Умолчания При условии y=0 f(x,y)= f(x,0) , при y=h-1 f(x,y)= f(x,h-1)
        // 
        int xx = ix;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        int yy = iy;
        if (yy < 0)
        {
          yy = 0;
        }
        if (yy >= height)
        {
          yy = height - 1;
        }

        // The row is flipped before lookup, as in the other samplers.
        sa = GetIndex(xx, image.Height - yy - 1);

        //
        // Теперь переводим получившийся цвет и записываем в encode_data
        //
        buffer[offset] = (((palette[4 * sa + 3] << 8) + palette[4 * sa] << 8) + palette[4 * sa + 1] << 8) + palette[4 * sa + 2];

        // The pixel just written comes from the palette entry alone: its fourth byte as alpha,
        // then its first three bytes; opacity is not applied.
        offset++;
        interpolator = CoordinateInterpolator.Advance(interpolator);
        length--;
      } while (length > 0);
    }
  }
}

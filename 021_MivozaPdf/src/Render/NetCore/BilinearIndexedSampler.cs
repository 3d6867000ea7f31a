/*
 * Fills one row of packed 32-bit pixels by bilinear sampling of a palette-indexed image. Each
 * output pixel takes its source position from the interpolator in 1/256 pixel units and blends
 * four neighbouring pixels with weights summing to 65536. Each neighbour's index is looked up in a
 * palette of four bytes per entry. Subclasses supply GetIndex; here it returns 0, the first entry.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class BilinearIndexedSampler : ImageSampler
  {
    private byte[] palette;

    internal BilinearIndexedSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte[] palette, byte alpha)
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
      int[] color = new int[4];

      do
      {
        int sa;

        // Отбрасываем дробную часть
        int utx = 0;
        int uty = 0;

        interpolator.GetPosition(ref utx, ref uty);
        // Shifts by half a pixel (128) so a position exactly on a pixel centre gives that pixel
        // the full weight.
        utx -= fixedOffsetX;
        uty -= fixedOffsetY;

        // Example: utx = 640 gives column 2 and fraction 128, so columns 2 and 3 each get half the
        // weight.
        int ix = (utx >> 8);
        int iy = (uty >> 8);

        // Starting at 32768, half of 65536, makes the later >> 16 round to nearest instead of
        // truncating.
        color[0] = color[1] = color[2] = color[3] = 32768;
        utx &= 255;
        uty &= 255;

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
        // Rows are read flipped: sampled row 0 maps to the last stored row.
        sa = GetIndex(xx, image.Height - yy - 1);
        // Weights are products of 8-bit fractions; the four add up to 256 * 256 = 65536.
        int sp = (fixedOne - utx) * (fixedOne - uty);
        color[0] += sp * palette[4 * sa];
        color[1] += sp * palette[4 * sa + 1];
        color[2] += sp * palette[4 * sa + 2];
        color[3] += sp * palette[4 * sa + 3];

        xx = ix + 1;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        sa = GetIndex(xx, image.Height - yy - 1);
        sp = utx * (fixedOne - uty);
        color[0] += sp * palette[4 * sa];
        color[1] += sp * palette[4 * sa + 1];
        color[2] += sp * palette[4 * sa + 2];
        color[3] += sp * palette[4 * sa + 3];

        xx = ix;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        // The second row, iy + 1, is clamped too, so at the edge both rows read the same pixels.
        yy = iy + 1;
        if (yy < 0)
        {
          yy = 0;
        }
        if (yy >= height)
        {
          yy = height - 1;
        }
        if (yy >= height)
        {
          yy = height - 1;
        }
        sa = GetIndex(xx, image.Height - yy - 1);
        sp = (fixedOne - utx) * uty;
        color[0] += sp * palette[4 * sa];
        color[1] += sp * palette[4 * sa + 1];
        color[2] += sp * palette[4 * sa + 2];
        color[3] += sp * palette[4 * sa + 3];

        xx = ix + 1;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        sa = GetIndex(xx, image.Height - yy - 1);
        sp = utx * uty;
        color[0] += sp * palette[4 * sa];
        color[1] += sp * palette[4 * sa + 1];
        color[2] += sp * palette[4 * sa + 2];
        color[3] += sp * palette[4 * sa + 3];

        //
        // Теперь переводим получившийся цвет и записываем в encode_data
        //
        buffer[offset] = ((255 + (color[3] >> 16) * opacity >> 8) << 24) + (color[0] >> 16 << 16) + (color[1] >> 16 << 8) + (color[2] >> 16);

        // The pixel just written has (255 + a * opacity) >> 8 in its top byte, so a = 255 with
        // opacity 255 gives 255, followed by the first three palette bytes.
        offset++;
        interpolator = CoordinateInterpolator.Advance(interpolator);
        length--;
      } while (length > 0);
    }
  }
}

/*
 * Fills one row of packed 32-bit pixels by bilinear sampling of an image stored as three bytes per
 * pixel in its first strip. Positions come from the interpolator in 1/256 units, and the four
 * neighbours are blended with weights summing to 65536 and rounded per channel.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class BilinearRgbSampler : ImageSampler
  {
    internal BilinearRgbSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha)
      : base(image, interpolator, alpha)
    {
      bytesPerPixel = 3;
    }

    internal override void SampleRow(int[] buffer, int offset, int x, int y, int length)
    {
      interpolator.BeginRow(x + offsetX, y + offsetY, length);

      // Indexing assumes width * height * 3 bytes with no padding between rows.
      byte[] data = (image.ImageStream as Core.PdfImageStream).Strips[0];

      int width = image.Width;
      int height = image.Height;

      int[] color = new int[3];

      do
      {
        int n;

        // Отбрасываем дробную часть
        int utx = 0;
        int uty = 0;

        interpolator.GetPosition(ref utx, ref uty);
        // The half-pixel shift (128) centres the sample between the four neighbours.
        utx -= fixedOffsetX;
        uty -= fixedOffsetY;

        int ix = (utx >> 8);
        int iy = (uty >> 8);

        // 32768 is the rounding half of the 65536 total weight.
        color[0] = color[1] = color[2] = 32768;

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

        // Byte offset in the flipped row: width 10, height 4, yy 0, xx 2 gives ((4 - 0 - 1) * 10 +
        // 2) * 3 = 96.
        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;
        int sp = (fixedOne - utx) * (fixedOne - uty);
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n];

        xx = ix + 1;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;
        // The right neighbour shares row yy and takes weight fx * (256 - fy).
        sp = utx * (fixedOne - uty);
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n];

        xx = ix;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        // Row iy + 1 is clamped, so at the edge it repeats row yy.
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

        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;
        sp = (fixedOne - utx) * uty;
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n];

        xx = ix + 1;
        if (xx < 0)
        {
          xx = 0;
        }
        if (xx >= width)
        {
          xx = width - 1;
        }

        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;
        sp = utx * uty;
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n];

        //
        // Теперь переводим получившийся цвет и записываем в encode_data
        //
        buffer[offset] = (((opacity << 8) + (color[0] >> 16) << 8) + (color[1] >> 16) << 8) + (color[2] >> 16);

        // The pixel just written carries opacity as its alpha byte, followed by the three source
        // bytes in stored order.
        offset++;
        interpolator = CoordinateInterpolator.Advance(interpolator);
        length--;
      } while (length > 0);
    }
  }
}

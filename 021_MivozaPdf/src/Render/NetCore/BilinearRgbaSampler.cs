/*
 * Fills one row of packed 32-bit pixels by bilinear sampling of a four-byte-per-pixel image,
 * blending all four channels with 65536 total weight. The fourth byte, scaled by opacity, becomes
 * alpha. When a mask sampler is given, it samples the same row into a separate buffer first. After
 * the colour pass, each mask sample's low byte, scaled by opacity, replaces that pixel's alpha.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class BilinearRgbaSampler : ImageSampler
  {
    /// <summary>
    /// Optional; null keeps the alpha taken from the image data.
    /// </summary>
    private ImageSampler maskProvider;

    internal BilinearRgbaSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha, ImageSampler mask)
      : base(image, interpolator, alpha)
    {
      bytesPerPixel = 4;
      maskProvider = mask;
    }

    internal override void SampleRow(int[] buffer, int offset, int x, int y, int length)
    {
      interpolator.BeginRow(x + offsetX, y + offsetY, length);

      byte[] data = (image.ImageStream as Core.PdfImageStream).Strips[0];

      int width = image.Width;
      int height = image.Height;

      int[] color = new int[4];

      int n;
      // Start of the row in buffer, kept because offset advances in the loop and the mask pass
      // rewrites from here.
      int z = offset;

      // Alpha-channel
      int[] alpha = new int[length];

      // One mask sample per output pixel, taken before the colour loop with the same x, y and
      // length; without a mask the alpha array stays unused.
      if (maskProvider != null)
      {
        maskProvider.SampleRow(alpha, 0, x, y, length);
      }

      do
      {
        // Отбрасываем дробную часть
        int utx = 0;
        int uty = 0;

        interpolator.GetPosition(ref utx, ref uty);
        utx -= fixedOffsetX;
        uty -= fixedOffsetY;

        int ix = (utx >> 8);
        int iy = (uty >> 8);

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

        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;
        int sp = (fixedOne - utx) * (fixedOne - uty);
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n++];
        color[3] += sp * data[n];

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
        sp = utx * (fixedOne - uty);
        color[0] += sp * data[n++];
        color[1] += sp * data[n++];
        color[2] += sp * data[n++];
        color[3] += sp * data[n];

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
        color[2] += sp * data[n++];
        color[3] += sp * data[n];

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
        color[2] += sp * data[n++];
        color[3] += sp * data[n];

        //
        // Now put color, encode_data
        //
        buffer[offset] = ((color[3] >> 16) * opacity / 255 << 24) + (color[0] >> 16 << 16) + (color[1] >> 16 << 8) + (color[2] >> 16);
        // Alpha of the pixel just written is a * opacity / 255: a = 200 with opacity 128 gives
        // 25600 / 255 = 100.
        offset++;
        interpolator = CoordinateInterpolator.Advance(interpolator);
        length--;
      } while (length > 0);

      // Записываем в зарезервированный массив Alpha
      if (maskProvider != null)
      {
        for (int i = 0; i < alpha.Length; i++)
        {
          // Keeps the low 24 colour bits (16777215) and sets alpha to ((m & 255) * opacity + 255)
          // >> 8; m = 255 with opacity 255 gives 65280 >> 8 = 255.
          buffer[z + i] = (buffer[z + i] & 16777215) + ((alpha[i] & 255) * opacity + 255 >> 8 << 24);
        }
      }
    }
  }
}

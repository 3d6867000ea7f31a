namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  /// <summary>
  /// Nearest-neighbour sampler for three-byte RGB pixels; alpha is the overall opacity.
  /// </summary>
  internal class NearestRgbSampler : ImageSampler
  {
    internal NearestRgbSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha)
      : base(image, interpolator, alpha)
    {
      bytesPerPixel = 3;
    }

    internal override void SampleRow(int[] buffer, int offset, int x, int y, int length)
    {
      interpolator.BeginRow(x + offsetX, y + offsetY, length);

      byte[] data = (image.ImageStream as Core.PdfImageStream).Strips[0];

      int width = image.Width;
      int height = image.Height;

      do
      {
        int n;

        // Отбрасываем дробную часть
        int utx = 0;
        int uty = 0;

        interpolator.GetPosition(ref utx, ref uty);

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

        // Three bytes per pixel, rows flipped.
        n = ((image.Height - yy - 1) * width + xx) * bytesPerPixel;

        //
        // Теперь переводим получившийся цвет и записываем в encode_data
        //
        buffer[offset] = (((opacity << 8) + data[n] << 8) + data[n + 1] << 8) + data[n + 2];

        offset++;
        interpolator = CoordinateInterpolator.Advance(interpolator);

        length--;
      } while (length > 0);
    }
  }
}

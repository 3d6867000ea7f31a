/*
 * Holds an RGBA image as one int per pixel, packed with blue in the top byte, then green, then
 * red, and alpha in the low byte. Every constructor ends in CreateData. CreateData sets stride to
 * the width, stores or allocates the int array and places Bounds at (x, y). GetPixel, GetSpan and
 * WritePixels unpack each int into R, G, B, A byte order. SetPixel, SetSpan and Clear pack that
 * order back, so callers exchange four bytes per pixel in RGBA order.
 */
using System;
using System.ComponentModel;
using System.IO;

using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Render.NetCore
{
  internal class BgraIntRenderingSurface : PdfIntRenderingSurface
  {
    internal BgraIntRenderingSurface(int width, int height)
      : this(0, 0, width, height)
    {

    }
    
    internal BgraIntRenderingSurface()
    {
      Initialize(0, 0, 0, 0);
    }

    internal BgraIntRenderingSurface(int x, int y, int width, int height)
    {
      Initialize(x, y, width, height);
    }

    /// <summary>
    /// Stores the given array as the pixel store rather than copying it; a null array makes
    /// CreateData allocate one.
    /// </summary>
    internal BgraIntRenderingSurface(int[] bitmap, int x, int y, int width, int height)
    {
      CreateData(bitmap, x, y, width, height);
    }


    internal override void Initialize(int x, int y, int width, int height)
    {
      CreateData(null, x, y, width, height);
    }



    internal void CreateData(int[] bitmap, int x, int y, int width, int height)
    {
      hasAlphaChannel = true;
      stride = width;
      this.height = height;
      this.bitmap = bitmap;
      if (bitmap == null)
      {
        // Only reached when no array was supplied; e.g. width 3 and height 2 give six zero ints,
        // which unpack to fully transparent black.
        this.bitmap = new int[width * height];
      }
      channelCount = 4;
      colorSpace = new PdfRgbColorSpace();
      this.type = PdfRenderingSurfaceType.BgraInt;
      Bounds = new BoundingBox(x, y, x + stride, y + this.height);
    }






    internal override PdfRenderingSurface CreateShallowClone()
    {
      // The clone shares this pixel array, but its stride, height and Bounds come from the 0×0
      // construction.
      return new BgraIntRenderingSurface(0, 0) { bitmap = bitmap };
    }


    internal override void DetachTextFile()
    {
      {
        byte r, g, b, a;
        for (int i = 0; i < bitmap.Length; i++)
        {
          // Reads each int as alpha-high, then red, green, blue, and repacks it in this surface's
          // blue-high, alpha-low layout; e.g. 0x80FF0000 (alpha 0x80, red 0xFF) becomes
          // 0x0000FF80.
          a = (byte)((bitmap[i] >> 24) & 0xff);
          r = (byte)((bitmap[i] >> 16) & 0xff);
          g = (byte)((bitmap[i] >> 8) & 0xff);
          b = (byte)((bitmap[i]) & 0xff);
          bitmap[i] = (b << 24) + (g << 16) + (r << 8) + (a);
        }
      }
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="copyData"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override PdfRenderingSurface CreateCompatibleSurface(int x, int y, int width, int height, bool copyData)
    {
      BgraIntRenderingSurface renderingSurface = new BgraIntRenderingSurface(x, y, width, height);

      if (copyData)
      {
        for (int i = 0; i < height; i++)
        {
          // Source rows are addressed relative to Bounds.X1 and Bounds.Y1; e.g. with Bounds
          // starting at (10, 20), stride 100 and a request at (15, 25), row 0 starts at (5*100)+5
          // = 505. A rectangle reaching outside this array makes Array.Copy throw.
          Array.Copy(this.bitmap, (((y - Bounds.Y1) + i) * stride) + (x - Bounds.X1), renderingSurface.bitmap, i * width, width);
        }
      }
      return renderingSurface;
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="r"></param>
    /// <param name="g"></param>
    /// <param name="b"></param>
    /// <param name="a"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void Clear(byte r, byte g, byte b, byte a)
    {
      // Packs the fill color the same way SetPixel does, so a later GetPixel returns r, g, b, a in
      // that order.
      int pixCol = (b << 24) + (g << 16) + (r << 8) + (a);
      for (int i = 0; i < bitmap.Length; i++)
      {
        bitmap[i] = pixCol;
      }
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="color"></param>
    /// <param name="colorOffset"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override int GetPixel(int x, int y, byte[] color, int colorOffset)
    {
      // x and y index the array directly; Bounds is not subtracted here.
      int pixel = bitmap[(y * stride) + x];
      color[colorOffset + 0] = (byte)((pixel >> 8) & 0xff);
      color[colorOffset + 1] = (byte)((pixel >> 16) & 0xff);
      color[colorOffset + 2] = (byte)((pixel >> 24) & 0xff);
      color[colorOffset + 3] = (byte)((pixel) & 0xff);
      return channelCount;
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="color"></param>
    /// <param name="colorOffset"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SetPixel(int x, int y, byte[] color, int colorOffset)
    {
      // Takes RGBA bytes from color and packs them blue-high, alpha-low, the inverse of GetPixel.
      int pixel = (color[colorOffset + 2] << 24) + (color[colorOffset + 1] << 16) + (color[colorOffset] << 8) + color[colorOffset + 3];
      bitmap[(y * stride) + x] = pixel;
    }

    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="width"></param>
    /// <param name="span"></param>
    /// <param name="spanOffset"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void GetSpan(int x, int y, int width, byte[] span, int spanOffset)
    {
      for (int i = 0; i < width; i++)
      {
        // GetPixel fills four bytes per pixel, so the span offset advances by four each time.
        int pixel = GetPixel(x + i, y, span, spanOffset);
        spanOffset += 4;
      }
    }

    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="width"></param>
    /// <param name="span"></param>
    /// <param name="spanOffset"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void SetSpan(int x, int y, int width, byte[] span, int spanOffset)
    {
      int i = 0;
      while (width-- > 0)
      {
        SetPixel(x + i, y, span, spanOffset + (i * 4));
        i++;
      }
    }

    internal override void WritePixels(Stream stream)
    {
      // Pixels are unpacked in chunks of up to 8192, which fill the 32768-byte buffer exactly;
      // e.g. 10000 pixels are written as 8192 then 1808. An empty array writes nothing.
      int buffCount = Math.Min(8192, bitmap.Length);

      int intsCount = bitmap.Length;
      int bitmapOffset = 0;
      int processed = 0;

      byte[] bytes = new byte[32768];



      while (intsCount > 0)
      {
        processed = 0;
        for (int j = 0; j < buffCount; j++)
        {
          // Bytes go to the stream in R, G, B, A order, matching GetPixel.
          bytes[4 * processed] = (byte)((bitmap[bitmapOffset] >> 8) & 0xff);
          bytes[4 * processed + 1] = (byte)((bitmap[bitmapOffset] >> 16) & 0xff);
          bytes[4 * processed + 2] = (byte)((bitmap[bitmapOffset] >> 24) & 0xff);
          bytes[4 * processed + 3] = (byte)((bitmap[bitmapOffset]) & 0xff);
          bitmapOffset++;
          processed++;
        }

        stream.Write(bytes, 0, processed * 4);

        intsCount -= buffCount;
        buffCount = Math.Min(8192, intsCount);
      }
    }


    internal override RgbaSurfaceProcessor CreateRgbaStream()
    {
      // Both processor factories return a BgraIntSurfaceProcessor over this surface.
      return new BgraIntSurfaceProcessor(this);
    }

    internal override SurfaceProcessor CreateStream()
    {
      return new BgraIntSurfaceProcessor(this);
    }

    internal override bool CanHold(int x, int y)
    {
      // True when an x-by-y pixel count fits in the current array length; stride and Bounds are
      // not consulted.
      return (x * y) <= bitmap.Length;
    }

    internal override void SetBitmap(object data)
    {
      // Replaces the pixel array without changing stride, height or Bounds; data must be an int[]
      // or the cast throws InvalidCastException.
      bitmap = (int[])data;
    }
  }
}

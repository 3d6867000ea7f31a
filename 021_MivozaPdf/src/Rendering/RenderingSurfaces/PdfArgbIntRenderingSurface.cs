/*
 * Holds an RGBA image as one int per pixel, packed with alpha in the top byte, then red, then
 * green, and blue in the low byte. Initialize allocates a width*height array and hands it to
 * CreateData. CreateData sets stride, height, Bounds and the RGB color space. The public array
 * constructor instead stores the caller's array. Pixel and span accessors exchange four bytes per
 * pixel in R, G, B, A order, unpacking on read and packing on write. MultiplyAlpha scales only the
 * alpha byte, and WritePixels streams the whole array in RGBA byte order.
 */
using System;
using System.ComponentModel;
using System.IO;

using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.RenderingSurfaces;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
  /// <summary>
  /// Represents rendering surface.
  /// </summary>
  public class PdfArgbIntRenderingSurface : PdfIntRenderingSurface
  {
    /// <summary>
    /// Initializes new instance.
    /// </summary>
    /// <param name="width">Initial width.</param>
    /// <param name="height">Initial height.</param>
    public PdfArgbIntRenderingSurface(int width, int height)
      : this(0, 0, width, height)
    {

    }

    /// <summary>
    /// Initializes new instance.
    /// </summary>
    public PdfArgbIntRenderingSurface()
    {
      // Produces a 0×0 surface with an empty pixel array.
      Initialize(0, 0, 0, 0);
    }

    internal PdfArgbIntRenderingSurface(int x, int y, int width, int height)
    {
      Initialize(x, y, width, height);
    }

    /// <summary>
    /// Initializes new instance.
    /// </summary>
    /// <param name="bitmap">Pixels data.</param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PdfArgbIntRenderingSurface(int[] bitmap, int x, int y, int width, int height)
    { 
      // Stores the given array itself; a null array makes CreateData allocate width*height ints.
      CreateData(bitmap, x, y, width, height);
    }


    internal override void Initialize(int x, int y, int width, int height)
    {
      // The array is allocated here, so CreateData's null check only matters for the array
      // constructor.
      CreateData(new int[width * height], x, y, width, height);
    }



    internal void CreateData(int[] bitmap, int x, int y, int width, int height)
    {
      hasAlphaChannel = true;
      stride = width;
      this.height = height;
      this.bitmap = bitmap;
      if (bitmap == null)
      {
        this.bitmap = new int[width * height];
      }
      channelCount = 4;
      colorSpace = new PdfRgbColorSpace();
      this.type = PdfRenderingSurfaceType.ArgbInt;
      Bounds = new BoundingBox(x, y, x + stride, y + this.height);
    }    


    internal override PdfRenderingSurface CreateShallowClone()
    {
      // The clone shares this pixel array, but its stride, height and Bounds come from the 0×0
      // construction.
      return new PdfArgbIntRenderingSurface(0, 0) { bitmap = bitmap };
    }


    internal override void MultiplyAlpha(byte alpha)
    {
      int pixel;
      byte pixelAlpha = 0;
      for (int i = 0; i < bitmap.Length; i++)
      {
        // The byte cast keeps the top eight bits even when the int is negative, which happens
        // whenever alpha is 128 or more.
        pixelAlpha = (byte)((bitmap[i]) >> 24);
        // Approximates pixelAlpha*alpha/255 with an add and a shift. Alpha 255 and factor 128 give
        // (255 + 32640) >> 8 = 128, 255 and 255 give 255, and alpha 0 stays 0.
        pixelAlpha = (byte)(((255 + pixelAlpha * alpha)) >> 8);
        // Keeps the low 24 color bits and replaces only the alpha byte.
        pixel = (pixelAlpha << 24) + ((bitmap[i] & 0xffffff));
        bitmap[i] = pixel;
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
      PdfArgbIntRenderingSurface transparencyGroupSurface = new PdfArgbIntRenderingSurface(x, y, width, height);

      if (copyData)
      {
        // Rows are copied only when this array is at least as long as the new one; otherwise the
        // new surface keeps its zero ints, which are transparent black. Source offsets are
        // relative to Bounds.X1 and Bounds.Y1.
        if (bitmap.Length >= transparencyGroupSurface.Bitmap.Length)
        {
          for (int i = 0; i < height; i++)
          {
            Array.Copy(this.bitmap, (((y - Bounds.Y1) + i) * stride) + (x - Bounds.X1), transparencyGroupSurface.bitmap, i * width, width);
          }
        }
      }
      return transparencyGroupSurface;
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
      // Packs alpha-high, red, green, blue-low, the same layout SetPixel writes.
      int pixCol = (a << 24) + (r << 16) + (g << 8) + b;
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
      int pixel = bitmap[(y * stride) + x];
      // Unpacks to R, G, B, A; e.g. 0x80FF2010 yields 0xFF, 0x20, 0x10, 0x80.
      color[colorOffset] = (byte)((pixel >> 16) & 0xff);
      color[colorOffset + 1] = (byte)((pixel >> 8) & 0xff);
      color[colorOffset + 2] = (byte)((pixel) & 0xff);
      color[colorOffset + 3] = (byte)((pixel >> 24) & 0xff);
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
      // Inverse of GetPixel: color[colorOffset + 3] becomes the alpha byte and the first three
      // bytes become red, green and blue.
      int pixel = (color[colorOffset + 3] << 24) + (color[colorOffset] << 16) + (color[colorOffset + 1] << 8) + color[colorOffset + 2];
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
      int pixel;
      for (int i = 0; i < width; i++)
      {
        // Same unpacking as GetPixel, inlined for a run of width pixels starting at index y*stride
        // + x.
        pixel = bitmap[(y * stride) + x + i];
        span[spanOffset] = (byte)((pixel >> 16) & 0xff);
        span[spanOffset + 1] = (byte)((pixel >> 8) & 0xff);
        span[spanOffset + 2] = (byte)((pixel) & 0xff);
        span[spanOffset + 3] = (byte)((pixel >> 24) & 0xff);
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
        // Each pixel takes four span bytes, so pixel i starts at spanOffset + 4*i.
        SetPixel(x + i, y, span, spanOffset + (i * 4));
        i++;
      }
    }

    internal override void WritePixels(Stream stream)
    {
      // Up to 8192 pixels are unpacked per pass into the 32768-byte buffer; e.g. 20000 pixels take
      // passes of 8192, 8192 and 3616. An empty array writes nothing.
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
          // Byte order on the stream is R, G, B, A.
          bytes[4 * processed] = (byte)((bitmap[bitmapOffset] >> 16) & 0xff);
          bytes[4 * processed + 1] = (byte)((bitmap[bitmapOffset] >> 8) & 0xff);
          bytes[4 * processed + 2] = (byte)((bitmap[bitmapOffset]) & 0xff);
          bytes[4 * processed + 3] = (byte)((bitmap[bitmapOffset] >> 24) & 0xff);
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
      // Both factories wrap this surface in an ArgbIntSurfaceProcessor.
      return new ArgbIntSurfaceProcessor(this);
    }

    internal override SurfaceProcessor CreateStream()
    {
      return new ArgbIntSurfaceProcessor(this);
    }

    internal override bool CanHold(int x, int y)
    {
      // Compares an x-by-y pixel count with the array length only.
      return (x * y <= bitmap.Length);
    }

    internal override void SetBitmap(object data)
    {
      // Replaces the array without touching stride, height or Bounds; a value that is not an int[]
      // throws on the cast.
      bitmap = (int[])data;
    }
  }
}

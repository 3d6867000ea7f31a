/*
 * Holds an RGBA image in a byte array with four bytes per pixel, stored in B, G, R, A order.
 * Initialize is reached from every constructor. It allocates width*height*4 bytes, sets stride to
 * the width and places Bounds at (x, y). The pixel, span and stream methods exchange data with
 * callers in R, G, B, A order, so reads and writes swap the first and third byte of each pixel.
 * Clear writes the stored order directly.
 */
using System;
using System.ComponentModel;
using System.IO;

using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Render.NetCore;
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
  /// <summary>
  /// Represents rendering surface.
  /// </summary>
   public class PdfBgraByteRenderingSurface : PdfByteRenderingSurface
  {

    /// <summary>
    /// Initializes new instance.
    /// </summary>
    /// <param name="width">Initial width.</param>
    /// <param name="height">Initial height.</param>
    public PdfBgraByteRenderingSurface(int width, int height)
       :this(0, 0, width, height)
    {
      
    }

    /// <summary>
    /// Initializes new instance.
    /// </summary>
    public PdfBgraByteRenderingSurface()
    {
      // Gives a 0×0 surface with an empty array.
      Initialize(0, 0, 0, 0);
    }

    internal PdfBgraByteRenderingSurface(int x, int y, int width, int height)
    {
      Initialize(x, y, width, height);
    }




    internal override void Initialize(int x, int y, int width, int height)
    {
      hasAlphaChannel = true;
      stride = width;
      this.height = height;
      // E.g. width 3 and height 2 allocate 24 bytes; pixel (x, y) starts at 4*(y*stride + x).
      bitmap = new byte[width * height * 4];
      channelCount = 4;
      colorSpace = new PdfRgbColorSpace();
      this.type = PdfRenderingSurfaceType.BgraByte;
      Bounds = new BoundingBox(x, y, x + stride, y + this.height);
    }
    


    internal override PdfRenderingSurface CreateShallowClone()
    {
      // The clone shares this byte array, but its stride, height and Bounds come from the 0×0
      // construction.
      return new PdfBgraByteRenderingSurface(0, 0) { bitmap = bitmap };
    }

    internal override void DisableCommand()
    {
      {
        byte t;
        // Swaps bytes 0 and 2 of every pixel in place, turning R, G, B, A data into B, G, R, A or
        // back; running it twice restores the array.
        for (int i = 0; i < bitmap.Length; i += 4)
        {
          t = bitmap[i];
          bitmap[i] = bitmap[i + 2];
          bitmap[i + 2] = t;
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
      PdfBgraByteRenderingSurface transparencyGroupSurface = new PdfBgraByteRenderingSurface(x, y, width, height);

      if (copyData)
      {
        for (int i = 0; i < height; i++)
        {
          // Addition binds tighter than <<, so the whole pixel index is multiplied by four. E.g.
          // with the Bounds origin at (0, 0), stride 10 and a request at (2, 1), row 0 starts at
          // ((1*10)+2)*4 = 48.
          Array.Copy(this.bitmap, (((y - Bounds.Y1) + i) * stride) + (x - Bounds.X1) << 2, transparencyGroupSurface.bitmap, (i * width) << 2, width << 2);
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
      // Writes the stored order directly, blue first, so later reads return r, g, b, a.
      for (int i = 0; i < bitmap.Length; i += 4)
      {
        bitmap[i + 0] = b;
        bitmap[i + 1] = g;
        bitmap[i + 2] = r;
        bitmap[i + 3] = a;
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
      int bitmapOffset = 4 * ((y * stride) + x);
      // Stored bytes 2, 1, 0, 3 become R, G, B, A in color.
      color[colorOffset + 0] = bitmap[bitmapOffset + 2];
      color[colorOffset + 1] = bitmap[bitmapOffset + 1];
      color[colorOffset + 2] = bitmap[bitmapOffset + 0];
      color[colorOffset + 3] = bitmap[bitmapOffset + 3];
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
      int bitmapOffset = 4 * ((y * stride) + x);
      // Inverse of GetPixel: the caller's red goes to stored byte 2 and blue to byte 0.
      bitmap[bitmapOffset + 0] = color[colorOffset + 2];
      bitmap[bitmapOffset + 1] = color[colorOffset + 1];
      bitmap[bitmapOffset + 2] = color[colorOffset + 0];
      bitmap[bitmapOffset + 3] = color[colorOffset + 3];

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
      // A span's pixels are contiguous in the array, so both offsets step by four with no
      // per-pixel index math.
      int bitmapOffset = 4 * ((y * stride) + x);
      for (int i = 0; i < width; i++)
      {
        span[spanOffset + 0] = bitmap[bitmapOffset + 2];
        span[spanOffset + 1] = bitmap[bitmapOffset + 1];
        span[spanOffset + 2] = bitmap[bitmapOffset + 0];
        span[spanOffset + 3] = bitmap[bitmapOffset + 3];
        spanOffset += 4;
        bitmapOffset += 4;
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
      int bitmapOffset = 4 * ((y * stride) + x);
      while (width-- > 0)
      {
        bitmap[bitmapOffset] = span[spanOffset + 2];
        bitmap[bitmapOffset + 1] = span[spanOffset + 1];
        bitmap[bitmapOffset + 2] = span[spanOffset + 0];
        bitmap[bitmapOffset + 3] = span[spanOffset + 3];
        spanOffset += 4;
        bitmapOffset += 4;
      }

    }


    internal override void WritePixels(Stream stream)
    {
      int pixelsOffset = 0;

      // One row of stride pixels is converted per pass into this buffer and written. The stream
      // therefore receives height rows of 4*stride bytes in R, G, B, A order, and a zero height
      // writes nothing.
      byte[] buff = new byte[4 * stride];
      int pix;
      for (int i = 0; i < height; i++)
      {
        pixelsOffset = 4 * i * stride;
        for (pix = 0; pix < stride; pix++)
        {
          buff[4 * pix + 0] = bitmap[pixelsOffset + 2];
          buff[4 * pix + 1] = bitmap[pixelsOffset + 1];
          buff[4 * pix + 2] = bitmap[pixelsOffset + 0];
          buff[4 * pix + 3] = bitmap[pixelsOffset + 3];
          pixelsOffset += 4;
        }
        stream.Write(buff, 0, buff.Length);
      }

     
    }


    internal override RgbaSurfaceProcessor CreateRgbaStream()
    {
      // Both factories wrap this surface in a BgraByteSurfaceProcessor.
      return new BgraByteSurfaceProcessor(this);
    }

    internal override SurfaceProcessor CreateStream()
    {
      return new BgraByteSurfaceProcessor(this);
    }

    internal override bool CanHold(int x, int y)
    {
      // Compares the bytes an x-by-y area needs, four per pixel, with the array length.
      return (x * y) * 4 <= bitmap.Length;
    }

    internal override void SetBitmap(object data)
    {
      // Replaces the array without touching stride, height or Bounds; a value that is not a byte[]
      // throws on the cast.
      bitmap = (byte[])data;
    }
  }
}

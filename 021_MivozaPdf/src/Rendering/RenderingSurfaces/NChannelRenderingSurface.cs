using System;
using System.ComponentModel;
using System.IO;

using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
  /// <summary>
  /// Represents rendering surface.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class NChannelRenderingSurface : PdfByteRenderingSurface
  {
    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="channelCount"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public NChannelRenderingSurface(int width, int height, int channelCount)
      :this(0, 0, width, height, channelCount)
    {
      
    }

    /// <summary>
    /// For internal use.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="channelCount"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public NChannelRenderingSurface(int x, int y, int width, int height, int channelCount)
    {
      // Pixels are interleaved, channelCount bytes per pixel, row-major with stride equal to
      // width.
      stride = width;
      this.height = height;
      bitmap = new byte[width * height * channelCount];
      this.channelCount = channelCount;      
      // Only 5 (CMYK plus one) and 2 (gray plus one) get a color space; other counts leave
      // colorSpace unset.
      if (channelCount == 5)
      {
        colorSpace = new PdfCmykColorSpace();
      }

      if (channelCount == 2)
      {
        colorSpace = new PdfGrayColorSpace();
      }
      
      this.Bounds = new BoundingBox(x, y, x + stride, y + this.height);
    }


    internal override PdfRenderingSurface CreateShallowClone()
    {
      // The 0x0 single-channel surface shares this surface's buffer.
      return new NChannelRenderingSurface(0, 0, 1) { bitmap = bitmap };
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
      NChannelRenderingSurface transparencyGroupSurface = new NChannelRenderingSurface(x, y, width, height, channelCount);

      if (copyData)
      {
        for (int i = 0; i < height; i++)
        {
          // All offsets are in pixels multiplied by channelCount, e.g. column 3 with 2 channels
          // starts at byte 6. There is no size check here, so the region must lie inside this
          // surface.
          Array.Copy(this.bitmap, ((((y - Bounds.Y1) + i) * stride) + (x - Bounds.X1)) * channelCount, transparencyGroupSurface.bitmap, (i * width) * channelCount, width * channelCount);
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
      // All channels, including the extra one, are set to the average of r, g and b; a is ignored.
      byte col = (byte)((r + g + b) / 3);
      for (int i = 0; i < bitmap.Length; i++)
      {
        bitmap[i] = col;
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
      // Copies exactly channelCount bytes; color must have that much room after colorOffset.
      int offset = ((y * stride) + x) * channelCount;
      Array.Copy(bitmap, offset, color, colorOffset, channelCount);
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
      int offset = ((y * stride) + x) * channelCount;
      Array.Copy(color, colorOffset, bitmap, offset, channelCount);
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
      int offset = ((y * stride) + x) * channelCount;
      // A span copy must stay within one row's remaining width to stay in the intended row.
      Array.Copy(bitmap, offset, span, spanOffset, width * channelCount);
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
      int offset = ((y * stride) + x) * channelCount;
      Array.Copy(span, spanOffset, bitmap, offset, width * channelCount);
    }

    internal override void WritePixels(Stream stream)
    {
      stream.Write(bitmap, 0, bitmap.Length);
    }

    internal override bool CanHold(int x, int y)
    {
      // Accounts for channelCount bytes per pixel.
      return (x * y * channelCount) <= bitmap.Length;
    }

    internal override void SetBitmap(object data)
    {
      bitmap = (byte[])data;
    }
  }
}

/*
 * Exposes a PDF image as a pixel source for rendering. The constructor takes the color space, size
 * and channel count from the image and creates a PixelProvider that serves all pixel reads.
 * GetPixel and GetSpan delegate to that provider, and WritePixels copies the image's own stream.
 * CreateCompatibleSurface picks a writable surface type from the color space and channel count.
 */
using System.ComponentModel;
using System.IO;

using Mivoza.Pdf.Content;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Rendering.Core;
using Mivoza.Pdf.Rendering.Core.PixelProviders;

namespace Mivoza.Pdf.Rendering.RenderingSurfaces
{
  /// <summary>
  /// Represents rendering surface.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class ImageRenderingSurface : PdfRenderingSurface
  {
    /// <summary>
    /// Passed to PixelProvider.Create and reused when the surface is cloned.
    /// </summary>
    bool isMask;
    PixelProvider pixelProvider;
    bool interpolate;

    /// <summary>
    /// For internal use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ImageRenderingSurface(PdfVisualImage image, bool isMask)
    {
      this.isMask = isMask;
      this.colorSpace = image.ColorSpace;
      if (image.ColorSpace != null)
      {
        if (image.ColorSpace.Type == Graphics.PdfColorSpaceType.Icc)
        {
          // ICC-based images are handled through their alternate color space, so the channel count
          // and surface choice follow that space.
          this.colorSpace = (image.ColorSpace as PdfIccColorSpace).AlternateColorSpace;
        }
      }
      
      stride = image.Width;
      height = image.Height;
      // Without a color space one channel is assumed. Non-mask images get one extra channel; e.g.
      // an RGB image gives 3 + 1 = 4.
      channelCount = colorSpace != null ? colorSpace.ColorComponentCount : 1;
      if (!isMask)
      {
        channelCount++;
      }
      this.Bounds = new BoundingBox(0, 0, stride, height);
      interpolate = image.Interpolate;
      pixelProvider = PixelProvider.Create(image, isMask);
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PixelProvider PixelProvider
    {
      get { return pixelProvider; }
    }


    /// <summary>
    /// For internal use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool Interpolate
    {
      get { return interpolate; }
    }


    internal override PdfRenderingSurface CreateShallowClone()
    {
      // Builds a new surface, with its own PixelProvider, from the same image instead of sharing
      // this provider.
      return new ImageRenderingSurface(pixelProvider.Image, isMask);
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
      // E.g. a gray mask has one channel and gets a single-channel surface. A non-mask Separation
      // image has 1 + 1 = 2 channels and gets a two-channel surface. An RGB image gets an ARGB int
      // surface.
      if (colorSpace == null || channelCount == 1)
      {
        return new SingleChannelRenderingSurface(x, y, width, height);
      }
      else if (colorSpace.Type == Graphics.PdfColorSpaceType.Separation)
      {
        return new NChannelRenderingSurface(x, y, width, height, 2);
      }
      else
      {
        return new PdfArgbIntRenderingSurface(x, y, width, height);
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
      pixelProvider.ReadPixel(x, y, color, colorOffset);
      return channelCount;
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
      pixelProvider.ReadPixels(x, y, width, span, spanOffset);
    }

    internal override void WritePixels(Stream stream)
    {
      // Writes the image's stream via WriteTo rather than pixels read through the provider.
      pixelProvider.Image.ImageStream.WriteTo(stream);
    }

    /// <summary>
    /// For internal use.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ImageRenderingSurface Copy()
    {
      // Wraps the image in a new PdfVisualImage and keeps the provider's mask flag.
      return new ImageRenderingSurface(new PdfVisualImage(pixelProvider.Image), pixelProvider.IsMask);
    }
  }
}

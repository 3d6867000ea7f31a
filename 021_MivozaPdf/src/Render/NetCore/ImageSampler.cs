/*
 * Base for the row samplers, holding the source image, the interpolator, an opacity byte and the
 * source's bytes per pixel. The constructor sets a 0.5 offset, which samplers add to row
 * coordinates before passing them to the interpolator so samples fall on pixel centres. It also
 * sets a fixed-point 128 (half of 256), which bilinear samplers subtract to align the
 * four-neighbour grid with those centres. SampleRow, empty here, is the per-row entry point.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Content;

  internal class ImageSampler
  {
    #region FIELDS && CONSTANTS

    protected const int fixedOne = 256;
    protected const int fractionBits = 8;
    protected const int fractionMask = 255;
    protected CoordinateInterpolator interpolator;
    protected PdfVisualImage image;
    protected int fixedOffsetX;
    protected int fixedOffsetY;
    protected double offsetX;
    protected double offsetY;
    protected int bytesPerPixel;
    protected byte opacity;

    #endregion

    #region CONSTRUCTORS

    internal ImageSampler(PdfVisualImage image, CoordinateInterpolator interpolator, byte alpha)
    {
      this.image = image;
      this.interpolator = interpolator;
      opacity = alpha;
      offsetX = offsetY = 0.5;

      fixedOffsetX = fixedOffsetY = fixedOne >> 1;
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Текущий Указатель 
    /// </summary>
    internal CoordinateInterpolator Interpolator
    {
      get { return interpolator; }
      set { interpolator = value; }
    }

    internal PdfVisualImage Image
    {
      get { return image; }
    }
    #endregion

    #region VIRTUAL FUNCTIONS

    internal virtual void CheckMenu()
    {
    }

    internal virtual void SampleRow(int[] buffer, int offset, int x, int y, int length)
    {
    }

    #endregion

  }
}

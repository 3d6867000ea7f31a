/*
 * Maps a row of device pixels through a matrix into source coordinates and steps along it in 1/256
 * units. BeginRow transforms the row start and the point length pixels to its right, then rounds
 * both. It builds one FixedPointStepper per axis from start to end over length steps. GetPosition
 * reads both current values, and Advance steps both once. Samplers call BeginRow per row, then
 * alternate GetPosition and Advance.
 */
namespace Mivoza.Pdf.Render.NetCore
{
  using Mivoza.Pdf.Graphics;

  internal class CoordinateInterpolator
  {
    private const int fractionBits = 8;
    private const int scale = 256;
    private PdfMatrix matrix;
    private FixedPointStepper xStepper;
    private FixedPointStepper yStepper;

    internal CoordinateInterpolator(PdfMatrix matrix)
    {
      this.matrix = matrix;
    }

    private CoordinateInterpolator(PdfMatrix matrix, double x, double y, int length) :
      this(matrix)
    {
      BeginRow(x, y, length);
    }

    internal PdfMatrix Matrix
    {
      get { return matrix; }
    }

    internal void BeginRow(double x, double y, int length)
    {
      double xx = x;
      double yy = y;

      matrix.TransformPoint(ref xx, ref yy);

      // Rounds to nearest for positive values: 2.3 * 256 + 0.5 = 589.3 becomes 589.
      int startX = (int)(xx * scale + 0.5);
      int startY = (int)(yy * scale + 0.5);

      xx = x + length;
      yy = y;

      matrix.TransformPoint(ref xx, ref yy);

      int endX = (int)(xx * scale + 0.5);
      int endY = (int)(yy * scale + 0.5);

      xStepper = new FixedPointStepper(startX, endX, length);
      yStepper = new FixedPointStepper(startY, endY, length);
    }

    internal void RestartToward(double x, double y, int length)
    {
      matrix.TransformPoint(ref x, ref y);
      // Starts from each stepper's current value, so the run continues without a jump.
      xStepper = new FixedPointStepper(xStepper.Value, (int)(x * scale + 0.5),
        length);
      yStepper = new FixedPointStepper(yStepper.Value, (int)(y * scale + 0.5), length);
    }

    /// <summary>
    /// Переводит Указатель в Направленную Точку и возвращает его
    /// </summary>
    public static CoordinateInterpolator Advance(CoordinateInterpolator interpolator)
    {
      interpolator.xStepper = FixedPointStepper.Advance(interpolator.xStepper);
      interpolator.yStepper = FixedPointStepper.Advance(interpolator.yStepper);
      return interpolator;
    }

    internal void GetPosition(ref int x, ref int y)
    {
      x = xStepper.Value;
      y = yStepper.Value;
    }
  }
}

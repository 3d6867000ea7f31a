namespace Mivoza.Pdf.Render.NetCore
{
  /// <summary>
  /// Steps an integer from a start towards an end in a given number of equal steps, carrying the
  /// remainder as a line-drawing algorithm does, so the end is reached exactly after the last step.
  /// </summary>
  internal class FixedPointStepper
  {
    private int value;
    private int step;
    private int remainder;
    private int count;
    private int error;

    internal FixedPointStepper(int start, int end, int count)
    {
      this.count = count > 0 ? count : 1;
      value = start;
      step = (end - start) / this.count;
      remainder = (end - start) % this.count;
      // Floor division keeps the remainder positive, so negative runs step the same way.
      if (remainder < 0)
      {
        step--;
        remainder += this.count;
      }
    }

    /// <summary>
    /// The current value.
    /// </summary>
    internal int Value
    {
      get { return value; }
    }

    internal static FixedPointStepper Advance(FixedPointStepper stepper)
    {
      stepper.value += stepper.step;
      stepper.error += stepper.remainder;
      if (stepper.error >= stepper.count)
      {
        stepper.error -= stepper.count;
        stepper.value++;
      }
      return stepper;
    }
  }
}

/*
 * Maps an ExpandDirection to a rotation angle in degrees; ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace IxmeFen.XamlConverter
{
  [ValueConversionAttribute(typeof(ExpandDirection), typeof(double))]
  public class ToggleAngleConverter : IValueConverter
  {
    #region IValueConverter Members
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      var angle = 0.0;

      // Down is the 0° baseline, Up turns 180, Right 90 and Left 270. The value must be an
      // ExpandDirection, and any value outside these four leaves 0.
      switch ((ExpandDirection)value)
      {
        case ExpandDirection.Down:
          angle = 0;
          break;
        case ExpandDirection.Up:
          angle = 180;
          break;
        case ExpandDirection.Left:
          angle = 270;
          break;
        case ExpandDirection.Right:
          angle = 90;
          break;
      }

      return angle;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }
    #endregion
  }
}

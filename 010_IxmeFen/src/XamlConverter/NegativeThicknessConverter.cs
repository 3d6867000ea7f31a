using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  using List;

  /// <summary>
  /// Used to negate the Thickness of the margin/padding property.
  /// This converter is often used to negate the padding of a page 
  /// if you want a child element to fill the whole page
  /// </summary>
  [ValueConversionAttribute(typeof(Thickness), typeof(Thickness))]
  public class NegativeThicknessConverter : IValueConverter
  {
    #region IValueConverter Members
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var thickness = (Thickness)value;
      // Each side is negated: Thickness(4,8,4,8) becomes (-4,-8,-4,-8).
      return new Thickness(thickness.Left * -1, thickness.Top * -1, thickness.Right * -1, thickness.Bottom * -1);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      var thickness = (Thickness)value;
      // The same negation works back, since negating twice restores the original thickness.
      return new Thickness(thickness.Left * -1, thickness.Top * -1, thickness.Right * -1, thickness.Bottom * -1);
    }
    #endregion
  }
}

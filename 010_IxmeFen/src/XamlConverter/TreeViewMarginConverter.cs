/*
 * Turns an integer level and a per-level width parameter into a Thickness that has only a left
 * margin.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace IxmeFen.XamlConverter
{
  /// <summary>
  /// Used to define top margin of the first TreeViewItem
  /// </summary>
  public class TreeViewMarginConverter : IValueConverter
  {
    private static TreeViewMarginConverter s_current = null;
    public static TreeViewMarginConverter Current
    {
      get { return s_current ?? (s_current = new TreeViewMarginConverter()); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double result = 0;

      if (parameter != null)
      {
        // A null or unparsable parameter leaves 0, which gives a zero margin.
        double.TryParse(parameter.ToString(), out result);
      }

      // The value must be a boxed int; for example, level 2 with parameter "10" gives
      // Thickness(20,0,0,0).
      return new Thickness((int)value * result, 0, 0, 0);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

/*
 * Converts WPF device-independent units to millimetres and back when the parameter is "mm", using
 * 96 units per inch and 25.4 mm per inch.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  public class MetricConverter : IValueConverter
  {
    private static MetricConverter s_current = null;
    public static MetricConverter Current
    {
      get { return s_current ?? (s_current = new MetricConverter()); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double result = 0;
      double val = (double)value;
      var conv = parameter.ToString();

      // Zero or any other parameter gives 0. For example, 100 units give 100*25.4/96 = 26.458,
      // rounded to 26.46.
      if (val != 0 && conv == "mm")
      {
        result = Math.Round((val * 25.4) / 96.0, 2);
      }

      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double result = 0;
      double val = value.ToStringOrEmpty().ToDouble();
      var conv = parameter.ToString();

      if (val != 0 && conv == "mm")
      {
        // The inverse is not rounded: 25.4 mm gives 96 units.
        result = (val * 96.0) / 25.4;
      }

      return result;
    }
  }
}

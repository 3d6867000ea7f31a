/*
 * Turns a color string into a Color through the ToBrush extension, falling back to Transparent,
 * and turns a value back into its string form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace IxmeFen.XamlConverter
{
  using List;

  public class StringToColor : IValueConverter
  {
    private static StringToColor s_current = null;
    public static StringToColor Current
    {
      get { return s_current ?? (s_current = new StringToColor()); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Ref.: https://stackoverflow.com/questions/5408242/how-can-i-convert-a-string-representing-a-colour-to-an-actual-colour-object
      var rslt = Colors.Transparent;

      // Non-string values, brushes that are not a SolidColorBrush and any exception from ToBrush
      // all leave Transparent.
      try
      {
        if (value is string strVal) {
          if (strVal.ToBrush() is SolidColorBrush brush) {
            rslt = brush.Color;
          }
        };
      }
      catch { }

      return rslt;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Null stays null; otherwise the value's ToString is returned, which for a Color is its
      // #AARRGGBB text.
      if (value == null) return null;
      return value.ToString();
    }
  }
}

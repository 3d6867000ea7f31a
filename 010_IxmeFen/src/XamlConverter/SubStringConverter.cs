/*
 * Returns the tail of a bound string, starting at the index given as parameter; ConvertBack always
 * returns null.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  using List;

  [ValueConversionAttribute(typeof(string), typeof(string))]
  public class SubStringConverter : IValueConverter
  {
    private static SubStringConverter s_current = null;
    public static SubStringConverter Current
    {
      get { return s_current ?? (s_current = new SubStringConverter()); }
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // Non-string values or a null parameter give null. For example, "ABCDEF" with parameter 2
      // gives "CDEF"; the index must lie in 0..length for Substring.
      if (value is string strVal && parameter != null)
      {
        var startIndex = parameter.ToInteger();
        return strVal.Substring(startIndex);
      }
      return null;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      return null;
    }
  }
}

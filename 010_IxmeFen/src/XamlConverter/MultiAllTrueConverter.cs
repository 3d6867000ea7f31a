/*
 * Picks one of two values from the parameter array, depending on whether every bound value is a
 * true bool.
 */
using System;
using System.Linq;
using System.Windows;
using System.Globalization;
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  //####################################################################
  public class MultiAllTrueConverter : IMultiValueConverter
  {
    private static MultiAllTrueConverter s_current = null;
    public static MultiAllTrueConverter Current
    {
      get { return s_current ?? (s_current = new MultiAllTrueConverter()); }
    }

    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      bool rslt = true;
      // The parameter is an array: element 0 is returned when all values are true, element 1
      // otherwise.
      var pMargin = (parameter as Array).Cast<object>().ToArray();
      foreach (object item in values)
      {
        // A non-bool item, null included, counts as false: {true, true} picks element 0, {true,
        // null} picks element 1, and an empty values array picks element 0.
        if (item is bool boolItem)
        {
          rslt = rslt && boolItem;
        }
        else { rslt = false; }
      }
      return rslt ? pMargin[0] : pMargin[1];
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

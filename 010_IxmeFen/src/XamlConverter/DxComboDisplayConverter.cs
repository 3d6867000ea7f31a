/*
 * Converts between DateTime values and "dd.MM.yyyy" display strings for a combo editor, with
 * DateTime.MinValue standing for no date in both directions.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.Linq.Expressions;

namespace IxmeFen.XamlConverter
{
  using List;
  using Async;

  //####################################################################
  [ValueConversion(typeof(object), typeof(object))]
  public class DxComboDisplayConverter : IValueConverter
  {
    private static DxComboDisplayConverter s_current = null;
    public static DxComboDisplayConverter Current
    {
      get { return s_current ?? (s_current = new DxComboDisplayConverter()); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      object rslt = null;
      if (value != null)
      {
        // A non-null value must be a boxed DateTime; null passes through as null.
        rslt = GetStringValue((DateTime)value); 
      }
      return rslt;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      return GetDateValue(value.ToString());
    }

    public string GetStringValue(DateTime dateTime)
    {
      string rslt = null;
      // MinValue yields null; otherwise the time part is dropped and day and month are zero-padded
      // to two digits.
      if (dateTime > DateTime.MinValue) {
        rslt = string.Format("{0:dd.MM.yyyy}", dateTime.Date);
      }
      return rslt;
    }

    public DateTime GetDateValue(string dateString)
    {
      DateTime rslt = DateTime.MinValue;
      // A string containing an underscore, or one not exactly matching dd.MM.yyyy under the
      // invariant culture, gives MinValue instead of throwing.
      if (!dateString.Contains("_") && DateTime.TryParseExact(dateString,
        "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime value)) {
        rslt = value;
      }
      return rslt;
    }
  }
}

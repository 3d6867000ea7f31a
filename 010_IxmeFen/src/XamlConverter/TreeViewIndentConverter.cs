/*
 * Multiplies an integer level by the per-level width given in the parameter to produce an indent
 * width.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace IxmeFen.XamlConverter
{
  /// <summary>
  /// Used to define the width of the indentation
  /// </summary>
  public class TreeViewIndentConverter : IValueConverter
  {
    private static TreeViewIndentConverter s_current = null;
    public static TreeViewIndentConverter Current
    {
      get { return s_current ?? (s_current = new TreeViewIndentConverter()); }
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      double result = 0;

      if (parameter != null)
      {
        // A null or unparsable parameter leaves 0, so no level is indented; parsing uses the
        // current culture.
        double.TryParse(parameter.ToString(), out result);
      }

      // The value must be a boxed int; for example, level 3 with parameter "19" gives 57.0.
      return (int)value * result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}

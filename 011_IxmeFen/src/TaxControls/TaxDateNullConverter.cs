/*
 * Value converter that turns a null source into a DateTime of zero ticks and passes every other
 * value through unchanged in both directions. Current creates one shared instance on first use.
 */
using System;
using System.Windows.Data;

namespace IxmeFen.TaxControls;

[ValueConversion(typeof(object), typeof(object))]
public class TaxDateNullConverter : IValueConverter
{
    private static TaxDateNullConverter s_current = null;
    public static TaxDateNullConverter Current => s_current ?? (s_current = new TaxDateNullConverter());

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            // Zero ticks equals DateTime.MinValue.
            return new DateTime(0);
        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return value;
    }
}

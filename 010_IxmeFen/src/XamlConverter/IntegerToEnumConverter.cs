using System;
using System.Globalization;
using System.Windows.Data;

namespace IxmeFen.XamlConverter;

/// <summary>
/// Binds a number to an enum control: the source's integer becomes the member of EnumType with
/// that value, and a member goes back as its integer. Null stays null.
/// </summary>
public class IntegerToEnumConverter : IValueConverter
{
    public Type EnumType { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? null : Enum.ToObject(EnumType, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null) return null;
        Type numType = Nullable.GetUnderlyingType(targetType) ?? targetType;
        return System.Convert.ChangeType(value, numType.IsEnum || numType == typeof(object) ? typeof(int) : numType, CultureInfo.InvariantCulture);
    }
}

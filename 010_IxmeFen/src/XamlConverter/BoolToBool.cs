using System;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.XamlConverter;

/// <summary>
/// Basis-Konverter für Boolean-Konverter
/// </summary>
public abstract class BoolToBool : IValueConverter
{
    /// <summary>
    /// Standard-Konstruktor
    /// </summary>
    public BoolToBool()
    {
        // By default the value is passed through unchanged.
        NotIsTrue = false;
    }

    /// <summary>
    /// Standard-Konstruktor
    /// </summary>
    /// <param name="notIsTrue">Convert Not-Value</param>
    public BoolToBool(bool notIsTrue)
    {
        NotIsTrue = notIsTrue;
    }

    /// <summary>
    /// Convert Not Value
    /// </summary>
    public bool NotIsTrue { get; set; }

    /// <summary>
    /// Both directions use the same mapping; a value that is not a bool gives UnsetValue, so the
    /// binding uses its fallback instead of a wrong value.
    /// </summary>
    private object CheckBool(object value)
    {
        if (value is not bool)
            return DependencyProperty.UnsetValue;

        bool checkBool = (bool)value;
        // With inversion turned on, applying the mapping twice returns the original value, so
        // ConvertBack undoes Convert.
        if (NotIsTrue)
            checkBool = !checkBool;

        return checkBool;
    }

    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">converter value 1</param>
    /// <param name="targetType">Art des Objekts</param>
    /// <param name="parameter">converter parameter</param>
    /// <param name="culture">System.Globalization.CultureInfo object that represents the culture to use in the converter.</param>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return CheckBool(value);
    }

    /// <summary>
    /// Converts the specified value.
    /// </summary>
    /// <param name="value">converter value 1</param>
    /// <param name="targetType">Art des Objekts</param>
    /// <param name="parameter">converter parameter</param>
    /// <param name="culture">System.Globalization.CultureInfo object that represents the culture to use in the converter.</param>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return CheckBool(value);
    }
}

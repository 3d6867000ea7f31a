/*
 * Holds two binding converters, each with a shared Current instance created on first use.
 * ColorToBrush turns a SolidColorBrush into its Color and a Color back into a new SolidColorBrush,
 * using Transparent for null in both directions. ColorToString writes a value's text form and
 * reads text back through the ToBrush extension, treating Transparent and text that gives no
 * SolidColorBrush as no color.
 */
#nullable disable
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace IxmeFen.XamlConverter;

/// <summary>
/// Binding-Konverter SolidColorBrush in Color
/// </summary>
public class ColorToBrush : IValueConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static ColorToBrush s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static ColorToBrush Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                   ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Methode für die Convertierung von SolidColorBrush to Color
    /// </summary>
    public object Convert(object value,
                          Type targetType,
                          object parameter,
                          System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            // A null brush reads as Transparent, so the target gets a color rather than null.
            return Colors.Transparent;
        }
        // Only a SolidColorBrush is accepted; any other brush, such as a gradient, makes the cast
        // throw.
        return ((SolidColorBrush)value).Color;
    }

    /// <summary>
    /// Methode für die Rückkonvertierung von Color in SolidColorBrush
    /// </summary>
    public object ConvertBack(object value,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            // A null color gives a Transparent brush rather than null.
            return new SolidColorBrush(Colors.Transparent);
        }
        // Each call creates a new brush; a value that is not a Color makes the cast throw.
        return new SolidColorBrush((Color)value);
    }

    //--------------------------------------------------------------------------------------------+
}

/// <summary>
/// Binding-Konverter Color in String (#Farbe)
/// </summary>
public class ColorToString : IValueConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static ColorToString s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static ColorToString Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                  ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Methode für die Convertierung von Color in String
    /// </summary>
    public object Convert(object value,
                          Type targetType,
                          object parameter,
                          System.Globalization.CultureInfo culture)
    {
        // For a Color, the text is its hex form, so Colors.Red gives "#FFFF0000"; any other
        // non-null value uses its own ToString.
        string result = value?.ToString();
        // Null becomes the text of Colors.Transparent, "#00FFFFFF".
        if (result is null)
            result = Colors.Transparent.ToString();
        return result;
    }

    /// <summary>
    /// Methode für die Rückkonvertierung von String in Color, Transparent ergibt null
    /// </summary>
    public object ConvertBack(object value,
                              Type targetType,
                              object parameter,
                              System.Globalization.CultureInfo culture)
    {
        // Text that ToBrush does not turn into a SolidColorBrush gives null, and so does exact
        // Transparent. "#00000000" has alpha 0 but differs from Transparent's "#00FFFFFF", so it
        // is returned as a color.
        Color? chkColor = ((value?.ToString()).ToBrush() as SolidColorBrush)?.Color;
        if (chkColor is null || chkColor == Colors.Transparent)
            return null;
        return ((value?.ToString()).ToBrush() as SolidColorBrush)?.Color;
    }

    //--------------------------------------------------------------------------------------------+
}

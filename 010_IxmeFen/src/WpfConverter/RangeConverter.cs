   using System;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Dieses Binding ermöglicht das mehrfacher Konvertierung für Object Types.
/// </summary>
[ValueConversionAttribute(typeof(object), typeof(object))]
public class RangeConverter : IValueConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static RangeConverter s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static RangeConverter Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                   ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Methode für die Mehrfach-Converter-Abfragen.
    /// </summary>
    /// <param name="value">ObjectWert für die eine Berechnung oder Verarbeitung abverlangt wird</param>
    /// <param name="parameter">Übergabe einer RangeValParam-Konfiguration mit entsprechend Bindungsoptionen und Rückgabewerten</param>
    /// <returns>Je nach Gültigkeitsbereich die entsprechend gewünschen Rückgabewerte der Methode.</returns>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Without range parameters, or with a null value, the converter returns null.
        if (parameter is not IRangeParams eParams)
        {
            return null;
        }
        object result = null;
        if (value != null)
        {
            // A value above RangeTo gives ResultHi and one below RangeFrom gives ResultLo. Both
            // bounds count as in range, e.g. 0 to 10 maps 10 to ResultIn and 10.5 to ResultHi.
            double dblValue = System.Convert.ToDouble(value);
            if (dblValue > eParams.RangeTo)
            { result = eParams.ResultHi; }
            else if (dblValue < eParams.RangeFrom)
            { result = eParams.ResultLo; }
            else
            { result = eParams.ResultIn; }
        }
        return result;
    }

    /// <summary>
    /// ConvertBack wird derzeit nicht unterstützt.
    /// </summary>
    /// <param name="value">ObjectWert für die eine Berechnung oder Verarbeitung abverlangt wird</param>
    /// <param name="parameter">Übergabe einer RangeValParam-Konfiguration mit entsprechend Bindungsoptionen und Rückgabewerten</param>
    /// <exception cref="NotSupportedException"></exception>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A range result cannot be traced back to a single value, so the reverse direction throws.
        throw new NotSupportedException();
    }

    //--------------------------------------------------------------------------------------------+
}

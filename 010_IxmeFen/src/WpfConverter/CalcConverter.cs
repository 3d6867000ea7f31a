/*
 * Computes values for WPF bindings from a CalcValParams passed as the converter parameter. The Age
 * and AgeCaptionFromDate types turn a DateTime or DateOnly into an age through CalculateAge,
 * measured against Date.CurDateOnly or ParamValue1. The caption type then writes a non-zero age as
 * "N Jahre" and turns zero into an empty string. Converting back is refused for both calc types,
 * and a shared instance is created on the first read of Current.
 */
using IxmeFen.WpfConverter;
using System;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Dieser Konverter berechnet Werte (z. B. ein Alter aus einem Datum) für einzelne WPF-Elemente.
/// </summary>
[ValueConversionAttribute(typeof(object), typeof(object))]
public class CalcConverter : IValueConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static CalcConverter s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static CalcConverter Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                   ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Methode für die Custom-Berechnung der Werte
    /// </summary>
    /// <param name="value">Wert, für den eine Berechnung abverlangt wird</param>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // Without a CalcValParams there is no calc type to act on, so the binding gets null.
        if (parameter is not CalcValParams eParams)
        {
            return null;
        }

        object result = null;

        Type typeOf = value?.GetType();
        ECalcType calcType = eParams.CalcType;
        switch (calcType)
        {
            case ECalcType.Age:
            case ECalcType.AgeCaptionFromDate:
                try
                {
                    // From here on, the age cases give 0 for null input and for any type other
                    // than DateTime and DateOnly.
                    result = 0;

                    if (typeOf != null)
                    {
                        if (typeOf == typeof(DateTime) || typeOf == typeof(DateOnly))
                        {
                            // The reference date defaults to Date.CurDateOnly and is replaced only
                            // when ParamValue1 is set.
                            DateOnly paramValue1 = Date.CurDateOnly;
                            DateOnly sourceValue = default;
                            if (typeOf == typeof(DateTime))
                            { sourceValue = DateOnly.FromDateTime((DateTime)value); }
                            else
                            { sourceValue = (DateOnly)value; }

                            // Dates in 1900 or earlier count as no date and give 0; this includes
                            // DateTime.MinValue, whose year is 1.
                            if (sourceValue.Year > 1900)
                            {
                                // ParamValue1 must be a DateTime. Any other type makes the cast
                                // throw, and the catch below turns that into 0.
                                if (eParams.ParamValue1 != null)
                                { paramValue1 = ((DateTime)eParams.ParamValue1).ToDateOnly(); }

                                result = sourceValue.CalculateAge(paramValue1);
                            }
                            else
                            { result = 0; }
                        }
                    }
                }
                catch
                {
                    // Any exception during the age computation, such as from a wrong ParamValue1
                    // type, gives 0 instead of reaching the binding.
                    result = 0;
                }
                break;
        }

        // Example: an age of 42 becomes "42 Jahre", while a 0 from null, early or invalid input
        // becomes an empty string.
        if (eParams.CalcType == ECalcType.AgeCaptionFromDate)
        {
            if ((int)result != 0)
            { result = $"{result} Jahre"; }
            else
            { result = string.Empty; }
        }

        return result;
    }

    /// <summary>
    /// Rückkonvertierung wird für die Berechnungstypen nicht unterstützt.
    /// </summary>
    /// <param name="value">Wert, für den eine Rückkonvertierung abverlangt wird</param>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        // A missing or foreign parameter gives a null calc type, which matches no case, so
        // ConvertBack returns null instead of throwing.
        switch ((parameter as CalcValParams)?.CalcType)
        {
            case ECalcType.Age:
            case ECalcType.AgeCaptionFromDate:
                throw new NotSupportedException();
        }
        return null;
    }

    //--------------------------------------------------------------------------------------------+
}

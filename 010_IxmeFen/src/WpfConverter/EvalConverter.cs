/*
 * Compares a bound value against the CheckValue of an IEvalParams parameter using its ECheckType,
 * and returns ResultTrue or ResultFalse, which EvalObjParams and EvalValParams fill with booleans
 * or Visibility values. Equals and IsNot first try a typed comparison: bool, int or enum, decimal,
 * or same type. When the types differ or a conversion throws, they fall back to a case-insensitive
 * text comparison. The other checks work on text, doubles, 64-bit flags, null-ness or the exact
 * runtime type, and any failure there leaves the outcome false. ConvertBack only handles Equals:
 * true maps back to CheckValue and anything else to ConvertFalse.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Converter für einfachsten Vergleich von Objekten
/// </summary>
[ValueConversionAttribute(typeof(object), typeof(object))]
public class EvalConverter : IValueConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

#pragma warning disable IDE1006 // Benennungsstile
    private static EvalConverter s_current = null;
#pragma warning restore IDE1006 // Benennungsstile

    //--------------------------------------------------------------------------------------------+
    // Properties                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Singelton Instanz
    /// </summary>
    public static EvalConverter Current => s_current ?? (s_current = new());

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                   ².
    //--------------------------------------------------------------------------------------------+

    /// <summary>
    /// Direkter Konverter für Objekt in Visibility
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        object result = null;

        // A missing or foreign parameter gives null rather than an exception.
        if (parameter is not IEvalParams eParams)
        {
            return result;
        }

        bool isEqual = false;
        Type typeOf = value?.GetType();
        // szValue is the text form of the value used by the text-based checks and by the fallbacks
        // after a failed conversion.
        string szValue = value.ToStringOrEmpty();
        string szCheck = null;
        // For every check type except IsNull and NotNull, CheckValue is turned into text here,
        // outside any try, so those checks need a non-null CheckValue.
        if (eParams.CheckType.NotAnyOf(ECheckType.IsNull, ECheckType.NotNull))
        { szCheck = eParams.CheckValue.ToString(); }

        switch (eParams.CheckType)
        {
            case ECheckType.Equals:
                try
                {
                    // A null value skips every branch and leaves Equals false. When value and
                    // CheckValue have the same type, such as two strings, object.Equals decides,
                    // so case matters there; the case-insensitive text comparison is used only
                    // when the types differ.
                    if (typeOf != null)
                    {
                        // Bools compare against Convert.ToBoolean of the check value, so a
                        // CheckValue of true or "True" both match a true value.
                        if (typeOf == typeof(bool))
                        { isEqual = value != null && (bool)value == System.Convert.ToBoolean(eParams.CheckValue); }
                        else if (typeOf == typeof(int) || typeOf.IsEnum)
                        {
                            // Enums compare by their underlying number, so CheckValue 2 or "2"
                            // matches the member whose number is 2. A member name such as "Open"
                            // makes ToInt32 throw, and the catch then compares the text of both
                            // sides.
                            int intValue = value != null ? System.Convert.ToInt32(value) : 0;
                            int intCheck = value != null ? System.Convert.ToInt32(eParams.CheckValue) : 0;
                            isEqual = intValue == intCheck;
                        }
                        else if (typeOf == typeof(decimal))
                        {
                            // Decimals compare as doubles read with the invariant culture, so
                            // CheckValue "1.5" matches 1.5m in any culture.
                            double dblValue = value != null ? System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                            double dblCheck = value != null ? System.Convert.ToDouble(eParams.CheckValue, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                            isEqual = dblValue == dblCheck;
                        }
                        else if (typeOf == eParams.CheckValue.GetType())
                        { isEqual = Equals(value, eParams.CheckValue); }
                        else
                        { isEqual = string.Equals(szValue, szCheck, StringComparison.OrdinalIgnoreCase); }
                    }
                }
                catch
                {
                    // If any conversion above throws, the comparison falls back to the
                    // case-insensitive text of both sides.
                    isEqual = string.Equals(szValue, szCheck, StringComparison.OrdinalIgnoreCase);
                }
                break;

            case ECheckType.IsNot:
                try
                {
                    // IsNot mirrors Equals branch for branch with the outcome negated. A null
                    // value still gives false here, not true.
                    if (typeOf != null)
                    {
                        if (typeOf == typeof(bool))
                        { isEqual = value != null && (bool)value != System.Convert.ToBoolean(eParams.CheckValue); }
                        else if (typeOf == typeof(int) || typeOf.IsEnum)
                        {
                            int intValue = value != null ? System.Convert.ToInt32(value) : 0;
                            int intCheck = value != null ? System.Convert.ToInt32(eParams.CheckValue) : 0;
                            isEqual = intValue != intCheck;
                        }
                        else if (typeOf == typeof(decimal))
                        {
                            double dblValue = value != null ? System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                            double dblCheck = value != null ? System.Convert.ToDouble(eParams.CheckValue, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                            isEqual = dblValue != dblCheck;
                        }
                        else if (typeOf == eParams.CheckValue.GetType())
                        { isEqual = !Equals(value, eParams.CheckValue); }
                        else
                        { isEqual = !string.Equals(szValue, szCheck, StringComparison.OrdinalIgnoreCase); }
                    }
                }
                catch
                {
                    isEqual = !string.Equals(szValue, szCheck, StringComparison.OrdinalIgnoreCase);
                }
                break;

            case ECheckType.Contains:
                // For enums, Contains is a flag test. CheckValue may be a name string, parsed
                // ignoring case, or a number; for example, a value of Read|Write contains "read".
                // Parse or type errors fall back to a substring test on the text.
                if (typeOf != null && typeOf.IsEnum)
                {
                    try
                    {
                        object enumCheck = eParams.CheckValue is string ? Enum.Parse(typeOf, szCheck, true) : Enum.ToObject(typeOf, eParams.CheckValue);
                        isEqual = ((Enum)value).HasFlag((Enum)enumCheck);
                    }
                    catch
                    {
                        isEqual = szValue.Contains(szCheck, StringComparison.OrdinalIgnoreCase);
                    }
                }
                else
                {
                    // Non-enum values use a case-insensitive substring test, so "Hello" contains
                    // "ELL".
                    isEqual = szValue.Contains(szCheck, StringComparison.OrdinalIgnoreCase);
                }
                break;

            case ECheckType.StartsWith:
                // StartsWith and EndsWith compare text without regard to case; a null value
                // compares with its szValue form.
                isEqual = szValue.StartsWith(szCheck, StringComparison.OrdinalIgnoreCase);
                break;

            case ECheckType.EndsWith:
                isEqual = szValue.EndsWith(szCheck, StringComparison.OrdinalIgnoreCase);
                break;

            case ECheckType.Greater:
            case ECheckType.GreaterOrEqual:
            case ECheckType.Less:
            case ECheckType.LessOrEqual:
                try
                {
                    // Both sides become doubles read with the invariant culture. When the value is
                    // null, both sides are 0.0, so Greater and Less give false while
                    // GreaterOrEqual and LessOrEqual give true. Conversion errors leave the result
                    // false.
                    double dblValue = value != null ? System.Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                    double dblCheck = value != null ? System.Convert.ToDouble(eParams.CheckValue, System.Globalization.CultureInfo.InvariantCulture) : 0.0;
                    if (eParams.CheckType == ECheckType.Greater)
                    { isEqual = dblValue > dblCheck; }
                    else if (eParams.CheckType == ECheckType.GreaterOrEqual)
                    { isEqual = dblValue >= dblCheck; }
                    else if (eParams.CheckType == ECheckType.Less)
                    { isEqual = dblValue < dblCheck; }
                    else if (eParams.CheckType == ECheckType.LessOrEqual)
                    { isEqual = dblValue <= dblCheck; }
                }
                catch
                {
                }
                break;

            case ECheckType.FlagContains:
                try
                {
                    // FlagContains is true when every bit of the check value is set in the value.
                    // Value 6 with check 4 gives 6 & 4 = 4, which is true; with check 5 it gives
                    // 4, which is false. A null value makes both sides 0, which gives true, and
                    // negative numbers make ToUInt64 throw, which leaves false.
                    long longValue = value != null ? (long)System.Convert.ToUInt64(value) : 0;
                    ulong ulongCheck = (ulong)(value != null ? (long)System.Convert.ToUInt64(eParams.CheckValue) : 0);
                    isEqual = (longValue & (long)ulongCheck) == (long)ulongCheck;
                }
                catch
                {
                }
                break;

            case ECheckType.IsNull:
                try
                {
                    // Strings count as null when IsBlank says so, and DateTime.MinValue counts as
                    // null for dates; other types are tested only for a null reference.
                    if (typeOf == typeof(string))
                    { isEqual = szValue.IsBlank(); }
                    else if (typeOf == typeof(DateTime))
                    {
                        if (value is DateTime dateTime)
                        { isEqual = (dateTime == DateTime.MinValue); }
                        else { isEqual = (value == null); }
                    }
                    else
                    { isEqual = (value == null); }
                }
                catch
                {
                }
                break;

            case ECheckType.NotNull:
                try
                {
                    // NotNull is the exact opposite of IsNull for each of these types.
                    if (typeOf == typeof(string))
                    { isEqual = szValue.IsUsed(); }
                    else if (typeOf == typeof(DateTime))
                    {
                        if (value is DateTime dateTime)
                        { isEqual = (dateTime != DateTime.MinValue); }
                        else { isEqual = (value != null); }
                    }
                    else
                    { isEqual = (value != null); }
                }
                catch
                {
                }
                break;

            case ECheckType.TypeOf:
                try
                {
                    // TypeOf needs a Type as CheckValue and matches only the exact runtime type,
                    // not base types or interfaces. Any other CheckValue makes the cast throw and
                    // leaves false.
                    isEqual = (typeOf == (Type)eParams.CheckValue);
                }
                catch
                {
                }
                break;
        }



        // ResultTrue and ResultFalse may be any object, such as a bool or a Visibility, as set up
        // by the parameter class.
        result = isEqual ? eParams.ResultTrue : eParams.ResultFalse;

        // For TypeOf without a ResultTrue, a matching value is passed through itself, so the
        // target receives the object only when it has the wanted type.
        if (isEqual && result == null && eParams.CheckType == ECheckType.TypeOf)
        { result = value; }

        return result;
    }

    /// <summary>
    /// Rückkovertierung einer Visibility
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        object result = null;

        // Without an IEvalParams nothing can be mapped back, so null is returned.
        if (parameter is not IEvalParams eParams)
        {
            return result;
        }

        if (eParams.CheckType == ECheckType.Equals)
        {
            // Only a bool true maps back to CheckValue; false, null or any non-bool value maps to
            // ConvertFalse.
            if (value != null && value.GetType() == typeof(bool) ? (bool)value : false)
            {
                return eParams.CheckValue;
            }
            return eParams.ConvertFalse;
        }

        // Other check types cannot be reversed, because many source values lead to the same
        // result.
        throw new NotSupportedException();
    }

    //--------------------------------------------------------------------------------------------+
}

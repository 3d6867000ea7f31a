/*
 * Converts between text and RowCol, a row and column position with spans. Parsing reads "row,col",
 * where each part may be a single index or a range such as "1-3", which becomes a span. An open
 * range such as "2-", or a "*", sets the span to -1, and text that does not start with a digit
 * becomes a name. Writing back produces only the numeric form, such as "1-3,2", so names and -1
 * spans are not written. The culture argument is passed along but is not used in either direction.
 */
using IxmeFen.WpfControls;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WpfConverter;

public class RowColConverter : TypeConverter
{
    //--------------------------------------------------------------------------------------------+
    // Attributs                                                                                 ².
    //--------------------------------------------------------------------------------------------+

    private readonly char[] cValueDiv = new char[] { ',', ' ', '|' };

    /// <summary>
    /// Separates the start and end of a range. Spaces around it are removed before splitting, so "1
    /// - 3" reads like "1-3".
    /// </summary>
    private const char cSpanDiv = '-';

    //--------------------------------------------------------------------------------------------+
    // Methodes                                                                                   ².
    //--------------------------------------------------------------------------------------------+

    public override bool CanConvertFrom(ITypeDescriptorContext context,
                                        Type sourceType)
    {
        // We can only handle strings.
        if (sourceType == typeof(string))
        {
            return true;
        }
        // Let the base take care of the rest.
        return base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext context,
                                      Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }
        return base.CanConvertTo(context, destinationType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context,
                                       CultureInfo culture,
                                       object value)
    {
        // Only non-empty strings are parsed. Anything else goes to the base TypeConverter, which
        // throws NotSupportedException for values it cannot convert.
        if (value is string szValue && szValue.IsUsed())
        {
            return ParseString(szValue, culture);
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override object ConvertTo(ITypeDescriptorContext context,
                                     CultureInfo culture,
                                     object value,
                                     Type destinationType)
    {
        if (destinationType == typeof(string))
        {
            // Only a RowCol is written as text here; other values use the base conversion.
            if (value is RowCol rowCol)
            {
                return ToString(rowCol, culture);
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }

    private string ToString(RowCol value,
                            CultureInfo culture)
    {
        // A span over 1 is written as an inclusive range: Row 1 with RowSpan 3 gives "1-3", and
        // Col 2 with ColSpan 1 gives "2", so the result is "1-3,2".
        string row = value.RowSpan > 1 ? $"{value.Row}{cSpanDiv}{value.Row + (value.RowSpan - 1)}" : value.Row.ToString();
        string col = value.ColSpan > 1 ? $"{value.Col}{cSpanDiv}{value.Col + (value.ColSpan - 1)}" : value.Col.ToString();
        return row + cValueDiv[0] + col;
    }

    private RowCol ParseString(string inputString,
                               CultureInfo culture)
    {
        RowCol result = new();

        // Spaces, commas and bars all separate row from column, and empty pieces are dropped, so
        // "1 - 3, 2" becomes ["1-3", "2"].
        string[] rowColDiv = Regex.Replace(inputString, $@"\s*{cSpanDiv}\s*", cSpanDiv.ToString())
                                  .Split(cValueDiv, StringSplitOptions.RemoveEmptyEntries);
        string[] valueDiv = null;
        // With fewer than two pieces the default RowCol is returned; pieces after the second are
        // ignored.
        if (rowColDiv.Length > 1)
        {
            if (rowColDiv[0] == "*")
            {
                result.Row = 0;
                result.RowSpan = -1;
            }
            else
            {
                valueDiv = rowColDiv[0].Split(cSpanDiv, StringSplitOptions.TrimEntries);
                if (valueDiv[0].Length > 0)
                {
                    // A leading digit means a number, read with Convert.ToInt32, which throws for
                    // text like "1a". Anything else is stored as a name with its spaces removed
                    // and marks the result as named.
                    if (char.IsDigit(valueDiv[0][0]))
                    { result.Row = Convert.ToInt32(valueDiv[0]); }
                    else
                    {
                        result.Row1Name = valueDiv[0].Replace(" ", "");
                        result.IsNamed = true;
                    }
                }

                if (valueDiv.Length > 1)
                {
                    // An empty end, as in "2-", sets the span to -1, the same as "*".
                    if (valueDiv[1].Length == 0)
                    { result.RowSpan = -1; }
                    else if (char.IsDigit(valueDiv[1][0]))
                    {
                        // The end is inclusive: "1-3" gives 3 - 1 + 1 = 3, while a reversed range
                        // such as "3-1" gives -1, which is clamped to a span of 1.
                        result.RowSpan = Convert.ToInt32(valueDiv[1]) - (result.Row) + 1;
                        result.RowSpan = Math.Max(result.RowSpan, 1);
                    }
                    else
                    {
                        result.Row2Name = valueDiv[1].Replace(" ", "");
                        result.IsNamed = true;
                    }
                }
            }

            if (rowColDiv[1] == "*")
            {
                result.Col = 0;
                result.ColSpan = -1;
            }
            else
            {

                // The column part follows the same rules as the row part, including "*", names and
                // clamped spans.
                valueDiv = rowColDiv[1].Split(cSpanDiv, StringSplitOptions.TrimEntries);
                if (valueDiv[0].Length > 0)
                {
                    if (char.IsDigit(valueDiv[0][0]))
                    { result.Col = Convert.ToInt32(valueDiv[0]); }
                    else
                    {
                        result.Col1Name = valueDiv[0].Replace(" ", "");
                        result.IsNamed = true;
                    }
                }

                if (valueDiv.Length > 1)
                {
                    if (valueDiv[1].Length == 0)
                    { result.ColSpan = -1; }
                    else if (char.IsDigit(valueDiv[1][0]))
                    {
                        result.ColSpan = Convert.ToInt32(valueDiv[1]) - (result.Col) + 1;
                        result.ColSpan = Math.Max(result.ColSpan, 1);
                    }
                    else
                    {
                        result.Col2Name = valueDiv[1].Replace(" ", "");
                        result.IsNamed = true;
                    }
                }
            }
        }

        return result;
    }

    //--------------------------------------------------------------------------------------------+

}

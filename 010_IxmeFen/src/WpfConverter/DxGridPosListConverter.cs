/*
 * Parses XAML text into a DxGridPosList. The text is split at commas, each entry is split at its
 * first colon into an optional name and a length, and the length is read by WPF's
 * GridLengthConverter. Input that is not a string goes to the base converter.
 */
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfConverter;

/// <summary>
/// Reads a DxGridPosList from XAML text: positions separated by commas, each a grid length
/// ("Auto", "*", "2*", "30") with an optional name before a colon ("Head:Auto").
/// </summary>
public class DxGridPosListConverter : TypeConverter
{
    /// <summary>
    /// One converter instance is shared by every parse.
    /// </summary>
    private static readonly GridLengthConverter sLengthConverter = new GridLengthConverter();

    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
        return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
        if (value is not string text)
            return base.ConvertFrom(context, culture, value);

        var posList = new List<DxGridPos>();
        // Blank entries are dropped and entries trimmed, so "Auto, ,*," gives exactly two
        // positions.
        foreach (string item in text.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            // Only the first colon splits: "Head:Auto" gives name "Head" and length "Auto"; "30"
            // has no colon and gives a null name.
            int colon = item.IndexOf(':');
            string posName = colon < 0 ? null : item.Substring(0, colon).Trim();
            string posLength = colon < 0 ? item : item.Substring(colon + 1).Trim();
            // The invariant culture makes "1.5*" read with a decimal point whatever the user's
            // culture.
            posList.Add(new DxGridPos(posName, (GridLength)sLengthConverter.ConvertFromString(context, CultureInfo.InvariantCulture, posLength)));
        }
        return new DxGridPosList(posList);
    }
}

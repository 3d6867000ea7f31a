/*
 * Converts a person's postal address between separate editable fields and one packed string, and
 * renders that packed string for display. SetAdrString first clears every field. It then fills
 * them from a string that starts with "=1" or "=2", or puts any other text into AdrLine alone.
 * GetAdrString packs the fields back, with '·' between fields and '¦' between groups, after a
 * prefix of "=" and the Format number. GetStreetBuilding splits a trailing house number off a
 * street when no number is given.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.TaxControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WpfControls;

public class AdrFormatter
{
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public string? AdrLine { get; set; }
    public ECountry AdrCountry { get; set; }
    public string? AdrZip { get; set; }
    public string? AdrTown { get; set; }
    public string? AdrStreet { get; set; }
    public string? AdrBuilding { get; set; }
    public string? AdrPOBox { get; set; }

    public ETxAdrFormat Format { get; init; }

    private string? TxtCountry => null;

    public AdrFormatter(ETxAdrFormat format) => Format = format;

    /// <summary>
    /// True when any name or address field is used or a country other than the enum default is set;
    /// GetAdrString returns null when this is false.
    /// </summary>
    private bool CheckData() => false
        || FirstName.IsUsed()
        || LastName.IsUsed()
        || AdrLine.IsUsed()
        || AdrCountry != default
        || AdrZip.IsUsed()
        || AdrTown.IsUsed()
        || AdrStreet.IsUsed()
        || AdrBuilding.IsUsed()
        || AdrPOBox.IsUsed();

    public bool HasData => CheckData();

    public static string? GetAdrDisplay(string txtValue)
    {
        // Only packed strings with a leading '=' and a format digit are rewritten. The longer
        // separator runs are replaced first, so groups of empty fields vanish before the single
        // separators become spaces and " - ".
        if (txtValue?.Length > 2 && txtValue[0] == '=')
            return txtValue.Substring(2).Replace(@"··¦·", "").Replace(@"··¦", "").Replace(@"··", " ").Replace(@"·", " ")
                .Replace(@"¦¦", @" - ").Replace(@"¦", @" - ").Trim();
        return txtValue;
    }

    public void SetAdrString(string? adrValue)
    {
        string?[] adrArray = default;
        FirstName = default;
        LastName = default;
        AdrLine = default;
        AdrCountry = default;
        AdrZip = default;
        AdrTown = default;
        AdrStreet = default;
        AdrBuilding = default;
        AdrPOBox = default;

        if (adrValue?.Length > 2)
        {
            if (adrValue.Left(2).IsAnyOf("=1", "=2"))
                adrArray = adrValue.Substring(2).Split(new[] { '·', '¦' }, StringSplitOptions.TrimEntries);
            else
                adrArray = new[] { null, null, adrValue, null, null, null, null, null, null };

            // The packed form has nine slots, so a split into any other count leaves all fields
            // cleared; slot 3, the country position, is not read.
            if (adrArray.Length == 9)
            {
                FirstName = adrArray[0]?.Trim();
                LastName = adrArray[1]?.Trim();
                AdrLine = adrArray[2]?.Trim();
                AdrZip = adrArray[4]?.Trim();
                AdrTown = adrArray[5]?.Trim();
                AdrStreet = adrArray[6]?.Trim();
                AdrBuilding = adrArray[7]?.Trim();
                AdrPOBox = adrArray[8]?.Trim();
            }
        }
    }

    public string? GetAdrString() => HasData
        ? $"={(int)Format}{FirstName}·{LastName}·{AdrLine}¦{TxtCountry}·{AdrZip}·{AdrTown}¦{AdrStreet}·{AdrBuilding}·{AdrPOBox}"
        : default;

    public string?[] GetStreetBuilding() => GetStreetBuilding(AdrStreet, AdrBuilding);

    public static string?[] GetStreetBuilding(string? adrStreet, string? adrNumber)
    {
        string?[] result = new string?[2];

        // Example: "Main Street 12" with no number gives street "Main Street" and number "12". A
        // street without a space is returned unchanged.
        if (adrNumber.IsBlank() && adrStreet.IsUsed())
        {
            string[] streetBuilding = adrStreet.Split(" ");

            int iCount = streetBuilding?.Length ?? 0;
            if (iCount > 1)
            {
                adrNumber = streetBuilding[iCount - 1];
                streetBuilding[iCount - 1] = "";
                adrStreet = string.Join(" ", streetBuilding).Trim();
            }
        }

        result[0] = adrStreet;
        result[1] = adrNumber;
        return result;
    }
}

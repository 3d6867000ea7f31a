/*
 * Turns a one-, two- or three-letter country code in any letter case into ECountry. It returns
 * None for other lengths and for one- or three-letter codes that match nothing.
 */
using System.Globalization;
using IxmeFen.Defines;

public static class StringEnumExt {
    #region ToCountry()

    public static ECountry ToCountry(this string srcText) {
        var toEnum = ECountry.None;
        var srcIso = srcText.ToUpper();
        if (srcIso.Length == 2) {
            toEnum = srcIso.ToEnum<ECountry>();
        } else if (srcIso.Length == 1) {
            // Single letters use a fixed table, so "g" becomes GB; letters outside the table give
            // None.
            switch (srcIso) {
            case "D":
                toEnum = ECountry.DE;
                break;
            case "I":
                toEnum = ECountry.IT;
                break;
            case "F":
                toEnum = ECountry.FR;
                break;
            case "S":
                toEnum = ECountry.SE;
                break;
            case "E":
                toEnum = ECountry.ES;
                break;
            case "B":
                toEnum = ECountry.BR;
                break;
            case "G":
                toEnum = ECountry.GB;
                break;
            case "J":
                toEnum = ECountry.JP;
                break;
            default:
                toEnum = ECountry.None;
                break;
            }
        } else if (srcIso.Length == 3) {
            // Three-letter codes are found by scanning each specific culture's region for a
            // matching ThreeLetterISORegionName and converting that region's two-letter name, so
            // "deu" ends up as the enum parse of DE. The first matching culture ends the scan.
            var culture = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
            RegionInfo region = null;
            foreach (var cul in culture) {
                region = new RegionInfo(cul.Name);
                if (region.ThreeLetterISORegionName.ToUpper()==srcIso) {
                    toEnum = region.TwoLetterISORegionName.ToEnum<ECountry>();
                    break;
                }
            }
        }
        return toEnum;
    }

    #endregion
}

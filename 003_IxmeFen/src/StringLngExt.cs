/*
 * Stores one caption per language in a single string joined by cLNGsign, where a caption's
 * position is the integer value of its ELngKey. Reads fall back to another language when the
 * wanted slot is blank, and writes grow the list as needed.
 */
using System;
using IxmeFen.Localizer;

/// <summary>Extension methods for getting language specific text values</summary>
public static class StringLngExt {
    #region Fields

    public const string cITMsign = "§°§";
    public const string cLNGsign = "¡";

    #endregion
    #region GetTextCulture()

    public static string GetTextCulture(this string lngField, ELngKey lngKey) {
        var lngCaptions = lngField.Split(new string[] { StringLngExt.cLNGsign }, StringSplitOptions.None);
        if (lngCaptions.Length - 1 < lngKey.ToInt32()) {
            return String.Empty;
        }
        var trgCaption = lngCaptions[lngKey.ToInt32()];
        // A blank slot takes the first used caption in order, and if none is used, the loop leaves
        // the last one. Example: "Hallo¡¡Bonjour" read at key 1 gives "Hallo".
        if (trgCaption.IsBlank()) {
            foreach (var appCaption in lngCaptions) {
                trgCaption = appCaption;
                if (trgCaption.IsUsed()) {
                    break;
                }
            }
        }
        return trgCaption;
    }

    public static string SetTextCulture(this string lngField, ELngKey lngKey, string vrtField) {
        if (lngField == null) {
            // A null field becomes an array sized to the key whose other slots are null, which
            // string.Join writes as empty, so key 2 with "Ciao" gives "¡¡Ciao".
            var lngCaptions = new string[lngKey.ToInt32() + 1];
            lngCaptions[lngKey.ToInt32()] = vrtField;
            return JoinTextCulture(lngCaptions);
        }
        var lngFields = lngField.Split(new string[] { StringLngExt.cLNGsign }, StringSplitOptions.None);
        if (lngFields.Length - 1 < lngKey.ToInt32()) {
            // A field with too few slots is copied into a larger array, and the new slots in
            // between join as empty captions.
            var lngCaptions = new string[lngKey.ToInt32() + 1];
            for (var nextKey = 0; nextKey < lngFields.Length; ++nextKey) {
                lngCaptions[nextKey] = lngFields[nextKey];
            }
            lngCaptions[lngKey.ToInt32()] = vrtField;
            return JoinTextCulture(lngCaptions);
        }
        lngFields[lngKey.ToInt32()] = vrtField;
        return JoinTextCulture(lngFields);
    }

    public static string JoinTextCulture(params string[] lngCaptions) {
        return string.Join(StringLngExt.cLNGsign, lngCaptions);
    }

    #endregion
}

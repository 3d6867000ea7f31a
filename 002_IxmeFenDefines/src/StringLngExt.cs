/*
 * Reads and writes one culture's text inside a single string whose per-culture texts are separated
 * by cLNGsign, using the ELngDisplay value as the slot index. SetTextCulture splits, grows or
 * replaces a slot, then rebuilds the string through JoinTextCulture.
 */
using System;
using IxmeFen.Defines;

public static class StringLngExt // hier stehen erweiterten Funktionen für Lng !
{
    public const string cITMsign ="§°§";
    public const string cLNGsign = "¡";
						
    #region static Kultur-Funktionen

    /// <summary>
    /// holt den Text aus einem ¡-String so heraus, daß dieser mit der Kultur übereinstimmt.
    /// ist der Text der Kultur leer, dann der erste nicht leere Text
    /// </summary>
    public static string GetTextCulture(this string lngField, ELngDisplay lngDisplay)
    {
        string[] lngArray = lngField.Split(new string[] { cLNGsign }, StringSplitOptions.None);
        // An index past the last slot yields empty, e.g. "a¡b" with index 5.
        if (lngArray.Length-1 < lngDisplay.ToInt32())
        { return string.Empty; }

        string retV = lngArray[lngDisplay.ToInt32()];
        if (retV.IsBlank())
        {
            // Fallback takes the first used slot: "a¡¡c" at index 1 returns "a". If every slot is
            // blank, the loop ends holding the last slot.
            foreach (string vrt in lngArray)
            {
                retV = vrt;
                if (retV.IsUsed()) break;
            }
        }
        return retV;
    }

    public static string SetTextCulture(this string lngField,  ELngDisplay lngDisplay, string vrtField)
    {
        if (lngField is null)
        {
            // Slots below the index stay null and string.Join writes them as empty, so index 2
            // with "x" gives "¡¡x".
            string[] lngCaptionsX = new string[lngDisplay.ToInt32()+1];
            lngCaptionsX[lngDisplay.ToInt32()] = vrtField;
            return StringLngExt.JoinTextCulture(lngCaptionsX);
                         
        }

        string[] lngCaptions = lngField.Split(new string[] { cLNGsign }, StringSplitOptions.None);
        if (lngCaptions.Length - 1 < lngDisplay.ToInt32())
        {
            // Existing slots are copied and the gap is padded: "a¡b" at index 3 with "x" becomes
            // "a¡b¡¡x".
            string[] lngCaptionsV = new string[lngDisplay.ToInt32()+1];
            for (int iii = 0; iii < lngCaptions.Length; iii++)
            {
                lngCaptionsV[iii] = lngCaptions[iii];
            }
            lngCaptionsV[lngDisplay.ToInt32()] = vrtField;
            lngCaptions = lngCaptionsV;
            return StringLngExt.JoinTextCulture(lngCaptions);
        }

        lngCaptions[lngDisplay.ToInt32()] = vrtField;
        return StringLngExt.JoinTextCulture(lngCaptions);
    }
    public static string JoinTextCulture(params string[] lngCaptions)
    {
        string retV = string.Join(cLNGsign, lngCaptions);
        return retV;
    }
    #endregion

}

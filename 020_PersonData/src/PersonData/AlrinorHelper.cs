/*
 * Stateless conversions from raw stored values into display forms: packed integer dates into
 * nullable DateTime, a 13-character social insurance number into dotted groups, and single-byte
 * character codes into marital-status words or permit letters. Each method works on its input
 * alone and shares no state with the others.
 */
using System;

namespace PersonData
{
    internal static class AlrinorHelper
    {
        /// <summary>
        /// The decimal digits of intVal are read as four year digits, then two month digits, then
        /// two day digits. Zero, negative values and values that are not exactly 8 digits long
        /// (e.g. the 7-digit 9991231) give null. An 8-digit value with an impossible month or day,
        /// such as 12345678, makes the DateTime constructor throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime? FromLDate(int intVal)
        {
            DateTime? dat = null;
            if (intVal > 0)
            {
                string strVal = intVal.ToString();
                if (strVal.Length == 8)
                {
                    int iYY = Convert.ToInt32(strVal.Substring(0, 4));
                    int iMM = Convert.ToInt32(strVal.Substring(4, 2));
                    int iDD = Convert.ToInt32(strVal.Substring(6, 2));
                    dat = new DateTime(iYY, iMM, iDD);
                }
            }
            return dat;
        }

        /// <summary>
        /// Splits the string into groups of 3, 4, 4 and 2 characters joined by dots, so
        /// "1234567890123" becomes "123.4567.8901.23". Null or empty input gives null. A non-empty
        /// string shorter than 13 characters makes Substring throw, and characters past the 13th
        /// are dropped.
        /// </summary>
        public static string FormatSVN_CH(string txtVal)
        {
            if (txtVal?.Length > 0)
            {
                return txtVal.Substring(0, 3) + "." + txtVal.Substring(3, 4) + "." + txtVal.Substring(7, 4) + "." + txtVal.Substring(11, 2);
            }
            return null;
        }

        /// <summary>
        /// The codes 0x30 to 0x34 are the ASCII digit characters '0' to '4' stored as a signed
        /// byte. Any other code yields an empty string rather than null.
        /// </summary>
        public static string FormatMarital(sbyte marital)
        {
            switch (marital)
            {
                case 0x30:
                    return "single"; // en
                case 0x31:
                    return "verheiratet"; // de
                case 0x32:
                    return "verwittwet"; // de
                case 0x33:
                    return "geschieden"; // de
                case 0x34:
                    return "getrennt"; // de
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Codes 0x30 to 0x38 are the ASCII digits '0' to '8'. Code 0x30 and unknown codes both
        /// return an empty string, so a caller cannot tell them apart, while '1' returns "-".
        /// </summary>
        public static string FormatPermit(sbyte permit)
        {
            switch (permit)
            {
                case 0x30:
                    return "";
                case 0x31:
                    return "-";
                case 0x32:
                    return "B";
                case 0x33:
                    return "C";
                case 0x34:
                    return "L";
                case 0x35:
                    return "F";
                case 0x36:
                    return "N";
                case 0x37:
                    return "G";
                case 0x38:
                    return "S";
                default:
                    return string.Empty;
            }
        }
    }
}

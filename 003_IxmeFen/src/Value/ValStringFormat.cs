/*
 * Holds the shared display culture and numeric and date patterns for the value wrappers.
 * Presentation is a clone of the current culture, since the original may be read-only, with a
 * space as group separator, so 1234.5 with the fixed two-place pattern shows as 1 234.50, the dot
 * being the culture's decimal separator. Fix patterns print every place, while Var patterns drop
 * trailing zeros: 12.5 stays 12.5.
 */
using System.Globalization;

namespace IxmeFen.Value {
    public class ValStringFormat {
        // Presentation-Specific
        public static readonly CultureInfo Presentation = null;

        // Standard-String-Formats
        public static readonly string DateStringFormat = "dd.MM.yyyy";
        public static readonly string NumberStringFormat = "#,0";

        public static readonly string FixP10StringFormat = "#,0.0";
        public static readonly string FixC00StringFormat = "#,0.00";
        public static readonly string FixK1StringFormat = "#,0.000";
        public static readonly string FixK10StringFormat = "#,0.0000";
        public static readonly string FixK100StringFormat = "#,0.00000";
        public static readonly string FixMicroStringFormat = "#,0.000000";
        public static readonly string FixNanoStringFormat = "#,0.0000000";

        public static readonly string VarP10StringFormat = "#,0.#";
        public static readonly string VarC00StringFormat = "#,0.##";
        public static readonly string VarK1StringFormat = "#,0.###";
        public static readonly string VarK10StringFormat = "#,0.####";
        public static readonly string VarK100StringFormat = "#,0.#####";
        public static readonly string VarMicroStringFormat = "#,0.######";
        public static readonly string VarNanoStringFormat = "#,0.#######";

        /// <summary>
        /// Runs once, before the class is first used, so later changes to the current culture do
        /// not reach Presentation.
        /// </summary>
        static ValStringFormat() {
            ValStringFormat.Presentation = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            ValStringFormat.Presentation.NumberFormat.NumberGroupSeparator = " ";
        }
    }
}

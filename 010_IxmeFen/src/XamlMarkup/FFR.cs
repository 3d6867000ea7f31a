/*
 * Markup extension that maps a numeric font style to a packed font file URI. The static
 * constructor fills a 60-slot table once, and each instance subtracts 40 from its style to index
 * it. So FFR(45) reads slot 5, which holds FR45.ttf under the shared font path.
 */
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Uri)) ]
    public class FFR : MarkupExtension
    {
        private static Uri[] DictFontUri;

        static FFR()
        {
            string fontFormat = ".ttf";

            // Slots not assigned below stay null, so a style inside the range that has no file,
            // such as 49, returns null.
            DictFontUri = new Uri[60];

            DictFontUri[ 5] = new Uri(BaseFontLib.URI_FONT_PATH + "FR45" + fontFormat);
            DictFontUri[ 6] = new Uri(BaseFontLib.URI_FONT_PATH + "FR46" + fontFormat);
            DictFontUri[ 7] = new Uri(BaseFontLib.URI_FONT_PATH + "FR47" + fontFormat);
            DictFontUri[ 8] = new Uri(BaseFontLib.URI_FONT_PATH + "FR48" + fontFormat);
            DictFontUri[15] = new Uri(BaseFontLib.URI_FONT_PATH + "FR55" + fontFormat);
            DictFontUri[16] = new Uri(BaseFontLib.URI_FONT_PATH + "FR56" + fontFormat);
            DictFontUri[17] = new Uri(BaseFontLib.URI_FONT_PATH + "FR57" + fontFormat);
            DictFontUri[18] = new Uri(BaseFontLib.URI_FONT_PATH + "FR58" + fontFormat);
            DictFontUri[25] = new Uri(BaseFontLib.URI_FONT_PATH + "FR65" + fontFormat);
            DictFontUri[26] = new Uri(BaseFontLib.URI_FONT_PATH + "FR66" + fontFormat);
            DictFontUri[27] = new Uri(BaseFontLib.URI_FONT_PATH + "FR67" + fontFormat);
            DictFontUri[28] = new Uri(BaseFontLib.URI_FONT_PATH + "FR68" + fontFormat);
            DictFontUri[35] = new Uri(BaseFontLib.URI_FONT_PATH + "FR75" + fontFormat);
            DictFontUri[36] = new Uri(BaseFontLib.URI_FONT_PATH + "FR76" + fontFormat);
            DictFontUri[37] = new Uri(BaseFontLib.URI_FONT_PATH + "FR77" + fontFormat);
            DictFontUri[38] = new Uri(BaseFontLib.URI_FONT_PATH + "FR78" + fontFormat);
            DictFontUri[47] = new Uri(BaseFontLib.URI_FONT_PATH + "FR87" + fontFormat);
            DictFontUri[48] = new Uri(BaseFontLib.URI_FONT_PATH + "FR88" + fontFormat);
            DictFontUri[55] = new Uri(BaseFontLib.URI_FONT_PATH + "FR95" + fontFormat);
        }

        /// <summary>
        /// Styles from 40 to 99 index the table; any other style throws IndexOutOfRangeException
        /// when ProvideValue runs.
        /// </summary>
        public FFR(int fontStyle)
        {
            FontStyle = fontStyle - 40;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The property holds the shifted index, so assigning it directly, for example 5 for
            // style 45, skips the subtraction.
            return DictFontUri[FontStyle];
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("fontStyle") ]
        public int FontStyle { get; set; }

        #endregion
    }
}

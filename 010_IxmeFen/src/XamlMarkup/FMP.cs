/*
 * Markup extension that maps a numeric font style to a packed OpenType font file URI. The static
 * constructor fills a 50-slot table once, and each instance indexes it with its style minus 30. So
 * FMP(36) reads slot 6, which holds MP36.otf under the shared font path.
 */
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Uri)) ]
    public class FMP : MarkupExtension
    {
        private static Uri[] DictFontUri;

        static FMP()
        {
            // Unlike the FFR and FHP tables, these files use the .otf extension.
            string fontFormat = ".otf";

            // The filled slots come in runs of six in each ten: 3 to 8, 13 to 18 and so on up to
            // 48. The rest stay null.
            DictFontUri = new Uri[50];

            // Each file is named after its style, which is the slot plus 30, so slot 3 holds MP33.
            DictFontUri[ 3] = new Uri(BaseFontLib.URI_FONT_PATH + "MP33" + fontFormat);
            DictFontUri[ 4] = new Uri(BaseFontLib.URI_FONT_PATH + "MP34" + fontFormat);
            DictFontUri[ 5] = new Uri(BaseFontLib.URI_FONT_PATH + "MP35" + fontFormat);
            DictFontUri[ 6] = new Uri(BaseFontLib.URI_FONT_PATH + "MP36" + fontFormat);
            DictFontUri[ 7] = new Uri(BaseFontLib.URI_FONT_PATH + "MP37" + fontFormat);
            DictFontUri[ 8] = new Uri(BaseFontLib.URI_FONT_PATH + "MP38" + fontFormat);
            DictFontUri[13] = new Uri(BaseFontLib.URI_FONT_PATH + "MP43" + fontFormat);
            DictFontUri[14] = new Uri(BaseFontLib.URI_FONT_PATH + "MP44" + fontFormat);
            DictFontUri[15] = new Uri(BaseFontLib.URI_FONT_PATH + "MP45" + fontFormat);
            DictFontUri[16] = new Uri(BaseFontLib.URI_FONT_PATH + "MP46" + fontFormat);
            DictFontUri[17] = new Uri(BaseFontLib.URI_FONT_PATH + "MP47" + fontFormat);
            DictFontUri[18] = new Uri(BaseFontLib.URI_FONT_PATH + "MP48" + fontFormat);
            DictFontUri[23] = new Uri(BaseFontLib.URI_FONT_PATH + "MP53" + fontFormat);
            DictFontUri[24] = new Uri(BaseFontLib.URI_FONT_PATH + "MP54" + fontFormat);
            DictFontUri[25] = new Uri(BaseFontLib.URI_FONT_PATH + "MP55" + fontFormat);
            DictFontUri[26] = new Uri(BaseFontLib.URI_FONT_PATH + "MP56" + fontFormat);
            DictFontUri[27] = new Uri(BaseFontLib.URI_FONT_PATH + "MP57" + fontFormat);
            DictFontUri[28] = new Uri(BaseFontLib.URI_FONT_PATH + "MP58" + fontFormat);
            DictFontUri[33] = new Uri(BaseFontLib.URI_FONT_PATH + "MP63" + fontFormat);
            DictFontUri[34] = new Uri(BaseFontLib.URI_FONT_PATH + "MP64" + fontFormat);
            DictFontUri[35] = new Uri(BaseFontLib.URI_FONT_PATH + "MP65" + fontFormat);
            DictFontUri[36] = new Uri(BaseFontLib.URI_FONT_PATH + "MP66" + fontFormat);
            DictFontUri[37] = new Uri(BaseFontLib.URI_FONT_PATH + "MP67" + fontFormat);
            DictFontUri[38] = new Uri(BaseFontLib.URI_FONT_PATH + "MP68" + fontFormat);
            DictFontUri[43] = new Uri(BaseFontLib.URI_FONT_PATH + "MP73" + fontFormat);
            DictFontUri[44] = new Uri(BaseFontLib.URI_FONT_PATH + "MP74" + fontFormat);
            DictFontUri[45] = new Uri(BaseFontLib.URI_FONT_PATH + "MP75" + fontFormat);
            DictFontUri[46] = new Uri(BaseFontLib.URI_FONT_PATH + "MP76" + fontFormat);
            DictFontUri[47] = new Uri(BaseFontLib.URI_FONT_PATH + "MP77" + fontFormat);
            DictFontUri[48] = new Uri(BaseFontLib.URI_FONT_PATH + "MP78" + fontFormat);
        }

        /// <summary>
        /// Styles 30 to 79 index the table, and others throw IndexOutOfRangeException in
        /// ProvideValue. In-range styles ending in 0, 1, 2 or 9 return null.
        /// </summary>
        public FMP(int fontStyle)
        {
            FontStyle = fontStyle - 30;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns the cached URI instance, so every FMP with the same style shares it.
            return DictFontUri[FontStyle];
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("fontStyle") ]
        public int FontStyle { get; set; }

        #endregion
    }
}

/*
 * Maps a font style to a cached TextBlock style indexed by the style minus 30. Only slot 36, for
 * style 66, is filled, with a bold, semi-condensed, italic style.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Style)) ]
    public class FSMP : MarkupExtension
    {
        private static Style[] DictFontStyle;

        static FSMP()
        {
            // The fragment after the hash names the family inside the font folder, so WPF searches
            // that folder for a matching face.
            var fontFam = new FontFamily(new Uri(BaseFontLib.URI_FONT_PATH + "#Myriad Pro", UriKind.Absolute), "Myriad Pro");

            DictFontStyle = new Style[50];
            DictFontStyle[36] = BaseFontLib.CreateFontStyle(fontFam, FontWeights.Bold, FontStretches.SemiCondensed, FontStyles.Italic);
        }

        public FSMP(int fontStyle)
        {
            FontStyle = fontStyle - 30;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return DictFontStyle[FontStyle];
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("fontStyle") ]
        public int FontStyle { get; set; }

        #endregion
    }
}

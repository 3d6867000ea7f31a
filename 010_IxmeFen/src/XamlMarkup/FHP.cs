/*
 * Maps a font style to one packed font file URI; only slot 1 of the table is filled, with
 * HP27.ttf.
 */
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Uri)) ]
    public class FHP : MarkupExtension
    {
        private static Uri[] DictFontUri;

        static FHP()
        {
            string fontFormat = ".ttf";

            DictFontUri = new Uri[10];
            DictFontUri[1] = new Uri(BaseFontLib.URI_FONT_PATH + "HP27" + fontFormat);
        }

        public FHP(int fontStyle)
        {
            // Style 27 maps to slot 1. Above 30 the index is the style minus 30. Any other value
            // leaves 0, whose slot is null.
            if(fontStyle>30)
            {
                FontStyle = fontStyle - 30;
            }
            else if(fontStyle==27)
            {
                FontStyle = 1;
            }
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return DictFontUri[FontStyle];
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("fontStyle") ]
        public int FontStyle { get; set; }

        #endregion
    }
}

/*
 * Maps a font style to a cached TextBlock style from a 60-slot table indexed by the style minus
 * 40, so FSFR(45) reads slot 5. Slots that are not filled return null, and styles outside 40 to 99
 * throw.
 */
using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Style)) ]
    public class FSFR : MarkupExtension
    {
        private static Style[] DictFontStyle;

        static FSFR()
        {
            DictFontStyle = new Style[60];
        }

        public FSFR(int fontStyle)
        {
            FontStyle = fontStyle - 40;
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

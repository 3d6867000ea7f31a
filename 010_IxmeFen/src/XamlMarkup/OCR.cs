/*
 * Returns one fixed font file URI under the shared font path when the style is 10, and null for
 * any other style. The URI is built once in the static constructor and shared.
 */
using System.Windows;
using System.Windows.Markup;

namespace IxmeFen.XamlMarkup
{
    [ MarkupExtensionReturnType(typeof(Uri)) ]
    public class OCR : MarkupExtension
    {
        private static Uri FontUri;

        static OCR()
        {
            FontUri = new Uri(BaseFontLib.URI_FONT_PATH + "OCR.ttf");
        }

        public OCR(int fontStyle)
        {
            FontStyle = fontStyle;
        }

        #region METHODS

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if(FontStyle == 10)
            {
                return FontUri;
            }
            return null;
        }

        #endregion

        #region PROPERTIES

        [ ConstructorArgument("fontStyle") ]
        public int FontStyle { get; set; }

        #endregion
    }
}

/*
 * Holds the shared font folder path and a text-keyed URI dictionary, and builds sealed TextBlock
 * styles from font settings. The font markup extensions read URI_FONT_PATH in their own static
 * constructors. That access runs this static constructor first, so the path is set before use.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using IxmeFen.XamlControls;
using IxmeFen.List;

namespace IxmeFen.XamlMarkup
{
    public abstract class BaseFontLib
    {
        static BaseFontLib()
        {
            DictFontUri = null;
            URI_FONT_PATH = PackConstants.LibWpfBase + "/Fonts/";

            DictFontUri = new DictTxtOf<Uri>();
        }

        #region METHODS

        public static Style CreateFontStyle(FontFamily fontFam, FontWeight fontWeight, FontStretch fontStretch, FontStyle fontStyle)
        {
            Style result = new Style(typeof(TextBlock));
            result.Setters.Add(new Setter(TextBlock.FontFamilyProperty, fontFam));
            result.Setters.Add(new Setter(TextBlock.FontWeightProperty, fontWeight));
            result.Setters.Add(new Setter(TextBlock.FontStretchProperty, fontStretch));
            result.Setters.Add(new Setter(TextBlock.FontStyleProperty, fontStyle));
            // Sealing makes the Style immutable so one instance can be shared; adding setters
            // afterward throws.
            result.Seal();
            return result;
        }

        #endregion

        #region FIELDS

        internal static DictTxtOf<Uri> DictFontUri;

        internal static string URI_FONT_PATH;

        #endregion
    }
}

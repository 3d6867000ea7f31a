/*
 * Supplies shared WPF FontFamily objects: three icon-font weights from the Fonts folder under
 * PackConstants.LibWpfBase, and one system family.
 */
using System;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
    public static class FontContants
    {
        /// <summary>
        /// The "./#" part picks the family by its internal font name from the font files found
        /// under the base URI.
        /// </summary>
        public static FontFamily FA_regular { get; private set; } = new FontFamily(new Uri($"{PackConstants.LibWpfBase}/Fonts/"), $"./#Font Awesome 5 Pro Regular");
        public static FontFamily FA_light { get; private set; } = new FontFamily(new Uri($"{PackConstants.LibWpfBase}/Fonts/"), $"./#Font Awesome 5 Pro Light");
        public static FontFamily FA_solid { get; private set; } = new FontFamily(new Uri($"{PackConstants.LibWpfBase}/Fonts/"), $"./#Font Awesome 5 Pro Solid");

        public static FontFamily LC_boxed { get; private set; } = new FontFamily("Segoe UI");
    }
}

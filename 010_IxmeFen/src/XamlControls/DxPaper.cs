/*
 * Holds A4 and A3 page sizes in WPF device-independent units, both as whole-number Size values and
 * as exact double width and height constants.
 */
using System.Windows;

namespace IxmeFen.XamlControls
{
    public class DxPaper
    {
        public static readonly Size A4size = new Size(793, 1122);
        public static readonly Size A3size = new Size(1587, 1122);

        public const double A4width = 793.7007874015749D;
        public const double A4height = 1122.5196850393702D;

        public const double A3width = 1587.4015748031497D;
        public const double A3height = 1122.5196850393702D;
    }
}

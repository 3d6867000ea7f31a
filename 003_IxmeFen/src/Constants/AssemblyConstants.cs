/*
 * Assembly names as constants; several IxmeFen-named members hold strings unlike their names.
 */
namespace IxmeFen.Constants
{
    public static class AssemblyConstants
    {
        public const string IxmeFenNet = "IxvaLin.net";
        public const string IxmeFenNetApp = "IxvaLin.net.app";
        public const string IxmeFenNetRes = "IxvaLin.net.res";

        public const string IxmeFenLibWpf = "IxvaLin.wpf";
        public const string IxmeFenModWpf = "IxmeFenModule.wpf";
    }
}

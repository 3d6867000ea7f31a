/*
 * Holds application pack URI strings that name referenced assemblies, which callers such as
 * FontContants extend with resource paths.
 */
namespace IxmeFen.XamlControls
{
    public static class PackConstants
    {
        //.net
        public static string LibRes = "pack://application:,,,/IxvaLin.net.res";
        public static string LibNet = "pack://application:,,,/IxvaLin.net";

        public static string LibWpf = "pack://application:,,,/IxvaLin.wpf";

        /// <summary>
        /// An EDCxLib member is appended to the assembly name, and the trailing ";component" lets a
        /// path such as "/Fonts/" follow it directly.
        /// </summary>
        public static string LibWpfBase = $"pack://application:,,,/IxvaLin.wpf.{EDCxLib.api};component";
        public static string LibWpfEdit = $"pack://application:,,,/IxvaLin.wpf.{EDCxLib.edt};component";
        public static string LibWpfTax = $"pack://application:,,,/IxvaLin.wpf.{EDCxLib.tax};component";

        public static string ModWpf = "pack://application:,,,/IxmeFenModule.wpf";
    }
}

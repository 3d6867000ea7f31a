/*
 * Holds version strings as compile-time constants, two of them visible within the assembly.
 */
namespace Mivoza.Pdf.Render.NetCore
{
#pragma warning disable 1591

    internal class VersionInfo
    {
        private const string shortVersion = "10.2.0";
        internal const string firstPropStore = "10.2.0.1";
        internal const string categoryEnabled = "10.2.0";
    }

#pragma warning restore 1591
}

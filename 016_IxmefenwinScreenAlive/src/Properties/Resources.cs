using System.Drawing;

namespace Dia.win.ScreenAlive.Properties
{
    internal static class Resources
    {
        // The tray icon; AppIcon.ico is a blank placeholder until the program's art is added.
        internal static Icon AppIcon
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("Dia.win.ScreenAlive.Properties.AppIcon.ico")); }
        }
    }
}

using System.Windows;
using System.Windows.Interop;

namespace IxmeFen.WpfControls.Interop;

/// <summary>
/// Internal methods.
/// </summary>
internal static class Helpers
{
    #region Methods

    /// <summary>
    /// Tentative to get a fallback window reference, when we can't get it from the known control source.  That may happen sometimes 
    /// with some WPF controls, when they are not etched within a dialog.
    /// </summary>
    internal static System.Windows.Window GetDefaultOwnerWindow()
    {
        System.Windows.Window win = null;

        if (System.Windows.Application.Current != null && System.Windows.Application.Current.MainWindow != null)
        {
            win = System.Windows.Application.Current.MainWindow;
        }

        // Null when there is no current application or it has no main window; callers must handle
        // a missing owner.
        return win;
    }
    #endregion
}

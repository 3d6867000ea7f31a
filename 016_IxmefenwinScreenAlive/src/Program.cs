/*
 * Entry point: runs the Windows Forms message loop around a TrayController.
 */
using System;
using System.Windows.Forms;

namespace Ixmefen.win.ScreenAlive
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new TrayController());
        }
    }
}

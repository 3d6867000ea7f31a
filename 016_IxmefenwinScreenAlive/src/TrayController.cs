/*
 * Shows a tray icon with a Close menu, then runs a loop inside the constructor itself that calls
 * NativeMethods.PreventScreenSaverAndSleep and pumps window messages in 100 ms slices for 30
 * seconds before calling it again. Clicking Close clears m_appRunning, which ends the loop, hides
 * the icon and calls Application.Exit. So the constructor only returns once the user closes the
 * program.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using Dia.win.ScreenAlive.Properties;
using IxmeFen.win.ScreenAlive;

namespace Ixmefen.win.ScreenAlive
{
    public class TrayController : ApplicationContext
    {
        /// <summary>
        /// Looked up once in the constructor, and OnIconClick reuses it on every right click.
        /// </summary>
        private MethodInfo m_showContextMenu;
        private bool       m_appRunning = true;

        #region [ TrayIcon Initialization ]

        private System.ComponentModel.IContainer m_components;
        private ContextMenuStrip                 m_contextMenu;
        private ToolStripMenuItem                m_mnuClose;
        private NotifyIcon                       m_trayIcon;

        public TrayController()
        {
            m_showContextMenu = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);

            m_components = new System.ComponentModel.Container();

            this.m_contextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.m_mnuClose    = new System.Windows.Forms.ToolStripMenuItem( "Close" );
            this.m_mnuClose.Click += new EventHandler( OnCloseClick );
            this.m_contextMenu.Items.Add( this.m_mnuClose );

            this.m_trayIcon               = new System.Windows.Forms.NotifyIcon(this.m_components);
            this.m_trayIcon.ContextMenuStrip = this.m_contextMenu;
            this.m_trayIcon.MouseClick   += new MouseEventHandler( OnIconClick );
            this.m_trayIcon.Text          = "ScreenAlive";
            this.m_trayIcon.Icon          = Resources.AppIcon;
            this.m_trayIcon.Visible       = true;

            // Loop until the program is closed.
            while (m_appRunning)
            {
                NativeMethods.PreventScreenSaverAndSleep();
                // Up to 300 slices of 100 ms make up the 30000 ms wait, and checking m_appRunning
                // on each slice lets Close take effect within about 100 ms.
                for (int waited = 0; waited < 30000 && m_appRunning; waited += 100)
                {
                    // Without DoEvents the tray click and menu handlers would never run, because
                    // this loop blocks the thread.
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }

            // Hidden before exit so the icon does not stay in the tray.
            this.m_trayIcon.Visible = false;
            Application.Exit();
        }
        #endregion [ TrayIcon Initialization ]

        // Handle the right click event to show the context menu.
        private void OnIconClick( object sender, MouseEventArgs e )
        {
            if( e.Button == MouseButtons.Right )
            {
                // Invokes the non-public ShowContextMenu found by reflection; if that method is
                // absent, m_showContextMenu is null and this call throws.
                m_showContextMenu.Invoke( m_trayIcon, null );
            }
        }

        // Handles the click event to close program.
        private void OnCloseClick(object sender, EventArgs e)
        {
            m_appRunning = false;
        }
    }
}

/*
 * Runs a tray icon while a background loop calls NativeMethods.PreventScreenSaverAndSleep until
 * the user picks Close. Close only clears the shared volatile flag. The loop then sees the flag,
 * hides the icon and ends the application.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;

namespace IxmeFen.win.ScreenAlive
{
    public class TrayController : ApplicationContext
    {
        private MethodInfo m_showContextMenu;
        private IContainer m_components;
        private ContextMenuStrip m_contextMenu;

        private ToolStripMenuItem m_mnuClose;
        private NotifyIcon m_trayIcon;
        /// <summary>
        /// Written on the UI thread and read by the worker loop, so it is volatile to make the
        /// change visible to the loop.
        /// </summary>
        private volatile bool m_appRunning = true;

        public TrayController()
        {
            m_showContextMenu = typeof(NotifyIcon).GetMethod("ShowContextMenu", BindingFlags.Instance | BindingFlags.NonPublic);

            m_components = new Container();
            m_contextMenu = new ContextMenuStrip();
            m_mnuClose = new ToolStripMenuItem("Close");
            m_mnuClose.Click += OnCloseClick;
            m_contextMenu.Items.Add(m_mnuClose);

            m_trayIcon = new NotifyIcon(m_components);
            m_trayIcon.ContextMenuStrip = m_contextMenu;
            m_trayIcon.MouseClick += OnIconClick;

            m_trayIcon.Text = $"ScreenAlive";
            m_trayIcon.Icon = IxmeFen.win.ScreenAlive.Properties.Resources.AppIcon;
            m_trayIcon.Visible = true;
            
            
            // The stay-awake request is repeated every 30 seconds (1000 ms × 30) until
            // OnCloseClick clears m_appRunning. This runs on a background thread so the
            // constructor returns and the message loop can process the menu.
            Thread keepAliveThread = new Thread(() =>
            {
                // The flag is checked only between sleeps, so after Close the loop may wait up to
                // 30 more seconds before exiting.
                while (m_appRunning)
                {
                    NativeMethods.PreventScreenSaverAndSleep();
                    Thread.Sleep(1000 * 30);
                }
                
                m_trayIcon.Visible = false;
                Application.Exit();
            });
            keepAliveThread.IsBackground = true;
            keepAliveThread.Start();
        }
        
        private void OnIconClick(object? sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Opens the menu by calling NotifyIcon's non-public ShowContextMenu, found by
                // reflection in the constructor.
                m_showContextMenu.Invoke(m_trayIcon, null);
            }
        }

        private void OnCloseClick(object? sender, EventArgs e)
        {
            m_appRunning = false;
        }
    }
}

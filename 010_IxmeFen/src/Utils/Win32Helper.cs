/*
 * Declares the user32 calls and the menu, command and message values that a window needs to show
 * and adjust its system menu and to follow the cursor while it is dragged. Every import but
 * GetCursorPos is public and called directly. GetCursorPos is reached only through
 * GetRawCursorPos.
 */
using System.Runtime.InteropServices;

namespace IxmeFen.Utils
{
    /// <summary>Edge or corner a window is resized by.</summary>
    public enum SizeGrip
    {
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
    }

    /// <summary>The user32 calls DxWindow makes for its system menu and its drag out of maximized.</summary>
    public static class Win32Helper
    {
        /// <summary>
        /// Sequential layout keeps X before Y as two 32-bit ints, the shape GetCursorPos writes
        /// into.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// With bRevert false, GetSystemMenu returns the window's menu handle that EnableMenuItem
        /// and TrackPopupMenuEx take.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        public static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        [DllImport("user32.dll")]
        public static extern int TrackPopupMenuEx(IntPtr hmenu, uint fuFlags, int x, int y, IntPtr hwnd, IntPtr lptpm);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Kept private; GetRawCursorPos returns the point as a value instead of through an out
        /// parameter.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT lpPoint);

        /// <summary>The cursor position in device pixels.</summary>
        public static POINT GetRawCursorPos()
        {
            GetCursorPos(out POINT lpPoint);
            return lpPoint;
        }
    }

    /// <summary>System command and menu flag values.</summary>
    public static class Win32Constans
    {
        public const uint MF_ENABLED = 0x0000;
        /// <summary>
        /// Passed as EnableMenuItem's uEnable; MF_ENABLED undoes it.
        /// </summary>
        public const uint MF_GRAYED = 0x0001;
        /// <summary>
        /// The SC_* values go in wParam of a WM_SYSCOMMAND message.
        /// </summary>
        public const int SC_MINIMIZE = 0xF020;
        public const int SC_MAXIMIZE = 0xF030;
        public const int SC_RESTORE = 0xF120;
    }

    /// <summary>Window message numbers.</summary>
    public static class Win32Message
    {
        public const uint WM_LBUTTONUP = 0x0202;
        public const uint WM_SYSCOMMAND = 0x0112;
    }
}

/*
 * Keeps one lazily created, change-notifying color holder. Setting AppColor builds and publishes
 * two brushes: AppBrush from the color itself and WndBrush from a slightly shifted copy of it.
 */
using IxmeFen.Mvvm;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
    public class DxUIColor : PropNotify
    {
        private static DxUIColor s_current = null;
        /// <summary>
        /// Created on first read and reused afterwards, so every binding to Current sees the same
        /// instance and its notifications.
        /// </summary>
        public static DxUIColor Current => s_current ?? (s_current = new DxUIColor());

        public Brush WndBrush
        {
            get => m_wndBrush;
            private set => SetPropChanged(ref m_wndBrush, value);
        }
        private Brush m_wndBrush = null;

        public Brush AppBrush
        {
            get => m_appBrush;
            private set => SetPropChanged(ref m_appBrush, value);
        }
        private Brush m_appBrush = null;

        public Color AppColor
        {
            get => m_appColor;
            set => SetPropChanged(ref m_appColor, value, () =>
            {
                ApplyColor(value);
            });
        }
        private Color m_appColor = Colors.Transparent;

        private void ApplyColor(Color appColor)
        {
            int max = 0xFF;

            // Adds 6 to red and 12 to blue, capping each at 255 before the byte cast so it cannot
            // wrap; alpha and green are kept. For example, R=250, B=200 gives R=255, B=212.
            var clrWnd = Color.FromArgb(appColor.A, (byte)System.Math.Min(max, appColor.R + 6), (byte)System.Math.Min(max, appColor.G), (byte)System.Math.Min(max, appColor.B + 12));
            AppBrush = new SolidColorBrush(appColor);
            WndBrush = new SolidColorBrush(clrWnd);
        }
    }
}

/*
 * Code-behind for the SmtpConfigBrowser child window; its constructor only loads the XAML layout.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSystem
{
    public partial class SmtpConfigBrowser : DxChildWnd
    {
        public SmtpConfigBrowser()
        {
            InitializeComponent();
        }
    }
}

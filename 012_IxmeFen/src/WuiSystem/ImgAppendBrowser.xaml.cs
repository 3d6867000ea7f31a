/*
 * Code-behind for the ImgAppendBrowser child window; its constructor only loads the XAML layout.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSystem
{
    public partial class ImgAppendBrowser : DxChildWnd
    {
        public ImgAppendBrowser()
        {
            InitializeComponent();
        }
    }
}

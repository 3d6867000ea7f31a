/*
 * Code-behind for the ImgSelectBrowser child window; its constructor only loads the XAML layout.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSystem
{
    public partial class ImgSelectBrowser : DxChildWnd
    {
        public ImgSelectBrowser()
        {
            InitializeComponent();
        }
    }
}

/*
 * Code-behind for the SysOrgList view, a DxCatVCrud that also implements IDxMenuBoxCtrl; its
 * constructor only loads the XAML layout.
 */
using IxmeFen.Defines;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
using IxmeFen.XamlLinks;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSystem
{
    public partial class SysOrgList : DxCatVCrud, IDxMenuBoxCtrl
    {
        public SysOrgList()
        {
            InitializeComponent();
        }
    }
}

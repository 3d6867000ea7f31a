/*
 * Group list control built on DxCatVCrud that also serves as a menu box control.
 */
using System.Windows.Controls;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    public partial class SalGrpList : DxCatVCrud, IDxMenuBoxCtrl
    {
        public SalGrpList() {
            InitializeComponent();
        }
    }
} // namespace IxmeFen.WuiSalary

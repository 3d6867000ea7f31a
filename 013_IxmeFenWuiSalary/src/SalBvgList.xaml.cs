using System.Windows;
using IxmeFen.WpfWinds;
using IxmeFen.WpfCustoms;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

using lcMnu = IxmeFen.XamlMenus.DxMenuData;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalBvgList.
    /// </summary>
    public partial class SalBvgList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the SalBvgList class.
        /// </summary>
        public SalBvgList() : base()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

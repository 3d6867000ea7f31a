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
    /// Description for SalKvgList.
    /// </summary>
    public partial class SalKvgList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the SalKvgList class.
        /// </summary>
        public SalKvgList() : base()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

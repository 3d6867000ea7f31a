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
    /// Description for SalQstList.
    /// </summary>
    public partial class SalQstList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the SalQstList class.
        /// </summary>
        public SalQstList() : base()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalFakList.
    /// </summary>
    public partial class SalFakList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// The list page has no logic of its own; the XAML and the catalog base class supply it.
        /// </summary>
        public SalFakList()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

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

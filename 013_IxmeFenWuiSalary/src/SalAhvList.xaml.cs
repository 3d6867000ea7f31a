using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalAhvList.
    /// </summary>
    public partial class SalAhvList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the SalAhvList class.
        /// </summary>
        public SalAhvList() : base()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

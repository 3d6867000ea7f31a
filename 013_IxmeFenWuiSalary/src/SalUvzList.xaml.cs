using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

using IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalUvzList.
    /// </summary>
    public partial class SalUvzList : DxCatVCrud, IDxMenuBoxCtrl
    {
        /// <summary>
        /// Initializes a new instance of the SalUvzList class.
        /// </summary>
        public SalUvzList() : base()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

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

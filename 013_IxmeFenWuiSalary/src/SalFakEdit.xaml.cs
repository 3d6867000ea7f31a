using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalFakEdit.
    /// </summary>
    public partial class SalFakEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalFakEdit class.
        /// </summary>
        public SalFakEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

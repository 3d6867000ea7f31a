using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalQstEdit.
    /// </summary>
    public partial class SalQstEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalQstEdit class.
        /// </summary>
        public SalQstEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

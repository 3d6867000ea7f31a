using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalAhvEdit.
    /// </summary>
    public partial class SalAhvEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalAhvEdit class.
        /// </summary>
        public SalAhvEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalUvzEdit.
    /// </summary>
    public partial class SalUvzEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalUvzEdit class.
        /// </summary>
        public SalUvzEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

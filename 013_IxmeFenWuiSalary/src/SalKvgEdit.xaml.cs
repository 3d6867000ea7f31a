using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalKvgEdit.
    /// </summary>
    public partial class SalKvgEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalKvgEdit class.
        /// </summary>
        public SalKvgEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

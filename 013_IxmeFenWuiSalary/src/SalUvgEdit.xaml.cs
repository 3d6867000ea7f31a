using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalUvgEdit.
    /// </summary>
    public partial class SalUvgEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalUvgEdit class.
        /// </summary>
        public SalUvgEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

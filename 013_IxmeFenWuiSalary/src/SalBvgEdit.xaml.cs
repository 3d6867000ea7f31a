using System.Windows.Controls;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Description for SalBvgEdit.
    /// </summary>
    public partial class SalBvgEdit : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the SalBvgEdit class.
        /// </summary>
        public SalBvgEdit()
        {
            // Required to initialize variables
            InitializeComponent();
        }
    }//endclass
}//endnamespace

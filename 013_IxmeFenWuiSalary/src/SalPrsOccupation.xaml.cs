using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalPrsOccupation.xaml; the tab's behaviour lives in SalPrsOccupationVM.
    /// </summary>
    public partial class SalPrsOccupation : UserControl
    {
        public SalPrsOccupation()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// Interaction logic for SalPrsPayment.xaml; the tab's behaviour lives in SalPrsPaymentVM.
    /// </summary>
    public partial class SalPrsPayment : UserControl
    {
        public SalPrsPayment()
        {
            InitializeComponent();
        }
    }
}

using System.Windows.Controls;
using System.Windows;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Interaction logic for TaxationEdit.xaml
    /// </summary>
    public partial class TaxationEdit: UserControl {
    /// <summary>
    /// The code-behind only loads the markup, and the page logic lives in TaxationEditVM.
    /// </summary>
    public TaxationEdit() {
      InitializeComponent();
    }
  }
}

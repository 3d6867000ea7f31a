namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for TaxationView.xaml
  /// </summary>
  public partial class TaxationView
  {
    /// <summary>
    /// Code-behind only; grid and expander layout come from the XAML.
    /// </summary>
    public TaxationView()
    {
      InitializeComponent();
    }
  }
}

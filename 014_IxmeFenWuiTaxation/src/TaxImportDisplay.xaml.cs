using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// The import's log window; the caller sets its TaxImportDisplayVM as DataContext.
  /// </summary>
  public partial class TaxImportDisplay : DxChildWnd
  {
    public TaxImportDisplay()
    {
      InitializeComponent();
    }
  } // TaxImportDisplay
}

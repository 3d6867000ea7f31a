using IxmeFen.XamlControls;

namespace IxmeFen.Config
{
  /// <summary>
  /// Print settings of the tax form outputs (TaxOutputConfigBrowserVM).
  /// </summary>
  public partial class TaxOutputConfigBrowser : DxChildWnd
  {
    public TaxOutputConfigBrowser()
    {
      InitializeComponent();
    }
  } // TaxOutputConfigBrowser
}

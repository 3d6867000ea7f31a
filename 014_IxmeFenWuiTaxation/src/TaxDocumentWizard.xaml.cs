/*
 * Code-behind of a DxWizard window whose content is defined in its XAML markup.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>The document wizard's window (TaxDocumentWizardVM).</summary>
    public partial class TaxDocumentWizard : DxWizard
    {
        public TaxDocumentWizard()
        {
            // Builds the window from its XAML markup.
            InitializeComponent();
        }
    }
}

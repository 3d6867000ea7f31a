/*
 * Code-behind for a wizard window derived from DxWizard; the constructor only loads the component
 * tree defined in XAML.
 */
using IxmeFen.XamlControls;

namespace IxmeFen.WuiContact {
    //***********************************************************************
    public partial class TaxContactWizard
        : DxWizard {
        //-------------------------------------------------------------------
        public TaxContactWizard() {
            InitializeComponent();
        }
    }
}

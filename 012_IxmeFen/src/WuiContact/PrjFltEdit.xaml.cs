/*
 * Code-behind for the PrjFltEdit user control; its constructor only loads the XAML layout through
 * InitializeComponent.
 */
using System.Windows.Controls;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiContact
{
    public partial class PrjFltEdit : UserControl
    {
        public PrjFltEdit()
        {
            InitializeComponent();
        }
    }
}

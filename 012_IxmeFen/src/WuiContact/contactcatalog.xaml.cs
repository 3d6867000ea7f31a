/*
 * Code-behind for the ContactCatalog user control; its constructor only loads the XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using IxmeFen.XamlLinks;
using IxmeFen.WuiSystem;

namespace IxmeFen.WuiContact
{
    public partial class ContactCatalog : UserControl
    {
        public ContactCatalog()
        {
            InitializeComponent();
        }
    }
}

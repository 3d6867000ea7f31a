/*
 * Code-behind for a user control that builds its XAML-defined content and implements
 * IDxMenuBoxCtrl without adding members of its own.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.Model;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// Interaction logic for AdrPrsDetail.xaml
    /// </summary>
    public partial class AdrPrsDetail : UserControl, IDxMenuBoxCtrl
    {
        public AdrPrsDetail()
        {
            InitializeComponent();
        }
    }
}

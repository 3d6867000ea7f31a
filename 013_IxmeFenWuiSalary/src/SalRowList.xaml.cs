/*
 * Code-behind for the salary row list, a DxCatVCrud view that also implements IDxMenuBoxCtrl; its
 * constructor only loads the XAML components.
 */
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;

using IxmeFen.Localizer;
using IxmeFen.Defines;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    /// class SalRowList
    /// XAML/code-behind for SalRowList
    /// </summary>
    public partial class SalRowList : DxCatVCrud, IDxMenuBoxCtrl
    {
        public SalRowList()
        {
            InitializeComponent();
        }
    }
}

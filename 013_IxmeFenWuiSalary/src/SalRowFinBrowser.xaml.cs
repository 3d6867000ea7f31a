/*
 * Code-behind for a DxChildWnd window defined in XAML; construction does nothing beyond
 * InitializeComponent loading the markup.
 */
using	IxmeFen.Defines;
using	IxmeFen.Mvvm;
using	IxmeFen.XamlControls;
using	IxmeFen.XamlMvvm;
using	System.Runtime.CompilerServices;
using	System.Windows;
using	System.Windows.Controls;

#pragma warning disable CA1806

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///  Interaction logic for SalRowFinBrowser.xaml
    /// </summary>
    public partial class SalRowFinBrowser : DxChildWnd
    {
 
        #region	Constructor

        public SalRowFinBrowser()
        {
            InitializeComponent();
        }

        #endregion
	}
}

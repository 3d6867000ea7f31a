/*
 * Code-behind for a DxChildWnd window built from XAML; its constructor only calls
 * InitializeComponent to load the markup.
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
    ///  Interaction logic for SalRowSumBrowser.xaml
    /// </summary>
    public partial class SalRowSumBrowser : DxChildWnd
    {
 
        #region	Constructor

        public SalRowSumBrowser()
        {
            InitializeComponent();
        }

        #endregion
	}
}

/*
 * Code-behind for a DxChildWnd window whose layout lives in its XAML; the constructor only loads
 * that markup via InitializeComponent.
 */
using	IxmeFen.Defines;
using	IxmeFen.Mvvm;
using	IxmeFen.XamlControls;
using	IxmeFen.XamlMvvm;
using	System.Runtime.CompilerServices;
using	System.Windows;
using	System.Windows.Controls;

#pragma warning disable CA1806

namespace	IxmeFen.WuiSalary
{
 
    /// <summary>
    ///  Interaction logic for SalRowDefBrowser.xaml
    /// </summary>
    public partial class SalRowDefBrowser : DxChildWnd
	{
 
        #region	Constructor

        public SalRowDefBrowser()
        {
            InitializeComponent();
        }

        #endregion
	}
}

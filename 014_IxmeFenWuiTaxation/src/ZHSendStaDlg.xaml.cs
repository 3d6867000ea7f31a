/*
 * Code-behind for the electronic submission window; the constructor only loads the XAML layout,
 * and ThisType caches the class's Type.
 */
using IxmeFen.XamlControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Interaction logic for ZHSendStaDlg.xaml
  /// </summary>
  public partial class ZHSendStaDlg : DxChildWnd
  {
    private static readonly Type ThisType = typeof(ZHSendStaDlg);

    public ZHSendStaDlg()
    {
      InitializeComponent();
    }
  } // ZHSendStaDlg
}

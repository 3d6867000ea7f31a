/*
 * Code-behind for the SalPrsTable WPF control, an IDxMenuBoxCtrl; its constructor just runs
 * InitializeComponent to build the XAML-declared layout.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary;

/// <summary>
/// The context control for SalPrsTable object
/// </summary>
public partial class SalPrsTable : IDxMenuBoxCtrl
{
  public SalPrsTable()
  {
    InitializeComponent();
  }
}

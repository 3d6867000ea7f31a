/*
 * Code-behind for a WPF control implementing IDxMenuBoxCtrl; the constructor only builds the
 * XAML-declared layout through InitializeComponent.
 */
using System.Linq.Expressions;
using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary;

/// <summary>
/// Interaktionslogik für SalPrsSalaryRate.xaml
/// </summary>
public partial class SalPrsSalaryRate : IDxMenuBoxCtrl
{
  public SalPrsSalaryRate()
  {
    InitializeComponent();
  }
}

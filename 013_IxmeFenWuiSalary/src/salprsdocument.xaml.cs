/*
 * Code-behind for a WPF user control; the constructor calls InitializeComponent, which builds the
 * element tree declared in the control's XAML before any other use.
 */
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSalary;
/// <summary>
/// Standard Request
/// </summary>
public partial class SalPrsDocument : UserControl
  {
  //--------------------------------------------------------
  /// <summary>
  /// Initialize component
  /// </summary>
  public SalPrsDocument()
    {
    InitializeComponent();
    }
  //--------------------------------------------------------
  }

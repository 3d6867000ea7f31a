/*
 * Code-behind for a WPF user control that also implements IDxMenuBoxCtrl; its constructor only
 * builds the element tree declared in its XAML.
 */
using System.Windows.Controls;
using IxmeFen.WpfControls;
using IxmeFen.WuiContact;

namespace IxmeFen.WuiSalary;
/// <summary>
/// Standard Contact
/// </summary>
public partial class SalPrsContact : UserControl, IDxMenuBoxCtrl
  {
  //--------------------------------------------------------

  /// <summary>
  /// Initialize component
  /// </summary>
  public SalPrsContact()
    {
    InitializeComponent();
    }
  //--------------------------------------------------------
  }

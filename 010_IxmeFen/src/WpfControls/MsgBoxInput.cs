using IxmeFen.XamlControls;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WpfControls;

/// <summary>
/// Display modal window with input box.
/// </summary>
public partial class MsgBoxInput : DxChildWnd
{
    //============Constructors

    public MsgBoxInput() : base()
    {
        // Loads the XAML markup; it must run before the window is shown or used.
        InitializeComponent();
    }
}

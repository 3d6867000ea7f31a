using IxmeFen.XamlControls;

namespace IxmeFen.WpfControls;

/// <summary>
/// Modal window that lets the user pick one line of a list (ShowModal(title, lines)).
/// </summary>
public partial class MsgBoxSelect : DxChildWnd
{
    public MsgBoxSelect() : base()
    {
        InitializeComponent();
    }
}

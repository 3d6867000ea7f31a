using System.Windows.Controls;

namespace IxmeFen.WinConfig;

/// <summary>
/// HostTransports.xaml 的交互逻辑
/// </summary>
public partial class HostTransports : UserControl
{
    /// <summary>
    /// Holds transport settings (the options of the server role, the WebSocket ports).
    /// </summary>
    public HostTransports()
    {
        InitializeComponent();
    }
}

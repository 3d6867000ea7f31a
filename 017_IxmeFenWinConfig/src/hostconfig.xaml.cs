using System.Windows.Controls;

namespace IxmeFen.WinConfig;

/// <summary>
/// HostConfig.xaml 的交互逻辑
/// </summary>
public partial class HostConfig : UserControl
{
    /// <summary>
    /// Holds host settings (server role, ports, the services and their checks).
    /// </summary>
    public HostConfig()
    {
        InitializeComponent();
    }
}

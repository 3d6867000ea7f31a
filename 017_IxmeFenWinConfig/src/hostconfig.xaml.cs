using System.Windows.Controls;

namespace IxmeFen.WinConfig;

/// <summary>
/// HostConfig.xaml 的交互逻辑
/// </summary>
public partial class HostConfig : UserControl
{
    /// <summary>
    /// Holds host settings; the layout has no content yet.
    /// </summary>
    public HostConfig()
    {
        InitializeComponent();
    }
}

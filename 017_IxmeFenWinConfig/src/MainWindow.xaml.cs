/*
 * Window deriving from DxWindow; its constructor only loads the content declared in its XAML.
 */
using IxmeFen.Config;
using Microsoft.Win32;
using IxmeFen.XamlControls;

namespace IxmeFen.WinConfig;

/// <summary>
/// MainWindow.xaml 的交互逻辑
/// </summary>
public partial class MainWindow : DxWindow
{
    public MainWindow()
    {
        InitializeComponent();
    }
}

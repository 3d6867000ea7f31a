using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.WpfControls;

/// <summary>
/// Control - animated Windows command icon (system minimize, maximize, restore, close).
/// </summary>
public class SysCmdIcon : Control
{
    //============Declarations

    private static readonly System.Type ThisType;
    public static readonly DependencyProperty SysCmdTypeProperty;

    static SysCmdIcon()
    { 
        ThisType = typeof(SysCmdIcon);

        // An icon with no SysCmdType set shows CloseWindow.
        SysCmdTypeProperty = DependencyProperty.Register("SysCmdType", typeof(SysCmdType), typeof(SysCmdIcon), 
                                                         new PropertyMetadata(SysCmdType.CloseWindow));

        // Point the default style key at this type so the theme style for SysCmdIcon applies
        // instead of the plain Control style.
        DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
    }

    //============Properties

    /// <summary>
    /// Type of icon.
    /// </summary>
    public SysCmdType SysCmdType
    {
        get { return (SysCmdType)GetValue(SysCmdTypeProperty); }
        set { SetValue(SysCmdTypeProperty, value); }
    }
}

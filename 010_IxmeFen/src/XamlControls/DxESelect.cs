using System;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Mvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls;

// NB: The EnumVal column of Select.SelectedValue needs to be bound to 'xyzVM.FIELD' in the control declaration (field name omitted)
//     as Selects don't infer the table field from Select.Context
//
public class DxESelect: EnumListBox
{
	private static readonly Type ThisType = typeof(DxESelect);

    /// <summary>
    /// Points the default style key at this type, so a theme style keyed to DxESelect is applied
    /// instead of the base list box style.
    /// </summary>
    static DxESelect()
    {
        // use the default style defined for this type
        FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DxESelect),
            new FrameworkPropertyMetadata(typeof(DxESelect)));
    }
    /// <summary>
    /// Drag-drop is turned off by default.
    /// </summary>
    public DxESelect(): base()
    {
        // default for design layout frame
        this.AllowDrop = false;
    }

    #region abstract overrides

    /// <summary>
    /// Data binding targets the base list's single selected value.
    /// </summary>
    public override DependencyProperty DPBoundDataProperty { get { return BindableListBox.SelectedObjValueProperty; }}

    public override	bool				IsPrinting => false;
    public override bool				IsContextValid => true;
    public override	bool				HasCaptionText=> false;
    public override string				CaptionText => null;
    public override TextAlignment		CaptionAlignment => TextAlignment.Left;
    public override int					CaptionEnumVal => 0;
    public override	bool				HasWatermarkText => false;
    public override string				WaterMarkText => null;
    public override	bool				HasBorder => true;
    public override	bool				HasBackground => false;
    public override	bool				HasMenu => false;
    public override	bool				HasDrop => false;
    public override	bool				HasCheck => false;
    public override ECtrlType			CtrlType => ECtrlType.Select;
    #endregion abstract overrides

    #region Orientation

    public Orientation ItemsOrientation	// update summary img-hdr in forms\client-server\SelectControl.htm: if changes to 'ItemsOrientation'
    {	get { return (Orientation)GetValue(ItemsOrientationProperty); }
        set { SetValue(ItemsOrientationProperty, value); }
    }
    public static readonly DependencyProperty ItemsOrientationProperty =
        DependencyProperty.Register("ItemsOrientation", typeof(Orientation), ThisType,
            new FrameworkPropertyMetadata(Orientation.Vertical, OnItemsOrientationChanged));

    /// <summary>
    /// Switching orientation replaces ItemMargin, so the one-unit gap moves to the right edge
    /// (horizontal) or bottom edge (vertical). A locally set ItemMargin is overwritten on each
    /// change.
    /// </summary>
    static void OnItemsOrientationChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        if (dpObj is DxESelect ctrl)			// ESelect.ItemsOrientation
        {
            if ((Orientation)eArgs.NewValue == Orientation.Horizontal)
                ctrl.ItemMargin = new Thickness(0, 0, 1, 0);	// dynamic horizontal margins
            else
                ctrl.ItemMargin = new Thickness(0, 0, 0, 1);	// dynamic vertical margins
        }
    }

    /// <summary>Margin around each ESelect item, vertical or horizontal (set by #ItemsOrientation</summary>
    public Thickness ItemMargin
    {	get { return(Thickness)GetValue(ItemMarginProperty); }
        set { SetValue(ItemMarginProperty, value); }
    }
    /// <summary>Dependency Property for ESelect Margin around each item</summary>
    internal static readonly DependencyProperty ItemMarginProperty =
        DependencyProperty.Register("ItemMargin", typeof(Thickness), ThisType,
            new FrameworkPropertyMetadata(new Thickness(0, 1, 0, 0)));

    #endregion

    #region Style-centric items

    /// <summary>Tailorable width of ESelect itemButtons (applied in window class constructor)</summary>
    public double? ItemWidth
    {	get { return (double?)GetValue(ItemWidthProperty); }
        set { SetValue(ItemWidthProperty, value); }
    }
    /// <summary>
    /// The property is registered as a double with NaN as the default, but exposed as double?.
    /// Assigning null through the setter will fail the type check.
    /// </summary>
    public static readonly DependencyProperty ItemWidthProperty =
        DependencyProperty.Register("ItemWidth", typeof(double), ThisType,
            new PropertyMetadata(Double.NaN));

    /// <summary>Tailorable height of ESelect itemButtons (applied in window class constructor)</summary>
    public double? ItemHeight
    {	get { return (double?)GetValue(ItemHeightProperty); }
        set { SetValue(ItemHeightProperty, value); }
    }
    /// <summary>
    /// The same registration applies here: double with a NaN default, exposed as double?.
    /// </summary>
    public static readonly DependencyProperty ItemHeightProperty =
        DependencyProperty.Register("ItemHeight", typeof(double), ThisType,
            new PropertyMetadata(Double.NaN));

    /// <summary>Checkbox is either labeled monthly or epr</summary>
    public bool IsEPeriod
    {	get { return (bool)GetValue(IsEPeriodProperty); }
        set { SetValue(IsEPeriodProperty, value); }
    }
    public static readonly DependencyProperty IsEPeriodProperty =
        DependencyProperty.Register("IsEPeriod", typeof(bool), ThisType,
            new PropertyMetadata(false));							// via update inputform.cs
    #endregion
}

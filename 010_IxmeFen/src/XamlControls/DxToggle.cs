/*
 * A two-state toggle control whose bound value is the IsChecked property. A mouse click always
 * flips the value. A key press is offered to the base handling first, and Space flips the value
 * only if the base did not handle it. Changes to GroupName are passed to DxRadioHelper.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using IxmeFen.WpfControls;
namespace IxmeFen.XamlControls {
#region Class DxToggle
/// <summary>
/// Toggle control.</summary>
/// <remarks>
/// Wraps System.Windows.Controls.Primitives.ToggleButton.
/// </remarks>
public class DxToggle : DxCtrlEditBase<System.Windows.Controls.Control>
{
#region Members
private static readonly System.Type ThisType = typeof(DxToggle);
#endregion
#region Dependency Property
/// <summary>
/// Toggle captions are centred by default, unlike DxText, which defaults to left.
/// </summary>
public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), ThisType, new FrameworkPropertyMetadata(TextAlignment.Center, FrameworkPropertyMetadataOptions.Journal));
/// <summary>
/// Defaults to an empty string; changes are handled by DxRadioHelper.OnGroupNameChanged.
/// </summary>
public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), ThisType, new FrameworkPropertyMetadata(string.Empty, new PropertyChangedCallback(DxRadioHelper.OnGroupNameChanged)));
#endregion
static DxToggle()
{
	FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
}
public DxToggle()
{
	AllowDrop = false;
	// Sets IsThreeState to false as a local value on each instance.
	SetValue(IsThreeStateProperty, false);
}

/// <summary>
/// The checked state is the value bound and committed by the base class.
/// </summary>
public override DependencyProperty DPBoundDataProperty { get => IsCheckedProperty; }
public override bool IsPrinting { get => false; }
public override bool IsContextValid { get => true; }

//// Characteristics ////

// Caption Text

public override bool HasCaptionText { get => StringExt.IsUsed(Caption); }
public override string CaptionText { get => Caption; }
public override TextAlignment CaptionAlignment { get => TextAlignment; }
public override int CaptionEnumVal { get => 0; }

// Watermark

public override bool HasWatermarkText { get => false; }
public override string? WaterMarkText { get => null; }

// Type Flags

public override bool HasMenu { get => false; }
public override bool HasDrop { get => false; }
public override bool HasCheck { get => false; }
public override ECtrlType CtrlType { get => ECtrlType.Toggle; }

//// Event Handlers ////

public override bool ApplyClick(MouseButtonEventArgs eArgs)
{
	// Every click flips the state and reports the event as handled.
	ToggleIsChecked();
	return true;
}
public override bool ApplyKey(KeyEventArgs eArgs)
{
	// The base key handling gets the first chance; Space toggles only when the base declined.
	if (base.ApplyKey(eArgs))
	{
		return true;
	}
	if (eArgs.Key == Key.Space)
	{
		ToggleIsChecked();
		return true;
	}
	return false;
}

#region Public Properties

// TextAlignment

public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }

// GroupName

public string GroupName { get => (string)GetValue(GroupNameProperty); set => SetValue(GroupNameProperty, value); }

#endregion
}
#endregion
}	// namespace IxmeFen.XamlControls

/*
 * A text-entry control that keeps its Text dependency property in step with the inner TextBox from
 * its template. A new Text value reaches the TextBox through OnTextChanged and ApplyDataTarget.
 * Typing flows back through OnInputTextChanged, and ApplyDataSource writes the final value on
 * commit or restores focus on cancel. CheckTemplate subscribes the TextBox handlers and
 * ClearTemplate removes them, so the two must run in pairs or handlers pile up. Heights below 20
 * shrink the margin, padding and font so the text still fits.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
namespace IxmeFen.XamlControls {
#region Class DxText
/// <summary>
/// Text control.</summary>
/// <remarks>
/// Wraps System.Windows.Controls.TextBox.
/// </remarks>
[TemplatePart(Name = "PART_ContentHost", Type = typeof(FrameworkElement))]
public class DxText : DxCtrlEditBase<TextBox>
{
#region Members
/// <summary>
/// Used as the owner type for every registration below and as the default style key.
/// </summary>
private static readonly System.Type ThisType = typeof(DxText);
#endregion
#region Dependency Property
/// <summary>
/// Text is the bound data property, as DPBoundDataProperty returns it. Its callback pushes each new
/// value into the inner TextBox. Change callbacks only fire when the value actually differs, so
/// writing back the TextBox's own text stops the round trip.
/// </summary>
public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(OnTextChanged)));
public static readonly DependencyProperty TextAlignmentProperty = DependencyProperty.Register("TextAlignment", typeof(TextAlignment), ThisType, new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.Journal));
public static readonly DependencyProperty WatermarkProperty = DependencyProperty.Register("Watermark", typeof(string), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Journal));
public static readonly DependencyProperty IsRequiredProperty = DependencyProperty.Register("IsRequired", typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Journal));
/// <summary>
/// Copied to TextBox.AcceptsReturn only in CheckTemplate, so a change after the template is checked
/// reaches the TextBox only at the next check; InputCasing below behaves the same way.
/// </summary>
public static readonly DependencyProperty IsMultiLineProperty = DependencyProperty.Register("IsMultiLine", typeof(bool), ThisType, new UIPropertyMetadata(false));
/// <summary>
/// Setting IsLabel drives the background, border and read-only flags together through
/// OnIsLabelChanged.
/// </summary>
public static readonly DependencyProperty IsLabelProperty = DependencyProperty.Register("IsLabel", typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Journal, new PropertyChangedCallback(OnIsLabelChanged)));
public static readonly DependencyProperty InputCasingProperty = DependencyProperty.Register("InputCasing", typeof(CharacterCasing), ThisType, new UIPropertyMetadata(CharacterCasing.Normal));
#endregion
/// <summary>
/// Points the default style key at DxText so the theme style for this type is used instead of the
/// base class style.
/// </summary>
static DxText() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
public DxText() => AllowDrop = false;

/// <summary>
/// Tells the base class which dependency property holds the value to bind and commit.
/// </summary>
public override DependencyProperty DPBoundDataProperty { get => TextProperty; }
public override bool IsPrinting { get => false; }
public override bool IsContextValid { get => true; }

//// Characteristics ////

// Caption Text

public override bool HasCaptionText { get => CtrlMode < ECtrlMode.Print && StringExt.IsUsed(Text); }
/// <summary>
/// The caption mirrors Text; HasCaptionText also requires CtrlMode below Print and a used Text.
/// </summary>
public override string CaptionText { get => Text; }
public override TextAlignment CaptionAlignment { get => TextAlignment; }
public override int CaptionEnumVal { get => 0; }

// Watermark

public override bool HasWatermarkText { get => StringExt.IsUsed(Watermark) && StringExt.IsBlank(Text); }
/// <summary>
/// The watermark is offered only while Watermark is used and Text is blank.
/// </summary>
public override string WaterMarkText { get => Watermark; }

// Type Flags

public override bool IsInputRequired { get => IsRequired; }
public override bool IsMultiLineText { get => IsMultiLine; }
public override bool HasMenu { get => false; }
public override bool HasDrop { get => false; }
public override bool HasCheck { get => false; }
public override ECtrlType CtrlType { get => ECtrlType.Entry; }

//// Template ////

public override void ClearTemplate()
{
	// Detaches the handlers that CheckTemplate attached, before the base clears the template
	// parts.
	if (PART_InputCtrl != null)
	{
		PART_InputCtrl.SelectionChanged -= new RoutedEventHandler(OnInputSelectionChanged);
		PART_InputCtrl.TextChanged -= new TextChangedEventHandler(OnInputTextChanged);
	}
	PART_ContentHost = null;
	base.ClearTemplate();
}
/// <summary>
/// Content host found inside the inner TextBox; ApplyMargin styles it only when it is a
/// ScrollViewer.
/// </summary>
private FrameworkElement? PART_ContentHost { get; set; }

public override void CheckTemplate()
{
	// The base runs first; the code after it reads PART_InputCtrl.
	base.CheckTemplate();
	if (PART_InputCtrl != null)
	{
		PART_ContentHost = UIHelper.FindVisualChild<FrameworkElement>(PART_InputCtrl, false, "PART_ContentHost");
		PART_InputCtrl.SelectionChanged += new RoutedEventHandler(OnInputSelectionChanged);
		PART_InputCtrl.TextChanged += new TextChangedEventHandler(OnInputTextChanged);
		PART_InputCtrl.CharacterCasing = InputCasing;
		PART_InputCtrl.AcceptsReturn = IsMultiLine;
	}
}

//// Not Templated ////

public override Thickness GetInnerMargin()
{
	// Default margin: InnerMargin on all sides, plus 0.5 horizontally.
	Thickness innerMargin = new(DxTint.InnerMargin + 0.5, DxTint.InnerMargin, DxTint.InnerMargin + 0.5, DxTint.InnerMargin);
	// A Height left at Auto is NaN, so every comparison is false and the default margin is kept.
	// Example: Height 17 gives 0 vertical margin, and Height 15 gives -0.5.
	if (Height < 20)
	{
		if (Height < 16)
		{
			// Side effect: below 16 pixels the font size is forced to 10.5 while the margin is
			// computed.
			SetValue(FontSizeProperty, 10.5);
			innerMargin = new(DxTint.InnerMargin + 0.5, -0.5, DxTint.InnerMargin + 0.5, -0.5);
		}
		else if (Height < 18)
		{
			innerMargin = new(DxTint.InnerMargin + 0.5, 0, DxTint.InnerMargin + 0.5, 0);
		}
		else
		{
			innerMargin = new(DxTint.InnerMargin + 0.5, 1, DxTint.InnerMargin + 0.5, 1);
		}
	}
	return innerMargin;
}

public override Thickness GetInnerPadding()
{
	Thickness innerPadding = base.GetInnerPadding();
	// Height 19 gives 1 above and below; Height 17 gives no padding; 20 or more keeps the base
	// padding.
	if (Height < 20)
	{
		if (Height < 18)
		{
			innerPadding = new Thickness(0, 0, 0, 0);
		}
		else
		{
			innerPadding = new Thickness(0, 1, 0, 1);
		}
	}
	return innerPadding;
}

public override void ApplyMargin()
{
	Thickness innerMargin = InnerMargin;
	Thickness innerPadding = InnerPadding;
	if (PART_ContentHost is ScrollViewer scrollViewer)
	{
		// Thickness is a struct, so these offsets change only the local copy, never InnerPadding
		// itself. Example: a left padding of 2 becomes 0.4.
		innerPadding.Left -= 1.6;
		innerPadding.Right -= 3.2;
		innerPadding.Bottom -= 1.4;
		scrollViewer.Margin = innerMargin;
		scrollViewer.Padding = innerPadding;
	}
	ApplyTemplate();
}

public override bool ApplyKey(KeyEventArgs eArgs)
{
	// Returns false without calling the base, so in multi-line mode the base key handling never
	// sees Return or Enter.
	if (IsMultiLine && eArgs.Key.IsAnyOf(Key.Return, Key.Enter))
	{
		return false;
	}
	return base.ApplyKey(eArgs);
}
/// <summary>
/// inputText is ignored; the whole text is selected at Input dispatcher priority.
/// </summary>
public override void ApplySelection(string inputText) => PART_InputCtrl?.SelectFull(DispatcherPriority.Input);

//// Event Handlers ////

public override void ApplyDataTarget(bool selectAll = false)
{
	if (PART_InputCtrl != null)
	{
		PART_InputCtrl.Text = Text;
		// Select-all applies only to an enabled control.
		if (selectAll && IsEnabled)
		{
			PART_InputCtrl.SelectAll();
		}
	}
	base.ApplyDataTarget(selectAll);
}
public override void ApplyDataSource(bool isCancel = false, bool isFinal = false)
{
	// On commit, invalid input is cleared first, so Text receives the cleared text and not the
	// invalid entry.
	if (PART_InputCtrl != null && !isCancel)
	{
		if (IsInputInvalid)
		{
			PART_InputCtrl.Text = null;
		}
		Text = PART_InputCtrl.Text;
	}
	base.ApplyDataSource(isCancel, isFinal);
	if (PART_InputCtrl != null)
	{
		// A cancel that is not final returns focus to the TextBox with the text selected, so
		// editing can go on.
		if (isCancel && !isFinal)
		{
			Keyboard.Focus(PART_InputCtrl);
			PART_InputCtrl.SelectFull(DispatcherPriority.Input);
		}
	}
}

protected virtual void OnInputSelectionChanged(object sender, RoutedEventArgs eArgs)
{
	// Example: Text "abcdef" with selection start 0 and length 6 scrolls back to the start so the
	// beginning stays visible.
	if (PART_InputCtrl != null)
	if (Text != null && PART_InputCtrl.SelectionLength > 0)
	if (PART_InputCtrl.SelectionStart == 0 && PART_InputCtrl.SelectionLength == Text.Length)
	{
		PART_InputCtrl.ScrollToHome();
	}
}
protected virtual void OnInputTextChanged(object sender, TextChangedEventArgs eArgs)
{
	// Copies each edit into Text while typing, except while the base reports the input as invalid.
	if (!IsInputInvalid)
	{
		Text = PART_InputCtrl.Text;
	}
}

#region Public Properties

// Text

public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
private static void OnTextChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
{
	// The push to the TextBox happens only when the control reports IsTemplateInput.
	if (dpObj is IDxCtrl ctrl)
	if (ctrl.IsTemplateInput)
	{
		ctrl.ApplyDataTarget();
	}
}

// TextAlignment

public TextAlignment TextAlignment { get => (TextAlignment)GetValue(TextAlignmentProperty); set => SetValue(TextAlignmentProperty, value); }

// Watermark

public string Watermark { get => (string)GetValue(WatermarkProperty); set => SetValue(WatermarkProperty, value); }

// IsRequired

public bool IsRequired { get => (bool)GetValue(IsRequiredProperty); set => SetValue(IsRequiredProperty, value); }

// IsMultiLine

public bool IsMultiLine { get => (bool)GetValue(IsMultiLineProperty); set => SetValue(IsMultiLineProperty, value); }

// IsLabel

public bool IsLabel { get => (bool)GetValue(IsLabelProperty); set => SetValue(IsLabelProperty, value); }
private static void OnIsLabelChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
{
	if (dpObj is IDxCtrl ctrl)
	{
		// True sets all three flags; false clears all three, overriding any separate settings.
		ctrl.NoBackground = ctrl.NoBorder = ctrl.IsReadOnly = (bool)eArg.NewValue;
	}
}

// InputCasing

public CharacterCasing InputCasing { get => (CharacterCasing)GetValue(InputCasingProperty); set => SetValue(InputCasingProperty, value); }

#endregion
}
#endregion
}	// namespace IxmeFen.XamlControls

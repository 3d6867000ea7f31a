/*
 * Abstract WPF control base that wraps one inner input control of type TControl and holds the
 * state shared by edit-style controls as dependency properties: mode, state, caption, check value,
 * popup and hover flags, border and background switches, and a grid position. Property-changed
 * callbacks send mode, popup and check changes into the IDxCtrl processing calls. The overridden
 * WPF hooks for init, template, mouse, keyboard, focus, arrange and render forward to the matching
 * Process* call on this control. Derived classes override the virtual feature flags (HasMenu,
 * HasDrop, HasCheck, CtrlType, DPBoundDataProperty and others) to turn on behaviour in the shared
 * key, click and data-source handlers. Drawing is skipped until measure and arrange are valid and
 * IsBoundsReady is true, and ClearTemplate resets that flag.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

using IxmeFen.Defines;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfControls;

public abstract class DxCtrlEditBase<TControl> : Control, IDxCtrl where TControl : Control
{
    /// <summary>
    /// Set by CheckTemplate when the template yields exactly one visual child of type TControl, and
    /// cleared by ClearTemplate. ApplyFocus moves keyboard focus into it only when it is not null.
    /// </summary>
    public TControl PART_InputCtrl { get; set; }

    /// <summary>
    /// The closed generic type, so each TControl gets its own static fields and registers its own
    /// set of these properties with that closed type as owner.
    /// </summary>
    private static readonly Type ThisType = typeof(DxCtrlEditBase<TControl>);

    #region DEPENDENCY PROPERTIES

    /// <summary>
    /// Marked AffectsRender. ApplyKey treats any key it did not otherwise handle as handled
    /// whenever this is not Enabled, so input is swallowed in other states.
    /// </summary>
    public static readonly DependencyProperty CtrlStateProperty
        = DependencyProperty.Register(
            "CtrlState", typeof(ECtrlState), ThisType,
            new FrameworkPropertyMetadata
            (
                ECtrlState.None,
                FrameworkPropertyMetadataOptions.AffectsRender
            )
        );

    /// <summary>
    /// Defaults to Printing. Every change reruns the template choice through OnCtrlModeChanged.
    /// </summary>
    public static readonly DependencyProperty CtrlModeProperty
        = DependencyProperty.Register(
            "CtrlMode", typeof(ECtrlMode), ThisType,
            new FrameworkPropertyMetadata(
                ECtrlMode.Printing,
                FrameworkPropertyMetadataOptions.AffectsRender,
                OnCtrlModeChanged)
        );

    public ECtrlState CtrlState { get => (ECtrlState)GetValue(CtrlStateProperty); set => SetValue(CtrlStateProperty, value); }
    public ECtrlMode CtrlMode { get => (ECtrlMode)GetValue(CtrlModeProperty); set => SetValue(CtrlModeProperty, value); }

    static private void OnCtrlModeChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        // Every instance of this class implements IDxCtrl, so the template choice is recomputed on
        // each mode change.
        if (dpObj is IDxCtrl ctrl) ctrl.ProcessTemplateChoice();
    }

    public static readonly DependencyProperty TextColorProperty
        = DependencyProperty.Register(
            "TextColor", typeof(Brush), ThisType,
            new FrameworkPropertyMetadata(
                Brushes.Transparent,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );

    /// <summary>
    /// Besides AffectsRender, the change callback also invalidates the visual explicitly.
    /// </summary>
    public static readonly DependencyProperty CaptionProperty
        = DependencyProperty.Register(
            "Caption", typeof(string), ThisType,
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnCaptionChanged))
        );

    public Brush TextColor { get => (Brush)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    public string Caption { get => (string)GetValue(CaptionProperty); set => SetValue(CaptionProperty, value); }

    static void OnCaptionChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs) =>
        ((FrameworkElement)dpObj).InvalidateVisual();

    public static readonly DependencyProperty DisplayFormatProperty
        = DependencyProperty.Register(
            "DisplayFormat", typeof(ETxtFmtResult), ThisType,
            new FrameworkPropertyMetadata(
                ETxtFmtResult.Default,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public ETxtFmtResult DisplayFormat { get => (ETxtFmtResult)GetValue(DisplayFormatProperty); set => SetValue(DisplayFormatProperty, value); }

    /// <summary>
    /// Plain PropertyMetadata with no render flag and no callback, so changing it does not repaint
    /// by itself.
    /// </summary>
    public static readonly DependencyProperty IsInverseProperty
        = DependencyProperty.Register(
            "IsInverse", typeof(bool), ThisType, new PropertyMetadata(false)
        );
    public bool IsInverse { get => (bool)GetValue(IsInverseProperty); set => SetValue(IsInverseProperty, value); }

    public static readonly DependencyProperty SignMenuProperty
        = DependencyProperty.Register(
            "SignMenu", typeof(ESignMenu), ThisType,
            new FrameworkPropertyMetadata(
                ESignMenu.None,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public ESignMenu SignMenu { get => (ESignMenu)GetValue(SignMenuProperty); set => SetValue(SignMenuProperty, value); }

    public static readonly DependencyProperty SignCheckProperty
        = DependencyProperty.Register(
            "SignCheck", typeof(ESignCheck), ThisType,
            new FrameworkPropertyMetadata(
                ESignCheck.None,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public ESignCheck SignCheck { get => (ESignCheck)GetValue(SignCheckProperty); set => SetValue(SignCheckProperty, value); }

    public static readonly DependencyProperty ContentPaddingProperty
        = DependencyProperty.Register(
            "ContentPadding", typeof(Thickness), ThisType,
            new UIPropertyMetadata(new Thickness(0))
        );
    public Thickness ContentPadding { get => (Thickness)GetValue(ContentPaddingProperty); set => SetValue(ContentPaddingProperty, value); }

    public static readonly DependencyProperty MenuAlignmentProperty =
        DependencyProperty.Register(
            "MenuAlignment", typeof(HorizontalAlignment), ThisType,
            new UIPropertyMetadata(HorizontalAlignment.Left)
        );
    public HorizontalAlignment MenuAlignment { get => (HorizontalAlignment)GetValue(MenuAlignmentProperty); set => SetValue(MenuAlignmentProperty, value); }

    public static readonly DependencyProperty DropAlignmentProperty =
        DependencyProperty.Register(
            "DropAlignment", typeof(HorizontalAlignment), ThisType,
            new UIPropertyMetadata(HorizontalAlignment.Right)
        );
    public HorizontalAlignment DropAlignment { get => (HorizontalAlignment)GetValue(DropAlignmentProperty); set => SetValue(DropAlignmentProperty, value); }

    public static readonly DependencyProperty CheckAlignmentProperty =
        DependencyProperty.Register(
            "CheckAlignment", typeof(HorizontalAlignment), ThisType,
            new UIPropertyMetadata(HorizontalAlignment.Right)
        );
    public HorizontalAlignment CheckAlignment { get => (HorizontalAlignment)GetValue(CheckAlignmentProperty); set => SetValue(CheckAlignmentProperty, value); }

    /// <summary>
    /// The four IsTemplate* flags have no callbacks and do not affect rendering; they are plain
    /// stores for whatever sets them.
    /// </summary>
    public static readonly DependencyProperty IsTemplateVoidProperty =
        DependencyProperty.Register(
            "IsTemplateVoid", typeof(bool), ThisType,
            new UIPropertyMetadata(false)
        );
    public bool IsTemplateVoid { get => (bool)GetValue(IsTemplateVoidProperty); set => SetValue(IsTemplateVoidProperty, value); }

    public static readonly DependencyProperty IsTemplateDisplayProperty =
        DependencyProperty.Register(
            "IsTemplateDisplay", typeof(bool), ThisType,
            new UIPropertyMetadata(false)
        );
    public bool IsTemplateDisplay { get => (bool)GetValue(IsTemplateDisplayProperty); set => SetValue(IsTemplateDisplayProperty, value); }

    public static readonly DependencyProperty IsTemplateInputProperty =
        DependencyProperty.Register(
            "IsTemplateInput", typeof(bool), ThisType,
            new UIPropertyMetadata(false)
        );
    public bool IsTemplateInput { get => (bool)GetValue(IsTemplateInputProperty); set => SetValue(IsTemplateInputProperty, value); }

    public static readonly DependencyProperty IsTemplatePrintProperty =
        DependencyProperty.Register(
            "IsTemplatePrint", typeof(bool), ThisType,
            new UIPropertyMetadata(false)
        );
    public bool IsTemplatePrint { get => (bool)GetValue(IsTemplatePrintProperty); set => SetValue(IsTemplatePrintProperty, value); }

    /// <summary>
    /// The hover flags are AffectsRender, so toggling one of them repaints the control.
    /// </summary>
    public static readonly DependencyProperty IsMenuHooverProperty =
        DependencyProperty.Register(
            "IsMenuHoover", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool IsMenuHoover { get => (bool)GetValue(IsMenuHooverProperty); set => SetValue(IsMenuHooverProperty, value); }

    public static readonly DependencyProperty IsDropHooverProperty =
        DependencyProperty.Register(
            "IsDropHoover", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool IsDropHoover { get => (bool)GetValue(IsDropHooverProperty); set => SetValue(IsDropHooverProperty, value); }

    public static readonly DependencyProperty IsCheckHooverProperty =
        DependencyProperty.Register(
            "IsCheckHoover", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool IsCheckHoover { get => (bool)GetValue(IsCheckHooverProperty); set => SetValue(IsCheckHooverProperty, value); }

    public static readonly DependencyProperty IsBackHooverProperty =
        DependencyProperty.Register(
            "IsBackHoover", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false, FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool IsBackHoover { get => (bool)GetValue(IsBackHooverProperty); set => SetValue(IsBackHooverProperty, value); }

    /// <summary>
    /// ApplyKey sets this on Enter when HasMenu is true. The callback passes the new value to
    /// ProcessIsMenuOpen.
    /// </summary>
    public static readonly DependencyProperty IsMenuOpenProperty
        = DependencyProperty.Register(
            "IsMenuOpen", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnIsMenuOpenChanged))
        );
    public bool IsMenuOpen { get => (bool)GetValue(IsMenuOpenProperty); set => SetValue(IsMenuOpenProperty, value); }
    static private void OnIsMenuOpenChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
        // Only the new value is passed on; the old value is not used.
        if (dpObj is IDxCtrl ctrl) ctrl.ProcessIsMenuOpen((bool)eArgs.NewValue);
    }

    /// <summary>
    /// Set by ApplyKey on Enter or F4 when HasDrop is true and the control is not read-only. The
    /// callback passes the new value to ProcessIsDropOpen.
    /// </summary>
    public static readonly DependencyProperty IsDropOpenProperty
        = DependencyProperty.Register(
            "IsDropOpen", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender,
                new PropertyChangedCallback(OnIsDropOpenChanged))
        );
    public bool IsDropOpen { get => (bool)GetValue(IsDropOpenProperty); set => SetValue(IsDropOpenProperty, value); }
    static private void OnIsDropOpenChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
    {
        if (dpObj is IDxCtrl ctrl) ctrl.ProcessIsDropOpen((bool)eArg.NewValue);
    }

    /// <summary>
    /// A nullable bool defaulting to false, where null is the indeterminate state.
    /// BindsTwoWayByDefault makes bindings write back without an explicit Mode. Each change goes
    /// through the virtual OnIsCheckedChanged.
    /// </summary>
    public static readonly DependencyProperty IsCheckedProperty
        = DependencyProperty.Register(
            "IsChecked", typeof(bool?), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender
                    | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                new PropertyChangedCallback(OnIsCheckedChanged))
        );
    public bool? IsChecked { get => (bool?)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

    /// <summary>
    /// Consulted only by ToggleIsChecked, and only when CtrlType is Check.
    /// </summary>
    public static readonly DependencyProperty IsThreeStateProperty
        = DependencyProperty.Register(
            "IsThreeState", typeof(bool), ThisType, new PropertyMetadata(false)
        );
    public bool IsThreeState { get => (bool)GetValue(IsThreeStateProperty); set => SetValue(IsThreeStateProperty, value); }

    /// <summary>
    /// ToggleIsChecked does nothing while this is true, and Enter or F4 will not open the drop.
    /// OnPropertyChanged reruns ProcessState when it changes.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty
        = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender
            )
        );
    public bool IsReadOnly { get => (bool)GetValue(IsReadOnlyProperty); set => SetValue(IsReadOnlyProperty, value); }

    private static void OnIsCheckedChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
    {
        // The type test reaches the instance override so derived classes can react to check
        // changes.
        if (dpObj is DxCtrlEditBase<TControl> ctrl)
        {
            ctrl.OnIsCheckedChanged((bool?)eArg.OldValue, (bool?)eArg.NewValue);
        }
    }

    /// <summary>
    /// By default this keeps SignCheck in step with IsChecked. An override that skips the base call
    /// leaves SignCheck unchanged.
    /// </summary>
    protected virtual void OnIsCheckedChanged(bool? oldValue, bool? newValue) => SetSign();

    public static readonly DependencyProperty NoBorderProperty
        = DependencyProperty.Register(
            "NoBorder", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool NoBorder { get => (bool)GetValue(NoBorderProperty); set => SetValue(NoBorderProperty, value); }

    public static readonly DependencyProperty NoBackgroundProperty
        = DependencyProperty.Register(
            "NoBackground", typeof(bool), ThisType,
            new FrameworkPropertyMetadata(
                false,
                FrameworkPropertyMetadataOptions.AffectsRender)
        );
    public bool NoBackground { get => (bool)GetValue(NoBackgroundProperty); set => SetValue(NoBackgroundProperty, value); }

    /// <summary>
    /// The change callback is DxGrid's static handler, not one in this class.
    /// </summary>
    public static readonly DependencyProperty RCProperty
        = DependencyProperty.Register(
            "RC", typeof(RowCol), ThisType,
            new FrameworkPropertyMetadata(
                null,
                FrameworkPropertyMetadataOptions.None,
                new PropertyChangedCallback(DxGrid.OnRCPropertyChanged))
        );
    public RowCol RC { get => (RowCol)GetValue(RCProperty); set => SetValue(RCProperty, value); }

    #endregion

    /// <summary>
    /// Overrides the default Height to 22 for this closed type. Each TControl runs its own static
    /// constructor.
    /// </summary>
    static DxCtrlEditBase()
    {
        FrameworkElement.HeightProperty.OverrideMetadata(
            ThisType,
            new FrameworkPropertyMetadata(22D)
        );
    }

    /// <summary>
    /// Clearing FocusVisualStyle removes WPF's default dashed focus rectangle from this control.
    /// </summary>
    public DxCtrlEditBase()
    {
        AllowDrop = false;
        SetValue(FocusVisualStyleProperty, null);
    }

    /// <summary>
    /// The layout fields below are plain properties with no change notification. They are filled in
    /// by the processing calls and read when hit-testing and drawing.
    /// </summary>
    public DxWindow? HostWindow { get; set; }
    public Control HostControl => this;

    public bool IsLayoutReady { get; set; }
    public bool IsBoundsReady { get; set; }

    public Thickness InnerMargin { get; set; }
    public Thickness InnerPadding { get; set; }

    public double[] InnerAreas { get; set; }

    /// <summary>
    /// Hit areas in control coordinates. ApplyClick tests the mouse position against
    /// RectCheckHoover.
    /// </summary>
    public Rect RectMenuHoover { get; set; }
    public Rect RectDropHoover { get; set; }
    public Rect RectCheckHoover { get; set; }

    public Rect RectCtrlBorder { get; set; }
    public Rect RectCtrlContent { get; set; }

    public Size SizeCtrlBounds { get; set; }

    public IDxPopup? PopupCtrl { get; set; }

    /// <summary>
    /// True when any one of the menu, drop or check areas is enabled by a derived class.
    /// </summary>
    public bool HasSubAreas => HasMenu || HasDrop || HasCheck;
    public bool IsPopupOpen => IsMenuOpen || IsDropOpen;

    public bool IsInputInvalid { get; set; }

    /// <summary>
    /// A derived class returns the property whose binding ApplyDataSource pushes or reverts. With
    /// null, ApplyDataSource does nothing.
    /// </summary>
    public virtual DependencyProperty? DPBoundDataProperty => null;
    public virtual bool IsErrorState => false;
    public virtual bool IsPrinting => false;
    public virtual bool NoPrinting => false;
    public virtual bool HideNullCtx => false;
    public virtual bool IsContextValid => true;
    /// <summary>
    /// The base values are 0.6 while displayed and 1.2 while focused; derived classes may override
    /// either.
    /// </summary>
    public virtual double EdgeDisplay => .6;
    public virtual double EdgeFocused => 1.2;

    public virtual bool HasCaptionText => false;
    public virtual string? CaptionText => null;
    public virtual TextAlignment CaptionAlignment => TextAlignment.Left;
    public virtual int CaptionEnumVal => 0;

    public virtual bool HasWatermarkText => false;
    public virtual string? WaterMarkText => null;
    public virtual bool IsInputRequired => false;
    public virtual bool IsMultiLineText => false;

    /// <summary>
    /// By default the border and background follow the NoBorder and NoBackground switches, but an
    /// override can ignore them.
    /// </summary>
    public virtual bool HasBorder => !NoBorder;
    public virtual bool HasBackground => !NoBackground;

    public virtual bool HasMenu => false;
    public virtual bool HasDrop => false;
    public virtual bool HasCheck => false;

    public virtual bool IsBtnDefault => false;
    public virtual bool IsBtnCancel => false;

    public virtual ECtrlType CtrlType => ECtrlType.None;
    public virtual bool IsTxFrmCtrl => false;
    public virtual bool IsTxDlgCtrl => false;

    public virtual bool IsTxForward => false;
    public virtual bool IsTxTaskItem => false;
    public virtual bool IsTxBoxedFont => false;
    public virtual bool IsTxChecking => false;

    /// <summary>
    /// Resetting IsBoundsReady stops OnRender from drawing until the bounds are marked ready again.
    /// </summary>
    public virtual void ClearTemplate()
    {
        PART_InputCtrl = null!;
        IsBoundsReady = false;
    }

    public virtual void CheckTemplate()
    {
        // Acts only when there is exactly one visual child. The as cast yields null for a child of
        // another type, and the null-forgiving operator hides that from the compiler, so callers
        // must still check for null as ApplyFocus does.
        if (VisualChildrenCount == 1) PART_InputCtrl = (GetVisualChild(0) as TControl)!;
    }

    /// <summary>
    /// Adds half a unit on the left and right only; for example, an inner margin of 2 gives left
    /// 2.5, top 2, right 2.5, bottom 2.
    /// </summary>
    public virtual Thickness GetInnerMargin() =>
        new(DxTint.InnerMargin + .5, DxTint.InnerMargin, DxTint.InnerMargin + .5, DxTint.InnerMargin);

    public virtual Thickness GetInnerPadding() => new(DxTint.InnerMargin);

    public virtual void ApplyMargin()
    {
    }

    /// <summary>
    /// Returns true, meaning handled, only when HasCheck is true and the mouse lies inside
    /// RectCheckHoover. In that case the check state is toggled first.
    /// </summary>
    public virtual bool ApplyClick(MouseButtonEventArgs eArgs)
    {
        if (HasCheck)
        {
            // Reads the live mouse position relative to this control rather than taking it from
            // the event arguments.
            Point xPos = Mouse.GetPosition(this);

            if (RectCheckHoover.Contains(xPos))
            {
                ToggleIsChecked();
                return true;
            }
        }

        return false;
    }

    public virtual bool ApplyDblClick(MouseButtonEventArgs eArgs) => false;

    public virtual bool ApplyCursor(KeyEventArgs eArgs) => false;

    /// <summary>
    /// The order of checks matters. For Check and Radio types, Space toggles, while plus and minus
    /// (main or keypad) force true or false; each of these returns handled before the Escape and
    /// Enter logic runs.
    /// </summary>
    public virtual bool ApplyKey(KeyEventArgs eArgs)
    {
        if (CtrlType.IsAnyOf(ECtrlType.Check, ECtrlType.Radio))
        {
            if (eArgs.Key == Key.Space)
            {
                ToggleIsChecked();
                return true;
            }
            else if (eArgs.Key.IsAnyOf(Key.OemPlus, Key.Add))
            {
                IsChecked = true;
                return true;
            }
            else if (eArgs.Key.IsAnyOf(Key.OemMinus, Key.Subtract))
            {
                IsChecked = false;
                return true;
            }
        }

        // Escape reverts the bound value from the source but returns false, so the key keeps
        // routing to other handlers.
        if (eArgs.Key == Key.Escape)
        {
            ApplyDataSource(true, false);
            return false;
        }
        else if (eArgs.Key.IsAnyOf(Key.Enter, Key.Return))
        {
            // Enter first pushes the pending value. A menu wins over a drop: with both HasMenu and
            // HasDrop, only the menu opens.
            ApplyDataSource(false, false);

            if (HasMenu)
            {
                IsMenuOpen = true;
                return true;
            }

            if (HasDrop)
            {
                // While read-only the drop stays shut, but Enter is still reported as handled.
                if (!IsReadOnly) IsDropOpen = true;
                return true;
            }
        }
        else if (eArgs.Key == Key.F4 && HasDrop)
        {
            if (!IsReadOnly) IsDropOpen = true;
            return true;
        }

        // For example, a Tab on an enabled control returns false, but the same Tab on a control in
        // any other state returns true and is swallowed.
        return CtrlState != ECtrlState.Enabled;
    }

    public virtual bool ApplyMouseWheel(int delta) => false;

    /// <summary>
    /// Focus goes to this control first and then, if present, to the inner control, so the inner
    /// control ends up holding the keyboard focus.
    /// </summary>
    public virtual void ApplyFocus()
    {
        Keyboard.Focus(this);

        if (PART_InputCtrl is not null)
            Keyboard.Focus(PART_InputCtrl);
    }

    public virtual void ApplySelection(string? inputText)
    {
    }

    public virtual void ApplyDataTarget(bool selectAll)
    {
    }

    /// <summary>
    /// Acts only on a TwoWay binding of DPBoundDataProperty. On cancel, UpdateTarget reloads the
    /// displayed value from the source.
    /// </summary>
    public virtual void ApplyDataSource(bool isCancel, bool isFinal)
    {
        if (DPBoundDataProperty is not null)
        {
            BindingExpression? currExpress = GetBindingExpression(DPBoundDataProperty);

            if (currExpress is not null && currExpress.ParentBinding.Mode == BindingMode.TwoWay)
            {
                if (isCancel)
                {
                    currExpress.UpdateTarget();
                }
                else if (isFinal || currExpress.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.PropertyChanged)
                {
                    currExpress?.UpdateSource();
                }
            }
        }
    }

    public virtual void OpenPopupMenu()
    {
    }
    public virtual void ShutPopupMenu()
    {
    }

    public virtual Task OpenPopupDrop() => Task.CompletedTask;
    public virtual void ShutPopupDrop()
    {
    }

    /// <summary>
    /// Does nothing when read-only. A three-state Check cycles null to false, false to true, and
    /// true to null.
    /// </summary>
    public virtual void ToggleIsChecked()
    {
        if (!IsReadOnly)
        {
            if (IsThreeState && CtrlType == ECtrlType.Check)
            {
                if (IsChecked == null)
                    IsChecked = false;
                else if (!IsChecked.Value)
                    IsChecked = true;
                else IsChecked = null;
            }
            else
            {
                // In two-state mode, true becomes false only for Check and Toggle, so a checked
                // Radio stays checked. Any false or null value becomes true.
                if (IsChecked == true)
                {
                    if (CtrlType.IsAnyOf(ECtrlType.Check, ECtrlType.Toggle))
                        IsChecked = false;
                }
                else IsChecked = true;
            }

            // Asks WPF to re-evaluate command CanExecute states, since the new check value may
            // change them.
            CommandManager.InvalidateRequerySuggested();
        }
    }

    /// <summary>
    /// null maps to Intermediate, true to Checked, and false to None.
    /// </summary>
    void SetSign()
    {
        if (IsChecked == null) SignCheck = ESignCheck.Intermediate;
        else if (IsChecked.Value) SignCheck = ESignCheck.Checked;
        else SignCheck = ESignCheck.None;
    }

    #region OVERRIDE

    protected override void OnInitialized(EventArgs e)
    {
        base.OnInitialized(e);
        // ProcessInit runs after the base has raised Initialized.
        this.ProcessInit();
    }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();
        // ProcessTemplate runs after the base has applied the template, so the template's visual
        // children exist when it runs.
        this.ProcessTemplate();
    }

    /// <summary>
    /// Reports a hit for any point tested against this visual, so even unpainted or transparent
    /// areas of the control receive the mouse.
    /// </summary>
    protected override HitTestResult HitTestCore(PointHitTestParameters hitTestParameters) => new PointHitTestResult(this, hitTestParameters.HitPoint);

    protected override void OnMouseEnter(MouseEventArgs eArgs)
    {
        base.OnMouseLeave(eArgs);
        this.ProcessMouseEnter(eArgs);
    }

    protected override void OnMouseLeave(MouseEventArgs eArgs)
    {
        base.OnMouseLeave(eArgs);
        this.ProcessMouseLeave(eArgs);
    }

    protected override void OnMouseMove(MouseEventArgs eArgs)
    {
        base.OnMouseMove(eArgs);
        this.ProcessMouseMove(eArgs);
    }

    protected override void OnPreviewMouseWheel(MouseWheelEventArgs eArgs)
    {
        // Unlike the other preview handlers, the wheel processing runs before the base call and
        // does not set Handled here.
        this.ProcessMouseWheel(eArgs);
        base.OnPreviewMouseWheel(eArgs);
    }

    protected override void OnPreviewMouseDown(MouseButtonEventArgs eArgs)
    {
        // Handled is set from ProcessMouseDn before the base call, so the base and later handlers
        // see the result.
        eArgs.Handled = this.ProcessMouseDn(eArgs);
        base.OnPreviewMouseDown(eArgs);
    }

    protected override void OnPreviewMouseUp(MouseButtonEventArgs eArgs)
    {
        eArgs.Handled = this.ProcessMouseUp(eArgs);
        base.OnPreviewMouseUp(eArgs);
    }

    protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs eArgs)
    {
        eArgs.Handled = this.ProcessDblClick(eArgs);
        // The base handler runs only when ProcessDblClick did not handle the double click.
        if (!eArgs.Handled) base.OnPreviewMouseDoubleClick(eArgs);
    }

    protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
    {
        eArgs.Handled = this.ProcessKeyDown(eArgs);
        base.OnPreviewKeyDown(eArgs);
    }

    protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
    {
        base.OnPreviewTextInput(eArgs);
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs eArgs)
    {
        base.OnPropertyChanged(eArgs);

        string name = eArgs.Property.Name;

        // Properties are matched by name, so changes to IsReadOnly or IsEnabled rerun
        // ProcessState; other properties are ignored here.
        if (name == "IsReadOnly" || name == "IsEnabled") this.ProcessState();
    }

    protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs eArgs)
    {
        base.OnIsKeyboardFocusWithinChanged(eArgs);
        // Fires when focus enters or leaves this control or any of its descendants, such as
        // PART_InputCtrl.
        this.ProcessFocusChanged();
    }

    protected override Size ArrangeOverride(Size arrangeBounds)
    {
        // The base result is discarded and the full arrangeBounds is returned. Every arrange also
        // invalidates the visual, so OnRender repaints with the new bounds.
        base.ArrangeOverride(arrangeBounds);
        this.ProcessArrange(arrangeBounds);
        InvalidateVisual();

        return arrangeBounds;
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        // Skips all drawing, including the base, until layout is valid and IsBoundsReady has been
        // set.
        if (IsMeasureValid && IsArrangeValid && IsBoundsReady)
        {
            base.OnRender(drawingContext);
            this.ProcessRender(drawingContext);
        }
    }
    #endregion
}

/*
 * An abstract WPF ListBox that implements IDxCtrl, declaring the dependency properties the IDxCtrl
 * helpers work with: state, mode, caption, check sign, alignments, hover flags, popup flags and
 * the checked value. Almost every lifecycle, input, layout and render event is forwarded to a
 * static DxCtrlExtension method together with this control, and those helpers read and write the
 * plain CLR properties below (readiness flags, inner margins, hover and border rectangles).
 * Subclasses change behavior by overriding the virtual IDxCtrl members, whose defaults here return
 * false or null or do nothing. Rendering happens only after measure, arrange and IsBoundsReady are
 * all valid, so ClearTemplate suppresses drawing until IsBoundsReady is set again. IsChecked
 * changes flow through OnIsCheckedChanged into SetSign, which keeps SignCheck in step.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using IxmeFen.Defines;
using IxmeFen.XamlControls;


namespace IxmeFen.WpfControls
{
    public abstract class DxCtrlListBase : ListBox, IDxCtrl
    {
        // ==========  DependencyProperty

        private static readonly Type ThisType = typeof(DxCtrlListBase);

        /// <summary>
        /// Defaults to None; AffectsRender makes every change invalidate rendering without a
        /// callback.
        /// </summary>
        public static readonly DependencyProperty CtrlStateProperty =
            DependencyProperty.Register("CtrlState", typeof(ECtrlState), ThisType,
                new FrameworkPropertyMetadata(ECtrlState.None,
                    FrameworkPropertyMetadataOptions.AffectsRender));


        public ECtrlState CtrlState
        {
            get { return (ECtrlState)GetValue(CtrlStateProperty); }
            set { SetValue(CtrlStateProperty, value); }
        }


        /// <summary>
        /// Defaults to Printing; besides invalidating rendering, each change hands the control to
        /// ProcessTemplateChoice through OnCtrlModeChanged.
        /// </summary>
        public static readonly DependencyProperty CtrlModeProperty =
            DependencyProperty.Register("CtrlMode", typeof(ECtrlMode), ThisType,
                new FrameworkPropertyMetadata(ECtrlMode.Printing,
                    FrameworkPropertyMetadataOptions.AffectsRender, 
                    OnCtrlModeChanged));

        public ECtrlMode CtrlMode
        {
            get { return (ECtrlMode)GetValue(CtrlModeProperty); }
            set { SetValue(CtrlModeProperty, value); }
        }

        static void OnCtrlModeChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            // The pattern match ignores any object that is not an IDxCtrl; instances of this class
            // always pass.
            if (dpObj is IDxCtrl ctrl) { DxCtrlExtension.ProcessTemplateChoice(ctrl); }
        }


        /// <summary>
        /// Defaults to a Transparent brush rather than null, so readers of TextColor get a usable
        /// Brush before anything is assigned.
        /// </summary>
        public static readonly DependencyProperty TextColorProperty =
            DependencyProperty.Register("TextColor", typeof(Brush), ThisType,
                new FrameworkPropertyMetadata(Brushes.Transparent,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public Brush TextColor
        {
            get { return (Brush)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }


        /// <summary>
        /// Defaults to null; a change both marks rendering dirty through AffectsRender and calls
        /// InvalidateVisual explicitly in OnCaptionChanged.
        /// </summary>
        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register("Caption", typeof(string), ThisType,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnCaptionChanged));


        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }


        static void OnCaptionChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            // Works on any FrameworkElement, not only IDxCtrl controls.
            if (dpObj is FrameworkElement ctrl) { ctrl.InvalidateVisual(); }
        }


        public static readonly DependencyProperty DisplayFormatProperty =
            DependencyProperty.Register("DisplayFormat", typeof(ETxtFmtResult), ThisType,
                new FrameworkPropertyMetadata(ETxtFmtResult.Default, FrameworkPropertyMetadataOptions.AffectsRender));

        public ETxtFmtResult DisplayFormat
        {
            get { return (ETxtFmtResult)GetValue(DisplayFormatProperty); }
            set { SetValue(DisplayFormatProperty, value); }
        }


        /// <summary>
        /// Plain PropertyMetadata with no AffectsRender flag and no callback, so changing IsInverse
        /// does not by itself trigger a redraw.
        /// </summary>
        public static readonly DependencyProperty IsInverseProperty =
            DependencyProperty.Register("IsInverse", typeof(bool), ThisType, new PropertyMetadata(false));

        public bool IsInverse
        {
            get { return (bool)GetValue(IsInverseProperty); }
            set { SetValue(IsInverseProperty, value); }
        }


        public static readonly DependencyProperty SignMenuProperty =
            DependencyProperty.Register("SignMenu", typeof(ESignMenu), ThisType,
                new FrameworkPropertyMetadata(ESignMenu.None, FrameworkPropertyMetadataOptions.AffectsRender));

        public ESignMenu SignMenu
        {
            get { return (ESignMenu)GetValue(SignMenuProperty); }
            set { SetValue(SignMenuProperty, value); }
        }


        /// <summary>
        /// Normally written by SetSign from IsChecked, so values set directly are overwritten at
        /// the next IsChecked change.
        /// </summary>
        public static readonly DependencyProperty SignCheckProperty =
            DependencyProperty.Register("SignCheck", typeof(ESignCheck), ThisType,
                new FrameworkPropertyMetadata(ESignCheck.None, FrameworkPropertyMetadataOptions.AffectsRender));

        public ESignCheck SignCheck
        {
            get { return (ESignCheck)GetValue(SignCheckProperty); }
            set { SetValue(SignCheckProperty, value); }
        }


        /// <summary>
        /// UIPropertyMetadata with a zero Thickness default and no render flag; changes do not
        /// invalidate layout or rendering here.
        /// </summary>
        public static readonly DependencyProperty ContentPaddingProperty =
            DependencyProperty.Register("ContentPadding", typeof(Thickness), ThisType, new UIPropertyMetadata(new Thickness(0)));

        public Thickness ContentPadding
        {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }


        /// <summary>
        /// Menu area defaults to Left while the drop and check areas below default to Right.
        /// </summary>
        public static readonly DependencyProperty MenuAlignmentProperty =
            DependencyProperty.Register("MenuAlignment", typeof(HorizontalAlignment), ThisType,
                new UIPropertyMetadata(HorizontalAlignment.Left));

        public HorizontalAlignment MenuAlignment
        {
            get { return (HorizontalAlignment)GetValue(MenuAlignmentProperty); }
            set { SetValue(MenuAlignmentProperty, value); }
        }


        public static readonly DependencyProperty DropAlignmentProperty =
            DependencyProperty.Register("DropAlignment", typeof(HorizontalAlignment), ThisType,
                new UIPropertyMetadata(HorizontalAlignment.Right));

        public HorizontalAlignment DropAlignment
        {
            get { return (HorizontalAlignment)GetValue(DropAlignmentProperty); }
            set { SetValue(DropAlignmentProperty, value); }
        }


        public static readonly DependencyProperty CheckAlignmentProperty =
            DependencyProperty.Register("CheckAlignment", typeof(HorizontalAlignment), ThisType,
                new UIPropertyMetadata(HorizontalAlignment.Right));

        public HorizontalAlignment CheckAlignment
        {
            get { return (HorizontalAlignment)GetValue(CheckAlignmentProperty); }
            set { SetValue(CheckAlignmentProperty, value); }
        }


        /// <summary>
        /// The four IsTemplate flags all default to false and have no callbacks; changing one does
        /// not reapply the template.
        /// </summary>
        public static readonly DependencyProperty IsTemplateVoidProperty =
            DependencyProperty.Register("IsTemplateVoid", typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public bool IsTemplateVoid
        {
            get { return (bool)GetValue(IsTemplateVoidProperty); }
            set { SetValue(IsTemplateVoidProperty, value); }
        }


        public static readonly DependencyProperty IsTemplateDisplayProperty =
            DependencyProperty.Register("IsTemplateDisplay", typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public bool IsTemplateDisplay
        {
            get { return (bool)GetValue(IsTemplateDisplayProperty); }
            set { SetValue(IsTemplateDisplayProperty, value); }
        }


        public static readonly DependencyProperty IsTemplateInputProperty =
            DependencyProperty.Register("IsTemplateInput", typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public bool IsTemplateInput
        {
            get { return (bool)GetValue(IsTemplateInputProperty); }
            set { SetValue(IsTemplateInputProperty, value); }
        }


        public static readonly DependencyProperty IsTemplatePrintProperty =
            DependencyProperty.Register("IsTemplatePrint", typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public bool IsTemplatePrint
        {
            get { return (bool)GetValue(IsTemplatePrintProperty); }
            set { SetValue(IsTemplatePrintProperty, value); }
        }


        /// <summary>
        /// The four hover flags below all use AffectsRender, so toggling one repaints the control.
        /// </summary>
        public static readonly DependencyProperty IsMenuHooverProperty =
            DependencyProperty.Register("IsMenuHoover", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));


        public bool IsMenuHoover
        {
            get { return (bool)GetValue(IsMenuHooverProperty); }
            set { SetValue(IsMenuHooverProperty, value); }
        }


        public static readonly DependencyProperty IsDropHooverProperty =
            DependencyProperty.Register("IsDropHoover", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsDropHoover
        {
            get { return (bool)GetValue(IsDropHooverProperty); }
            set { SetValue(IsDropHooverProperty, value); }
        }


        public static readonly DependencyProperty IsCheckHooverProperty =
            DependencyProperty.Register("IsCheckHoover", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsCheckHoover
        {
            get { return (bool)GetValue(IsCheckHooverProperty); }
            set { SetValue(IsCheckHooverProperty, value); }
        }



        public static readonly DependencyProperty IsBackHooverProperty =
            DependencyProperty.Register("IsBackHoover", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsBackHoover
        {
            get { return (bool)GetValue(IsBackHooverProperty); }
            set { SetValue(IsBackHooverProperty, value); }
        }



        /// <summary>
        /// Besides repainting, each change is passed to ProcessIsMenuOpen with the new value.
        /// </summary>
        public static readonly DependencyProperty IsMenuOpenProperty =
            DependencyProperty.Register("IsMenuOpen", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, 
                    FrameworkPropertyMetadataOptions.AffectsRender, OnIsMenuOpenChanged));

        public bool IsMenuOpen
        {
            get { return (bool)GetValue(IsMenuOpenProperty); }
            set { SetValue(IsMenuOpenProperty, value); }
        }

        static void OnIsMenuOpenChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
        {
            if (dpObj != null) {
                // The as-cast means an object that is not an IDxCtrl would reach the helper as
                // null; NewValue is unboxed as bool because the property type is bool.
                DxCtrlExtension.ProcessIsMenuOpen(dpObj as IDxCtrl, (bool)eArg.NewValue);
            }
        }


        public static readonly DependencyProperty IsDropOpenProperty =
            DependencyProperty.Register("IsDropOpen", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, 
                    FrameworkPropertyMetadataOptions.AffectsRender, OnIsDropOpenChanged));

        public bool IsDropOpen
        {
            get { return (bool)GetValue(IsDropOpenProperty); }
            set { SetValue(IsDropOpenProperty, value); }
        }

        static void OnIsDropOpenChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
        {
            if (dpObj != null) {
                // Same pattern as the menu callback, routed to ProcessIsDropOpen.
                DxCtrlExtension.ProcessIsDropOpen(dpObj as IDxCtrl, (bool)eArg.NewValue);
            }
        }


        /// <summary>
        /// Nullable so a three-state check can hold null, yet the default is false;
        /// BindsTwoWayByDefault means an ordinary binding writes toggles back to its source.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), ThisType,
                new FrameworkPropertyMetadata(false, 
                    FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        public bool? IsChecked
        {
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        static void OnIsCheckedChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArg)
        {
            // Forwards to the instance virtual below so subclasses can react to old and new
            // values.
            if (dpObj is DxCtrlListBase ctrl) { 
                ctrl.OnIsCheckedChanged((bool?)eArg.OldValue, (bool?)eArg.NewValue); 
            }
        }

        protected virtual void OnIsCheckedChanged(bool? oldValue, bool? newValue)
        {
            // A subclass override that does not call the base skips SetSign and leaves SignCheck
            // stale.
            SetSign();
        }


        /// <summary>
        /// Only read by ToggleIsChecked, and only honoured there when CtrlType is Check.
        /// </summary>
        public static readonly DependencyProperty IsThreeStateProperty =
            DependencyProperty.Register("IsThreeState", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsThreeState
        {
            get { return (bool)GetValue(IsThreeStateProperty); }
            set { SetValue(IsThreeStateProperty, value); }
        }


        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }


        public static readonly DependencyProperty NoBorderProperty =
            DependencyProperty.Register("NoBorder", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool NoBorder
        {
            get { return (bool)GetValue(NoBorderProperty); }
            set { SetValue(NoBorderProperty, value); }
        }


        public static readonly DependencyProperty NoBackgroundProperty =
            DependencyProperty.Register("NoBackground", typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public bool NoBackground
        {
            get { return (bool)GetValue(NoBackgroundProperty); }
            set { SetValue(NoBackgroundProperty, value); }
        }


        public static readonly DependencyProperty ItemAlignmentProperty =
            DependencyProperty.Register("ItemAlignment", typeof(TextAlignment), ThisType,
                new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.AffectsRender));

        public TextAlignment ItemAlignment
        {
            get { return (TextAlignment)GetValue(ItemAlignmentProperty); }
            set { SetValue(ItemAlignmentProperty, value); }
        }


        /// <summary>
        /// Default null with no metadata flags; the change callback is DxGrid.OnRCPropertyChanged,
        /// so grid code handles every RC change.
        /// </summary>
        public static readonly DependencyProperty RCProperty =
            DependencyProperty.Register("RC", typeof(RowCol), ThisType,
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                    DxGrid.OnRCPropertyChanged));

        public RowCol RC
        {
            get { return (RowCol)GetValue(RCProperty); }
            set { SetValue(RCProperty, value); }
        }


        static DxCtrlListBase()
        {
            // Gives this type and its subclasses a default Height of 22.0 instead of the WPF
            // default of NaN.
            HeightProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(22.0));
        }


        public DxCtrlListBase()
        {
            AllowDrop = false;
            // A null FocusVisualStyle stops WPF from drawing its default focus rectangle around
            // the control.
            SetValue(FocusVisualStyleProperty, null);
        }


        // ==========  IDxCtrl

        public DxWindow HostWindow { get; set; }

        /// <summary>
        /// Always this control itself, letting helpers that only see IDxCtrl reach the Control API.
        /// </summary>
        public Control HostControl => this;


        /// <summary>
        /// IsLayoutReady and IsBoundsReady are plain auto-properties, so setting them raises no
        /// change notification and invalidates nothing; OnRender reads IsBoundsReady.
        /// </summary>
        public bool IsLayoutReady { get; set; }

        public bool IsBoundsReady { get; set; }


        /// <summary>
        /// Stored values only; GetInnerMargin and GetInnerPadding compute defaults but do not
        /// assign these properties.
        /// </summary>
        public Thickness InnerMargin { get; set; }

        public Thickness InnerPadding { get; set; }

        /// <summary>
        /// Starts as null until code elsewhere assigns it.
        /// </summary>
        public double[] InnerAreas { get; set; }


        /// <summary>
        /// Hover rectangles for the menu, drop and check areas, held as plain values for the
        /// helpers.
        /// </summary>
        public Rect RectMenuHoover { get; set; }

        public Rect RectDropHoover { get; set; }

        public Rect RectCheckHoover { get; set; }


        public Rect RectCtrlBorder { get; set; }

        public Rect RectCtrlContent { get; set; }


        public Size SizeCtrlBounds { get; set; }


        public IDxPopup PopupCtrl { get; set; }


        /// <summary>
        /// A null result makes ApplyDataSource do nothing; subclasses return the property whose
        /// binding carries their data.
        /// </summary>
        public virtual DependencyProperty DPBoundDataProperty => null;

        public virtual bool IsErrorState => false;

        public virtual bool IsPrinting => false;

        public virtual bool NoPrinting => false;

        public virtual bool HideNullCtx => false;

        public virtual bool IsContextValid => true;

        public virtual double EdgeDisplay => 0.6;

        public virtual double EdgeFocused => 1.2;


        public virtual bool HasCaptionText => false;

        public virtual string CaptionText => null;

        /// <summary>
        /// Follows ItemAlignment unless a subclass overrides it.
        /// </summary>
        public virtual TextAlignment CaptionAlignment => ItemAlignment;

        public virtual int CaptionEnumVal => 0;


        public virtual bool HasWatermarkText => false;

        public virtual string WaterMarkText => null;


        public virtual bool IsInputRequired => false;

        public virtual bool IsMultiLineText => false;

        public bool IsInputInvalid { get; set; }



        /// <summary>
        /// HasBorder and HasBackground are the negations of NoBorder and NoBackground unless
        /// overridden.
        /// </summary>
        public virtual bool HasBorder => !NoBorder;

        public virtual bool HasBackground => !NoBackground;


        public virtual bool HasMenu => false;

        public virtual bool HasDrop => false;

        public virtual bool HasCheck => false;


        /// <summary>
        /// Not virtual; subclasses change it only through HasMenu, HasDrop and HasCheck, which all
        /// default to false here, so it defaults to false.
        /// </summary>
        public bool HasSubAreas => HasMenu || HasDrop || HasCheck;


        public virtual bool IsBtnDefault => false;

        public virtual bool IsBtnCancel => false;


        /// <summary>
        /// True while either popup flag is set; computed on each read, so it tracks IsMenuOpen and
        /// IsDropOpen without extra state.
        /// </summary>
        public bool IsPopupOpen => IsMenuOpen || IsDropOpen;


        public virtual ECtrlType CtrlType => ECtrlType.None;


        public virtual bool IsTxFrmCtrl => false;

        public virtual bool IsTxDlgCtrl => false;

        public virtual bool IsTxForward => false;

        public virtual bool IsTxTaskItem => false;

        public virtual bool IsTxBoxedFont => false;

        public virtual bool IsTxChecking => false;



        //  ~~~~~~~~~~~~~~~  IDxCtrl virtual

        public virtual void ClearTemplate()
        {
            // Resetting IsBoundsReady makes OnRender skip drawing until code sets it back to true.
            IsBoundsReady = false;
        }

        public virtual void CheckTemplate()
        {
        }


        public virtual Thickness GetInnerMargin()
        {
            // Left and right get half a unit more than top and bottom; for example, if
            // DxTint.InnerMargin were 2 the result would be (2.5, 2, 2.5, 2).
            return new Thickness(DxTint.InnerMargin + 0.5, DxTint.InnerMargin,
                DxTint.InnerMargin + 0.5, DxTint.InnerMargin);
        }


        public virtual Thickness GetInnerPadding()
        {
            // Uniform padding on all four sides, without the half-unit horizontal extra of
            // GetInnerMargin.
            return new Thickness(DxTint.InnerMargin);
        }


        public virtual void ApplyMargin()
        {
        }


        /// <summary>
        /// The click, double-click, cursor, key and wheel hooks below all return false in this
        /// base; subclasses override them to act on the input.
        /// </summary>
        public virtual bool ApplyClick(MouseButtonEventArgs eArgs)
        {
            return false;
        }

        public virtual bool ApplyDblClick(MouseButtonEventArgs eArgs)
        {
            return false;
        }

        // cursor key
        public virtual bool ApplyCursor(KeyEventArgs eArgs)
        {
            return false;
        }

        public virtual bool ApplyKey(KeyEventArgs eArgs)
        {
            return false;
        }


        public virtual bool ApplyMouseWheel(int delta)
        {
            return false;
        }


        public virtual void ApplyFocus()
        {
            // Moving keyboard focus here raises OnIsKeyboardFocusWithinChanged, which runs
            // ProcessFocusChanged.
            Keyboard.Focus(this);
        }

        public virtual void ApplySelection(string inputText)
        {
        }


        //  Target ==>  {Data-Element}
        public virtual void ApplyDataTarget(bool selectAll)
        {
        }


        //  Target <==  {Data-Element}
        public virtual void ApplyDataSource(bool isCancel, bool isFinal)
        {
            // Only a two-way binding is touched. isCancel calls UpdateTarget, reloading the value
            // from the source and discarding edits. Otherwise UpdateSource runs when isFinal is
            // true or when the trigger is not PropertyChanged. For example, a LostFocus binding is
            // pushed even when isFinal is false, but a PropertyChanged binding is pushed only when
            // isFinal is true. A Default trigger is not equal to PropertyChanged, so it also falls
            // into the push branch.
            if (DPBoundDataProperty != null) {
                BindingExpression bex = GetBindingExpression(DPBoundDataProperty);
                if (bex != null && bex.ParentBinding.Mode == BindingMode.TwoWay) {
                    if (isCancel) {
                        bex?.UpdateTarget();
                    }
                    else if (isFinal || bex.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.PropertyChanged) {
                        bex?.UpdateSource();
                    }
                }
            }
        }


        //  ~~~~~~~~~~~~~~~  IDxCtrl virtual

        public virtual void OpenPopupMenu()
        {
        }

        public virtual void ShutPopupMenu()
        {
        }


        public virtual async Task OpenPopupDrop()
        {
            // Returns an already completed task, so awaiting the base implementation finishes at
            // once.
            await Task.CompletedTask;
        }

        public virtual void ShutPopupDrop()
        {
        }


        //  ~~~~~~~~~~~~~~~  IDxCtrl special

        public virtual void ToggleIsChecked()
        {
            // A read-only control never changes. For a three-state Check control the cycle is null
            // to false to true to null. In every other case true becomes false, and false or null
            // becomes true. Each assignment goes through OnIsCheckedChanged and so updates
            // SignCheck.
            if (!IsReadOnly) {
                if (IsThreeState && CtrlType == ECtrlType.Check) {
                    if (IsChecked == null) {
                        IsChecked = false;
                    }
                    else if (IsChecked == false) {
                        IsChecked = true;
                    }
                    else {
                        IsChecked = null;
                    }
                }
                else if (IsChecked == true) {
                    IsChecked = false;
                }
                else {
                    IsChecked = true;
                }
            }
        }


        /// <summary>
        /// Maps IsChecked to the drawn sign: null gives Intermediate, true gives Checked and false
        /// gives None.
        /// </summary>
        private void SetSign()
        {
            if (IsChecked == null) {
                SignCheck = ESignCheck.Intermediate;
            }
            else {
                if (IsChecked == true) {
                    SignCheck = ESignCheck.Checked;
                }
                else {
                    SignCheck = ESignCheck.None;
                }
            }
        }


        // ==========  Control

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
            // Runs after the base so the control is fully initialized before the helper sees it.
            DxCtrlExtension.ProcessInit(this);
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The base call comes first so the template's visual tree is built before
            // ProcessTemplate looks at it.
            DxCtrlExtension.ProcessTemplate(this);
        }


        protected override void OnMouseEnter(MouseEventArgs eArgs)
        {
            base.OnMouseEnter(eArgs);
            // Mouse enter, leave and move call the base first and then the helper, which handles
            // hover tracking for this control.
            DxCtrlExtension.ProcessMouseEnter(this, eArgs);
        }


        protected override void OnMouseLeave(MouseEventArgs eArgs)
        {
            base.OnMouseLeave(eArgs);
            DxCtrlExtension.ProcessMouseLeave(this, eArgs);
        }


        protected override void OnMouseMove(MouseEventArgs eArgs)
        {
            base.OnMouseMove(eArgs);
            DxCtrlExtension.ProcessMouseMove(this, eArgs);
        }


        protected override void OnPreviewMouseWheel(MouseWheelEventArgs eArgs)
        {
            // Sorry but this must be used because the base handles the horizontal scrool
            DxCtrlExtension.ProcessMouseWheel(this, eArgs);
            // Unlike the mouse-button handlers, nothing is written to eArgs.Handled here.
            base.OnPreviewMouseWheel(eArgs);
        }


        protected override void OnPreviewMouseDown(MouseButtonEventArgs eArgs)
        {
            // The helper's result is assigned, not OR-ed, so a false result clears a Handled value
            // set earlier on the route. The base preview handler runs afterwards in either case.
            eArgs.Handled = DxCtrlExtension.ProcessMouseDn(this, eArgs);
            base.OnPreviewMouseDown(eArgs);
        }


        protected override void OnPreviewMouseUp(MouseButtonEventArgs eArgs)
        {
            eArgs.Handled = DxCtrlExtension.ProcessMouseUp(this, eArgs);
            // Same pattern as mouse down: the helper decides Handled before the base runs.
            base.OnPreviewMouseUp(eArgs);
        }


        protected override void OnPreviewMouseDoubleClick(MouseButtonEventArgs eArgs)
        {
            // Double clicks go to ProcessDblClick, which sets Handled before the base runs.
            eArgs.Handled = DxCtrlExtension.ProcessDblClick(this, eArgs);
            base.OnPreviewMouseDoubleClick(eArgs);
        }


        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            // Keys go to ProcessKeyDown first, so a true result marks the key handled before the
            // ListBox sees it.
            eArgs.Handled = DxCtrlExtension.ProcessKeyDown(this, eArgs);
            base.OnPreviewKeyDown(eArgs);
        }


        protected override void OnPreviewTextInput(TextCompositionEventArgs eArgs)
        {
            // 'InputControl' processes 'TextInput'
            base.OnPreviewTextInput(eArgs);
        }


        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs eArgs)
        {
            base.OnPropertyChanged(eArgs);
            string pName = eArgs.Property.Name;
            // Matches by property name, so both this class's IsReadOnly and the inherited
            // IsEnabled send the control to ProcessState.
            if (pName == "IsReadOnly" || pName == "IsEnabled") {
                DxCtrlExtension.ProcessState(this);
            }
        }


        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs eArgs)
        {
            base.OnIsKeyboardFocusWithinChanged(eArgs);
            // Runs whenever keyboard focus enters or leaves the control or any of its descendants.
            DxCtrlExtension.ProcessFocusChanged(this);
        }


        //  ~~~~~~~~~~~~~~  Process Arrange/Measure/Render

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // The size returned by the base arrange is discarded; the control reports the full
            // arrangeBounds it was given.
            base.ArrangeOverride(arrangeBounds); 
            DxCtrlExtension.ProcessArrange(this, arrangeBounds);
            // If not done the control is sometimes not displayed, even after refresh
            InvalidateVisual();
            return arrangeBounds;
        }


        protected override void OnRender(DrawingContext drawingContext)
        {
            // If layout is incomplete or IsBoundsReady is false, nothing is drawn at all,
            // including the base ListBox rendering.
            if (IsMeasureValid && IsArrangeValid && IsBoundsReady) {
                base.OnRender(drawingContext);
                DxCtrlExtension.ProcessRender(this, drawingContext);
            }
        }
    }
}

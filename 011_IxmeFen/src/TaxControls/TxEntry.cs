/*
 * TxEntry is a text entry control whose Text dependency property is the bound data property. Text
 * is kept in step both ways with the templated TextBox PART_InputCtrl: edits in the box raise
 * TextChanged, which writes Text unless the input is invalid, and a change of Text calls
 * ApplyDataTarget, which pushes Text back into the box. CheckTemplate attaches the box handlers
 * and finds its content host, and ClearTemplate detaches them, so the two calls must alternate.
 * Height-dependent margin and padding are applied to that host in ApplyMargin. ApplyKey and
 * ApplyClick add clipboard actions and a sign toggle for tax values, and TryStartEdit enters edit
 * mode and queues the selection on the dispatcher.
 */
using IxmeFen.Localizer;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;

#pragma warning disable IDE0130
namespace IxmeFen.TaxControls
{
    // ==================================
    /// <summary>
    /// <see cref="TxEntry"/> implements the <see cref="TextBox"/> custom control.
    /// </summary><remarks>
    /// <alert type="note">
    /// If possible use our standardized template definitions to create custom controls.
    /// </alert>
    /// <h4>For this subclassing purposes following template part must be defined:<list type="bullet">
    /// <item>PART_InputCtrl as <see cref="TextBoxBase"/> (textbox or textblock as input)</item>
    /// <item>PART_IoView as <see cref="ContentControl"/> (as wrapper)</item>
    /// </list></h4></remarks>
    [TemplatePart(Name = "PART_ContentHost", Type = typeof(FrameworkElement))]
    public class TxEntry : TxCtrlEditBase<TextBox>
    {
        /// <summary>
        /// Cached type, used as the owner of every property registered here and as the default
        /// style key.
        /// </summary>
        private static readonly Type ThisType = typeof(TxEntry);
        /// <summary>
        /// Looked up inside the input box's own visual tree by CheckTemplate; ApplyMargin adjusts
        /// it only when it turns out to be a ScrollViewer.
        /// </summary>
        internal FrameworkElement? PART_ContentHost { get; set; } = null;
        // -------------------------------
        public static readonly DependencyProperty TextProperty =
                DependencyProperty.Register("Text", typeof(string), ThisType,
                        new FrameworkPropertyMetadata(null,
                                FrameworkPropertyMetadataOptions.AffectsRender,
                                OnTextChanged));

        /// <summary>
        /// Defaults to Right, and the CaptionAlignment override returns this value as well.
        /// </summary>
        public static readonly DependencyProperty TextAlignmentProperty =
                DependencyProperty.Register("TextAlignment", typeof(TextAlignment), ThisType,
                        new FrameworkPropertyMetadata(TextAlignment.Right,
                                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Chooses the ApplySelection behaviour: multi-line puts the caret at the end and scrolls
        /// to the end, while single-line selects everything and scrolls to the start.
        /// </summary>
        public static readonly DependencyProperty IsMultiLineProperty =
                DependencyProperty.Register("IsMultiLine", typeof(bool), ThisType,
                        new UIPropertyMetadata(false));

        /// <summary>
        /// The watermark only counts when HasWatermarkText holds: a dialog control with a non-empty
        /// watermark, a non-null and empty CellContext, and CtrlMode below Skip.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty =
                DependencyProperty.Register("Watermark", typeof(string), ThisType,
                        new FrameworkPropertyMetadata(null,
                                FrameworkPropertyMetadataOptions.AffectsRender));
        // -------------------------------
        static TxEntry()        // ctor:once/before
        {
            // Makes WPF look up the default style keyed by TxEntry instead of the style of the
            // base type.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType,
                    new FrameworkPropertyMetadata(ThisType));
        }
        /// <summary/> 
        public TxEntry()
        {
            // Drag-and-drop onto the entry is switched off.
            AllowDrop = false;
        }
        // -------------------------------
        /// <inheritdoc/>
        public override DependencyProperty DPBoundDataProperty => TextProperty;
        /// <inheritdoc/>
        public override TextAlignment CaptionAlignment => TextAlignment;

        // -------------------------------
        /// <inheritdoc/>
        public override bool HasWatermarkText => IsDialogCtrl && StringExt.IsUsed(Watermark)
                        && CellContext != null && CellContext.IsEmpty && CtrlMode < ECtrlMode.Skip;
        /// <inheritdoc/>
        public override string WaterMarkText => Watermark;
        /// <inheritdoc/>
        public override bool HasBorder => true;
        /// <inheritdoc/>
        public override bool HasDrop => false;
        /// <inheritdoc/>
        public override bool HasCheck => false;
        /// <inheritdoc/>
        public override ECtrlType CtrlType => ECtrlType.Entry;

        // ===============================
        /// <inheritdoc/>
        public override void ClearTemplate()
        {
            // Handlers are removed before base.ClearTemplate runs, while PART_InputCtrl can still
            // be reached from this override, so the old box stops calling into this control.
            if (PART_InputCtrl != null)
            {
                PART_InputCtrl.SelectionChanged -= OnInputSelectionChanged;
                PART_InputCtrl.TextChanged -= OnInputTextChanged;
            }
            //----
            PART_ContentHost = null;
            base.ClearTemplate();
        }
        /// <inheritdoc/>
        public override void CheckTemplate()
        {
            // The base call runs first; the block below works with PART_InputCtrl as it stands
            // after that call.
            base.CheckTemplate();
            //----
            if (PART_InputCtrl != null)
            {
                // Searches the TextBox's visual tree for the element named PART_ContentHost; the
                // result stays null if no such element is found.
                PART_ContentHost = UIHelper.FindVisualChild<FrameworkElement>(
                        PART_InputCtrl, false, "PART_ContentHost");
                // Each call adds one more subscription, so CheckTemplate and ClearTemplate must
                // alternate or the handlers would run more than once per event.
                PART_InputCtrl.SelectionChanged += OnInputSelectionChanged;
                PART_InputCtrl.TextChanged += OnInputTextChanged;
            }
        }
        /// <inheritdoc/>
        public override Thickness GetInnerMargin()
        {
            // abstracting property "Height"
            var stmResult = new Thickness(DxTint.InnerMargin + 0.5, DxTint.InnerMargin,
                    DxTint.InnerMargin + 0.5, DxTint.InnerMargin);
            // Only heights below 20 change the vertical margin. An unset (NaN) Height fails every
            // comparison, so it keeps the default. Example: Height 17 gives a vertical margin of 0
            // and a horizontal margin of InnerMargin + 0.5.
            if (Height < 20)
            {
                if (Height < 16)
                {
                    // Side effect: below a height of 16, asking for the margin also sets FontSize
                    // to 10.5 as a local value, and the vertical margin becomes -0.5.
                    SetValue(FontSizeProperty, 10.5);
                    stmResult = new Thickness(DxTint.InnerMargin + 0.5, -0.5,
                            DxTint.InnerMargin + 0.5, -0.5);
                }
                else if (Height < 18)
                {
                    stmResult = new Thickness(DxTint.InnerMargin + 0.5, 0,
                            DxTint.InnerMargin + 0.5, 0);
                }
                else
                {
                    stmResult = new Thickness(DxTint.InnerMargin + 0.5, 1,
                            DxTint.InnerMargin + 0.5, 1);
                }
            }
            return stmResult;
        }
        /// <inheritdoc/>
        public override Thickness GetInnerPadding()
        {
            var stmResult = base.GetInnerPadding();
            // Below 18 the padding is zero; from 18 up to just under 20 it is 1 at top and bottom
            // only. Example: Height 19 gives (0,1,0,1). Taller or unset heights keep the base
            // padding.
            if (Height < 20)
            {
                if (Height < 18)
                {
                    stmResult = new Thickness(0, 0, 0, 0);
                }
                else
                {
                    stmResult = new Thickness(0, 1, 0, 1);
                }
            }
            return stmResult;
        }
        /// <inheritdoc/>
        public override void ApplyMargin()
        {
            // Reads the InnerMargin and InnerPadding properties rather than calling GetInnerMargin
            // or GetInnerPadding here.
            var stmMargin = InnerMargin;
            var stmPadding = InnerPadding;
            if (PART_ContentHost is ScrollViewer elsContent)
            {
                // The ScrollViewer padding is trimmed by 1.6 on the left and 3.2 on the right. The
                // bottom loses 1.4 from a height of 22 up; below that, it is zeroed only when it
                // is exactly 2. Example: padding (2,2,2,2) at Height 20 becomes (0.4,2,-1.2,0).
                stmPadding.Left -= 1.6;
                stmPadding.Right -= 3.2;
                if (Height >= 22)
                {
                    stmPadding.Bottom -= 1.4;
                }
                else if (stmPadding.Bottom == 2)
                {
                    stmPadding.Bottom = 0;
                }
                elsContent.Margin = stmMargin;
                elsContent.Padding = stmPadding;
            }
            base.ApplyTemplate();
        }
        // -------------------------------
        /// <inheritdoc/>
        public override bool ApplyClick(MouseButtonEventArgs eArgs)
        {
            // Only the right button is handled; other buttons return false so that the caller can
            // deal with them.
            if (eArgs.ChangedButton == MouseButton.Right)
            {
                // The clipboard text and the caption are captured when the menu opens. The click
                // lambdas use these values, not the state at click time.
                var strClip = Clipboard.GetText();
                var strText = CaptionText;
                var blIsBlocked = GetIsEditBlocked();
                //----
                var mniCopy = new MenuItem { Header = ResText.Current.cmdCopy, IsEnabled = StringExt.IsUsed(strText) };
                // Cut and Paste are disabled while GetIsEditBlocked reports a block; Copy and
                // Empty only require a non-empty caption.
                var mniCut = new MenuItem { Header = ResText.Current.cmdCut, IsEnabled = StringExt.IsUsed(strText) && !blIsBlocked };
                var mniPaste = new MenuItem { Header = ResText.Current.cmdPaste, IsEnabled = StringExt.IsUsed(strClip) && !blIsBlocked };
                var mniEmpty = new MenuItem { Header = ResText.Current.cmdEmpty, IsEnabled = StringExt.IsUsed(strText) };
                //----
                mniCopy.Click += (s, e) => {
                    Clipboard.SetText(strText);
                };
                mniCut.Click += (s, e) => {
                    Clipboard.SetText(strText);
                    TryClearEdit();
                };
                mniPaste.Click += (s, e) => {
                    // Paste writes through CellContext rather than into the TextBox, and does
                    // nothing when CellContext is null.
                    CellContext?.SetObjVal(strClip);
                };
                mniEmpty.Click += (s, e) => {
                    TryClearEdit();
                };
                //----
                var mnuContextMenu = new ContextMenu();
                mnuContextMenu.Items.Add(mniCopy);
                mnuContextMenu.Items.Add(mniCut);
                mnuContextMenu.Items.Add(mniPaste);
                mnuContextMenu.Items.Add(mniEmpty);
                // The menu is anchored below HostControl and opened at once; returning true marks
                // the click as handled.
                mnuContextMenu.PlacementTarget = HostControl;
                mnuContextMenu.Placement = PlacementMode.Bottom;
                mnuContextMenu.IsOpen = true;
                return true;
            }
            return false;
        }
        /// <inheritdoc/>
        public override bool ApplyCursor(KeyEventArgs eArgs) => base.ApplyCursor(eArgs);
        // ------------------------------- 
        /// <inheritdoc/>
        public override bool ApplyKey(KeyEventArgs eArgs)
        {
            // Base key handling takes precedence; only keys it leaves unhandled reach the
            // clipboard and sign logic.
            if (base.ApplyKey(eArgs)) return true;
            // CellContext is dereferenced below without a null check, so this branch depends on
            // the IsCellContext guard.
            if (IsCellContext)
            {
                // Every clipboard key is consumed here (returns true), even when none of the
                // actions below applies.
                if (eArgs.Key.IsClipboardKey())
                {
                    var strClip = Clipboard.GetText();
                    var strText = CaptionText;
                    var blIsBlocked = GetIsEditBlocked();
                    //----
                    if (eArgs.Key == Key.V && StringExt.IsUsed(strClip) && !blIsBlocked)
                    {
                        CellContext.SetObjVal(strClip);
                        // After a paste, the selection is reapplied through the dispatcher, just
                        // as after entering edit mode.
                        ApplySelection(null);
                    }
                    else if (StringExt.IsUsed(strText))
                    {
                        Clipboard.SetText(strText);
                        if (eArgs.Key == Key.X && !blIsBlocked)
                        {
                            TryClearEdit();
                        }
                    }
                    return true;
                }
                else
                if (CellContext.IsTaxVal && PART_InputCtrl != null
                        && (eArgs.Key == Key.Add || eArgs.Key == Key.Subtract
                                || eArgs.Key == Key.OemPlus || eArgs.Key == Key.OemMinus))
                {
                    // The sign toggle only acts on non-zero values: minus adds a leading '-' and
                    // plus removes it. Example: "150" with minus becomes "-150", and "-150" with
                    // plus becomes "150". A zero value, or a key that matches the current sign,
                    // falls through and returns false.
                    if (DecimalExt.ToDecimal(PART_InputCtrl.Text) != 0)
                    {
                        if (PART_InputCtrl.Text[0] != '-')
                        {
                            if (eArgs.Key == Key.Subtract || eArgs.Key == Key.OemMinus)
                            {
                                PART_InputCtrl.Text = ("-" + PART_InputCtrl.Text);
                                ApplySelection(null);
                                return true;
                            }
                        }
                        else
                        if (PART_InputCtrl.Text.Length > 1 && (eArgs.Key == Key.Add || eArgs.Key == Key.OemPlus))
                        {
                            PART_InputCtrl.Text = PART_InputCtrl.Text.Substring(1);
                            ApplySelection(null);
                            return true;
                        }
                    }
                }
            }
            // False reports that the key was not handled by this control.
            return false;
        }
        /// <inheritdoc/>
        public override void ApplySelection(string? inputText = null)
        {
            // Only a single-character inputText counts as typed input; null, empty or longer
            // strings are treated as a plain request to set the selection.
            var blIsInput = StringExt.IsUsed(inputText) && inputText?.Length == 1;
            // A typed character is queued at Background priority, which is lower than Input, so
            // pending input is processed first. A plain selection request runs at Input priority.
            var prtPriority = blIsInput ?
                    DispatcherPriority.Background : DispatcherPriority.Input;

            // PART_InputCtrl is checked inside the queued delegate, so the template state at the
            // time it runs is what counts.
            Dispatcher.InvokeForgetPriority(prtPriority, () => {
                if (PART_InputCtrl != null)
                {
                    if (blIsInput)
                    {
                        // The typed character replaces the whole text and the caret goes after it.
                        // Example: box "500" with key '7' becomes "7" with the caret at 1.
                        PART_InputCtrl.Text = (StringExt.Left(inputText!, 1));
                        PART_InputCtrl.SelectionStart = 1;
                    }
                    else
                    {
                        if (IsMultiLine)
                        {
                            PART_InputCtrl?.Select(PART_InputCtrl.Text.Length, 0);
                            PART_InputCtrl?.ScrollToEnd();
                        }
                        else
                        {
                            PART_InputCtrl?.SelectAll();
                            PART_InputCtrl?.ScrollToHome();
                        }
                    }
                }
            });
        }
        // -------------------------------
        /// <inheritdoc/>
        public override bool TryStartEdit(KeyEventArgs? eArgs = null)
        {
            // Without a key, edit mode starts unconditionally, and the selection follows
            // IsMultiLine.
            if (eArgs == null)
            {
                CtrlMode = ECtrlMode.Edit;
                ApplyFocus();
                ApplySelection(null);
            }
            else
            {
                // Starting an edit by key press is refused for IsTxDlgCtrl controls.
                if (IsTxDlgCtrl)
                {
                    return false;
                }
                //----
                var strKeyInput = eArgs.GetKeyStringVal();
                // If the key maps to no string, CtrlMode is left unchanged; the return value still
                // reports Edit if the control was already in edit mode.
                if (strKeyInput != null)
                {
                    CtrlMode = ECtrlMode.Edit;
                    ApplyFocus();
                    ApplySelection(strKeyInput);
                }
            }
            return CtrlMode == ECtrlMode.Edit;
        }
        /// <inheritdoc/>
        public override void ApplyDataTarget(bool selectAll = false)
        {
            if (PART_InputCtrl != null)
            {
                // Setting the box text raises TextChanged, which writes the same string back to
                // Text; WPF ignores an unchanged value, so OnTextChanged does not fire again.
                PART_InputCtrl.Text = Text;
                if (selectAll)
                {
                    PART_InputCtrl.SelectAll();
                }
            }
            base.ApplyDataTarget(selectAll);
        }
        // -------------------------------
        /// <summary/>
        protected virtual void OnInputSelectionChanged(
                object sender, RoutedEventArgs eArgs)
        {
            // When the whole text is selected from position 0, the box scrolls back to the start.
            // The length check uses the Text property, not the box text.
            if (PART_InputCtrl != null && Text != null &&
                    PART_InputCtrl.SelectionLength > 0 &&
                    PART_InputCtrl.SelectionStart == 0 &&
                    PART_InputCtrl.SelectionLength == Text.Length)
            {
                PART_InputCtrl.ScrollToHome();
            }
        }
        /// <summary/>
        protected virtual void OnInputTextChanged(
                object sender, TextChangedEventArgs eArgs)
        {
            // While IsInputInvalid is set, edits stay in the box and are not copied to Text.
            if (!IsInputInvalid)
            {
                Text = PART_InputCtrl?.Text;
            }
        }

        // ===============================
        /// <summary>
        /// <see cref="Text"/> implements dependency property backing. If <see cref="IsMultiLine"/> is true 
        /// it will be mulitiline text.
        /// </summary><remarks>
        /// <alert type="caution">
        /// Replaces built-in subitems child's like Header, Label or Button.
        /// </alert></remarks>
        public string? Text
        {
            get => (string?)GetValue(TextProperty);
            set { SetValue(TextProperty, value); }
        }
        private static void OnTextChanged(DependencyObject dpObj,
                DependencyPropertyChangedEventArgs eArg)
        {
            // Only controls that report IsTemplateInput push the new value into their input box.
            // Passing false keeps this override from selecting all.
            if (dpObj is IDxCtrl ctrlMaster && ctrlMaster.IsTemplateInput)
            {
                ctrlMaster.ApplyDataTarget(false);
            }
        }
        /// <summary>
        /// <see cref="TextAlignment"/> implements dependency property backing. Define alignment of text.
        /// </summary>
        public TextAlignment TextAlignment
        {
            get => (TextAlignment)(GetValue(TextAlignmentProperty));
            set { SetValue(TextAlignmentProperty, value); }
        }
        /// <summary>
        /// <see cref="IsMultiLine"/> implements dependency property backing.
        /// </summary>
        public bool IsMultiLine
        {
            get => (bool)(GetValue(IsMultiLineProperty));
            set { SetValue(IsMultiLineProperty, value); }
        }
        /// <summary>
        /// <see cref="Watermark"/> implements dependency property backing. Defines 
        /// a standard text for "no text at all".
        /// </summary>
        public string? Watermark
        {
            get => (string?)GetValue(WatermarkProperty);
            set { SetValue(WatermarkProperty, value); }
        }
    }
}
#pragma warning restore IDE0130

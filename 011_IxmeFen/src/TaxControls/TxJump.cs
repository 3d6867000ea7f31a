/*
 * TxJump is an abstract ButtonBase used as a clickable jump cell in form panels. It carries form
 * and area position data as dependency properties for the ITxJump interface, and changes to RC are
 * routed to DxGrid.OnRCPropertyChanged. Mouse enter and leave toggle IsHoover, which forces a
 * re-render, and OnRender then overlays a shared brush across the whole control. When NoPrint is
 * set and printing is detected, the template root is collapsed as the template is applied. TxLJump
 * and TxRJump only set the text alignment and widen the padding.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

#pragma warning disable IDE0130
namespace IxmeFen.TaxControls
{
    // ==================================
    /// <summary>
    /// <see cref="TxJump"/> implements the <see cref="ButtonBase"/> jumping custom control.
    /// </summary><remarks>
    /// <alert type="note">
    /// Used just inside form panel, eg. <see cref="FrmPanel"/> or <see cref="LstPanel"/>.
    /// </alert>
    /// <h4>Use <see cref="TxLJump"/> rsp. <see cref="TxRJump"/> for left/right positioning with default modes.
    /// </h4></remarks> 
    [TemplatePart(Name = "PART_LytRoot", Type = typeof(TextBlock))]
    public abstract class TxJump : ButtonBase, ITxJump
    {
        /// <summary>
        /// Cached type, used as the owner for the registrations and the default style key.
        /// </summary>
        private static readonly Type ThisType = typeof(TxJump);
        private static FormattedText? sSignHoover = null;
        /// <summary>
        /// A single overlay brush shared by all instances, created in the static constructor.
        /// </summary>
        private static Brush? sBrushHoover = null;
        /// <summary>
        /// Resolved in OnApplyTemplate; it stays null when the template has no TextBlock with this
        /// name.
        /// </summary>
        private TextBlock? PART_LytRoot { get; set; }

        // -------------------------------
        public static readonly DependencyProperty FrmTreeProperty =
                DependencyProperty.Register("FrmTree", typeof(object), ThisType,
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty FrmDataProperty =
                DependencyProperty.Register("FrmData", typeof(object), ThisType,
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty FrmViewProperty =
                DependencyProperty.Register("FrmView", typeof(int), ThisType,
                        new UIPropertyMetadata(0));

        public static readonly DependencyProperty FrmItmProperty =
                DependencyProperty.Register("FrmItm", typeof(object), ThisType,
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty FrmColProperty =
                DependencyProperty.Register("FrmCol", typeof(EFrmCol), ThisType,
                        new UIPropertyMetadata(EFrmCol.Common));

        /// <summary>
        /// AreaRow and AreaCol default to -1, not 0.
        /// </summary>
        public static readonly DependencyProperty AreaRowProperty =
                DependencyProperty.Register("AreaRow", typeof(int), ThisType,
                        new UIPropertyMetadata(-1));

        public static readonly DependencyProperty AreaColProperty =
                DependencyProperty.Register("AreaCol", typeof(int), ThisType,
                        new UIPropertyMetadata(-1));

        public static readonly DependencyProperty AreaTabProperty =
                DependencyProperty.Register("AreaTab", typeof(object), ThisType,
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty NoPrintProperty =
                DependencyProperty.Register("NoPrint", typeof(bool), ThisType,
                        new UIPropertyMetadata(false));

        public static readonly DependencyProperty TextProperty =
                DependencyProperty.Register("Text", typeof(string), ThisType,
                        new UIPropertyMetadata(null));

        public static readonly DependencyProperty TextAlignmentProperty =
                DependencyProperty.Register("TextAlignment", typeof(TextAlignment), ThisType,
                        new FrameworkPropertyMetadata(TextAlignment.Left,
                                FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty SkewProperty =
                DependencyProperty.Register("Skew", typeof(double), ThisType,
                        new UIPropertyMetadata(1.0));

        /// <summary>
        /// Internal and marked AffectsRender, so each change re-runs OnRender, which reads this
        /// flag.
        /// </summary>
        internal static readonly DependencyProperty IsHooverProperty =
                DependencyProperty.Register("IsHoover", typeof(bool), ThisType,
                        new FrameworkPropertyMetadata(false,
                                FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Every RC change is handled by the shared static DxGrid.OnRCPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty RCProperty =
                DependencyProperty.Register("RC", typeof(RowCol), ThisType,
                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                                DxGrid.OnRCPropertyChanged));
        // -------------------------------
        static TxJump()         // ctor.once/before
        {
            // Makes WPF look up the default style keyed by TxJump.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType,
                    new FrameworkPropertyMetadata(ThisType));
            sSignHoover = DxTint.GetSymbolText("\uF105", Brushes.Blue, 11);
            // The hover brush is parsed once from its string form.
            sBrushHoover = "#5072C32C".ToBrush();
        }
        /// <summary/> 
        public TxJump()
        {
            AllowDrop = false;
        }

        // -------------------------------
        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // The template part is fetched before the base call, so it is already set when the
            // printing check below runs.
            PART_LytRoot = GetTemplateChild("PART_LytRoot") as TextBlock;
            base.OnApplyTemplate();

            // The template must supply PART_LytRoot for this branch. Collapsed removes it from
            // layout as well as hiding it, and the check runs only when the template is applied.
            if (NoPrint && TaxFrmBehavior.IsPrinting(this))
            {
                PART_LytRoot!.Visibility = Visibility.Collapsed;
            }
        }
        /// <inheritdoc/>
        protected override void OnClick() => base.OnClick();
        /// <inheritdoc/>
        protected override void OnMouseEnter(MouseEventArgs eArgs)
        {
            base.OnMouseEnter(eArgs);
            // Setting IsHoover invalidates rendering, so the overlay appears without any further
            // call.
            IsHoover = true;
        }
        /// <inheritdoc/>
        protected override void OnMouseLeave(MouseEventArgs eArgs)
        {
            base.OnMouseLeave(eArgs);
            IsHoover = false;
        }
        /// <inheritdoc/>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // The overlay is drawn after the base content, covering the full RenderSize with no
            // outline pen.
            base.OnRender(drawingContext);
            if (IsHoover)
            {
                drawingContext.DrawRectangle(sBrushHoover!, null, new Rect(RenderSize));
            }
        }

        // -------------------------------
        /// <inheritdoc/>
        public object? FrmTree
        {
            get => GetValue(FrmTreeProperty);
            set { SetValue(FrmTreeProperty, value); }
        }
        /// <inheritdoc/>
        public object? FrmData
        {
            get => GetValue(FrmDataProperty);
            set { SetValue(FrmDataProperty, value); }
        }
        /// <inheritdoc/>
        public int FrmView
        {
            get => (int)GetValue(FrmViewProperty);
            set { SetValue(FrmViewProperty, value); }
        }
        /// <inheritdoc/>
        public object? FrmItm
        {
            get => GetValue(FrmItmProperty);
            set { SetValue(FrmItmProperty, value); }
        }
        /// <inheritdoc/>
        public EFrmCol FrmCol
        {
            get => (EFrmCol)GetValue(FrmColProperty);
            set { SetValue(FrmColProperty, value); }
        }
        /// <inheritdoc/>
        public int AreaRow
        {
            get => (int)GetValue(AreaRowProperty);
            set { SetValue(AreaRowProperty, value); }
        }
        /// <inheritdoc/>
        public int AreaCol
        {
            get => (int)GetValue(AreaColProperty);
            set { SetValue(AreaColProperty, value); }
        }
        /// <inheritdoc/>
        public object? AreaTab
        {
            get => GetValue(AreaTabProperty);
            set { SetValue(AreaTabProperty, value); }
        }
        /// <inheritdoc/>
        public bool NoPrint
        {
            get => (bool)GetValue(NoPrintProperty);
            set { SetValue(NoPrintProperty, value); }
        }
        /// <summary>
        /// <see cref="Text"/> implements dependency property backing.
        /// </summary>
        public string? Text
        {
            get => (string?)GetValue(TextProperty);
            set { SetValue(TextProperty, value); }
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
        /// <see cref="Skew"/> implements dependency property backing.
        /// </summary>
        public double Skew
        {
            get => (double)GetValue(SkewProperty);
            set { SetValue(SkewProperty, value); }
        }
        /// <summary>
        /// <see cref="IsHoover"/> implements dependency property backing.
        /// </summary>
        internal bool IsHoover
        {
            get => (bool)GetValue(IsHooverProperty);
            set { SetValue(IsHooverProperty, value); }
        }
        /// <inheritdoc/>
        public RowCol RC
        {
            // Setting RC goes through SetValue, so the DxGrid change handler runs on each new
            // value.
            get => (RowCol)GetValue(RCProperty);
            set => SetValue(RCProperty, value);
        }
    }
    // ===================================
    /// <summary>
    /// <see cref="TxLJump"/> implements the <see cref="ButtonBase"/> jumping custom control.
    /// </summary><remarks>
    /// <alert type="note">
    /// Used just inside of form panel, eg. <see cref="FrmPanel"/> or <see cref="LstPanel"/> on left side.
    /// </alert></remarks> 
    public class TxLJump : TxJump
    {
        private static readonly Type ThisType = typeof(TxLJump);
        public TxLJump()
        {
            // Set as a local value, which takes precedence over any style setter for
            // TextAlignment.
            SetValue(TextAlignmentProperty, TextAlignment.Left);
            //----
            var stmNew = Padding;
            stmNew.Left += 2;
            stmNew.Top += 1;
            stmNew.Right += 2;
            Padding = stmNew;
        }
    }
    /// <summary>
    /// <see cref="TxRJump"/> implements the <see cref="ButtonBase"/> jumping custom control.
    /// </summary>
    /// <remarks><alert type="note">
    /// Used just inside of form panel, eg. <see cref="FrmPanel"/>or <see cref="LstPanel"/> on right side.
    /// </alert></remarks> 
    public class TxRJump : TxJump
    {
        private static readonly Type ThisType = typeof(TxRJump);
        public TxRJump()
        {
            // Right alignment is set as a local value, overriding the Left default from TxJump.
            SetValue(TextAlignmentProperty, TextAlignment.Right);
            //----
            var stmNew = Padding;
            // The same padding widening as in TxLJump: 2 on the left and right, 1 on top.
            stmNew.Left += 2;
            stmNew.Top += 1;
            stmNew.Right += 2;
            Padding = stmNew;
        }
    }
}
#pragma warning restore IDE0130

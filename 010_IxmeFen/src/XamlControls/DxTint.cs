/*
 * Renders custom WPF controls described by an IDxCtrl into a DrawingContext. RenderCtrl is the
 * entry point: it handles the early exits, picks per-state tints through GetDrawingTints and
 * fetches cached tint data and a typeface. It then draws the background and border, caption or
 * watermark text, menu sign, drop arrow and check mark in that order, so later parts paint over
 * earlier ones. Tint data and typefaces sit in static caches shared by all controls and guarded by
 * one lock. Icon typefaces, arrow geometries and the design-mode flag are fixed once in the static
 * constructor.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// Derives from DependencyObject so the instance wrappers at the end can call GetValue and
    /// SetValue on the attached brush properties it owns.
    /// </summary>
    public class DxTint : DependencyObject
    {
        private static readonly Type ThisType = typeof( DxTint );
        private static readonly Type BrushType = typeof( Brush );

        /// <summary>
        /// Layout sizes in device-independent units. DropExtent is the width of the drop hover zone
        /// that GetDropPos centres the arrow in. InnerInflate shrinks a toggle's fill by 2 on each
        /// side inside its outline.
        /// </summary>
        public static readonly Double MenuExtent = 16;
        public static readonly Double DropExtent = 14;
        public static readonly Double CheckExtent = 20;
        public static readonly Double InnerMargin = 2.0;
        public static readonly Double InnerInflate = -2.0;

        /// <summary>
        /// Single lock shared by both caches; it is taken only when a lookup misses, so factory
        /// calls for tint data and typefaces run one at a time.
        /// </summary>
        private static Object sLockDxTint = null;
        /// <summary>
        /// Evaluated once at type initialisation; when true, RenderCtrl draws only a placeholder
        /// rectangle and builds no tint data or fonts.
        /// </summary>
        private static Boolean sInDesignMode = true;
        /// <summary>
        /// Cache of tint data keyed by text built from DPI scale and edge widths, so controls with
        /// the same scale and edges share one instance.
        /// </summary>
        private static readonly IxmeFen.List.DictTxtOf<IxmeFen.WpfControls.DxTintData> sDictData = null;
        /// <summary>
        /// Cache of typefaces keyed by "family|OpenType weight|OpenType stretch".
        /// </summary>
        private static readonly IxmeFen.List.DictTxtOf<Typeface> sDictFonts = null;

        /// <summary>
        /// Triangles 8 wide and 5 high; the ascending-named one has its point at the bottom and is
        /// the one the drop arrow uses.
        /// </summary>
        private static readonly Geometry sAscGeometry = null;
        private static readonly Geometry sDescGeometry = null;

        private static readonly Typeface sAwesomeFontLight = null;
        private static readonly Typeface sAwesomeFontRegular = null;
        private static readonly Typeface sAwesomeFontSolid = null;
        private static readonly Typeface sTaxBoxedFont = null;

        /// <summary>
        /// Static readonly fields can only be assigned here or at their declaration, which is why
        /// every cache, geometry and typeface is built in this constructor.
        /// </summary>
        static DxTint()
        {
            sLockDxTint = new Object();
            // A fresh DependencyObject is enough to ask WPF whether the designer is hosting the
            // process; the answer is taken once and never refreshed.
            sInDesignMode = DesignerProperties.GetIsInDesignMode( new DependencyObject() );

            sDictData = new IxmeFen.List.DictTxtOf<IxmeFen.WpfControls.DxTintData>();
            sDictFonts = new IxmeFen.List.DictTxtOf<Typeface>();
            sAscGeometry = Geometry.Parse( "M 0 0 L 4 5 L 8 0 Z" );
            sDescGeometry = Geometry.Parse( "M 0 5 L 4 0 L 8 5 Z" );

            sAwesomeFontLight = new Typeface( FontContants.FA_light, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal );
            sAwesomeFontRegular = new Typeface( FontContants.FA_regular, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal );
            sAwesomeFontSolid = new Typeface( FontContants.FA_solid, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal );
            sTaxBoxedFont = new Typeface( FontContants.LC_boxed, FontStyles.Normal, FontWeights.Bold, FontStretches.Normal );
        }


        public static void RenderCtrl( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl )
        {
            // A border rectangle thinner than one unit in either direction draws nothing at all,
            // not even the design placeholder.
            if(dxCtrl.RectCtrlBorder.Width < 1 || dxCtrl.RectCtrlBorder.Height < 1)
                return;
            // Controls flagged NoPrinting vanish from printed output entirely.
            if(dxCtrl.IsPrinting && dxCtrl.NoPrinting)
                return;
            if(DxTint.sInDesignMode)
            {
                DxTint.DrawDesignBorder( drawingContext, dxCtrl, IxmeFen.WpfControls.DxTintData.XamlBackColor, IxmeFen.WpfControls.DxTintData.MenuPen );
                return;
            }

            // The host window is resolved lazily on first render and stored back on the control,
            // so later renders skip the visual tree walk.
            if(dxCtrl.HostWindow == null)
                dxCtrl.HostWindow = Window.GetWindow( dxCtrl.HostControl ) as DxWindow;

            // Only the horizontal DPI factor goes into the cache key; the vertical factor is
            // ignored.
            DpiScale scale = DxWindow.CurrentDpi;
            Double deviceScale = scale.DpiScaleX;

            IxmeFen.WpfControls.EDrawTint[] drawTints = GetDrawingTints( dxCtrl );

            Double halfEdge = dxCtrl.EdgeDisplay;
            Double fullEdge = dxCtrl.EdgeFocused;

            Boolean hasText = (dxCtrl.HasCaptionText || dxCtrl.HasWatermarkText);
            Boolean hasFormat = dxCtrl.HasDrop;

            Typeface typeFace = null;
            String fontKey = null;
            FontWeight fontWeight = FontWeights.Normal;
            FontStretch fontStretch = FontStretches.Normal;
            FontFamily fontFamily = null;
            Double fontSize = 0;

            // Each factor is scaled by 100 and truncated, e.g. scale 1.25, focused edge 2, display
            // edge 1 gives "125.200.100". Values differing by less than 0.01 can truncate to the
            // same key and share one entry.
            String dictKey = $"{(Int32)(deviceScale * 100)}.{(Int32)(fullEdge * 100)}.{(Int32)(halfEdge * 100)}";
            // Lookup first without the lock; only a miss takes the lock and calls the overload
            // that supplies a factory for the new tint data.
            IxmeFen.WpfControls.DxTintData tintData = sDictData.GetValue( dictKey );
            if(tintData == null)
            {
                lock(DxTint.sLockDxTint)
                {
                    tintData = sDictData.GetValue( dictKey, () => { return new IxmeFen.WpfControls.DxTintData( dictKey, fullEdge, halfEdge ); } );
                }
            }

            if(hasText)
            {
                // Printing with the boxed font forces a fixed 12-point bold typeface and skips the
                // host's font settings.
                if(dxCtrl.IsPrinting && dxCtrl.IsTxBoxedFont)
                {
                    fontSize = 12.0;
                    fontWeight = FontWeights.Bold;
                    typeFace = sTaxBoxedFont;
                }
                else
                {
                    fontSize = (Double)dxCtrl.HostControl.GetValue( TextBlock.FontSizeProperty );
                    fontWeight = (FontWeight)dxCtrl.HostControl.GetValue( TextBlock.FontWeightProperty );
                    fontFamily = dxCtrl.HostControl.GetValue( TextBlock.FontFamilyProperty ) as FontFamily;
                    // With no font family on the host control, the family of its containing window
                    // is used instead.
                    if(fontFamily == null)
                        fontFamily = Window.GetWindow( dxCtrl.HostControl ).FontFamily;

                    // fontStretch is never changed from Normal here, so the stretch part of the
                    // key is always 5; e.g. a bold family "X" gives "X|700|5".
                    fontKey = $"{fontFamily.Source}|{fontWeight.ToOpenTypeWeight()}|{fontStretch.ToOpenTypeStretch()}";
                    typeFace = sDictFonts.GetValue( fontKey );
                    if(typeFace == null)
                    {
                        lock(DxTint.sLockDxTint)
                        {
                            typeFace = sDictFonts.GetValue( fontKey, () => { return new Typeface( fontFamily, FontStyles.Normal, fontWeight, fontStretch ); } );
                        }
                    }
                }
            }

            // Screen rendering fills the control before text is drawn. With no valid context the
            // control gets a plain fill: transparent when HideNullCtx is set, otherwise the void
            // colour, with no border pen.
            if(tintData != null)
            {
                if(!dxCtrl.IsPrinting)
                {
                    if(dxCtrl.IsContextValid)
                        DrawCtrlBorder( drawingContext, dxCtrl, tintData, drawTints );
                    else
                        if(dxCtrl.HideNullCtx)
                        DrawDesignBorder( drawingContext, dxCtrl, Brushes.Transparent, null );
                    else
                        DrawDesignBorder( drawingContext, dxCtrl, IxmeFen.WpfControls.DxTintData.VoidBackColor, null );
                }

                DrawCtrlText( drawingContext, dxCtrl, tintData, drawTints, typeFace, fontWeight, fontSize );

                // On paper the menu sign is drawn only for checking output and the drop arrow
                // never appears; the check mark is drawn in both cases when HasCheck is set.
                if(!dxCtrl.IsPrinting)
                {
                    DrawCtrlMenu( drawingContext, dxCtrl, tintData );
                    DrawCtrlDrop( drawingContext, dxCtrl, tintData );
                }
                else if(dxCtrl.IsTxChecking)
                {
                    DrawCtrlMenu( drawingContext, dxCtrl, tintData );
                }

                if(dxCtrl.HasCheck)
                    DrawCtrlCheck( drawingContext, dxCtrl, tintData, drawTints );
            }

            return;
        }


        private static void DrawDesignBorder( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, Brush backBrush, Pen edgePen )
        {
            drawingContext.DrawRectangle( backBrush, edgePen, dxCtrl.RectCtrlBorder );
        }


        private static void DrawCtrlBorder( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, IxmeFen.WpfControls.DxTintData tintData, IxmeFen.WpfControls.EDrawTint[] drawTints )
        {
            // Reads the first two entries of the array built by GetDrawingTints, whose order is
            // back, border, tray.
            IxmeFen.WpfControls.EDrawTint borderTint = drawTints[0];
            IxmeFen.WpfControls.EDrawTint backTint = drawTints[1];

            Rect[] rectBorders = tintData.GetBorderRect( borderTint, dxCtrl.RectCtrlBorder, dxCtrl.HasBorder );
            // With a border, the second rectangle from GetBorderRect is the one filled and
            // stroked; otherwise the first.
            Rect backRect = dxCtrl.HasBorder ? rectBorders[1] : rectBorders[0];

            Brush backBrush = Brushes.Transparent;
            Boolean isBackTransparent = ( backBrush == Brushes.Transparent );

            // Push buttons are recognised by the host control's type, not by CtrlType, and get
            // their own brushes, pen and rounded shape.
            DxPush tmpPush = dxCtrl.HostControl as DxPush;
            Pen borderPen = null;
            if(dxCtrl.HasBorder || dxCtrl.HasBackground)
            {
                if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Toggle)
                {
                    // The order of checks sets priority: hover beats checked, and checked beats
                    // the default brush.
                    backBrush = dxCtrl.IsBackHoover ? IxmeFen.WpfControls.DxTintData.ItemHooverColor :
                                dxCtrl.IsChecked == true ? dxCtrl.IsInverse ? IxmeFen.WpfControls.DxTintData.ItemInverseColor : IxmeFen.WpfControls.DxTintData.ItemNormalColor :
                                backBrush;
                }
                else if(tmpPush != null)
                {
                    // A push without a border gets no background brush and, further down, is not
                    // drawn at all.
                    if(tmpPush.HasBorder)
                    {
                        backBrush = tmpPush.IsBackHoover ? ( tmpPush.IsCmdEnabled ? IxmeFen.WpfControls.DxTintData.PushHooverColor : IxmeFen.WpfControls.DxTintData.PushBlockedColor ) :
                                    isBackTransparent ? IxmeFen.WpfControls.DxTintData.PushNormalColor : backBrush;
                    }
                }
                else
                {
                    if(isBackTransparent && dxCtrl.HasBackground)
                        backBrush = tintData.GetBrush( backTint, dxCtrl.IsInverse );
                }

                // Frame controls override any brush chosen above with the tint data brush for the
                // back tint, and never get a border pen.
                if(dxCtrl.IsTxFrmCtrl)
                {
                    if(dxCtrl.HasBackground)
                        backBrush = tintData.GetBrush( backTint, false, true );
                }
                else if(dxCtrl.IsTxDlgCtrl)
                {
                    // Dialog controls draw their border pen only when the state ranks above
                    // Disabled in the enum order.
                    if(dxCtrl.HasBorder)
                        borderPen = dxCtrl.HasBorder && dxCtrl.CtrlState > IxmeFen.WpfControls.ECtrlState.Disabled ? tintData.GetPen( borderTint, dxCtrl.IsInverse ) : null;
                    if(dxCtrl.HasBackground)
                    {
                        backBrush = dxCtrl.CtrlState == IxmeFen.WpfControls.ECtrlState.Enabled ? IxmeFen.WpfControls.DxTintData.TxDlgEnabledColor : IxmeFen.WpfControls.DxTintData.TxDlgDisabledColor;
                    }
                }
                else
                {
                    borderPen = dxCtrl.HasBorder ? tintData.GetPen( borderTint, dxCtrl.IsInverse ) : null;
                }

                if(tmpPush != null)
                {
                    if(dxCtrl.HasBorder)
                    {
                        // The pen chosen above is replaced: a default push gets the default pen,
                        // any other the plain push pen, and both use a 4-unit corner radius.
                        borderPen = tmpPush.IsDefault ? IxmeFen.WpfControls.DxTintData.PushDefaultPen : IxmeFen.WpfControls.DxTintData.PushBorderPen;
                        drawingContext.DrawRoundedRectangle( backBrush, borderPen, backRect, 4.0, 4.0 );
                    }
                }
                else
                {
                    if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Toggle)
                    {
                        // Toggles draw the outline with a transparent fill first, then fill a
                        // rectangle shrunk by 2 on every side. A 100 by 24 rectangle at the origin
                        // gives an inner fill at (2,2) sized 96 by 20, leaving a gap between
                        // outline and fill.
                        drawingContext.DrawRectangle( Brushes.Transparent, borderPen, backRect );

                        backRect.Inflate( DxTint.InnerInflate, DxTint.InnerInflate );
                        drawingContext.DrawRectangle( backBrush, null, backRect );
                    }
                    else
                    {
                        drawingContext.DrawRectangle( backBrush, borderPen, backRect );
                    }
                }
            }
            else
            {
                // With neither border nor background the area is still filled with a transparent
                // brush, which keeps it hit-testable in WPF.
                drawingContext.DrawRectangle( backBrush, null, backRect );
            }
        }


        private static void DrawCtrlText( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, IxmeFen.WpfControls.DxTintData tintData, IxmeFen.WpfControls.EDrawTint[] drawTints, Typeface typeFace, FontWeight fontWeight, Double textSize )
        {
            // A null typeface means there is no caption or watermark to show, so nothing is drawn.
            if(typeFace != null)
            {
                // Uses the first entry of the tint array, i.e. the back tint produced by
                // GetDrawingTints.
                IxmeFen.WpfControls.EDrawTint textTint = drawTints[0];

                Rect contRect = dxCtrl.RectCtrlContent;
                Double typeSize = textSize;

                if(dxCtrl.HasCaptionText)
                {
                    Boolean isCheckBox = ( dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Check || dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Radio );
                    TextAlignment txtAlign = dxCtrl.CaptionAlignment;
                    FormattedText iconLeft = null;
                    FormattedText iconRight = null;
                    FormattedText txtText = null;
                    Double maxWidth = 0;
                    Double txtWidth = 0;
                    Double iconWidth = 0;
                    Double offsetX = 0;
                    // Text sits at most this far below the content top, or at most 5 when an icon
                    // is present; shorter content centres it instead.
                    Double offsetY = 3.0;
                    String capText = null;
                    Brush txtColor = null;

                    // Transparent on the control means no explicit colour was set, so black or
                    // white is chosen from the inverse flag.
                    if(dxCtrl.TextColor == Brushes.Transparent)
                    {
                        txtColor = dxCtrl.IsInverse ? Brushes.White : Brushes.Black;
                    }
                    else
                    {
                        txtColor = dxCtrl.TextColor;
                    }

                    if(dxCtrl.DisplayFormat == IxmeFen.Defines.ETxtFmtResult.Default)
                        capText = dxCtrl.CaptionText;
                    else
                        capText = StringFmtExt.FormatCustom( dxCtrl.CaptionText, dxCtrl.DisplayFormat, dxCtrl.CaptionEnumVal );

                    // Frame and dialog captions, except on check and radio boxes, take their
                    // colour from the task item, forward or enabled states, in that order of
                    // priority, and print in black.
                    if(dxCtrl.IsTxFrmCtrl ||
                       dxCtrl.IsTxDlgCtrl)
                    {
                        if(!isCheckBox)
                        {
                            if(dxCtrl.IsPrinting)
                            {
                                txtColor = Brushes.Black;
                            }
                            else
                            {
                                if(dxCtrl.IsTxTaskItem)
                                    txtColor = IxmeFen.WpfControls.DxTintData.TxTaskItemColor;
                                else
                                    if(dxCtrl.IsTxForward)
                                    txtColor = IxmeFen.WpfControls.DxTintData.TxForwardColor;
                                else
                                    txtColor = IxmeFen.WpfControls.DxTintData.TxEnabledColor;
                            }
                        }
                    }

                    // A checked toggle flips its text colour so it stays readable on the checked
                    // fill.
                    if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Toggle)
                    {
                        if(dxCtrl.IsChecked == true)
                            txtColor = dxCtrl.IsInverse ? Brushes.Black : Brushes.White;
                    }

                    // Runs last, so a disabled state or disabled tint overrides every colour
                    // chosen above.
                    if(dxCtrl.CtrlState != IxmeFen.WpfControls.ECtrlState.Enabled || textTint == IxmeFen.WpfControls.EDrawTint.Disabled)
                    {
                        if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Push || dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Toggle)
                        {
                            txtColor = IxmeFen.WpfControls.DxTintData.PushBlockedColor;
                        }
                        else
                        if(dxCtrl.IsTxFrmCtrl)
                        {
                            txtColor = IxmeFen.WpfControls.DxTintData.TxReadonlyColor;
                        }
                        else
                        {
                            txtColor = dxCtrl.IsInverse ? Brushes.Gray : Brushes.DimGray;
                        }
                    }

                    if(capText.IsUsed())
                    {
                        // A caption such as "¦A¦ Save" carries a left icon: the character at index
                        // 1 is the glyph, and everything from index 3 on, trimmed, is the text
                        // ("Save"). The icon is one point larger, and the text shifts right by
                        // icon width plus IconSpace.
                        if(capText.StartsWith( "¦" ) && capText.Length > 2)
                        {
                            iconLeft = GetIconText( capText.Substring( 1, 1 ), txtColor, typeSize + 1.0 );
                            offsetX = iconLeft.Width + DxTint.IconSpace;
                            capText = capText.Substring( 3 ).TrimStart();
                            maxWidth = Math.Max( 0, contRect.Width );
                            txtWidth = iconLeft.Width;
                            offsetY = 5;
                        }
                        // The same marker at the end works mirrored: "Save ¦B¦" yields glyph "B"
                        // and text "Save", and the right icon's width plus IconSpace is reserved
                        // after the text.
                        if(capText.EndsWith( "¦" ) && capText.Length > 2)
                        {
                            iconRight = GetIconText( capText.Substring( capText.Length - 2, 1 ), txtColor, typeSize + 1.0 );
                            iconWidth = iconRight.Width + DxTint.IconSpace;
                            capText = capText.Substring( 0, capText.Length - 3 ).TrimEnd();
                            maxWidth = Math.Max( 0, contRect.Width );
                            txtWidth = iconRight.Width;
                            offsetY = 5;
                        }
                    }

                    // All caption drawing is clipped to the content rectangle; the matching Pop
                    // comes after both icons are drawn.
                    Geometry boundsRect = new RectangleGeometry( contRect );
                    drawingContext.PushClip( boundsRect );

                    if(capText.IsUsed())
                    {
                        txtText = GetDrawText( capText, typeFace, typeSize, txtColor );
                        txtText.SetFontWeight( isCheckBox ? FontWeights.Normal : fontWeight );

                        // The text width left for the caption excludes both icon reservations and
                        // is clamped at zero. Longer text is cut with a character ellipsis.
                        txtText.MaxTextWidth = Math.Max( 0, contRect.Width - offsetX - iconWidth );
                        txtText.MaxTextHeight = Math.Max( 0, contRect.Height );
                        txtText.Trimming = TextTrimming.CharacterEllipsis;
                        maxWidth = txtText.MaxTextWidth;
                        txtWidth = txtText.Width;
                    }
                    else
                    {
                        // With no text left, both offsets become -2 so the alignment maths below
                        // cancels the inner margin for icon-only captions.
                        offsetX = iconWidth = ( DxTint.InnerMargin * -1 );
                    }

                    Double left = 0;
                    switch(txtAlign)
                    {
                    case TextAlignment.Left:
                        if(isCheckBox)
                        {
                            // Check and radio captions start at the content left without the inner
                            // margin.
                            left = contRect.Left + offsetX;
                        }
                        else
                        {
                            left = contRect.Left + DxTint.InnerMargin + offsetX;
                        }
                        break;

                    case TextAlignment.Right:
                        left = contRect.Right - DxTint.InnerMargin - iconWidth - txtWidth;
                        break;

                    case TextAlignment.Center:
                        // Centres the measured text within the space it was allowed. Content at
                        // left 0, width 100, no icons, text 40 wide: 0 + 2 + 0 + (100 - 40) * 0.5
                        // - 0.5 = 31.5.
                        left = contRect.Left + DxTint.InnerMargin + offsetX + ( maxWidth - txtWidth ) * 0.5;
                        left -= 0.5;
                        break;
                    }

                    // Keeps the start from going left of zero, for example when right-aligned text
                    // is wider than the content.
                    left = Math.Max( left, 0 );

                    if(capText.IsUsed())
                    {
                        // Height 24 and text height 16 give min(3, 4) = 3, so the text starts 3
                        // below the top; taller text centres, and can start above the top when it
                        // overflows.
                        offsetY = contRect.Top + Math.Min( offsetY, ( contRect.Height - txtText.Height ) * 0.5 );
                        if(dxCtrl.IsPrinting && dxCtrl.IsTxBoxedFont)
                            offsetY += 0.75;
                        drawingContext.DrawText( txtText, new Point( left, offsetY ) );
                    }
                    else
                    {
                        offsetX = ( txtAlign == TextAlignment.Center ) ? ( DxTint.InnerMargin * -0.5 ) : 0;
                    }

                    if(iconLeft != null)
                    {
                        offsetY = contRect.Top + Math.Min( offsetY, ( contRect.Height - iconLeft.Height ) * 0.5 );
                        // With text present, subtracting offsetX undoes the shift applied for the
                        // icon, so the left icon lands at the start of the aligned run and the
                        // text follows it.
                        drawingContext.DrawText( iconLeft, new Point( left - offsetX, offsetY ) );
                    }

                    if(iconRight != null)
                    {
                        offsetY = contRect.Top + Math.Min( offsetY, ( contRect.Height - iconRight.Height ) * 0.5 );
                        // The right icon sits after the measured text width when the caption has
                        // text left. On its own it sits at the computed left edge.
                        drawingContext.DrawText( iconRight, new Point( txtText != null ? left + txtText.Width + DxTint.IconSpace : left - offsetX, offsetY ) );
                    }

                    drawingContext.Pop();
                }


                // The watermark is drawn separately from the caption, two points smaller, wrapped
                // in parentheses, with its own clip pushed and popped.
                if(dxCtrl.HasWatermarkText)
                {
                    typeSize -= 2;
                    String wmText = "(" + dxCtrl.WaterMarkText + ")";
                    Brush txtBrush = dxCtrl.IsInverse ? IxmeFen.WpfControls.DxTintData.InfoInvertColor : IxmeFen.WpfControls.DxTintData.InfoNormalColor;
                    FormattedText formWater = GetDrawText( wmText, typeFace, typeSize, txtBrush );

                    Double maxWidth = Math.Max( 0, contRect.Width - contRect.Left - 4 );
                    Double maxHeight = Math.Max( 0, contRect.Height - 4 );
                    formWater.MaxTextWidth = maxWidth;
                    formWater.MaxTextHeight = maxHeight;

                    double left = contRect.Left + DxTint.InnerMargin;
                    // The watermark sits at least 3 below the top, otherwise centred vertically.
                    double offsetY = contRect.Top + Math.Max( 3, ( contRect.Height - formWater.Height ) * 0.5 );

                    Geometry boundsRect = new RectangleGeometry( contRect );
                    drawingContext.PushClip( boundsRect );

                    drawingContext.DrawText( formWater, new Point( left, offsetY ) );
                    drawingContext.Pop();
                }
            }
        }


        private static void DrawCtrlMenu( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, IxmeFen.WpfControls.DxTintData tintData )
        {
            // The menu sign needs a valid context, a state above Disabled and no open drop part.
            if(dxCtrl.HasMenu && !dxCtrl.IsDropOpen && dxCtrl.IsContextValid && dxCtrl.CtrlState > IxmeFen.WpfControls.ECtrlState.Disabled)
            {
                Rect rectHooverMenu = dxCtrl.HasMenu ? GetMenuRect( dxCtrl ) : Rect.Empty;
                var noSign = dxCtrl.SignMenu == IxmeFen.WpfControls.ESignMenu.None;
                // The hover box is drawn when hovered (orange fill) or when there is no sign
                // (outline only), but never in checking output.
                if(dxCtrl.IsMenuHoover || noSign)
                {
                    if(!dxCtrl.IsTxChecking)
                    {
                        drawingContext.DrawRoundedRectangle( dxCtrl.IsMenuHoover ? Brushes.Orange : null, IxmeFen.WpfControls.DxTintData.MenuPen, rectHooverMenu, 2.0, 2.0 );
                    }
                }

                // In checking output, only the overwrite sign is drawn; every other sign is
                // suppressed.
                if(dxCtrl.IsTxChecking)
                    noSign = !(dxCtrl.SignMenu == IxmeFen.WpfControls.ESignMenu.IsOverwrite);

                if(!noSign)
                {
                    Brush tmpBrush = null;
                    String tmpText = null;
                    // Each sign maps to a colour and a code point in the icon font. Signs not
                    // listed leave brush and text null.
                    switch(dxCtrl.SignMenu)
                    {
                    case IxmeFen.WpfControls.ESignMenu.HasData:
                        tmpBrush = Brushes.Blue;
                        tmpText = "\uF063";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.TblData:
                        tmpBrush = IxmeFen.WpfControls.DxTintData.MenuColor;
                        tmpText = "\uF063";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.IsTotal:
                        tmpBrush = IxmeFen.WpfControls.DxTintData.MenuColor;
                        tmpText = "\uF52C";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.IsManual:
                        tmpBrush = IxmeFen.WpfControls.DxTintData.MenuColor;
                        tmpText = "\uF040";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.IsOverwrite:
                        tmpBrush = Brushes.OrangeRed;
                        tmpText = "\uF063";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.IsEdit:
                        tmpBrush = IxmeFen.WpfControls.DxTintData.MenuColor;
                        tmpText = "\uF0CA";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.IsCalc:
                        tmpBrush = IxmeFen.WpfControls.DxTintData.MenuColor;
                        tmpText = "\uF68B";
                        break;

                    case IxmeFen.WpfControls.ESignMenu.HasCalc:
                        tmpBrush = Brushes.CadetBlue;
                        tmpText = "\uF68B";
                        break;
                    }

                    // The glyph is 9 points, centred in a box MenuSize wide and centred vertically
                    // in the menu rectangle.
                    FormattedText mainText = GetSymbolText( tmpText, tmpBrush, 9.0 );
                    mainText.MaxTextWidth = DxTint.MenuSize;
                    mainText.TextAlignment = TextAlignment.Center;

                    double offsetY = rectHooverMenu.Top + ( rectHooverMenu.Height - mainText.Height ) * 0.5;

                    Geometry boundsRect = new RectangleGeometry( rectHooverMenu );
                    drawingContext.PushClip( boundsRect );
                    drawingContext.DrawText( mainText, new Point( rectHooverMenu.Left, offsetY ) );
                    drawingContext.Pop();
                }
            }
        }


        private static void DrawCtrlDrop( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, IxmeFen.WpfControls.DxTintData tintData )
        {
            if(dxCtrl.HasDrop && !dxCtrl.IsMenuOpen && dxCtrl.IsContextValid && dxCtrl.CtrlState > IxmeFen.WpfControls.ECtrlState.Disabled)
            {
                // Works on a copy so that setting the transform leaves the shared static geometry
                // unchanged for other controls.
                Geometry formGeom = DxTint.sAscGeometry.Clone();
                Point dropPos = GetDropPos( dxCtrl, formGeom.Bounds );
                formGeom.Transform = new TranslateTransform( dropPos.X, dropPos.Y );

                if(dxCtrl.IsDropHoover)
                    drawingContext.DrawGeometry( Brushes.Orange, null, formGeom );
                else
                    drawingContext.DrawGeometry( IxmeFen.WpfControls.DxTintData.MenuPen.Brush, null, formGeom );
            }
        }


        private static void DrawCtrlCheck( DrawingContext drawingContext, IxmeFen.WpfControls.IDxCtrl dxCtrl, IxmeFen.WpfControls.DxTintData tintData, IxmeFen.WpfControls.EDrawTint[] drawTints )
        {
            // The check mark is hidden while a popup is open.
            if(!dxCtrl.IsPopupOpen)
            {
                Boolean isRadio = dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Radio;
                IxmeFen.WpfControls.EDrawTint borderTint = drawTints[0];
                IxmeFen.WpfControls.EDrawTint backTint = drawTints[1];
                IxmeFen.WpfControls.EDrawTint trayTint = drawTints[2];
                // With a border, the check box outline uses the hover tint while hovered and the
                // tray tint otherwise; without a border it uses the first tint entry.
                IxmeFen.WpfControls.EDrawTint checkTint = dxCtrl.HasBorder ?
                                                      (dxCtrl.IsCheckHoover ? IxmeFen.WpfControls.EDrawTint.Hoover : trayTint) : borderTint;
                Rect rectHooverCheck = GetCheckRect( dxCtrl );

                Brush backBrush = null;
                Pen borderPen = null;

                if(dxCtrl.IsTxFrmCtrl)
                {
                    if(!dxCtrl.IsPrinting)
                    {
                        // Frame controls get no pen. Their fill comes from tint data when the
                        // context is valid, otherwise from the void colour, which changes to the
                        // focus variant once the mode reaches Focused.
                        if(dxCtrl.IsContextValid)
                            backBrush = tintData.GetBrush( backTint, false, true );
                        else if(dxCtrl.CtrlMode < IxmeFen.WpfControls.ECtrlMode.Focused)
                            backBrush = IxmeFen.WpfControls.DxTintData.VoidBackColor;
                        else
                            backBrush = IxmeFen.WpfControls.DxTintData.VoidFocusColor;
                    }
                }
                else if(dxCtrl.IsTxDlgCtrl)
                {
                    borderPen = dxCtrl.CtrlState == IxmeFen.WpfControls.ECtrlState.Enabled ? tintData.GetPen( checkTint, dxCtrl.IsInverse ) : null;
                    backBrush = dxCtrl.CtrlState == IxmeFen.WpfControls.ECtrlState.Enabled ? IxmeFen.WpfControls.DxTintData.TxDlgEnabledColor : IxmeFen.WpfControls.DxTintData.TxDlgDisabledColor;
                }
                else
                {
                    borderPen = tintData.GetPen( checkTint, dxCtrl.IsInverse );
                }

                // Radio buttons draw no box; their circle comes entirely from the glyph below.
                if(!isRadio)
                {
                    drawingContext.DrawRectangle( backBrush, borderPen, rectHooverCheck );
                }

                String symbText = null;
                // Radios show a glyph when unchecked and when checked; check boxes only when
                // checked or intermediate. An intermediate radio and any other sign show nothing.
                switch(dxCtrl.SignCheck)
                {
                case IxmeFen.WpfControls.ESignCheck.None:
                    symbText = isRadio ? "\uF111" : null;
                    break;
                case IxmeFen.WpfControls.ESignCheck.Checked:
                    symbText = isRadio ? "\uF2F8" : "\uF00C";
                    break;
                case IxmeFen.WpfControls.ESignCheck.Intermediate:
                    symbText = isRadio ? null : "\uF0C8";
                    break;
                default:
                    symbText = null;
                    break;
                }

                if(symbText.IsUsed())
                {
                    dxCtrl.HostControl.GetValue( TextBlock.ForegroundProperty );

                    // The glyph is three quarters of the box height rounded to one decimal, capped
                    // at 10.5 for check boxes and fixed at 9 with a border. A box 18 high gives
                    // 13.5, so a radio uses 13.5 and a check box 10.5.
                    Double fontSize = Math.Round( rectHooverCheck.Height * 0.75, 1 );

                    if(!isRadio)
                        fontSize = Math.Min( 10.5, fontSize );

                    FormattedText symbCheck = GetSymbolText( symbText, Brushes.Indigo, dxCtrl.HasBorder ? 9.0 : fontSize );
                    symbCheck.MaxTextWidth = rectHooverCheck.Width - DxTint.InnerMargin;
                    symbCheck.MaxTextHeight = rectHooverCheck.Height - DxTint.InnerMargin;
                    symbCheck.TextAlignment = TextAlignment.Left;

                    // The glyph is centred on its measured size, then clipped to the check
                    // rectangle.
                    double offsetX = rectHooverCheck.Left + ( rectHooverCheck.Width - symbCheck.Width ) * 0.5;
                    double offsetY = rectHooverCheck.Top + ( rectHooverCheck.Height - symbCheck.Height ) * 0.5;

                    Geometry boundsRect = new RectangleGeometry( rectHooverCheck );
                    drawingContext.PushClip( boundsRect );
                    drawingContext.DrawText( symbCheck, new Point( offsetX, offsetY ) );
                    drawingContext.Pop();
                }
            }
        }


        public static IxmeFen.WpfControls.EDrawTint[] GetDrawingTints( IxmeFen.WpfControls.IDxCtrl dxCtrl )
        {
            // The light decision relies on the numeric order of ECtrlState: frame controls count
            // as light below ReadOnly, all others below Enabled.
            Boolean isLight = ( dxCtrl.IsTxFrmCtrl ? dxCtrl.CtrlState < IxmeFen.WpfControls.ECtrlState.ReadOnly : dxCtrl.CtrlState < IxmeFen.WpfControls.ECtrlState.Enabled );
            IxmeFen.WpfControls.ECtrlMode ctrlMode = dxCtrl.CtrlMode;
            IxmeFen.WpfControls.EDrawTint enabledTint = isLight ? IxmeFen.WpfControls.EDrawTint.Disabled : IxmeFen.WpfControls.EDrawTint.Enabled;
            IxmeFen.WpfControls.EDrawTint borderTint = IxmeFen.WpfControls.EDrawTint.None;
            IxmeFen.WpfControls.EDrawTint backTint = IxmeFen.WpfControls.EDrawTint.None;
            IxmeFen.WpfControls.EDrawTint trayTint = IxmeFen.WpfControls.EDrawTint.None;

            // On paper there is no fill or tray tint; the border tint is Enabled unless the
            // control is light.
            if(dxCtrl.IsPrinting)
            {
                borderTint = isLight ? IxmeFen.WpfControls.EDrawTint.None : IxmeFen.WpfControls.EDrawTint.Enabled;
                backTint = IxmeFen.WpfControls.EDrawTint.None;
            }
            else
            {
                // Modes not listed here leave the back and tray tints at None.
                switch(ctrlMode)
                {
                case IxmeFen.WpfControls.ECtrlMode.Display:
                    backTint = trayTint = enabledTint;
                    break;
                case IxmeFen.WpfControls.ECtrlMode.Hoover:
                    backTint = IxmeFen.WpfControls.EDrawTint.Hoover;
                    trayTint = enabledTint;
                    break;
                case IxmeFen.WpfControls.ECtrlMode.Focused:
                    backTint = trayTint = isLight ? IxmeFen.WpfControls.EDrawTint.Focused : IxmeFen.WpfControls.EDrawTint.Active;
                    break;
                case IxmeFen.WpfControls.ECtrlMode.Editing:
                    backTint = trayTint = IxmeFen.WpfControls.EDrawTint.Editing;
                    break;
                }

                // Frame controls move the mode tint onto the border and drop the fill. A hovered
                // select control keeps the plain enabled or disabled tint on its border instead.
                if(dxCtrl.IsTxFrmCtrl)
                {
                    if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Select && dxCtrl.CtrlMode == IxmeFen.WpfControls.ECtrlMode.Hoover)
                    {
                        borderTint = enabledTint;
                    }
                    else
                        borderTint = backTint;

                    backTint = IxmeFen.WpfControls.EDrawTint.None;
                }
                else if(dxCtrl.IsTxDlgCtrl)
                {
                    borderTint = IxmeFen.WpfControls.EDrawTint.None;
                }
                else
                {
                    borderTint = dxCtrl.CtrlState >= IxmeFen.WpfControls.ECtrlState.Disabled ? enabledTint : IxmeFen.WpfControls.EDrawTint.None;
                }

                // A push bound to a command whose IsCmdEnabled is false forces both fill and
                // border tints to Disabled, whatever the mode chose.
                if(dxCtrl.CtrlType == IxmeFen.WpfControls.ECtrlType.Push)
                {
                    DxPush tmpPush = dxCtrl.HostControl as DxPush;
                    if(tmpPush != null && tmpPush.Command != null)
                    {
                        Boolean isEnabled = tmpPush.IsCmdEnabled;
                        backTint = isEnabled ? backTint : IxmeFen.WpfControls.EDrawTint.Disabled;
                        borderTint = isEnabled ? borderTint : IxmeFen.WpfControls.EDrawTint.Disabled;
                    }
                }

                // An error state overrides the fill tint last, after every other rule.
                if(dxCtrl.IsErrorState)
                {
                    backTint = IxmeFen.WpfControls.EDrawTint.ErrorState;
                }
            }

            // Callers index this array by position: 0 is back, 1 is border, 2 is tray.
            return new IxmeFen.WpfControls.EDrawTint[] { backTint, borderTint, trayTint };
        }


        private static Rect GetMenuRect( IxmeFen.WpfControls.IDxCtrl dxCtrl )
        {
            Rect rectResult = dxCtrl.RectMenuHoover;

            Double maxHeight = Math.Min( DxTint.MaxInnerHeight, rectResult.Height );
            rectResult.X = rectResult.Left + DxTint.InnerMargin + DxTint.MenuOffset;
            // Y is measured from zero, not from the hover rectangle's top, and centres a MenuSize
            // square in at most 22 units of height. A 30-high hover rect gives min(22, 30) = 22,
            // so Y = (22 - 10) * 0.5 = 6.
            rectResult.Y = (maxHeight - DxTint.MenuSize) * 0.5;
            rectResult.Width = DxTint.MenuSize;
            rectResult.Height = DxTint.MenuSize;
            return rectResult;
        }


        private static Point GetDropPos( IxmeFen.WpfControls.IDxCtrl dxCtrl, Rect bounds )
        {
            Point ptResult = new Point();

            Double maxHeight = Math.Min( DxTint.MaxInnerHeight, dxCtrl.RectCtrlBorder.Height );
            // Centres the arrow across the drop zone; an 8-wide arrow gives (14 - 8) * 0.5 = 3. Y
            // also starts from zero: a 24-high border gives (22 - 5) * 0.5 = 8.5.
            Double offsetX = ( DxTint.DropExtent - bounds.Width ) * 0.5;
            ptResult.X = dxCtrl.RectDropHoover.Left + offsetX;
            ptResult.Y = (maxHeight - bounds.Height) * 0.5;
            return ptResult;
        }


        private static Rect GetCheckRect( IxmeFen.WpfControls.IDxCtrl dxCtrl )
        {
            Rect rectResult = dxCtrl.RectCheckHoover;

            // Builds a square centred in the hover rectangle. Its side is the smaller of the
            // height and 14 with a border or 22 without, minus 4. Hover 20 by 24 without border:
            // side 22 - 4 = 18, X moves right by 1, Y down by 3.
            Double maxHeight = Math.Min( dxCtrl.HasBorder ? DxTint.MaxCheckHeight : DxTint.MaxInnerHeight, rectResult.Height );
            maxHeight -= DxTint.InnerMargin * 2;

            rectResult.X += ( rectResult.Width - maxHeight ) * 0.5;
            rectResult.Y += ( rectResult.Height - maxHeight ) * 0.5;
            rectResult.Width = maxHeight;
            rectResult.Height = maxHeight;
            return rectResult;
        }


        /// <summary>
        /// All three factories use the current UI culture and left-to-right flow; they differ only
        /// in typeface, with icons in the light icon font and symbols in the regular one.
        /// </summary>
        public static FormattedText GetDrawText( String tmpText, Typeface typeFace, Double fontSize, Brush foreGround )
        {
            return new FormattedText( tmpText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeFace, fontSize, foreGround );
        }


        public static FormattedText GetIconText( String tmpText, Brush txtBrush, Double fontSize )
        {
            return new FormattedText( tmpText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, DxTint.sAwesomeFontLight, fontSize, txtBrush );
        }


        public static FormattedText GetSymbolText( String tmpText, Brush txtBrush, Double fontSize )
        {
            return new FormattedText( tmpText, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, DxTint.sAwesomeFontRegular, fontSize, txtBrush );
        }


        private static readonly Double MaxInnerHeight = 22;
        private static readonly Double MaxCheckHeight = 14;
        private static readonly Double MenuSize = 10;
        private static readonly Double MenuOffset = 2;
        private static readonly Double IconSpace = 4;

        /// <summary>
        /// Registered as attached Brush properties owned by this class with a null default; the
        /// instance wrappers below read and write the same registrations.
        /// </summary>
        public static readonly DependencyProperty ForeDisplayProperty = DependencyProperty.RegisterAttached( "ForeDisplay", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty BackDisplayProperty = DependencyProperty.RegisterAttached( "BackDisplay", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty ForePressedProperty = DependencyProperty.RegisterAttached( "ForePressed", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty BackPressedProperty = DependencyProperty.RegisterAttached( "BackPressed", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty ForeSelectedProperty = DependencyProperty.RegisterAttached( "ForeSelected", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty BackSelectedProperty = DependencyProperty.RegisterAttached( "BackSelected", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty ForeDisabledProperty = DependencyProperty.RegisterAttached( "ForeDisabled", BrushType, ThisType, new UIPropertyMetadata( null ) );
        public static readonly DependencyProperty BackDisabledProperty = DependencyProperty.RegisterAttached( "BackDisabled", BrushType, ThisType, new UIPropertyMetadata( null ) );

        public Brush ForeDisplay { get { return (Brush)GetValue( ForeDisplayProperty ); } set { SetValue( ForeDisplayProperty, value ); } }
        public Brush BackDisplay { get { return (Brush)GetValue( BackDisplayProperty ); } set { SetValue( BackDisplayProperty, value ); } }
        public Brush ForePressed { get { return (Brush)GetValue( ForePressedProperty ); } set { SetValue( ForePressedProperty, value ); } }
        public Brush BackPressed { get { return (Brush)GetValue( BackPressedProperty ); } set { SetValue( BackPressedProperty, value ); } }
        public Brush ForeSelected { get { return (Brush)GetValue( ForeSelectedProperty ); } set { SetValue( ForeSelectedProperty, value ); } }
        public Brush BackSelected { get { return (Brush)GetValue( BackSelectedProperty ); } set { SetValue( BackSelectedProperty, value ); } }
        public Brush ForeDisabled { get { return (Brush)GetValue( ForeDisabledProperty ); } set { SetValue( ForeDisabledProperty, value ); } }
        public Brush BackDisabled { get { return (Brush)GetValue( BackDisabledProperty ); } set { SetValue( BackDisabledProperty, value ); } }
    }
}

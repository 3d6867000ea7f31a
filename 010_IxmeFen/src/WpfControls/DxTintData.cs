/*
 * Supplies state-dependent colors, pens and border insets for drawing controls, plus a drop-down
 * list popup for combo-style controls. DxTintData keeps shared static tables: brush arrays indexed
 * by the integer value of EDrawTint, and caches of edge thicknesses and frozen pens keyed by a
 * string that the constructor fills for its key. An instance holds only that key, and
 * GetBorderRect, GetPen and GetBrush read the static tables through it. DxComboPopup builds its
 * list from a XAML template, binds its IsOpen to a property of the owning control in Open, commits
 * the selected item on click or Enter, releases the binding in Shut and writes the item back in
 * Fire.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using IxmeFen.List;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;

namespace IxmeFen.WpfControls
{
    /// <summary>
    /// Tintierungsdaten der Erscheinungsbilder.
    /// </summary>
    public class DxTintData
    {
        /// <summary>Farbe für Rollover-Hovering.</summary>
        public static readonly Brush HooverColor = "#FFFF8200".ToBrush()!;

        /// <summary>Farbe für Current-Control.</summary>
        public static readonly Brush CurrentColor = "#FF7277E4".ToBrush()!;

        /// <summary>Farbe für Fokus-Control.</summary>
        public static readonly Brush FocusColor = "#FF0009CB".ToBrush()!;

        /// <summary>Farbe für Menu-Lines.</summary>
        public static readonly Brush MenuColor = "#FF36A036".ToBrush()!;

        /// <summary>Farbe für Fehler-Control.</summary>
        public static readonly Brush ErrorColor = "#FFFF0000".ToBrush()!;

        /// <summary>Farbe für Control als Default-Button.</summary>
        public static readonly Brush DefaultColor = "#FF136A22".ToBrush()!;
        /// <summary>
        /// Declared null here and assigned in the static constructor, which a static readonly field
        /// permits; they are drawn with MenuColor, PushBorderColor and PushDefaultColor.
        /// </summary>
        public static readonly Pen? MenuPen = null;
        public static readonly Pen? PushBorderPen = null;
        public static readonly Pen? PushDefaultPen = null;

        /// <summary>Farbe für Pflichtfeld-Control.</summary>
        public static readonly Brush RequiredColor = "#FFF7E2E2".ToBrush()!;

        /// <summary>Farbe für Hovering in GUI-Items</summary>
        public static readonly Brush ItemHooverColor = "#50FFA500".ToBrush()!;

        /// <summary>Farbe für normale GUI-Items</summary>
        public static readonly Brush ItemNormalColor = "#50000000".ToBrush()!;

        /// <summary>Farbe für inverse GUI-Items</summary>
        public static readonly Brush ItemInverseColor = "#50FFFFFF".ToBrush()!;

        /// <summary>Farbe für Border-Pen von Push-Buttons.</summary>
        public static readonly Brush PushBorderColor = "#33000000".ToBrush()!;

        /// <summary>Farbe für Default-Pen von Push-Buttons.</summary>
        public static readonly Brush PushDefaultColor = "#FF406A23".ToBrush()!;

        /// <summary>Farbe für Hoover-Pen von Push-Buttons.</summary>
        public static readonly Brush PushHooverColor = "#88406A23".ToBrush()!;

        /// <summary>Farbe für normalen Pen von Push-Buttons.</summary>
        public static readonly Brush PushNormalColor = "#22A5BE93".ToBrush()!;

        /// <summary>Farbe für Pen von blockierten Push-Buttons.</summary>
        public static readonly Brush PushBlockedColor = "#66808080".ToBrush()!;

        /// <summary>Farbe für Textbox-Dialog aktiviert.</summary>
        public static readonly Brush TxDlgEnabledColor = "#408CC2A7".ToBrush()!;

        /// <summary>Farbe für Textbox-Dialog blockiert.</summary>
        public static readonly Brush TxDlgDisabledColor = "#208CC2A7".ToBrush()!;

        /// <summary>Farbe für Textbox aktiviert.</summary>
        public static readonly Brush TxEnabledColor = "#FF020892".ToBrush()!;

        /// <summary>Farbe für Textbox weitergeleitet.</summary>
        public static readonly Brush TxForwardColor = "#FF803B0A".ToBrush()!;

        /// <summary>Farbe für Textbox-Item mit Programmvorgang.</summary>
        public static readonly Brush TxTaskItemColor = "#FFDC143C".ToBrush()!;

        /// <summary>Farbe für Textbox blockiert.</summary>
        public static readonly Brush TxReadonlyColor = "#FF261025".ToBrush()!;

        /// <summary>Farbe XAML-Stack-Hinterlegung.</summary>
        public static readonly Brush XamlBackColor = "#DD819EB0".ToBrush()!;

        /// <summary>Farbe für Void-Background.</summary>
        public static readonly Brush VoidBackColor = "#20D8BFD8".ToBrush()!;

        /// <summary>Farbe für fokussiertes Void-Element.</summary>
        public static readonly Brush VoidFocusColor = "#AAD8BFD8".ToBrush()!;

        /// <summary>Farbe für Information-Normal-Element.</summary>
        public static readonly Brush InfoNormalColor = "#FF81AE94".ToBrush()!;

        /// <summary>Farbe für Information-Invert-Element.</summary>
        public static readonly Brush InfoInvertColor = "#FFE1AFDF".ToBrush()!;

        /// <summary>Lock-Objekt für Wertconstraints der Tintierungsdaten.</summary>
        private static object? slockDxTintData = null;

        /// <summary>Pinsel für die Randmalerei von Normalen Controlen.</summary>
        private static Brush[]? sNormalEdge = null;

        /// <summary>Pinsel für die Randmalerei von XAML-Controlen.</summary>
        private static Brush[]? sInvertEdge = null;

        /// <summary>Pinsel für die Hintergrundmalerei von Normalen Controlen.</summary>
        private static Brush[]? sNormalBack = null;

        /// <summary>Pinsel für die Hintergrundmalerei von XAML-Controlen.</summary>
        private static Brush[]? sInvertBack = null;

        /// <summary>Pinsel für die Hintergrundmalerei von Textbox-Controlen.</summary>
        private static Brush[]? sTxCtrlBack = null;
        /// <summary>Informationswerte für die Edge in den Zustandsstilen von Quellen.</summary>
        private static DictTxtOf<double[][]>? sEdgeInfos = null;

        /// <summary>Pinsel für die Edge in den Zustandsstilen von Normalen-Controls.</summary>
        private static DictTxtOf<Pen[]>? sNormalPens = null;

        /// <summary>Pinsel für die Edge in den Zustandsstilen von XAML-Controls.</summary>
        private static DictTxtOf<Pen[]>? sInvertPens = null;

        /// <summary>
        /// GetBorderRect and GetPen use the current value of this key, so changing it after
        /// construction switches them to the cache entries of another key.
        /// </summary>
        public string? DictKey { get; set; }

        /// <summary>
        /// Klassenkonstruktor.
        /// </summary>
        static DxTintData()
        {
            // Static field initializers above run before this body, so HooverColor, FocusColor and
            // the other brushes are already set when copied into the tables.
            slockDxTintData = new object();
            // Nine slots, addressed by casting an EDrawTint value to int; the edge, background and
            // pen tables share this layout so one state value selects matching entries in all of
            // them.
            sNormalEdge = new Brush[9];
            sInvertEdge = new Brush[9];

            sNormalEdge[(int)EDrawTint.Disabled] = "#FF848484".ToBrush()!;
            sNormalEdge[(int)EDrawTint.Enabled] = "#FF515151".ToBrush()!;
            sNormalEdge[(int)EDrawTint.Hoover] = HooverColor;
            sNormalEdge[(int)EDrawTint.Current] = CurrentColor;
            sNormalEdge[(int)EDrawTint.Focused] = FocusColor;
            sNormalEdge[(int)EDrawTint.Editing] = FocusColor;
            sNormalEdge[(int)EDrawTint.ErrorState] = ErrorColor;
            sNormalEdge[(int)EDrawTint.DefaultState] = DefaultColor;

            sInvertEdge[(int)EDrawTint.Disabled] = "#FF848484".ToBrush()!;
            sInvertEdge[(int)EDrawTint.Enabled] = "#FFC6C6C6".ToBrush()!;
            sInvertEdge[(int)EDrawTint.Hoover] = HooverColor;
            sInvertEdge[(int)EDrawTint.Current] = CurrentColor;
            sInvertEdge[(int)EDrawTint.Focused] = FocusColor;
            sInvertEdge[(int)EDrawTint.Editing] = FocusColor;
            sInvertEdge[(int)EDrawTint.ErrorState] = ErrorColor;
            sInvertEdge[(int)EDrawTint.DefaultState] = DefaultColor;

            sNormalBack = new Brush[9];
            sInvertBack = new Brush[9];
            sTxCtrlBack = new Brush[9];

            sNormalBack[(int)EDrawTint.Disabled] = "#20C2A48C".ToBrush()!;
            sNormalBack[(int)EDrawTint.Enabled] = "#EEFFFFFF".ToBrush()!;
            // A null background for these states means GetBrush returns null for them on normal
            // and inverse controls.
            sNormalBack[(int)EDrawTint.Hoover] = null;
            sNormalBack[(int)EDrawTint.Current] = null;
            sNormalBack[(int)EDrawTint.Focused] = null;
            sNormalBack[(int)EDrawTint.Editing] = null;
            sNormalBack[(int)EDrawTint.ErrorState] = null;
            sNormalBack[(int)EDrawTint.DefaultState] = null;

            sInvertBack[(int)EDrawTint.Disabled] = "#20C2A48C".ToBrush()!;
            sInvertBack[(int)EDrawTint.Enabled] = "#30FFFFFF".ToBrush()!;
            sInvertBack[(int)EDrawTint.Hoover] = null;
            sInvertBack[(int)EDrawTint.Current] = null;
            sInvertBack[(int)EDrawTint.Focused] = null;
            sInvertBack[(int)EDrawTint.Editing] = null;
            sInvertBack[(int)EDrawTint.ErrorState] = null;
            sInvertBack[(int)EDrawTint.DefaultState] = null;

            // Text box backgrounds have a color for every state except DefaultState.
            sTxCtrlBack[(int)EDrawTint.Disabled] = "#FFD8D8E8".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.Enabled] = "#FFD0E5DB".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.Hoover] = "#FFF7C66C".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.Current] = "#FFB4BDDC".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.Focused] = "#FF82B69C".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.Editing] = "#FFA1C0DE".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.ErrorState] = "#FFF7C5AD".ToBrush()!;
            sTxCtrlBack[(int)EDrawTint.DefaultState] = null;

            // Per-key caches shared by all instances; the key is built by callers from class and
            // creation method, so every control kind gets its own thicknesses and pens.
            sEdgeInfos = new DictTxtOf<double[][]>();
            sNormalPens = new DictTxtOf<Pen[]>();
            sInvertPens = new DictTxtOf<Pen[]>();

            // The menu line pen is 0.6 units wide; the push-button pens are 1 unit.
            MenuPen = new(MenuColor, 0.6);
            PushBorderPen = new(PushBorderColor, 1);
            PushDefaultPen = new(PushDefaultColor, 1);
        }

        /// <summary>
        /// Initialisierender Konstruktor.
        /// </summary>
        /// <param name="dictKey">Schlüssel aus Konkatenation von Instanz-Klasse und Erstellungsmethode.</param>
        /// <param name="fullEdge">Volle Randdicke.</param>
        /// <param name="halfEdge">Half-Randdicke.</param>
        public DxTintData(string dictKey, double fullEdge, double halfEdge)
        {
            DictKey = dictKey;
            // First lookup runs without a factory and without the lock; a null result is treated
            // as not cached yet, and only then is the lock taken.
            double[][]? edgeInfos = sEdgeInfos!.GetValue(dictKey, (Func<double[][]>?)null);
            if (edgeInfos == null)
            {
                lock (slockDxTintData!)
                {
                    // Inside the lock the lookup is repeated with a factory, so a constructor that
                    // waited on the lock can pick up the entry built by the one before it; the
                    // lambda also assigns the captured edgeInfos used by the pen builders below.
                    edgeInfos = sEdgeInfos.GetValue(dictKey, () =>
                    {
                        double fEdge;
                        double fInflate;
                        double hEdge;
                        double hInflate;

                        fEdge = fullEdge;
                        // Inset is half the thickness, negative so Rect.Inflate shrinks; the
                        // horizontal inset gets an extra 0.5. Example: fullEdge 2 gives the row
                        // {2, -1.5, -1}, and Rect(0,0,100,30) inflated by it becomes (1.5, 1, 97,
                        // 28).
                        fInflate = fEdge * -0.5;

                        hEdge = halfEdge;
                        hInflate = hEdge * -0.5;

                        // Each row holds thickness, horizontal inflate and vertical inflate; row 0
                        // is built from the full edge, row 1 from the half edge, and GetBorderRect
                        // reads only these two.
                        edgeInfos = new double[3][];
                        edgeInfos[0] = new double[] { fEdge, fInflate - 0.5, fInflate };
                        edgeInfos[1] = new double[] { hEdge, hInflate - 0.5, hInflate };

                        return edgeInfos;
                    });
                }
            }

            // Normal-style pens are built only when this key has none yet, by the same
            // check-then-lock pattern as the edge data.
            if (sNormalPens!.GetValue(dictKey, (Func<Pen[]>?)null) == null)
            {
                lock (slockDxTintData!)
                {
                    sNormalPens.GetValue(dictKey, () =>
                    {
                        Pen halfPenSel;
                        Pen halfP;
                        Pen fullPenHo;
                        Pen fullPenCur;
                        Pen fullPenFoc;
                        Pen fullPenEdit;
                        Pen fullPenErr;
                        Pen fullPenDef;

                        // Pen slots 1 and 2 use the half thickness, slots 3 to 8 the full
                        // thickness, and each slot takes the edge brush with the same index, so
                        // GetPen's cast of EDrawTint finds the matching color.
                        halfPenSel = new Pen(sNormalEdge![1], edgeInfos![1][0]);
                        halfP = new Pen(sNormalEdge![2], edgeInfos[1][0]);
                        fullPenHo = new Pen(sNormalEdge[3], edgeInfos[0][0]);
                        fullPenCur = new Pen(sNormalEdge[4], edgeInfos[0][0]);
                        fullPenFoc = new Pen(sNormalEdge[5], edgeInfos[0][0]);
                        fullPenEdit = new Pen(sNormalEdge[6], edgeInfos[0][0]);
                        fullPenErr = new Pen(sNormalEdge[7], edgeInfos[0][0]);
                        fullPenDef = new Pen(sNormalEdge[8], edgeInfos[0][0]);

                        // Frozen pens are immutable, so one cached instance can be shared by every
                        // control and read from any thread.
                        halfP.Freeze();
                        halfPenSel.Freeze();
                        fullPenHo.Freeze();
                        fullPenCur.Freeze();
                        fullPenFoc.Freeze();
                        fullPenEdit.Freeze();
                        fullPenErr.Freeze();
                        fullPenDef.Freeze();

                        // Slot 0 stays null, so GetPen returns null for the state with value 0.
                        return new Pen[] { null!, halfPenSel, halfP, fullPenHo, fullPenCur, fullPenFoc, fullPenEdit, fullPenErr, fullPenDef };
                    });
                }
            }

            // Inverse pens follow the same layout but take their colors from sInvertEdge.
            Pen[]? invertPens = sInvertPens!.GetValue(dictKey, (Func<Pen[]>?)null);
            if (invertPens == null)
            {
                lock (slockDxTintData!)
                {
                    invertPens = sInvertPens.GetValue(dictKey, () =>
                    {
                        Pen halfPenSel;
                        Pen halfPenFoc;
                        Pen fullPenHo;
                        Pen fullPenCur;
                        Pen fullPenEdit;
                        Pen fullPenFoc;
                        Pen fullPenErr;
                        Pen fullPenDef;

                        halfPenSel = new Pen(sInvertEdge![1], edgeInfos![1][0]);
                        halfPenFoc = new Pen(sInvertEdge[2], edgeInfos[1][0]);
                        fullPenHo = new Pen(sInvertEdge[3], edgeInfos[0][0]);
                        fullPenCur = new Pen(sInvertEdge[4], edgeInfos[0][0]);
                        fullPenEdit = new Pen(sInvertEdge[5], edgeInfos[0][0]);
                        fullPenFoc = new Pen(sInvertEdge[6], edgeInfos[0][0]);
                        fullPenErr = new Pen(sInvertEdge[7], edgeInfos[0][0]);
                        fullPenDef = new Pen(sInvertEdge[8], edgeInfos[0][0]);

                        halfPenFoc.Freeze();
                        halfPenSel.Freeze();
                        fullPenHo.Freeze();
                        fullPenCur.Freeze();
                        fullPenEdit.Freeze();
                        fullPenFoc.Freeze();
                        fullPenErr.Freeze();
                        fullPenDef.Freeze();

                        // Slot 0 is left at its default null, matching the normal pen array.
                        invertPens = new Pen[9];
                        invertPens[1] = halfPenSel;
                        invertPens[2] = halfPenFoc;
                        invertPens[3] = fullPenHo;
                        invertPens[4] = fullPenCur;
                        invertPens[5] = fullPenEdit;
                        invertPens[6] = fullPenFoc;
                        invertPens[7] = fullPenErr;
                        invertPens[8] = fullPenDef;

                        return invertPens;
                    });
                }
            }
        }

        /// <summary>
        /// Gibt die Edge-Info.
        /// </summary>
        /// <param name="drawState">Zeichnungsstatus.</param>
        /// <param name="borderRect">Die BorderRect.</param>
        /// <param name="hasBorder">Mit Border in der XAML-Datei.</param>
        /// <returns>Randinformation.</returns>
        public Rect[] GetBorderRect(EDrawTint drawState, Rect borderRect, bool hasBorder)
        {
            // Rect is a struct, so both slots are separate copies; element 0 stays the unchanged
            // outer rectangle, and Inflate on element 1 changes the array entry in place because
            // array elements are variables.
            Rect[] edgeInfo = new Rect[2] { borderRect, borderRect };

            if (hasBorder)
            {
                // When hasBorder is false or the key has no edge data, both returned rectangles
                // equal borderRect.
                if (sEdgeInfos!.GetValue(DictKey!, (Func<double[][]>?)null) is { } edgeInfos)
                {
                    switch (drawState)
                    {
                        // Disabled and Enabled use the half-edge row. Example: halfEdge 1 gives
                        // {1, -1, -0.5}, so Rect(0,0,100,30) becomes (1, 0.5, 98, 29).
                        case EDrawTint.Disabled:
                            edgeInfo[1].Inflate(edgeInfos[1][1], edgeInfos[1][2]);
                            break;

                        case EDrawTint.Enabled:
                            edgeInfo[1].Inflate(edgeInfos[1][1], edgeInfos[1][2]);
                            break;

                        // Highlighted and error states use the full-edge row; DefaultState and any
                        // other value fall through and keep the rectangle unchanged.
                        case EDrawTint.Hoover:
                        case EDrawTint.Current:
                        case EDrawTint.Focused:
                        case EDrawTint.Editing:
                        case EDrawTint.ErrorState:
                            edgeInfo[1].Inflate(edgeInfos[0][1], edgeInfos[0][2]);
                            break;
                    }
                }
            }

            return edgeInfo;
        }

        /// <summary>
        /// Grifffelder für entsprechenden Control-Status laden.
        /// </summary>
        /// <param name="ctrlState">Control-Status.</param>
        /// <param name="isInverse">Control-Stil</param>
        /// <returns>Der Pinsel.</returns>
        public Pen? GetPen(EDrawTint ctrlState, bool isInverse)
        {
            Pen[]? tintPens;

            // The style picks the normal or inverse pen cache for this key; if the lookup yields
            // null, the null-conditional index returns null instead of throwing.
            tintPens = isInverse ? sInvertPens!.GetValue(DictKey!, (Func<Pen[]>?)null) : sNormalPens!.GetValue(DictKey!, (Func<Pen[]>?)null);
            return tintPens?[(int)ctrlState];
        }

        /// <summary>
        /// Gibt den Hinter-Grundpinsel für den angegebenen Status.
        /// </summary>
        /// <param name="ctrlState">Control-Status.</param>
        /// <param name="isInverse">Stilvariante.</param>
        /// <param name="isTax">Für Textbox-Control.</param>
        /// <returns>Der Pinsel.</returns>
        public virtual Brush? GetBrush(EDrawTint ctrlState, bool isInverse, bool isTax = false)
        {
            // The text box table wins over the style flag: isTax true ignores isInverse.
            if (isTax)
                return sTxCtrlBack![(int)ctrlState];

            if (isInverse)
                return sInvertBack![(int)ctrlState];

            return sNormalBack![(int)ctrlState];
        }
    }

    public class DxComboPopup : Popup,
                                IDxPopup
    {
        private static readonly Type ThisType;
        private static DataTemplate? sEditTemplate;

        public bool Result { get; private set; }

        private IDxCombo? m_comboCtrl;
        private ListBox? m_listBox;
        private object? m_resultVal;
        private string? m_bindName;

        /// <summary>
        /// Statischer Konstruktor.
        /// </summary>
        static DxComboPopup()
        {
            ThisType = typeof(DxComboPopup);
            sEditTemplate = null;
            ResourceDictionary? resDict;

            // The template is loaded once per type; an empty dictionary makes the type initializer
            // throw instead of leaving popups without content.
            resDict = new ResourceDictionary { Source = new(PackConstants.LibWpfBase + "/Control/DxCombo/DxComboPopup.xaml", UriKind.RelativeOrAbsolute) };
            if (resDict.Count == 0)
                throw new NotSupportedException();

            // The cast yields null when the entry is not a DataTemplate, leaving the presenter
            // without a template.
            sEditTemplate = resDict["templPopupCombo"] as DataTemplate;
        }

        /// <summary>
        /// Initialisierender Konstruktor.
        /// </summary>
        /// <param name="dxCtrl">DxCombo-Control.</param>
        /// <param name="bindName">Name der IsOpen-Eigenschaft für Datenbindung.</param>
        /// <param name="maxDropHeight">Maximale Höhe der Drop-Down-Liste.</param>
        public DxComboPopup(FrameworkElement dxCtrl, string bindName, double maxDropHeight)
        {
            ContentPresenter contpres;

            m_bindName = bindName;
            contpres = new();
            contpres.ContentTemplate = sEditTemplate;
            // The list is at least as wide as the combo control it opens under.
            contpres.MinWidth = dxCtrl!.ActualWidth;

            PlacementRectangle = new Rect(0, 0, 0, 0);
            Child = contpres;
            Placement = PlacementMode.Bottom;
            PlacementTarget = dxCtrl;
            HorizontalOffset = 0;
            VerticalOffset = 0;
            // With StaysOpen false, a click outside the popup closes it.
            StaysOpen = false;
            AllowsTransparency = true;
            SnapsToDevicePixels = true;
            PopupAnimation = PopupAnimation.Fade;

            m_comboCtrl = dxCtrl as IDxCombo;
            m_listBox = contpres.FindVisualChild<ListBox>(false)!;
            m_listBox.MaxHeight = maxDropHeight;

            // Lists with more than 30 entries get recycling virtualization, item-based scrolling
            // and a cache of 10 items, so only visible rows need containers; a null ListSource
            // makes the comparison false and leaves these settings alone.
            if (m_comboCtrl!.ListSource?.Count > 30)
            {
                m_listBox.SetValue(VirtualizingStackPanel.IsVirtualizingProperty, true);
                m_listBox.SetValue(VirtualizingStackPanel.VirtualizationModeProperty, VirtualizationMode.Recycling);
                m_listBox.SetValue(VirtualizingPanel.ScrollUnitProperty, ScrollUnit.Item);
                m_listBox.SetValue(VirtualizingPanel.CacheLengthUnitProperty, VirtualizationCacheLengthUnit.Item);
                m_listBox.SetValue(VirtualizingPanel.CacheLengthProperty, new VirtualizationCacheLength(10));
            }

            // DisplayMemberPath and ItemTemplate are copied only when the control sets them, so
            // the template's own settings stay in force otherwise.
            if (m_comboCtrl.DisplayMemberPath.IsUsed())
                m_listBox.DisplayMemberPath = m_comboCtrl.DisplayMemberPath;

            if (m_comboCtrl!.ItemTemplate is not null)
                m_listBox.ItemTemplate = m_comboCtrl.ItemTemplate;

            m_listBox.ItemsSource = m_comboCtrl.ListSource;

            // Preselecting the control's current item lets SelectCurrent scroll to and focus it
            // after opening.
            if (m_comboCtrl.SelectedItem is not null)
                m_listBox.SelectedItem = m_comboCtrl.SelectedItem;
        }

        /// <summary>
        /// Maustaste losgelassen.
        /// </summary>
        /// <param name="eArgs">System.Windows.Input.MouseButtonEventArgs</param>
        protected override void OnPreviewMouseUp(MouseButtonEventArgs eArgs)
        {
            base.OnPreviewMouseUp(eArgs);
            // Releasing the mouse on the scrollbar (thumb, arrows or track) is scrolling, not a
            // pick, so the popup stays open.
            if (eArgs.OriginalSource is Thumb || UIHelper.TryFindVisualParent<ScrollBar>(eArgs.OriginalSource as DependencyObject) != null)
                return;

            // Any other release commits the list's current selection; ListBox items are selected
            // on button press, so the clicked entry is already selected here. With nothing
            // selected the event passes on and the popup stays open.
            if (CheckVal())
            {
                Result = true;
                m_resultVal = m_listBox!.SelectedItem;
                SetValue(IsOpenProperty, false);
                eArgs.Handled = true;
            }
        }

        /// <summary>
        /// Tastendruck.
        /// </summary>
        /// <param name="eArgs">System.Windows.Input.KeyEventArgs</param>
        protected override void OnPreviewKeyDown(KeyEventArgs eArgs)
        {
            if (eArgs.Key == Key.Escape)
            {
                Result = false;
                SetValue(IsOpenProperty, false);
                eArgs.Handled = true;
            }
            else
            {
                // Enter commits the selection when there is one; without one the popup closes with
                // Result left as it was, false unless set earlier, so Fire does nothing.
                if (eArgs.Key == Key.Return || eArgs.Key == Key.Enter)
                {
                    if (CheckVal())
                    {
                        Result = true;
                        m_resultVal = m_listBox!.SelectedItem;
                        SetValue(IsOpenProperty, false);
                        eArgs.Handled = true;
                    }
                    else
                    {
                        SetValue(IsOpenProperty, false);
                        eArgs.Handled = true;
                    }
                }
            }

            // The base handler runs after the checks, so it sees Handled already set for keys
            // consumed here.
            base.OnPreviewKeyDown(eArgs);
        }

        /// <summary>
        /// Öffnet das Bearbeitungsfenster.
        /// </summary>
        public void Open()
        {
            Binding binding;

            binding = new Binding();
            binding.Source = m_comboCtrl;
            binding.Path = new PropertyPath(m_bindName!);
            binding.Mode = BindingMode.TwoWay;
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            binding.ValidatesOnDataErrors = false;
            binding.ValidatesOnExceptions = false;
            // Two-way binding links IsOpen to the named property of the control, so the control
            // opens and closes the popup through that property, and SetValue on close updates the
            // property back.
            SetBinding(IsOpenProperty, binding);

            // Focusing is handed to the dispatcher helper instead of being done here, since item
            // containers may not exist yet right after opening and ContainerFromItem would return
            // null.
            Dispatcher.InvokeForgetOnInput(SelectCurrent);
        }

        /// <summary>
        /// Schliessen des Bearbeitungsdialogs.
        /// </summary>
        public void Shut()
        {
            BindingExpression? bindExpr;

            bindExpr = GetBindingExpression(IsOpenProperty);
            // Validation errors are cleared while the expression still exists, then the binding is
            // removed so later changes to the control's property no longer open this popup.
            if (bindExpr is not null && bindExpr.Status == BindingStatus.Active)
            {
                Validation.ClearInvalid(bindExpr);
                BindingOperations.ClearBinding(this, IsOpenProperty);
            }
        }

        /// <summary>
        /// Übertragung des Ergebnisses.
        /// </summary>
        public void Fire()
        {
            // Nothing is written back after Escape or a close without a selection.
            if (Result && m_resultVal is not null)
                m_comboCtrl!.SelectedItem = m_resultVal;
        }

        /// <summary>
        /// Prüfung des Ergebnisses.
        /// </summary>
        /// <returns>Korrekt.</returns>
        private bool CheckVal()
        {
            return m_listBox!.SelectedItem is not null;
        }

        /// <summary>
        /// Das aktuelle Control mit dem Fokus versehen.
        /// </summary>
        private void SelectCurrent()
        {
            object? current;

            current = m_listBox!.SelectedItem;
            if (current is not null)
            {
                ListBoxItem? lbItem;

                // Scrolling first makes a virtualized list generate the container for the selected
                // item; if none appears, nothing gets focus.
                m_listBox.ScrollIntoView(current);
                lbItem = m_listBox.ItemContainerGenerator.ContainerFromItem(m_listBox.SelectedItem) as ListBoxItem;
                if (lbItem is null)
                    return;

                lbItem.DxSetFocus();
            }
            else
            {
                // With no selection the list itself takes focus so arrow keys can start moving
                // through it.
                m_listBox.DxSetFocus();
            }
        }
    }
}

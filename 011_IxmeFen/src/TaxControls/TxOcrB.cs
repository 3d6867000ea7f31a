/*
 * Displays a tax cell's DisplayText as small, black, non-interactive text in the OCR-B font, bound
 * one way from whichever cell its data context resolves to. Data-context changes, initialization,
 * DoBinding and Loaded all lead to SetCellContext, which resolves the context through
 * TxControls.EvaluateBinding. For a TLine_CHN_ICT table line, it picks the cell in column TblCol
 * while the line is active or has a PrintOcrHead cell. The control subscribes to a TblLine's
 * PropChanged and reruns resolution through ApplyTblLine when IsActive or TblRow changes; a weak
 * line reference, a subscribed flag and a dirty flag are shared across these paths. Outside
 * CaptureOCR form input, data-context changes are handed to the dispatcher instead of being
 * resolved at once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;

namespace IxmeFen.TaxControls;
public class TxOcrB : TextBlock, ITxBind
{
    private static readonly Type ThisType;
    /// <summary>
    /// A single FontFamily, created in the static constructor and shared by every instance.
    /// </summary>
    private static FontFamily? s_fontFamily;
    /// <summary>
    /// Weak reference to the subscribed table line, so the control holds the line only weakly.
    /// </summary>
    private WeakReference? m_tblLineRef;
    /// <summary>
    /// Marks a line subscribed or deactivated without a resolved cell, which forces ApplyTblLine to
    /// resolve again on the next activation.
    /// </summary>
    private bool m_tblLineDirty;
    /// <summary>
    /// True while OnTblLine_PropertyChanged is attached to the line in m_tblLineRef.
    /// </summary>
    private bool m_tblLineNPC;
    /// <summary>
    /// The first table-mode source seen with a TblRow other than -1, replayed by OnLoaded.
    /// </summary>
    private WeakReference? m_taxFormRef;
    public static readonly DependencyProperty CellContextProperty;
    public static readonly DependencyProperty IsCellContextProperty;
    public static readonly DependencyProperty PrsItmProperty;
    public static readonly DependencyProperty FrmItmProperty;
    public static readonly DependencyProperty TblColProperty;
    public static readonly DependencyProperty TblTotProperty;
    public static readonly DependencyProperty TxStyleProperty;
    public static readonly DependencyProperty NoPrintProperty;
    public static readonly DependencyProperty CaptionProperty;
    public static readonly DependencyProperty EditStateProperty;
    public static readonly DependencyProperty CellStateProperty;
    public static readonly DependencyProperty RCProperty;
    static TxOcrB()
    {
        ThisType = typeof(TxOcrB);
        s_fontFamily = null;
        CellContextProperty = DependencyProperty.Register("CellContext", typeof(ITaxCell), ThisType,
                    new UIPropertyMetadata(null));
        // Registered with AffectsRender, so gaining or losing a cell triggers a redraw.
        IsCellContextProperty = DependencyProperty.Register("IsCellContext", typeof(bool), ThisType,
                    new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
        PrsItmProperty = DependencyProperty.Register("PrsItm", typeof(object), ThisType,
                    new UIPropertyMetadata(null));
        FrmItmProperty = DependencyProperty.Register("FrmItm", typeof(object), ThisType,
                    new UIPropertyMetadata(null));
        TblColProperty = DependencyProperty.Register("TblCol", typeof(object), ThisType,
                    new UIPropertyMetadata(null));
        TblTotProperty = DependencyProperty.Register("TblTot", typeof(object), ThisType,
                    new UIPropertyMetadata(null));
        // TxStyle changes are handled by TxCtrlExtension.OnTxStyleChanged.
        TxStyleProperty = DependencyProperty.Register("TxStyle", typeof(Style), ThisType,
                    new UIPropertyMetadata(null, TxCtrlExtension.OnTxStyleChanged));
        NoPrintProperty = DependencyProperty.Register("NoPrint", typeof(bool), ThisType,
                    new UIPropertyMetadata(false));
        CaptionProperty = DependencyProperty.Register("Caption", typeof(string), ThisType,
                    new UIPropertyMetadata(null));
        // Starts as LabelDisplay, with CellState starting as None; nothing in this class changes
        // either value.
        EditStateProperty = DependencyProperty.Register("EditState", typeof(EditState), ThisType,
                    new UIPropertyMetadata(EditState.LabelDisplay));
        CellStateProperty = DependencyProperty.Register("CellState", typeof(ECellState), ThisType,
                    new UIPropertyMetadata(ECellState.None));
        RCProperty = DependencyProperty.Register("RC", typeof(RowCol), ThisType,
                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, DxGrid.OnRCPropertyChanged));

        // Loaded once from embedded font resources, with PackConstants.LibRes supplying the
        // assembly part of the pack URI.
        s_fontFamily = new FontFamily(new Uri(PackConstants.LibRes + ";component/Fonts/#OCR-B 10 BT", UriKind.Absolute), "OCR-B 10 BT");

        // Overrides the inherited TextBlock default, so text is left-aligned unless set otherwise.
        TextAlignmentProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(TextAlignment.Left));
    }
    public TxOcrB()
    {
        AllowDrop = false;
        DataContextChanged += OnDataContextChanged;
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
        // Not hit-testable, so mouse input passes to elements beneath it. The font settings below
        // are local values, which take precedence over style setters.
        SetValue(IsHitTestVisibleProperty, false);
        SetValue(FontFamilyProperty, s_fontFamily);
        SetValue(FontWeightProperty, FontWeights.Normal);
        SetValue(ForegroundProperty, Brushes.Black);
        SetValue(FontSizeProperty, 7.0);
    }

    protected override void OnInitialized(EventArgs e)
    {
        base.OnInitialized(e);
        // A DataContext present before initialization was only reset by OnDataContextChanged, so
        // it is resolved here unless a cell is already bound.
        if (IsCellContext == false && DataContext != null) //t: tax control
            SetCellContext(null, DataContext);
    }

    protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Before initialization the state is cleared and resolution is left to OnInitialized.
        if (IsInitialized == false)
        {
            m_tblLineRef = null;
            m_tblLineDirty = false;
            IsCellContext = false;
            CellContext = null;
            return;
        }
        // Outside CaptureOCR mode, resolution is queued through Dispatcher.InvokeForgetOnDataBind.
        // The lambda reads CellContext when it runs but uses e.NewValue from this change. In
        // CaptureOCR mode it runs at once and layout is updated synchronously.
        if ((TaxDefines.EFormInput)GetValue(TaxFrmBehavior.FormInputProperty) != TaxDefines.EFormInput.CaptureOCR)
        {
            Dispatcher.InvokeForgetOnDataBind(() =>
            {
                SetCellContext(CellContext, e.NewValue);
            });
        }
        else
        {
            SetCellContext(CellContext, e.NewValue);
            UpdateLayout();
        }
    }
    private void OnTblLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only activation and row changes trigger ApplyTblLine.
        if (e.PropertyName.IsAnyOf("IsActive", "TblRow"))
            ApplyTblLine((TblLine)sender);
    }
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Replays the captured table-mode source, if it is still alive, before reattaching the
        // text binding.
        if (m_taxFormRef?.IsAlive == true)
            SetCellContext(CellContext, m_taxFormRef.Target);
        ApplyCellBinding(null, CellContext);
    }
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        ApplyCellBinding(CellContext, null);
    }
    public void DoBinding() //i: @IBinder
    {
        // When both are null there is nothing to resolve.
        if (CellContext != null || DataContext != null)
            SetCellContext(CellContext, DataContext);
    }
    protected virtual void SetCellContext(object? oldValue, object? newValue)
    {
        object? knowContext = null;
        ITblLine? tblLine = DataContext as ITblLine;
        // While any addressing property equals TxBind.Binding, resolution is skipped and
        // subscriptions stay as they are.
        if (FrmData != null && FrmView == TxBind.Binding)
            return;
        if (TblData != null)
        {
            if (TblView == TxBind.Binding || TblPage == TxBind.Binding || TblRow == TxBind.Binding)
                return;
        }
        if (m_taxFormRef == null && TblData != null && TblRow != -1)
            m_taxFormRef = new WeakReference(newValue);
        // The subscription survives a call with a null newValue while DataContext is still set;
        // that is how ApplyTblLine clears an inactive line's text yet keeps listening for its
        // reactivation. With a non-null newValue, or with no DataContext, it is dropped and
        // re-created below if a TblLine is found.
        if (m_tblLineNPC != false && (newValue != null || DataContext == null))
        {
            (m_tblLineRef.Target as PropNotify)?.PropChanged.DelHandler(OnTblLine_PropertyChanged);
            m_tblLineRef = null;
            m_tblLineDirty = false;
            m_tblLineNPC = false;
        }
        if (newValue != null)
        {
            knowContext = TxControls.EvaluateBinding(this, newValue);
            CellContext = knowContext as ITaxCell;
            // Only a TLine_CHN_ICT found through resolution is treated as a table line here. Other
            // ITblLine results leave tblLine null unless DataContext already supplied one.
            // Example: an inactive line with a PrintOcrHead cell still binds its TblCol cell,
            // while an inactive line without one leaves CellContext null.
            if (tblLine == null && knowContext is TLine_CHN_ICT knowTblLine)
            {
                tblLine = knowTblLine;
                if (knowTblLine.IsActive
                        || knowTblLine.GetColCell(TaxDefines.ECol_CHN_ICT.PrintOcrHead, false) != null)
                    CellContext = knowTblLine.Col[TblCol];
                else
                    CellContext = null;
            }
            ApplyCellBinding(oldValue, CellContext);
            // SetCurrentValue updates IsCellContext while keeping any binding on it in place.
            SetCurrentValue(IsCellContextProperty, CellContext != null);
        }
        else if (oldValue != null)
        {
            // A null new value with a previous context detaches the text binding; when both values
            // are null, nothing changes here.
            ApplyCellBinding(oldValue, null);
            CellContext = null;
            SetCurrentValue(IsCellContextProperty, false);
        }
        if (m_tblLineNPC == false && tblLine is TblLine tblLineNPC)
        {
            if (m_tblLineRef?.IsAlive != true)
            {
                m_tblLineRef = new WeakReference(tblLineNPC);
                // A line subscribed without a cell is marked dirty, so its next activation
                // resolves again even when it is the DataContext.
                m_tblLineDirty = CellContext == null;
                m_tblLineNPC = true;
                tblLineNPC?.PropChanged.AddHandler(OnTblLine_PropertyChanged);
            }
        }
    }
    private void ApplyCellBinding(object? oldContext, object? newContext)
    {
        // One-way binding: the cell's DisplayText drives Text, and text set on this control is not
        // written back.
        TxControls.UpdateBinding(oldContext, newContext, this, TextBlock.TextProperty, "DisplayText", BindingMode.OneWay);
    }
    private void ApplyTblLine(ITblLine? tblLine)
    {
        // Example: a line that is the DataContext and already resolved only has its dirty flag
        // cleared, while a different line, or a dirty one, is resolved and bound again.
        if (tblLine?.IsActive == true)
        {
            if (tblLine != DataContext || m_tblLineDirty)
            {
                SetCellContext(CellContext, tblLine);
                ApplyCellBinding(null, CellContext);
                UpdateLayout();
            }
            m_tblLineDirty = false;
            return;
        }
        // A deactivated line clears the displayed text and marks the line dirty, so the next
        // activation resolves it again. A line with a PrintOcrHead cell keeps its text, as in
        // SetCellContext.
        if (CellContext != null
                && (tblLine as TLine_CHN_ICT)?.GetColCell(TaxDefines.ECol_CHN_ICT.PrintOcrHead, false) == null)
        {
            ApplyCellBinding(CellContext, null);
            SetCellContext(CellContext, null);
            UpdateLayout();
        }
        m_tblLineDirty = true;
    }

    #region Public Properties
    public ITaxCell? CellContext
    {
        get { return (ITaxCell?)GetValue(CellContextProperty); }
        set { SetValue(CellContextProperty, value); }
    }
    public bool IsCellContext
    {
        get { return (bool)GetValue(IsCellContextProperty); }
        set { SetValue(IsCellContextProperty, value); }
    }
    public object PrsItm
    {
        get { return GetValue(PrsItmProperty); }
        set { SetValue(PrsItmProperty, value); }
    }
    public EPrsCol PrsCol
    {
        get { return (EPrsCol)GetValue(TxBinding.PrsColProperty); }
        set { SetValue(TxBinding.PrsColProperty, value); }
    }
    public object? FrmData
    {
        get { return GetValue(TxBinding.FrmDataProperty); }
        set { SetValue(TxBinding.FrmDataProperty, value); }
    }
    public int FrmView
    {
        get { return (int)GetValue(TxBinding.FrmViewProperty); }
        set { SetValue(TxBinding.FrmViewProperty, value); }
    }
    public object FrmItm
    {
        get { return GetValue(FrmItmProperty); }
        set { SetValue(FrmItmProperty, value); }
    }
    public TaxDefines.EFrmCol FrmCol
    {
        get { return (TaxDefines.EFrmCol)GetValue(TxBinding.FrmColProperty); }
        set { SetValue(TxBinding.FrmColProperty, value); }
    }
    public object? TblData
    {
        get { return GetValue(TxBinding.TblDataProperty); }
        set { SetValue(TxBinding.TblDataProperty, value); }
    }
    public int TblView
    {
        get { return (int)GetValue(TxBinding.TblViewProperty); }
        set { SetValue(TxBinding.TblViewProperty, value); }
    }
    public int TblPage
    {
        get { return (int)GetValue(TxBinding.TblPageProperty); }
        set { SetValue(TxBinding.TblPageProperty, value); }
    }
    public int TblRow
    {
        get { return (int)GetValue(TxBinding.TblRowProperty); }
        set { SetValue(TxBinding.TblRowProperty, value); }
    }
    public object TblCol
    {
        get { return GetValue(TblColProperty); }
        set { SetValue(TblColProperty, value); }
    }
    public object TblTot
    {
        get { return GetValue(TblTotProperty); }
        set { SetValue(TblTotProperty, value); }
    }
    public Style TxStyle
    {
        get { return (Style)GetValue(TxStyleProperty); }
        set { SetValue(TxStyleProperty, value); }
    }
    public bool NoPrint
    {
        get { return (bool)GetValue(NoPrintProperty); }
        set { SetValue(NoPrintProperty, value); }
    }
    public string Caption
    {
        get { return (string)GetValue(CaptionProperty); }
        set { SetValue(CaptionProperty, value); }
    }
    public EditState EditState
    {
        get { return (EditState)GetValue(EditStateProperty); }
        set { SetValue(EditStateProperty, value); }
    }
    public ECellState CellState
    {
        get { return (ECellState)GetValue(CellStateProperty); }
        set { SetValue(CellStateProperty, value); }
    }
    public RowCol RC
    {
        get { return (RowCol)GetValue(RCProperty); }
        set { SetValue(RCProperty, value); }
    }

    #endregion //Public Properties
}

/*
 * Keeps a hidden WPF element's BindValue flag bound two-way to the BoundValue property of
 * whichever tax cell its data context resolves to. Data-context changes, initialization, DoBinding
 * and Loaded all lead to SetCellContext, which resolves the context through
 * TxControls.EvaluateBinding. For a table line, it picks the cell in column TblCol, but only while
 * that line is active. When a TblLine is involved, the control subscribes to the line's
 * PropChanged and reruns resolution through ApplyTblLine whenever IsActive or TblRow changes.
 * Three fields are shared across these paths: the weak line reference, the subscribed flag and a
 * dirty flag that forces the next activation to resolve again. Loaded and Unloaded attach and
 * detach the cell binding.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.TaxControls;

public class TxBool : FrameworkElement, ITxBind
{
    private static readonly Type ThisType;
    /// <summary>
    /// Weak reference to the table line whose PropChanged this control is subscribed to, so the
    /// control holds the line only weakly; it is cleared together with the two flags below.
    /// </summary>
    private WeakReference? m_tblLineRef;
    /// <summary>
    /// Set when a line is subscribed or deactivated without a resolved cell. ApplyTblLine then
    /// resolves again on the next activation, even if the line is already the DataContext.
    /// </summary>
    private bool m_tblLineDirty;
    /// <summary>
    /// True while OnTblLine_PropertyChanged is attached to the line in m_tblLineRef. A handler is
    /// only added while this is false and only removed while it is true, so at most one line is
    /// subscribed through these fields.
    /// </summary>
    private bool m_tblLineNPC;
    /// <summary>
    /// Holds the first value SetCellContext received in table mode with a TblRow other than -1.
    /// OnLoaded replays it so a reloaded row resolves against the same source.
    /// </summary>
    private WeakReference? m_taxFormRef;
    public static readonly DependencyProperty IsCellContextProperty;
    public static readonly DependencyProperty CellContextProperty;
    public static readonly DependencyProperty PrsItmProperty;
    public static readonly DependencyProperty FrmItmProperty;
    public static readonly DependencyProperty TblColProperty;
    public static readonly DependencyProperty TblTotProperty;
    public static readonly DependencyProperty IsDialogCtrlProperty;
    public static readonly DependencyProperty BindValueProperty;
    public static readonly DependencyProperty RCProperty;
    static TxBool()
    {
        ThisType = typeof(TxBool);
        IsCellContextProperty = DependencyProperty.Register("IsCellContext", typeof(bool), ThisType, new UIPropertyMetadata(false));
        CellContextProperty = DependencyProperty.Register("CellContext", typeof(ITaxCell), ThisType, new UIPropertyMetadata(null));
        PrsItmProperty = DependencyProperty.Register("PrsItm", typeof(object), ThisType, new UIPropertyMetadata(null));
        FrmItmProperty = DependencyProperty.Register("FrmItm", typeof(object), ThisType, new UIPropertyMetadata(null));
        TblColProperty = DependencyProperty.Register("TblCol", typeof(object), ThisType, new UIPropertyMetadata(null));
        TblTotProperty = DependencyProperty.Register("TblTot", typeof(object), ThisType, new UIPropertyMetadata(null));
        IsDialogCtrlProperty = DependencyProperty.Register("IsDialogCtrl", typeof(bool), ThisType, new UIPropertyMetadata(false));
        BindValueProperty = DependencyProperty.Register("BindValue", typeof(bool), ThisType, new PropertyMetadata(false));
        // RC changes are forwarded to DxGrid.OnRCPropertyChanged; no other property registered
        // here has a change callback.
        RCProperty = DependencyProperty.Register("RC", typeof(RowCol), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, XamlControls.DxGrid.OnRCPropertyChanged));
    }
    public TxBool()
    {
        // Collapsed so the element takes no layout space; it is a non-visual carrier for
        // BindValue.
        SetValue(UIElement.VisibilityProperty, Visibility.Collapsed);
        DataContextChanged += OnDataContextChanged;
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    protected override void OnInitialized(EventArgs e)
    {
        base.OnInitialized(e);
        // A DataContext set before initialization was only reset by OnDataContextChanged, so it is
        // resolved here. A true IsCellContext means a cell is already bound, and nothing is
        // redone.
        if (IsCellContext == false && DataContext != null) //t: tax control
            SetCellContext(null, DataContext);
    }
    protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Before initialization the table-line state and the cell are cleared, and resolution is
        // left to OnInitialized.
        if (IsInitialized == false)
        {
            m_tblLineRef = null;
            m_tblLineDirty = false;
            IsCellContext = false;
            CellContext = null;
            return;
        }
        // The current CellContext is passed as the old value so the binding on it can be replaced
        // by the newly resolved cell.
        SetCellContext(CellContext, e.NewValue);
        UpdateLayout();
    }
    private void OnTblLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only activation and row changes matter; other notifications from the line are ignored.
        if (e.PropertyName.IsAnyOf("IsActive", "TblRow"))
            ApplyTblLine((TblLine)sender);
    }
    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // If a table-mode source was captured earlier and is still alive, the cell is resolved
        // against it again before the binding is reattached.
        if (m_taxFormRef?.IsAlive == true)
            SetCellContext(CellContext, m_taxFormRef.Target);
        // A null old context only attaches to the current cell; OnUnloaded does the reverse.
        ApplyCellBinding(null, CellContext);
    }
    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        ApplyCellBinding(CellContext, null);
    }
    public void DoBinding() //i: @IBinder
    {
        // When both are null there is no source to resolve, so nothing happens.
        if (CellContext != null || DataContext != null)
            SetCellContext(CellContext, DataContext);
    }
    protected virtual void SetCellContext(object? oldValue, object? newValue)
    {
        object? knowContext = null;
        // A line supplied directly as DataContext takes precedence over one found by resolving
        // newValue.
        ITblLine? tblLine = DataContext as ITblLine;
        // While these addressing properties still equal TxBind.Binding, resolution is skipped and
        // all state, including the line subscription, is left as it is.
        if (FrmData != null && FrmView == TxBind.Binding)
            return;
        if (TblData != null)
        {
            if (TblView == TxBind.Binding || TblPage == TxBind.Binding || TblRow == TxBind.Binding)
                return;
        }
        // Captured at most once, and never while TblRow is -1.
        if (m_taxFormRef == null && TblData != null && TblRow != -1)
            m_taxFormRef = new WeakReference(newValue);
        // Any existing line subscription is dropped on every call that gets past the checks above.
        // It is re-created at the end if a TblLine is still found.
        if (m_tblLineNPC != false)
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
            // Example: DataContext is a form object and newValue resolves to an active TblLine, so
            // CellContext becomes that line's cell in column TblCol. If the line is inactive,
            // CellContext is null but the line is still subscribed below, so its activation is
            // heard.
            if (tblLine == null && knowContext is ITblLine knowTblLine)
            {
                tblLine = knowTblLine;
                if (knowTblLine.IsActive)
                    CellContext = knowTblLine.Col[TblCol];
                else
                    CellContext = null;
            }
            ApplyCellBinding(oldValue, CellContext);
            // SetCurrentValue changes the effective value without replacing a binding or local
            // value set on IsCellContext.
            SetCurrentValue(IsCellContextProperty, CellContext != null);
        }
        else if (oldValue != null)
        {
            // A null new value with a previous context detaches the binding and clears the cell;
            // when both are null, nothing changes here.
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
        // Two-way, so BindValue and the cell's BoundValue update each other.
        TxControls.UpdateBinding(oldContext, newContext, this, BindValueProperty, "BoundValue", BindingMode.TwoWay);
    }
    private void ApplyTblLine(TblLine TblLine)
    {
        // An active line is rebound only when it is not the DataContext or was marked dirty.
        // Example: the DataContext line becoming active again with its cell already resolved only
        // clears the flag.
        if (TblLine?.IsActive == true)
        {
            if (TblLine != DataContext || m_tblLineDirty)
            {
                SetCellContext(CellContext, TblLine);
                ApplyCellBinding(null, CellContext);
                UpdateLayout();
            }
            m_tblLineDirty = false;
            return;
        }
        // An inactive line unbinds and clears the cell, and the dirty flag makes the next
        // activation resolve it again.
        if (CellContext != null)
        {
            ApplyCellBinding(CellContext, null);
            SetCellContext(CellContext, null);
            UpdateLayout();
        }
        m_tblLineDirty = true;
    }

    #region Public Properties
    public bool IsCellContext
    {
        get { return (bool)GetValue(IsCellContextProperty); }
        set { SetValue(IsCellContextProperty, value); }
    }
    public ITaxCell? CellContext
    {
        get { return (ITaxCell?)GetValue(CellContextProperty); }
        set { SetValue(CellContextProperty, value); }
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
    public bool IsDialogCtrl
    {
        get { return (bool)GetValue(IsDialogCtrlProperty); }
        set { SetValue(IsDialogCtrlProperty, value); }
    }
    public bool BindValue
    {
        get { return (bool)GetValue(BindValueProperty); }
        set { SetValue(BindValueProperty, value); }
    }
    public RowCol RC
    {
        get { return (RowCol)GetValue(RCProperty); }
        set { SetValue(RCProperty, value); }
    }
    #endregion //Public Properties
}

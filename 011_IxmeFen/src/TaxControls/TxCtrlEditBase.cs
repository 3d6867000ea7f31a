/*
 * A generic WPF edit-control base that ties a tax form cell (CellContext) to display and input
 * behaviour. CellState changes are decoded here into the menu sign, the read-only, forwarded,
 * task, format and validity flags, and focus requests. Keyboard and mouse input goes through
 * ApplyKey, ApplyDblClick and ApplyClick. Depending on the cell's state and MenuType, these toggle
 * check state, open the popup menu, start or clear an edit, or hand cursor keys to
 * TaxCursorBehavior. Lifecycle events are wired in the constructor and forwarded to the ProcessTx
 * helpers. OnRender draws only once layout is valid and IsBoundsReady is set.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using System;
using System.Collections;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace IxmeFen.TaxControls
{
  public abstract class TxCtrlEditBase<TControl> : DxCtrlEditBase<TControl>, ITxCtrl where TControl : Control
  {
    /// <summary>
    /// All dependency properties below use this as owner type. Static fields of a generic class
    /// exist once per closed TControl type, so each constructed control type registers its own set.
    /// </summary>
    private static readonly Type ThisType = typeof(TxCtrlEditBase<TControl>);

    public static readonly DependencyProperty IsDialogCtrlProperty = DependencyProperty.Register(nameof(IsDialogCtrl), typeof(bool), ThisType, new UIPropertyMetadata(false));
    /// <summary>
    /// NoPrint both marks the control for re-render and, through OnNoPrintChanged, recolours its
    /// text.
    /// </summary>
    public static readonly DependencyProperty NoPrintProperty = DependencyProperty.Register(nameof(NoPrint), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnNoPrintChanged));
    public static readonly DependencyProperty HideVoidProperty = DependencyProperty.Register(nameof(HideVoid), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    /// <summary>
    /// Changes are handled by TxCtrlExtension.OnTxStyleChanged rather than by this class.
    /// </summary>
    public static readonly DependencyProperty TxStyleProperty = DependencyProperty.Register(nameof(TxStyle), typeof(Style), ThisType, new UIPropertyMetadata(null, TxCtrlExtension.OnTxStyleChanged));
    public static readonly DependencyProperty MenuTypeProperty = DependencyProperty.Register(nameof(MenuType), typeof(EMenuType), ThisType, new UIPropertyMetadata(EMenuType.None));
    public static readonly DependencyProperty CellContextProperty = DependencyProperty.Register(nameof(CellContext), typeof(ITaxCell), ThisType, new UIPropertyMetadata(null));
    /// <summary>
    /// Toggling IsCellContext re-runs the template choice through OnIsCellContextChanged.
    /// </summary>
    public static readonly DependencyProperty IsCellContextProperty = DependencyProperty.Register(nameof(IsCellContext), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, OnIsCellContextChanged));
    /// <summary>
    /// Every CellState change is decoded by the instance OnCellStateChanged into the individual
    /// flag properties below.
    /// </summary>
    public static readonly DependencyProperty CellStateProperty = DependencyProperty.Register(nameof(CellState), typeof(ECellState), ThisType, new UIPropertyMetadata(ECellState.None, OnCellStateChanged));
    public static readonly DependencyProperty IsInvalidProperty = DependencyProperty.Register(nameof(IsInvalid), typeof(bool), ThisType, new UIPropertyMetadata(false));
    public static readonly DependencyProperty IsForwardedProperty = DependencyProperty.Register(nameof(IsForwarded), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    public static readonly DependencyProperty IsTaskItemProperty = DependencyProperty.Register(nameof(IsTaskItem), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    public static readonly DependencyProperty IsWrongFormatProperty = DependencyProperty.Register(nameof(IsWrongFormat), typeof(bool), ThisType, new UIPropertyMetadata(false));
    public static readonly DependencyProperty IsNotValidProperty = DependencyProperty.Register(nameof(IsNotValid), typeof(bool), ThisType, new UIPropertyMetadata(false));
    public static readonly DependencyProperty IsTotalProperty = DependencyProperty.Register(nameof(IsTotal), typeof(bool), ThisType, new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
    /// <summary>
    /// PrsItm, FrmItm, TblCol and TblTot are untyped holders registered on this class. PrsCol,
    /// FrmData, FrmView, FrmCol and the Tbl* indexes instead read and write attached properties
    /// owned by TxBinding.
    /// </summary>
    public static readonly DependencyProperty PrsItmProperty = DependencyProperty.Register(nameof(PrsItm), typeof(object), ThisType, new UIPropertyMetadata(null));
    public static readonly DependencyProperty FrmItmProperty = DependencyProperty.Register(nameof(FrmItm), typeof(object), ThisType, new UIPropertyMetadata(null));
    public static readonly DependencyProperty TblColProperty = DependencyProperty.Register(nameof(TblCol), typeof(object), ThisType, new UIPropertyMetadata(null));
    public static readonly DependencyProperty TblTotProperty = DependencyProperty.Register(nameof(TblTot), typeof(object), ThisType, new UIPropertyMetadata(null));

    public bool IsDialogCtrl
    {
      get { return (bool)GetValue(IsDialogCtrlProperty); }
      set { SetValue(IsDialogCtrlProperty, value); }
    }

    public bool NoPrint
    {
      get { return (bool)GetValue(NoPrintProperty); }
      set { SetValue(NoPrintProperty, value); }
    }

    private static void OnNoPrintChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
      // The new colour applies only when the object implements IDxCtrl. True gives MediumVioletRed
      // text and false gives Transparent.
      if (dpObj is IDxCtrl ctrlObj)
        ctrlObj.TextColor = (bool)eArgs.NewValue ? Brushes.MediumVioletRed : Brushes.Transparent;
    }

    public bool HideVoid
    {
      get { return (bool)GetValue(HideVoidProperty); }
      set { SetValue(HideVoidProperty, value); }
    }

    public Style TxStyle
    {
      get { return (Style)GetValue(TxStyleProperty); }
      set { SetValue(TxStyleProperty, value); }
    }

    public EMenuType MenuType
    {
      get { return (EMenuType)GetValue(MenuTypeProperty); }
      set { SetValue(MenuTypeProperty, value); }
    }

    public ITaxCell CellContext
    {
      get { return (ITaxCell)GetValue(CellContextProperty); }
      set { SetValue(CellContextProperty, value); }
    }

    public bool IsCellContext
    {
      get { return (bool)GetValue(IsCellContextProperty); }
      set { SetValue(IsCellContextProperty, value); }
    }

    private static void OnIsCellContextChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
      if (dpObj is IDxCtrl ctrlObj)
        ctrlObj.ProcessTemplateChoice();
    }

    public ECellState CellState
    {
      get { return (ECellState)GetValue(CellStateProperty); }
      set { SetValue(CellStateProperty, value); }
    }

    /// <summary>
    /// The static callback forwards old and new values to the instance method. The as-cast makes it
    /// a no-op for any other object type.
    /// </summary>
    private static void OnCellStateChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
      (dpObj as TxCtrlEditBase<TControl>)?.OnCellStateChanged((ECellState)eArgs.OldValue, (ECellState)eArgs.NewValue);
    }

    /// <summary>
    /// Flags are checked in priority order ManualOverwrite, ManualEntry, HasCalc, HasData. For
    /// example, HasData|HasCalc yields SignMenu.Sum. HasData alone yields Empty when
    /// CellContext.IsCalcEmpty is true, and Data when it is false or CellContext is null.
    /// </summary>
    private void OnCellStateChanged(ECellState oldState, ECellState newState)
    {
      if (oldState != newState)
      {
        // While printing, the state is decoded only during a check run. Otherwise all flag
        // properties keep their previous values.
        if (!IsPrinting || IsTxChecking)
        {
          // Only Link menus derive the sign from the cell flags; Edit and Calc menus always show a
          // fixed sign. With MenuType None, SignMenu is left unchanged.
          if (MenuType == EMenuType.Link)
          {
            var hasData = (newState & ECellState.HasData) == ECellState.HasData;
            var hasCalc = (newState & ECellState.HasCalc) == ECellState.HasCalc;
            var manEntry = (newState & ECellState.ManualEntry) == ECellState.ManualEntry;
            var manOverwrite = (newState & ECellState.ManualOverwrite) == ECellState.ManualOverwrite;

            if (manOverwrite)
              SignMenu = ESignMenu.Override;
            else if (manEntry)
              SignMenu = ESignMenu.Manual;
            else if (hasCalc)
              SignMenu = ESignMenu.Sum;
            else if (hasData)
            {
              if (CellContext?.IsCalcEmpty ?? false)
                SignMenu = ESignMenu.Empty;
              else
                SignMenu = ESignMenu.Data;
            }
            else
              SignMenu = ESignMenu.None;
          }
          else if (MenuType == EMenuType.Edit)
            SignMenu = ESignMenu.Edit;
          else if (MenuType == EMenuType.Calc)
            SignMenu = ESignMenu.Calc;

          // Integer and Double controls do not take IsReadOnly from the cell state in this method.
          if (CtrlType.NotAnyOf(ECtrlType.Integer, ECtrlType.Double))
            IsReadOnly = (newState & ECellState.ReadOnly) == ECellState.ReadOnly;

          // Each of these four properties is overwritten from its own flag, so a cleared bit
          // resets the property to false.
          IsForwarded = (newState & ECellState.Forwarded) == ECellState.Forwarded;
          IsTaskItem = (newState & ECellState.TaskItem) == ECellState.TaskItem;
          IsWrongFormat = (newState & ECellState.WrongFormat) == ECellState.WrongFormat;
          IsNotValid = (newState & ECellState.NotValid) == ECellState.NotValid;

          // A focus request is honoured only by form controls (not dialog controls). It clears
          // menu hover and moves focus to the host only when focus is not already inside this
          // control.
          if ((newState & ECellState.RequestFocus) == ECellState.RequestFocus)
          {
            if (IsTxFrmCtrl)
            {
              IsMenuHoover = false;

              if (!IsKeyboardFocusWithin)
                HostControl.DxSetFocus();
            }
          }
        }
      }

      // Runs on every call, including unchanged state and printing, so the control always
      // repaints.
      this.InvalidateVisual();
    }

    public bool IsInvalid
    {
      get { return (bool)GetValue(IsInvalidProperty); }
      set { SetValue(IsInvalidProperty, value); }
    }

    public bool IsForwarded
    {
      get { return (bool)GetValue(IsForwardedProperty); }
      set { SetValue(IsForwardedProperty, value); }
    }

    public bool IsTaskItem
    {
      get { return (bool)GetValue(IsTaskItemProperty); }
      set { SetValue(IsTaskItemProperty, value); }
    }

    public bool IsWrongFormat
    {
      get { return (bool)GetValue(IsWrongFormatProperty); }
      set { SetValue(IsWrongFormatProperty, value); }
    }

    public bool IsNotValid
    {
      get { return (bool)GetValue(IsNotValidProperty); }
      set { SetValue(IsNotValidProperty, value); }
    }

    public bool IsTotal
    {
      get { return (bool)GetValue(IsTotalProperty); }
      set { SetValue(IsTotalProperty, value); }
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

    public object FrmData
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

    public EFrmCol FrmCol
    {
      get { return (EFrmCol)GetValue(TxBinding.FrmColProperty); }
      set { SetValue(TxBinding.FrmColProperty, value); }
    }

    public object TblData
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

    /// <summary>
    /// With null here, ApplyDataSource does nothing unless a derived class returns its bound
    /// property.
    /// </summary>
    public override DependencyProperty DPBoundDataProperty => null;
    public override bool IsPrinting => TaxFrmBehavior.IsPrinting(this);
    public override bool NoPrinting => NoPrint;
    public override bool HideNullCtx => HideVoid;
    public override bool IsContextValid => IsCellContext;
    public override double EdgeDisplay => 0.6;
    public override double EdgeFocused => 1.2;
    /// <summary>
    /// A caption needs a cell with used DisplayText, and CtrlMode must be below a threshold
    /// compared by enum order. The threshold is Focused for dialog controls and ReadOnly for form
    /// controls.
    /// </summary>
    public override bool HasCaptionText => (CellContext != null) && CellContext.DisplayText.IsUsed() && (CtrlMode < (IsDialogCtrl ? ECtrlMode.Focused : ECtrlMode.ReadOnly));
    /// <summary>
    /// Printing shows the cell's PrintText; on screen the DisplayText is shown. Both are null when
    /// there is no cell.
    /// </summary>
    public override string CaptionText => IsPrinting ? CellContext?.PrintText : CellContext?.DisplayText;
    public override TextAlignment CaptionAlignment => TextAlignment.Left;
    /// <summary>
    /// Falls back to 0 when no cell is attached.
    /// </summary>
    public override int CaptionEnumVal => CellContext?.Int32Val ?? 0;
    public override bool HasWatermarkText => false;
    public override string WaterMarkText => null;
    public override bool IsInputRequired => false;
    public override bool IsMultiLineText => false;
    public override bool HasBorder => true;
    public override bool HasBackground => true;
    /// <summary>
    /// HasMenu only checks that MenuType is not None. Whether any referenced cells exist is checked
    /// only when the popup is launched.
    /// </summary>
    public override bool HasMenu => IsMenuAvailable(false);
    public override bool HasDrop => false;
    public override bool HasCheck => false;
    public override ECtrlType CtrlType => ECtrlType.None;
    public override bool IsTxFrmCtrl => !IsDialogCtrl;
    public override bool IsTxDlgCtrl => IsDialogCtrl;
    public override bool IsTxForward => IsForwarded;
    public override bool IsTxTaskItem => IsTaskItem;
    public override bool IsTxBoxedFont => CellContext?.IsBoxedFont ?? false;
    public override bool IsTxChecking => TaxFrmBehavior.IsChecking(this);
    /// <summary>
    /// Weak references let the form and line objects be collected even while this control still
    /// points at them.
    /// </summary>
    public WeakReference FormReference { get; set; }
    public WeakReference LineReference { get; set; }
    public bool IsLineDirty { get; set; }
    public bool IsLineNPC { get; set; }
    public bool IsLineVirtual { get; set; }

    /// <summary>
    /// Exposes the registered properties through ITxCtrl so callers can bind or read them without
    /// knowing the generic type.
    /// </summary>
    public DependencyProperty DPCellState => CellStateProperty;
    public DependencyProperty DPIsCellContext => IsCellContextProperty;

    static TxCtrlEditBase()
    {
      // Gives this control type a default Height of 21 device-independent units.
      FrameworkElement.HeightProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(21d));
    }

    public TxCtrlEditBase() : base()
    {
      AllowDrop = false;
      // Removes WPF's default focus rectangle from this control.
      SetValue(FocusVisualStyleProperty, null);

      // The handlers are virtual, so derived controls can extend each lifecycle step while still
      // calling the ProcessTx helpers.
      Initialized += OnInitialized;
      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
      DataContextChanged += OnDataContext;
    }

    protected virtual void OnInitialized(object sender, EventArgs eArgs)
    {
      this.ProcessTxInit();
    }

    protected virtual void OnLoaded(object sender, RoutedEventArgs eArgs)
    {
      this.ProcessTxLoaded();
    }

    protected virtual void OnUnloaded(object sender, RoutedEventArgs eArgs)
    {
      this.ProcessTxUnloaded();
    }

    protected virtual void OnDataContext(object sender, DependencyPropertyChangedEventArgs eArgs)
    {
      this.ProcessTxDatacontext(eArgs.NewValue);
    }

    public void OnLineNPC(object sender, System.ComponentModel.PropertyChangedEventArgs eArgs)
    {
      // The sender must be a TblLine; the direct cast throws InvalidCastException for anything
      // else.
      this.ProcessTxLineNPC((TblLine)sender, eArgs);
    }

    public override void ClearTemplate()
    {
      // Clearing IsBoundsReady stops OnRender from drawing until the bounds are ready again.
      PART_InputCtrl = default;
      IsBoundsReady = false;
    }

    public override void CheckTemplate()
    {
      // The inner control is picked up only when there is exactly one visual child. Otherwise
      // PART_InputCtrl keeps its current value.
      if (VisualChildrenCount == 1)
        PART_InputCtrl = GetVisualChild(0) as TControl;
    }

    public override Thickness GetInnerMargin()
    {
      // Horizontal sides get half a unit more than vertical ones; with InnerMargin 2 this gives
      // (2.5, 2, 2.5, 2).
      return new Thickness(DxTint.InnerMargin + 0.5, DxTint.InnerMargin, DxTint.InnerMargin + 0.5, DxTint.InnerMargin);
    }

    public override Thickness GetInnerPadding()
    {
      return new Thickness(DxTint.InnerMargin);
    }

    /// <summary>
    /// Does nothing at this level.
    /// </summary>
    public override void ApplyMargin()
    {
    }

    public override bool ApplyClick(System.Windows.Input.MouseButtonEventArgs eArgs)
    {
      // HasCheck is false here, so the click is reported as handled only in derived controls that
      // show a check area and are clicked inside RectCheckHoover.
      if (HasCheck)
      {
        var vMouse = Mouse.GetPosition(this);

        if (RectCheckHoover.Contains(vMouse))
        {
          ToggleIsChecked();
          return true;
        }
      }

      return false;
    }

    public override bool ApplyDblClick(System.Windows.Input.MouseButtonEventArgs eArgs)
    {
      // Read-only controls ignore double-clicks. With a valid context, a blocked edit opens the
      // menu and an unblocked one starts editing. Without a context, the line initialisation check
      // decides the result.
      if (CtrlMode != ECtrlMode.ReadOnly)
      {
        if (IsContextValid)
        {
          if (GetIsEditBlocked())
          {
            IsMenuOpen = true;
            return true;
          }

          return TryStartEdit(null);
        }

        return this.CheckTxLineInit();
      }
      
      return false;
    }

    public override bool ApplyCursor(System.Windows.Input.KeyEventArgs eArgs)
    {
      // Only form controls pass navigation keys to TaxCursorBehavior, and the result is whatever
      // that behaviour marked as handled. Dialog controls leave them unhandled.
      if (!IsDialogCtrl)
      {
        TaxCursorBehavior.OnKeyDown(this, eArgs);
        return eArgs.Handled;
      }

      return false;
    }

    /// <summary>
    /// Returns true when the key was consumed. Keys that match no branch fall through to the last
    /// line, which reports them handled only while the control is focused.
    /// </summary>
    public override bool ApplyKey(System.Windows.Input.KeyEventArgs eArgs)
    {
      if (IsContextValid)
      {
        // Boolean controls consume Space to toggle, plus keys to set, and minus keys to clear,
        // before any other key handling.
        if (CtrlType == ECtrlType.Boolean)
        {
          if (eArgs.Key == Key.Space)
          {
            ToggleIsChecked();
            return true;
          }

          if (eArgs.Key.IsAnyOf(Key.OemPlus, Key.Add))
          {
            IsChecked = true;
            return true;
          }

          if (eArgs.Key.IsAnyOf(Key.OemMinus, Key.Subtract))
          {
            IsChecked = false;
            return true;
          }
        }

        if (eArgs.Key.IsAnyOf(Key.Return, Key.Enter))
        {
          // Dialog controls first push pending input to the binding source and reset the
          // selection, then try the menu or drop-down.
          if (IsTxDlgCtrl)
          {
            ApplyDataSource(false, true);
            ApplySelection(null);
          }

          if (HasMenu)
          {
            IsMenuOpen = true;
            return true;
          }

          if (HasDrop)
          {
            // On a read-only control the drop-down stays shut, but the key is still consumed.
            if (!IsReadOnly)
              IsDropOpen = true;

            return true;
          }
        }
        else if (eArgs.Key == Key.F2)
        {
          return TryStartEdit(null);
        }
        else if (eArgs.Key == Key.F4)
        {
          if (HasDrop)
          {
            if (!IsReadOnly)
              IsDropOpen = true;

            return true;
          }
        }
        else if (eArgs.Key == Key.F6)
        {
          // F6, F10 and clipboard keys return false so they remain unhandled here and stay
          // available to other handlers.
          return false;
        }
        else if (eArgs.Key == Key.F7)
        {
          return TryToggleTaskItem();
        }
        else if (eArgs.Key == Key.F8)
        {
          return TryToggleMarkZero();
        }
        else if (eArgs.Key == Key.F9)
        {
          return TryToggleForward();
        }
        else if (eArgs.Key == Key.F10 || eArgs.SystemKey == Key.F10)
        {
          return false;
        }
        else if (eArgs.Key.IsClipboardKey())
        {
          return false;
        }
        else if (eArgs.Key.IsCursorOrTabKey())
        {
          return ApplyCursor(eArgs);
        }
        else if (CtrlMode < ECtrlMode.ReadOnly)
        {
          if (eArgs.Key.IsAnyOf(Key.LeftCtrl, Key.RightCtrl, Key.LeftAlt, Key.RightAlt))
            return false;

          if (eArgs.Key == Key.Delete)
            return TryClearEdit();

          if (GetIsEditBlocked())
          {
            IsMenuOpen = true;
            return true;
          }

          return TryStartEdit(eArgs);
        }
        else
          return false;
      }
      else
      {
        // Without a valid context, only navigation keys and Enter, Return or Space have an effect;
        // the latter run the line initialisation check.
        if (eArgs.Key.IsCursorOrTabKey())
          return ApplyCursor(eArgs);

        if (eArgs.Key.IsAnyOf(Key.Return, Key.Enter, Key.Space))
          return this.CheckTxLineInit();
      }

      return CtrlState == ECtrlState.Focused;
    }

    public override bool ApplyMouseWheel(int delta)
    {
      return false;
    }

    public override void ApplyFocus()
    {
      // Focus is never moved while printing.
      if (IsPrinting)
        return;

      // The control is focused first, then the inner control when one exists, so keyboard input
      // ends up in the inner editor.
      Keyboard.Focus(this);

      if (PART_InputCtrl != null)
        Keyboard.Focus(PART_InputCtrl);
    }

    public override void ApplySelection(string inputText)
    {
    }

    public override void ApplyDataTarget(bool selectAll)
    {
    }

    /// <summary>
    /// Acts only on TwoWay bindings. Cancel reloads the target from the source. Otherwise the
    /// source is updated when isFinal is set or when the binding does not already push on every
    /// PropertyChanged. For example, a LostFocus-triggered binding is pushed here even when isFinal
    /// is false.
    /// </summary>
    public override void ApplyDataSource(bool isCancel, bool isFinal = false)
    {
      if (DPBoundDataProperty != null)
      {
        var bindExp = GetBindingExpression(DPBoundDataProperty);

        if (bindExp != null)
        {
          if (bindExp.ParentBinding.Mode == BindingMode.TwoWay)
          {
            if (isCancel)
              bindExp?.UpdateTarget();
            else if (isFinal || (bindExp.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.PropertyChanged))
              bindExp?.UpdateSource();
          }
        }
      }
    }

    public override void OpenPopupMenu()
    {
      // The popup opens only when the list for the current MenuType has entries. Otherwise
      // IsMenuOpen is reset to false so the menu state matches what is shown.
      if (IsMenuAvailable(true))
      {
        PopupCtrl = new TxPopup(this, MenuType, IsMenuOpenProperty.Name);

        if (PopupCtrl != null)
        {
          // Adding the popup as a logical child keeps it in this control's logical tree while it
          // is open.
          AddLogicalChild(PopupCtrl);
          PopupCtrl.Open();
          // Keyboard focus goes to the popup's content so it can be navigated by keys straight
          // away.
          Keyboard.Focus((PopupCtrl as Popup).Child);
        }
      }
      else
        IsMenuOpen = false;
    }

    public override void ShutPopupMenu()
    {
      // Focus returns to the control before the popup is shut and fired. The reference is then
      // cleared so a later OpenPopupMenu creates a fresh popup.
      if (PopupCtrl != null)
      {
        ApplyFocus();
        PopupCtrl.Shut();
        PopupCtrl.Fire();
        PopupCtrl = null;
        IsMenuHoover = false;
        ApplySelection(null);
      }
    }

    public override Task OpenPopupDrop()
    {
      return Task.CompletedTask;
    }

    public override void ShutPopupDrop()
    {
    }

    /// <summary>
    /// Default does nothing and reports the key or click as handled; editable controls override it.
    /// </summary>
    public virtual bool TryStartEdit(KeyEventArgs eArgs)
    {
      return true;
    }

    /// <summary>
    /// These toggles call CellContext without a null check, so they need a cell to be attached.
    /// ApplyKey reaches them only when IsContextValid is true.
    /// </summary>
    public virtual bool TryClearEdit()
    {
      CellContext.ClearEdit();
      return true;
    }

    public virtual bool TryToggleForward()
    {
      CellContext.ToggleForward();
      return true;
    }

    public virtual bool TryToggleMarkZero()
    {
      CellContext.ToggleMarkZero();
      return true;
    }

    public virtual bool TryToggleTaskItem()
    {
      CellContext.ToggleTaskItem(HostControl);
      return true;
    }

    /// <summary>
    /// With a menu and a cell, editing is blocked when the cell is blocked. It is also blocked
    /// unless the cell is a manual entry or has an empty calculation. For example, a calculated,
    /// non-manual cell counts as blocked, so typing opens the menu instead.
    /// </summary>
    internal bool GetIsEditBlocked()
    {
      if (HasMenu && CellContext != null)
      {
        if (CellContext.IsBlocked)
          return true;

        if (CellContext.IsManualEntry || CellContext.IsCalcEmpty)
          return false;

        return true;
      }

      return false;
    }

    /// <summary>
    /// With launchPopup false, only a non-None MenuType is required. With true, the cell list for
    /// the menu type must exist and have entries, and MenuType None always yields false.
    /// </summary>
    public virtual bool IsMenuAvailable(bool launchPopup)
    {
      if (launchPopup)
      {
        IList list = null;

        switch (MenuType)
        {
          case EMenuType.Link: list = CellContext?.RefCells; break;
          case EMenuType.Edit: list = CellContext?.EditCells; break;
          case EMenuType.Calc: list = CellContext?.CalcCells; break;
        }

        if (list == null)
          return false;

        return list.Count > 0;
      }

      return MenuType != EMenuType.None;
    }

    protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs eArgs)
    {
      base.OnIsKeyboardFocusWithinChanged(eArgs);

      // Each time focus enters the control or its children, the cell is told to track it.
      if (IsKeyboardFocusWithin)
        CellContext?.TrackCellFocus();
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      // Drawing is skipped until measure and arrange are valid and the bounds are ready, so
      // nothing is drawn against stale layout.
      if (IsMeasureValid && IsArrangeValid && IsBoundsReady)
      {
        base.OnRender(drawingContext);
        this.ProcessRender(drawingContext);
      }
    }
  }
}

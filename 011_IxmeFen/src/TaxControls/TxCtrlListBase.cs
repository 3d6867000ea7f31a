/*
 * An abstract list-style WPF control base that makes a selector-based control (DxCtrlListBase) act
 * as a tax form cell. It registers dependency properties for the cell context, menu kind, status
 * flags and binding coordinates, and sends its lifecycle events (initialized, loaded, unloaded,
 * data context change, line property change) to TxCtrlExtension. Changes to the CellState bit
 * flags are turned into a menu sign, read-only and status flags, and focus requests. When the cell
 * context holds entries of the matching menu kind, a TxPopup is created on demand. The bound value
 * is the selector's selected item, and ApplyDataSource pushes it to the source or reverts it
 * according to the binding's mode and update trigger.
 */
namespace IxmeFen.TaxControls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Controls.Primitives;
    using IxmeFen.WpfControls;
    using IxmeFen.XamlControls;
    using IxmeFen.WpfTax;
    using IxmeFen.TaxDefines;

    public abstract class TxCtrlListBase
        : DxCtrlListBase
        , ITxCtrl
    {
        /// <summary>
        /// Owner type for every property registered below and for the height metadata override in
        /// the static constructor.
        /// </summary>
        private static readonly Type ThisType = typeof(TxCtrlListBase);

        // Register DependencyProperty

        public static readonly DependencyProperty IsDialogCtrlProperty = 
            DependencyProperty.Register(nameof(IsDialogCtrl), typeof(bool), ThisType, 
                new UIPropertyMetadata(false));

        /// <summary>
        /// Properties registered with FrameworkPropertyMetadataOptions.Inherits take their value
        /// from an ancestor that sets them, so a whole subtree can be switched at once; NoPrint,
        /// HideVoid, MenuInfo, IsCellContext, IsForwarded, IsTaskItem and IsTotal use this option.
        /// </summary>
        public static readonly DependencyProperty NoPrintProperty = 
            DependencyProperty.Register(nameof(NoPrint), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty HideVoidProperty =
            DependencyProperty.Register(nameof(HideVoid), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// A change of style is handed to TxCtrlExtension.OnTxStyleChanged, which applies it there.
        /// </summary>
        public static readonly DependencyProperty TxStyleProperty =
            DependencyProperty.Register(nameof(TxStyle), typeof(Style), ThisType,
                new UIPropertyMetadata(null, TxCtrlExtension.OnTxStyleChanged));

        public static readonly DependencyProperty MenuTypeProperty =
            DependencyProperty.Register(nameof(MenuType), typeof(EMenuType), ThisType,
                new UIPropertyMetadata(EMenuType.None));

        public static readonly DependencyProperty MenuInfoProperty =
            DependencyProperty.Register(nameof(MenuInfo), typeof(EMenuInfo), ThisType,
                new FrameworkPropertyMetadata(EMenuInfo.None, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty CellContextProperty =
            DependencyProperty.Register(nameof(CellContext), typeof(ITaxCell), ThisType,
                new UIPropertyMetadata(null));

        /// <summary>
        /// Inherited flag that IsContextValid reports; when it changes, OnIsCellContextChanged asks
        /// for the template to be chosen again.
        /// </summary>
        public static readonly DependencyProperty IsCellContextProperty =
            DependencyProperty.Register(nameof(IsCellContext), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnIsCellContextChanged));

        /// <summary>
        /// Bit-flag state of the bound cell; each change runs OnCellStateChanged, which derives
        /// SignMenu, IsReadOnly and the status flags below from it.
        /// </summary>
        public static readonly DependencyProperty CellStateProperty =
            DependencyProperty.Register(nameof(CellState), typeof(ECellState), ThisType,
                new UIPropertyMetadata(ECellState.None, OnCellStateChanged));

        public static readonly DependencyProperty IsInvalidProperty =
            DependencyProperty.Register(nameof(IsInvalid), typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsForwardedProperty =
            DependencyProperty.Register(nameof(IsForwarded), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsTaskItemProperty =
            DependencyProperty.Register(nameof(IsTaskItem), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty IsWrongFormatProperty =
            DependencyProperty.Register(nameof(IsWrongFormat), typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsNotValidProperty =
            DependencyProperty.Register(nameof(IsNotValid), typeof(bool), ThisType,
                new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsTotalProperty =
            DependencyProperty.Register(nameof(IsTotal), typeof(bool), ThisType,
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// PrsItm, FrmItm, TblCol and TblTot are owned by this type and typed as object, while
        /// PrsCol, FrmData, FrmView, TblData, TblView, TblPage, TblRow and FrmCol read and write
        /// properties declared on TxBinding.
        /// </summary>
        public static readonly DependencyProperty PrsItmProperty =
            DependencyProperty.Register(nameof(PrsItm), typeof(object), ThisType,
                new UIPropertyMetadata(null));

        public static readonly DependencyProperty FrmItmProperty =
            DependencyProperty.Register(nameof(FrmItm), typeof(object), ThisType,
                new UIPropertyMetadata(null));

        public static readonly DependencyProperty TblColProperty =
            DependencyProperty.Register(nameof(TblCol), typeof(object), ThisType,
                new UIPropertyMetadata(null));

        public static readonly DependencyProperty TblTotProperty =
            DependencyProperty.Register(nameof(TblTot), typeof(object), ThisType,
                new UIPropertyMetadata(null));

        static TxCtrlListBase()
        {
            // Overriden Property Metadata
            HeightProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(21.0));
        }

        public TxCtrlListBase()
        {
            AllowDrop = false;
            // Clearing FocusVisualStyle removes the system focus rectangle drawn on keyboard
            // focus.
            SetValue(FocusVisualStyleProperty, null);

            // Add handler for Event

            Initialized += OnInitialized;
            // All lifecycle handlers are virtual, so subclasses can override them and still be
            // called through these subscriptions made here.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            DataContextChanged += OnDataContext;
        }

        protected virtual void OnInitialized(object sender, EventArgs eArgs)
        {
            TxCtrlExtension.ProcessTxInit(this);
        }

        protected virtual void OnLoaded(object sender, RoutedEventArgs eArgs)
        {
            TxCtrlExtension.ProcessTxLoaded(this);
        }

        protected virtual void OnUnloaded(object sender, RoutedEventArgs eArgs)
        {
            TxCtrlExtension.ProcessTxUnloaded(this);
        }

        protected virtual void OnDataContext(object sender, DependencyPropertyChangedEventArgs eArgs)
        {
            TxCtrlExtension.ProcessTxDatacontext(this, eArgs.NewValue);
        }

        /// <summary>
        /// Meant to be attached to a line's PropertyChanged event; the sender is cast to TblLine,
        /// so a sender of any other type throws InvalidCastException.
        /// </summary>
        public void OnLineNPC(object sender, PropertyChangedEventArgs eArgs)
        {
            TxCtrlExtension.ProcessTxLineNPC(this, (TblLine)sender, eArgs);
        }

        // override IDxCtrl %ISmart*Ctrl

        public override DependencyProperty DPBoundDataProperty
        {
            // The bound value is the selector's selected item; ApplyDataSource looks up the
            // binding on this property.
            get { return Selector.SelectedItemProperty; }
        }

        public override bool IsPrinting
        {
            get { return TaxFrmBehavior.IsPrinting(this); }
        }

        public override bool NoPrinting
        {
            get { return NoPrint; }
        }

        public override bool HideNullCtx
        {
            get { return HideVoid; }
        }

        public override bool IsContextValid
        {
            get { return IsCellContext; }
        }

        public override double EdgeDisplay
        {
            // Fixed edge widths, 0.6 when shown and 1.2 when focused, so focus doubles the edge.
            get { return 0.6; }
        }

        public override double EdgeFocused
        {
            get { return 1.2; }
        }

        public override bool HasCaptionText
        {
            get { return false; }
        }

        public override string CaptionText
        {
            get { return null; }
        }

        public override TextAlignment CaptionAlignment
        {
            get { return TextAlignment.Left; }
        }

        public override int CaptionEnumVal
        {
            // Falls back to 0 when no cell context is set.
            get { return CellContext?.Int32Val ?? 0; }
        }

        public override bool HasWatermarkText
        {
            get { return false; }
        }

        public override string WaterMarkText
        {
            get { return null; }
        }

        public override bool HasBorder
        {
            get { return true; }
        }

        public override bool HasBackground
        {
            get { return true; }
        }

        public override bool HasMenu
        {
            // Checks only that MenuType is not None, not whether the cell has entries;
            // OpenPopupMenu makes the stricter check.
            get { return IsMenuAvailable(false); }
        }

        public override bool HasDrop
        {
            get { return false; }
        }

        public override bool HasCheck
        {
            get { return false; }
        }

        public override ECtrlType CtrlType
        {
            get { return ECtrlType.None; }
        }

        public override bool IsTxFrmCtrl
        {
            // IsTxFrmCtrl and IsTxDlgCtrl are always opposites, both taken from IsDialogCtrl.
            get { return !IsDialogCtrl; }
        }

        public override bool IsTxDlgCtrl
        {
            get { return IsDialogCtrl; }
        }

        public override bool IsTxForward
        {
            get { return IsForwarded; }
        }

        public override bool IsTxTaskItem
        {
            get { return IsTaskItem; }
        }

        public override bool IsTxBoxedFont
        {
            get { return CellContext?.IsBoxedFont ?? false; }
        }

        public override bool IsTxChecking
        {
            get { return TaxFrmBehavior.IsChecking(this); }
        }

        // implements ITxBind

        public WeakReference FormReference
        {
            // Weak references do not keep the form or line alive while this control holds them.
            get; set;
        }

        public WeakReference LineReference
        {
            get; set;
        }

        public bool IsLineDirty
        {
            get; set;
        }

        public bool IsLineNPC
        {
            get; set;
        }

        public bool IsLineVirtual
        {
            get; set;
        }

        public DependencyProperty DPCellState
        {
            get { return CellStateProperty; }
        }

        public DependencyProperty DPIsCellContext
        {
            get { return IsCellContextProperty; }
        }

        // override IDxCtrl

        public override void ClearTemplate()
        {
            // Only resets the bounds flag, because there is no template part to release.
            IsBoundsReady = false;
        }

        public override void CheckTemplate()
        {
            // no template to check
        }

        public override Thickness GetInnerMargin()
        {
            // Adds 0.5 to the left and right sides only; with an inner margin of 2 the result is
            // (2.5, 2, 2.5, 2).
            return new Thickness(DxTint.InnerMargin+0.5, DxTint.InnerMargin, DxTint.InnerMargin+0.5, DxTint.InnerMargin);
        }

        public override Thickness GetInnerPadding()
        {
            return new Thickness(DxTint.InnerMargin);
        }

        public override void ApplyMargin()
        {
        }

        public override bool ApplyClick(MouseButtonEventArgs eArgs)
        {
            return false;
        }

        public override bool ApplyDblClick(MouseButtonEventArgs eArgs)
        {
            // A double click does nothing while the control is unloaded; with a valid context it
            // starts editing, otherwise it asks TxCtrlExtension to set up the line.
            if (CtrlMode != ECtrlMode.Unloaded)
            {
                if (IsContextValid)
                    return TryStartEdit(null);
                else
                    return TxCtrlExtension.CheckTxLineInit(this);
            }
            else
                return false;
        }

        public override bool ApplyCursor(KeyEventArgs eArgs)
        {
            // Form controls pass cursor keys to TaxCursorBehavior and report them as handled,
            // while dialog controls return false and leave them to the caller.
            if (!IsDialogCtrl)
            {
                TaxCursorBehavior.OnKeyDown(this, eArgs);
                return true;
            }
            else
                return false;
        }

        public override bool ApplyKey(KeyEventArgs eArgs)
        {
            // item will be processed outside
            return false;
        }

        public override bool ApplyMouseWheel(int delta)
        {
            // item will be processed outside
            return false;
        }

        public override void ApplyFocus()
        {
            // While printing, focus is not moved and the cell is not told about focus.
            if (IsPrinting)
                return;

            Keyboard.Focus(this);

            // After keyboard focus is set, the cell context is told so it can track the focused
            // cell; this is skipped when there is no context.
            CellContext?.TrackCellFocus();
        }

        public override void ApplySelection(string inputText)
        {
            // nothing to to - should be overriden
        }

        public override void ApplyDataTarget(bool selectAll)
        {
            // nothing to to - should be overriden
        }

        public override void ApplyDataSource(bool isCancel, bool isFinal)
        {
            // Only TwoWay bindings are acted on. Cancel reloads the target from the source and
            // drops the pending selection. Otherwise the source is written when isFinal is set or
            // when the trigger is not PropertyChanged. For example, a LostFocus binding with
            // isFinal false is pushed now, while a PropertyChanged binding with isFinal false is
            // left alone.
            if (DPBoundDataProperty != null)
            {
                BindingExpression bex = GetBindingExpression(DPBoundDataProperty);
                if (bex != null)
                { if (bex.ParentBinding.Mode == BindingMode.TwoWay)
                    { if (isCancel)
                        { bex?.UpdateTarget();
                        }
                        else if (isFinal || bex.ParentBinding.UpdateSourceTrigger != UpdateSourceTrigger.PropertyChanged)
                        { bex?.UpdateSource();
                        }
                    }
                }
            }
        }

        public override void OpenPopupMenu()
        {
            // The popup opens only when the cell has entries of the current menu kind; otherwise
            // IsMenuOpen is reset so a requested open does not stay set.
            if (IsMenuAvailable(true))
            {
                // The popup gets this control, the menu kind and the name of the IsMenuOpen
                // property; adding it as a logical child places it in this control's logical tree.
                PopupCtrl = new TxPopup(this, MenuType, IsMenuOpenProperty.Name);
                if (PopupCtrl != null)
                {
                    AddLogicalChild(PopupCtrl);
                    PopupCtrl.Open();
                }
            }
            else
                IsMenuOpen = false;
        }

        public override void ShutPopupMenu()
        {
            // Returns at once when no popup is open, so repeated calls have no effect. Focus goes
            // back to the control before the popup is shut and fired, and the selection is then
            // reapplied with no input text.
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
            // There is no drop-down popup, so awaiting callers go on at once.
            return Task.CompletedTask;
        }

        public override void ShutPopupDrop()
        {
        }

        // implements ITxCtrl

        public virtual bool TryStartEdit(KeyEventArgs eArgs)
        {
            // The base version starts no editor but reports success, so ApplyDblClick treats the
            // click as handled.
            return true;
        }

        public virtual bool TryClearEdit()
        {
            // Sends the clear to the cell context and always reports success.
            CellContext.ClearEdit();
            return true;
        }

        public virtual bool IsMenuAvailable(bool launchPopup)
        {
            // With launchPopup the entries for the menu kind are counted: Link uses RefCells, Edit
            // uses EditCells and Calc uses CalcCells. Any other kind, a missing context or an
            // empty or null collection gives false. Without launchPopup only MenuType is checked.
            if (launchPopup)
            {
                IList collection = null;

                switch (MenuType)
                {
                    case EMenuType.Link: collection = CellContext?.RefCells; break;
                    case EMenuType.Edit: collection = CellContext?.EditCells; break;
                    case EMenuType.Calc: collection = CellContext?.CalcCells; break;
                }

                if (collection == null)
                    return false;

                return collection.Count > 0;
            }
            else
                return MenuType != EMenuType.None;
        }

        // Property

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

        public EMenuInfo MenuInfo
        {
            get { return (EMenuInfo)GetValue(MenuInfoProperty); }
            set { SetValue(MenuInfoProperty, value); }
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
            // Works for any IDxCtrl, since the inherited value can reach this callback through any
            // control registered for the property.
            if (dpObj is IDxCtrl ctrl)
                DxCtrlExtension.ProcessTemplateChoice(ctrl);
        }

        public ECellState CellState
        {
            get { return (ECellState)GetValue(CellStateProperty); }
            set { SetValue(CellStateProperty, value); }
        }

        private static void OnCellStateChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (dpObj is TxCtrlListBase ctrl)
            {
                // Turns the untyped old and new values into ECellState for the instance handler.
                ctrl.OnCellStateChanged((ECellState)eArgs.OldValue, (ECellState)eArgs.NewValue);
            }
        }

        private void OnCellStateChanged(ECellState oldState, ECellState newState)
        {
            // A change made while printing is ignored, so the derived flags keep the values they
            // had before printing.
            if (oldState != newState && !IsPrinting)
            {
                if (MenuType == EMenuType.Link)
                {
                    bool hasData = (newState & ECellState.HasData) == ECellState.HasData;
                    bool hasCalc = (newState & ECellState.HasCalc) == ECellState.HasCalc;
                    bool hasEntr = (newState & ECellState.ManualEntry) == ECellState.ManualEntry;
                    bool hasOver = (newState & ECellState.ManualOverwrite) == ECellState.ManualOverwrite;

                    // Link menus take the first sign that matches, in the order ManualOverwrite,
                    // ManualEntry, HasCalc, HasData. For example, HasData together with HasCalc
                    // gives RefCalc, and HasData alone gives RefScan when the calculation is
                    // empty, or RefData otherwise. Menu kinds other than Link, Edit and Calc leave
                    // SignMenu as it is.
                    if (hasOver)
                        SignMenu = ESignMenu.EditOverWrite;
                    else if (hasEntr)
                        SignMenu = ESignMenu.EditEntry;
                    else if (hasCalc)
                        SignMenu = ESignMenu.RefCalc;
                    else if (hasData)
                    {
                        if (CellContext?.IsCalcEmpty ?? false)
                            SignMenu = ESignMenu.RefScan;
                        else
                            SignMenu = ESignMenu.RefData;
                    }
                    else
                        SignMenu = ESignMenu.None;
                }
                else if (MenuType == EMenuType.Edit)
                    SignMenu = ESignMenu.EditChain;
                else if (MenuType == EMenuType.Calc)
                    SignMenu = ESignMenu.CalcMove;

                // A total cell always shows the table-total sign, whatever was chosen above.
                if (IsTotal)
                    SignMenu = ESignMenu.TableTotal;

                // Date and auto boxes keep their own read-only handling. The base CtrlType is
                // None, so here the ReadOnly bit applies unless a subclass reports one of those
                // types.
                if (CtrlType.NotAnyOf(ECtrlType.BoxDate, ECtrlType.BoxAuto))
                {
                    IsReadOnly = (newState & ECellState.ReadOnly) == ECellState.ReadOnly;
                }
                // Each flag is copied straight from its bit, so a cleared bit also clears the
                // flag.
                IsForwarded = (newState & ECellState.Forwarded) == ECellState.Forwarded;
                IsTaskItem = (newState & ECellState.TaskItem) == ECellState.TaskItem;
                IsWrongFormat = (newState & ECellState.WrongFormat) == ECellState.WrongFormat;
                IsNotValid = (newState & ECellState.NotValid) == ECellState.NotValid;

                // When focus is requested and does not already lie within the control, Focus and
                // ApplyFocus are tried first. If keyboard focus is still not inside, the host
                // control is asked to set focus.
                if ((newState & ECellState.RequestFocus) == ECellState.RequestFocus)
                {
                    IsMenuHoover = false;

                    if (!IsKeyboardFocusWithin)
                    {
                        Focus();

                        ApplyFocus();

                        if (!IsKeyboardFocusWithin)
                            HostControl.DxSetFocus();
                    }
                }
            }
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
            // Stored in TxBinding's property, so the value is shared with any code that reads that
            // property on this element.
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
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using IxmeFen.XamlControls;
using IxmeFen.WpfFunc;
using Key = System.Windows.Input.Key;
using MessageBox = IxmeFen.XamlControls.DxDialog;
using DragDrop = GongSolutions.Wpf.DragDrop.DragDrop;
using GongSolutions.Wpf.DragDrop;

namespace IxmeFen.TaxControls
{
  using IxmeFen.WpfTax;

  /// <summary>
  /// The <see cref="TxTable"/> class presents a view on tax data in <see cref="TxTable"/>s.
  /// </summary>
  [TemplatePart(Name = "PART_ScrollViewer", Type = typeof(DxScrollViewer))]
  public class TxTable : ListBox
  {
    private static readonly Type ThisType;

    /// <summary>
    /// Gets TypeInfo for the <see cref="TxTable"/> class.
    /// </summary>
    static TxTable()
    {
      ThisType = typeof(TxTable);

      #region BindableProperties

      TblContextProperty = DependencyProperty.Register("TblContext", typeof(ITblCalc), ThisType, new UIPropertyMetadata(null));
      CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(ITblLine), ThisType, new UIPropertyMetadata(null, new PropertyChangedCallback(OnCurrentItemChanged)));
      CurrentLineProperty = DependencyProperty.Register("CurrentLine", typeof(ITblLine), ThisType, new UIPropertyMetadata(null, new PropertyChangedCallback(OnCurrentLineChanged)));
      PrintLinesProperty = DependencyProperty.Register("PrintLines", typeof(Boolean), ThisType, new UIPropertyMetadata(true));
      UseTblFilterProperty = DependencyProperty.Register("UseTblFilter", typeof(Boolean), ThisType, new UIPropertyMetadata(false));
      ShowLineNavigationProperty = DependencyProperty.Register("ShowLineNavigation", typeof(object), ThisType, new PropertyMetadata(false));
      TitleContentProperty = DependencyProperty.Register("TitleContent", typeof(object), ThisType, new PropertyMetadata(null));
      HeaderContentProperty = DependencyProperty.Register("HeaderContent", typeof(object), ThisType, new PropertyMetadata(null));
      FooterContentProperty = DependencyProperty.Register("FooterContent", typeof(object), ThisType, new PropertyMetadata(null));
      IsDragDropProperty = DependencyProperty.Register("IsDragDrop", typeof(bool), ThisType, new PropertyMetadata(false, new PropertyChangedCallback(OnIsDragDropChanged)));
      RCProperty = DependencyProperty.Register("RC", typeof(IxmeFen.WpfControls.RowCol), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(DxGrid.OnRCPropertyChanged)));

      #endregion

      DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TxTable"/> class.
    /// </summary>
    public TxTable()
      : base()
    {
      AllowDrop = false;
      DataContextChanged += OnDataContextChanged;
      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
    }

    private DxScrollViewer PART_ScrollViewer { get; set; }
    private TblView m_tblView;
    public ITblCalc TblCalc { get { return m_tblView?.Calc; } }

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application code or 
    /// internal processes call <see cref="M:System.Windows.FrameworkElement.ApplyTemplate"/>. 
    /// In simplest terms, this means the method is called just before a UI element 
    /// displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      PART_ScrollViewer = GetTemplateChild("PART_ScrollViewer") as DxScrollViewer;
      // The drop scroll viewer is set only if IsDragDrop is already true when the template is
      // applied.
      if (IsDragDrop)
        SetValue(DragDrop.DropTargetScrollViewerProperty, PART_ScrollViewer);

      base.OnApplyTemplate();
    }

    protected override void OnSelectionChanged(SelectionChangedEventArgs e)
    {
      base.OnSelectionChanged(e);

      // Only the first added item becomes current; a deselection with nothing added keeps the
      // previous CurrentItem and its IsCurrent flag.
      if (e.AddedItems.Count > 0) {
        // The old line is cleared before the new one is set, so at most one line carries IsCurrent
        // after a selection.
        if (CurrentItem != null)
          CurrentItem.IsCurrent = false;

        CurrentItem = (ITblLine)e.AddedItems[0];

        if (CurrentItem != null)
          CurrentItem.IsCurrent = true;
      }
    }

    protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
      base.OnItemsSourceChanged(oldValue, newValue);
    }

    protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // While form input is active the binding is deferred until the data binding has run;
      // otherwise it is built immediately only once loaded, and OnLoaded builds it later.
      if ((IxmeFen.TaxDefines.EFormInput)GetValue(TaxFrmBehavior.FormInputProperty) != IxmeFen.TaxDefines.EFormInput.None)
        Dispatcher.InvokeForgetOnDataBind(() => { BuildBinding(); });
      else if (IsLoaded)
        BuildBinding();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // Input handlers are attached on load and removed on unload, so a table reloaded into the
      // tree never holds them twice.
      PreviewMouseDown += OnPreviewMouseDown;
      PreviewMouseDoubleClick += OnPreviewMouseDoubleClick;
      PreviewKeyDown += OnPreviewKeyDown;
      BuildBinding();

    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      // Unbinding first drops the calculator's property-changed handler and the ItemsSource
      // binding before the input handlers go.
      UpdateBinding(null);
      PreviewMouseDown -= OnPreviewMouseDown;
      PreviewMouseDoubleClick -= OnPreviewMouseDoubleClick;
      PreviewKeyDown -= OnPreviewKeyDown;
    }

    private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
      FrameworkElement hitCtrl = e.OriginalSource as FrameworkElement;
      // A hit inside a tax control is resolved to the nearest logical ITxCtrl; a control without a
      // cell context belongs to a line that is not yet active.
      ITxCtrl hitTxCtrl = (hitCtrl is ITxCtrl) ? (ITxCtrl)hitCtrl : UIHelper.FindLogicalParent<ITxCtrl>(hitCtrl, "");
      ITaxCell hitCell = hitTxCtrl?.CellContext;
      Control hitControl = hitTxCtrl as Control;

      if (hitControl != null && hitCell == null) {
        // On an inactive line only the toggle button of a combo activates it on a single click;
        // other controls wait for a double click or a key.
        if (hitControl is TxCombo) {
          if (hitCtrl?.TemplatedParent is System.Windows.Controls.Primitives.ToggleButton) {
            e.Handled = true;
            InitTblLine(hitControl);
          }
        }
      }
      else {
        // Clicking a cell while no line is current selects that cell's line and swallows the
        // click.
        if (CurrentLine == null && hitCell != null) {
          e.Handled = true;
          SelectedItem = hitCell.TblLine;
        }
      }
    }

    private void OnPreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      FrameworkElement hitElement = e.OriginalSource as FrameworkElement;
      ITxCtrl hitTxCtrl = (hitElement is ITxCtrl) ? (ITxCtrl)hitElement : UIHelper.FindLogicalParent<ITxCtrl>(hitElement, "");
      ITaxCell hitCell = hitTxCtrl?.CellContext;
      Control hitControl = hitTxCtrl as Control;

      if (hitControl != null && hitCell == null) {
        e.Handled = true;
        if ((bool)GetValue(TxBinding.TblLineActivationProperty))
          InitTblLine(hitControl);
      }
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs keyEventArgs)
    {
      FrameworkElement hitElement = keyEventArgs.OriginalSource as FrameworkElement;
      ITxCtrl hitTxCtrl = (hitElement is ITxCtrl) ? (ITxCtrl)hitElement : UIHelper.FindLogicalParent<ITxCtrl>(hitElement, "");
      ITaxCell hitCell = hitTxCtrl?.CellContext;
      Control hitControl = hitTxCtrl as Control;

      if (hitControl != null) {
        if (hitCell == null) {
          // Navigation keys and Alt or Ctrl combinations pass through so moving across an inactive
          // line does not activate it.
          if (keyEventArgs.Key.IsCursorOrTabKey())
            return;
          else if (Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt) || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            return;

          keyEventArgs.Handled = true;
          InitTblLine(hitControl);
          return;
        }
        
        // Ctrl plus Delete or Backspace clears an active line, but only after the user confirms.
        if (keyEventArgs.Key.IsDelOrBackspaceKey()) {
          if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) {
            keyEventArgs.Handled = true;
            if (MessageBox.AskConfirmation("txt_RowClear"))
              ShutTblLine(hitControl);
          }
        }
      }
    }

    private void OnCalcPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "FocusedColumn" && CurrentLine != null) {
        // When focus returns to the home column, the line button of the current line is scrolled
        // into view.
        if (m_tblView.Calc.HomeColumn != null && m_tblView.Calc.FocusedColumn != null && (int)m_tblView.Calc.HomeColumn == (int)m_tblView.Calc.FocusedColumn) {
          ListBoxItem listBoxItem = (ListBoxItem)ItemContainerGenerator.ContainerFromItem(CurrentLine);
          TxLineCmd lineButton = UIHelper.FindVisualChild<TxLineCmd>(listBoxItem, true, "LineButton");
          lineButton?.BringIntoView();
        }
      }
    }

    /// <summary>
    /// Initializes TblLine over the control which has been hit with the mouse button or key.
    /// </summary>
    /// <param name="hitCtrl">The control, which has been hit.</param>
    private void InitTblLine(Control hitCtrl)
    {
      // Activate TblLine wouldn't change the layout of the content in every cases.
      // So in any case, we jump the ScrollVerticalOffset in small steps.
      // This technic fixes the table design update problem partially.
      double listBoxVerticalOffset = PART_ScrollViewer.VerticalOffset;
      // The offset is nudged by one and then restored around InitLine so the list re-lays out; at
      // offsets below one it moves to one, e.g. 0.4 becomes 1.0, and 5.0 becomes 4.0.
      double listBoxMinOffset = listBoxVerticalOffset >= 1.0 ? listBoxVerticalOffset - 1.0 : 1.0;

      PART_ScrollViewer.ScrollToVerticalOffset(listBoxMinOffset);

      ListBoxItem listBoxItem = UIHelper.TryFindVisualParent<ListBoxItem>(hitCtrl);
      IxmeFen.WpfTax.TblLine tblLine = listBoxItem.DataContext as IxmeFen.WpfTax.TblLine;
      // Only an inactive line is initialised; a hit on an already active line changes nothing but
      // the scroll jiggle.
      if (tblLine?.IsActive == false)
        tblLine.InitLine();

      PART_ScrollViewer.ScrollToVerticalOffset(listBoxVerticalOffset);
    }

    /// <summary>
    /// Shuts TblLine over the control which has been hit with the mouse button or key.
    /// </summary>
    /// <param name="hitCtrl">The control, which has been hit.</param>
    private void ShutTblLine(FrameworkElement hitCtrl)
    {
      ListBoxItem listBoxItem = UIHelper.TryFindVisualParent<ListBoxItem>(hitCtrl);
      IxmeFen.WpfTax.TblLine tblLine = listBoxItem.DataContext as IxmeFen.WpfTax.TblLine;
      // Only an active line is shut; an inactive one is left as is.
      if (tblLine?.IsActive == true)
        tblLine.ShutLine();
    }

    private void BuildBinding()
    {
      TblView tblView = null;
      ITxFrmItem taxFrmVM = null;

      // binding to TblView
      if (DataContext != null) {
        // The data context may not be a form item itself; then the current form view model from
        // the inherited context is used.
        taxFrmVM = DataContext as ITxFrmItem;  // TxFrmVM o. ChildTaxVM
        if (taxFrmVM == null)
          taxFrmVM = GetValue(TxContext.TaxFrmCurrentVMProperty) as ITxFrmItem;
        tblView = TxBinding.EvaluateTblView(taxFrmVM, TblData, TblView);

        // Rebinding happens only when the evaluated view differs, so repeated data context changes
        // do not re-register the calculator handler.
        if (m_tblView != tblView)
          UpdateBinding(tblView);
        TblContext = tblView?.Calc;
      }
    }

    private void UpdateBinding(TblView tblView)
    {
      // unbind current, if any ..............................................
      if (m_tblView != null) {
        // The handler must come off the old calculator before the field is replaced, or the old
        // calculator keeps calling into this table.
        m_tblView.Calc.PropChanged.DelHandler(OnCalcPropertyChanged);
        m_tblView = null;
      }

      // if table context has changed > remove old context ....................
      BindingHelper.ClearTaxBinding(this, System.Windows.Controls.ItemsControl.ItemsSourceProperty);

      // remove binding to CurrentTblLine, cause CurrentLine is not a TxCell property
      BindingHelper.ClearTaxBinding(this, TxTable.CurrentLineProperty);

      if (tblView != null) {
        // The view is set before the one-time CurrentLine binding fires, so OnCurrentLineChanged
        // selects the calculator's current line.
        m_tblView = tblView;
        // establish new connection for the datacontext ...............................
        if (UseTblFilter)
          BindingHelper.CreateTaxBinding(this, System.Windows.Controls.ItemsControl.ItemsSourceProperty, System.Windows.Data.BindingMode.OneTime, tblView.Calc, "TblLinesUsed");
        else
          BindingHelper.CreateTaxBinding(this, System.Windows.Controls.ItemsControl.ItemsSourceProperty, System.Windows.Data.BindingMode.OneTime, tblView.Calc, "TblLines");

        // One-time binding: CurrentLine takes the calculator's current line when bound and is not
        // kept in sync afterwards.
        BindingHelper.CreateTaxBinding(this, TxTable.CurrentLineProperty, System.Windows.Data.BindingMode.OneTime, tblView.Calc, "CurrentLine");

        // bind to new calculator
        m_tblView.Calc.PropChanged.AddHandler(OnCalcPropertyChanged);
      }
    }

    #region DependencyProperties

    public static readonly DependencyProperty TblContextProperty;
    /// <summary>
    /// Indicates the Tax context in which UI elements are being displayed.
    /// </summary>
    public ITblCalc TblContext
    {
      get { return (ITblCalc)GetValue(TblContextProperty); }
      set { SetValue(TblContextProperty, value); }
    }

    /// <summary>
    /// Gets or sets TaxTable data as a data context object.
    /// </summary>
    public object TblData
    {
      get { return GetValue(TxBinding.TblDataProperty); }
      set { SetValue(TxBinding.TblDataProperty, value); }
    }

    /// <summary>
    /// Gets or sets TaxTable view index.
    /// </summary>
    public int TblView
    {
      get { return (int)GetValue(TxBinding.TblViewProperty); }
      set { SetValue(TxBinding.TblViewProperty, value); }
    }

    public static readonly DependencyProperty CurrentItemProperty;
    /// <summary>
    /// Gets or sets the current highlitghted item of the source collection.
    /// </summary>
    public ITblLine CurrentItem
    {
      get { return (ITblLine)GetValue(CurrentItemProperty); }
      set { SetValue(CurrentItemProperty, value); }
    }

    private static void OnCurrentItemChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      TxTable tbl = obj as TxTable;
      if (tbl != null) {
        ITblLine itm = (ITblLine)args.NewValue;
        // Changing CurrentItem directly clears IsCurrent on the still-selected line so that two
        // lines are never marked current.
        if (tbl.SelectedItem != itm && tbl.SelectedItem != null && itm != null)
          (tbl.SelectedItem as ITblLine).IsCurrent = false;
      }
    }

    /// <summary>
    /// Gets or sets the current <see cref="TblLine"/>.
    /// </summary>
    public static readonly DependencyProperty CurrentLineProperty;
    /// <summary>
    /// Gets or sets the current item in the TblLines collection.
    /// </summary>
    public ITblLine CurrentLine
    {
      get { return (ITblLine)GetValue(CurrentLineProperty); }
      set { SetValue(CurrentLineProperty, value); }
    }

    private static void OnCurrentLineChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
      TxTable tbl = obj as TxTable;
      if (tbl != null) {
        ITblLine itm = (ITblLine)args.NewValue;
        // The selection follows CurrentLine only while a view is bound, and a null line never
        // clears the selection.
        if (tbl.SelectedItem != itm && itm != null && tbl.m_tblView != null) 
          tbl.SelectedItem = itm;
      }
    }

    public static readonly DependencyProperty PrintLinesProperty;
    /// <summary>
    /// Indicates wether this <see cref="TxTable"/> element should be printed or not in 
    /// TaxForm preview/print process.
    /// </summary>
    public bool PrintLines
    {
      get { return (bool)GetValue(PrintLinesProperty); }
      set { SetValue(PrintLinesProperty, value); }
    }

    public static readonly DependencyProperty UseTblFilterProperty;
    public bool UseTblFilter
    {
      get { return (bool)GetValue(UseTblFilterProperty); }
      set { SetValue(UseTblFilterProperty, value); }
    }

    public static readonly DependencyProperty ShowLineNavigationProperty;
    public bool ShowLineNavigation
    {
      get { return (bool)GetValue(ShowLineNavigationProperty); }
      set { SetValue(ShowLineNavigationProperty, value); }
    }

    public static readonly DependencyProperty TitleContentProperty;
    /// <summary>
    /// Gets or sets the title content.
    /// </summary>
    public object TitleContent
    {
      get { return GetValue(TitleContentProperty); }
      set { SetValue(TitleContentProperty, value); }
    }

    public static readonly DependencyProperty HeaderContentProperty;
    /// <summary>
    /// Gets or sets the heading content.
    /// </summary>
    public object HeaderContent
    {
      get { return GetValue(HeaderContentProperty); }
      set { SetValue(HeaderContentProperty, value); }
    }

    public static readonly DependencyProperty FooterContentProperty;
    /// <summary>
    /// Gets or sets the bottom content.
    /// </summary>
    public object FooterContent
    {
      get { return GetValue(FooterContentProperty); }
      set { SetValue(FooterContentProperty, value); }
    }

    public static readonly DependencyProperty IsDragDropProperty;
    public bool IsDragDrop
    {
      get { return (bool)GetValue(IsDragDropProperty); }
      set { SetValue(IsDragDropProperty, value); }
    }

    private static void OnIsDragDropChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
      TxTable table = dpObj as TxTable;
      if (table != null) {

        bool isOn = (bool)eArgs.NewValue;
        // A drag handler exists only while drag and drop is on; switching off sets it back to
        // null.
        IDragSource? dragHandler = !isOn ? null : new IxmeFen.WpfControls.TxTableDragHandler(table);

        table.AllowDrop = isOn;
        table.SetValue(DragDrop.IsDragSourceProperty, isOn);
        table.SetValue(DragDrop.IsDropTargetProperty, isOn);
        table.SetValue(DragDrop.DragDirectlySelectedOnlyProperty, isOn);
        table.SetValue(DragDrop.ShowAlwaysDropTargetAdornerProperty, isOn);
        table.SetValue(DragDrop.SelectDroppedItemsProperty, isOn);
        table.SetValue(DragDrop.DropTargetAdornerBrushProperty, System.Windows.Media.Brushes.CornflowerBlue);
        table.SetValue(DragDrop.DragHandlerProperty, dragHandler);
      }
    }

    /// <summary>
    /// Gets or sets current row/column value.
    /// </summary>
    public static readonly DependencyProperty RCProperty;
    public WpfControls.RowCol RC
    {
      get { return (WpfControls.RowCol)GetValue(RCProperty); }
      set { SetValue(RCProperty, value); }
    }

    #endregion

  } // TxTable class
} // IxmeFen.TaxControls namespace

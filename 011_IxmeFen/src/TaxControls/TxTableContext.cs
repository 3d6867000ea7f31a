/*
 * Keeps a grid's children in step with a tax table. When given an ITxFrmItem data context, it
 * resolves the TblView from TblData and TblView and subscribes to the calculator's
 * TableRowsChanged. On each change it re-applies its own DataContext so child bindings evaluate
 * again. The m_isUpdating flag stops that re-application from re-entering through
 * DataContextChanged, and unloading drops the subscription.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using IxmeFen.XamlControls;
using IxmeFen.WpfTax;

namespace IxmeFen.TaxControls
{
  public class TxTableContext : DxGrid
  {
    private static readonly Type ThisType;

    private TblView m_tblView;
    private bool m_isUpdating = false;

    static TxTableContext()
    {
      ThisType = typeof(TxTableContext);
    }

    public TxTableContext()
    {
      AllowDrop = false;
      DataContextChanged += OnDataContextChanged;
      Loaded += OnLoaded;
      Unloaded += OnUnloaded;
    }

    protected virtual void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if (!m_isUpdating)
        ResetDataContext();
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
      // Binds first so that the row subscription exists before the initial refresh.
      BindTaxTable(DataContext);
      ResetDataContext();
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
      BindTaxTable(null);
    }

    public void BindTaxTable(object dataContext)
    {
      ITxFrmItem taxFrmVM = dataContext as ITxFrmItem;

      if (taxFrmVM != null) {
        if (TblData != null && TblView != TxBind.Binding) {
          m_tblView = TxBinding.EvaluateTblView(taxFrmVM, TblData, TblView);
          m_tblView.Calc.TableRowsChanged.AddHandler(OnTableRowsChanged);
        }
      }
      else if (dataContext == null && m_tblView != null) {
        m_tblView.Calc.TableRowsChanged.DelHandler(OnTableRowsChanged);
        m_tblView = null;
      }
    }

    private void OnTableRowsChanged(object sender, EventArgs e)
    {
      // Invoke runs the refresh on the control's dispatcher thread and blocks until it finishes.
      Dispatcher.Invoke(() => { ResetDataContext(); });
    }

    private void ResetDataContext()
    {
      m_isUpdating = true;
      object d = DataContext;
      if (d != null) {
        // ReadLocalValue returns UnsetValue when no local value exists, meaning the context is
        // inherited. After the null assignment, ClearValue restores inheritance; otherwise the
        // saved local value is set again. The change to null and back makes dependents see a new
        // DataContext.
        bool inherited = ReadLocalValue(DataContextProperty) == DependencyProperty.UnsetValue;
        DataContext = null;
        if (inherited)
          ClearValue(DataContextProperty);
        else
          DataContext = d;
      }
      m_isUpdating = false;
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
  } // TxTableContext class definition
} // IxmeFen.TaxControls namespace

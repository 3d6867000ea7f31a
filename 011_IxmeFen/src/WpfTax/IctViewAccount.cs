using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

/// <summary>
/// ICT line view of a bank account: balance, interest rate, tax value and incomes, in a foreign
/// currency converted as the line's currency fields do it. The medium-term bond and bullion views
/// are this view with their own cells.
/// </summary>
public class IctViewAccount : PropNotify, ITblEditView
{
  readonly ECol_CHN_ICT[] m_viewCols;
  protected TLine_CHN_ICT m_ictLine;
  public ITblLine Line { get { return m_ictLine; } }

  public IctViewAccount() : this(ECol_CHN_ICT.ValNominal, ECol_CHN_ICT.PrcInterest) { }

  /// <summary>A view that shows these cells of the line beside its currency fields.</summary>
  protected IctViewAccount(params ECol_CHN_ICT[] viewCols)
  {
    m_viewCols = viewCols;
  }

  public void Init(ITblLine tblLine)
  {
    m_ictLine = (TLine_CHN_ICT)tblLine;
    m_ictLine.LoadCurrencyFields();
    foreach (var viewCol in m_viewCols)
      m_ictLine.GetColCell(viewCol);
    m_ictLine.CellCurrency.ValueChanged.AddHandler(m_ictLine.OnCurrency_ValueChanged);
    if (m_ictLine.IsForeign)
      m_ictLine.InstallCurrencyHandler();
  }

  public void Shut()
  {
    m_ictLine.CellCurrency.ValueChanged.DelHandler(m_ictLine.OnCurrency_ValueChanged);
    m_ictLine.RemoveCurrencyHandler();
  }
}

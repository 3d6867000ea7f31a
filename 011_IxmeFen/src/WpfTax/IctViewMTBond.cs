using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

/// <summary>
/// ICT line view of a medium-term bond (cash bond): nominal value, interest rate, tax value and
/// incomes, in a foreign currency converted as the line's currency fields do it.
/// </summary>
public class IctViewMTBond : PropNotify, ITblEditView
{
  TLine_CHN_ICT m_ictLine;
  public ITblLine Line { get { return m_ictLine; } }

  public void Init(ITblLine tblLine)
  {
    m_ictLine = (TLine_CHN_ICT)tblLine;
    m_ictLine.LoadCurrencyFields();
    m_ictLine.GetColCell(ECol_CHN_ICT.ValNominal);
    m_ictLine.GetColCell(ECol_CHN_ICT.PrcInterest);
    ((INotifyValueChanged)m_ictLine.CellCurrency).ValueChanged.AddHandler(m_ictLine.OnCurrency_ValueChanged);
    if (m_ictLine.IsForeign)
      m_ictLine.InstallCurrencyHandler();
  }

  public void Shut()
  {
    ((INotifyValueChanged)m_ictLine.CellCurrency).ValueChanged.DelHandler(m_ictLine.OnCurrency_ValueChanged);
    m_ictLine.RemoveCurrencyHandler();
  }
}

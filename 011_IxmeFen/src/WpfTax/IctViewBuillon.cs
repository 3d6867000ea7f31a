using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

/// <summary>
/// ICT line view of precious metal (coins and bullion): the count and the tax value, in a foreign
/// currency converted as the line's currency fields do it.
/// </summary>
public class IctViewBuillon : IctViewAccount
{
  public IctViewBuillon() : base(ECol_CHN_ICT.ValCount) { }

  /// <summary>The values taken over from the previous year count as entered again.</summary>
  internal void ClearIsForwarded()
  {
    m_ictLine.CellTxtTitle.IsForwarded = false;
    m_ictLine.CellTaxValue.IsForwarded = false;
  }
}

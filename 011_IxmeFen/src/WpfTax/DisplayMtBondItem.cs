namespace IxmeFen.WpfTax;

/// <summary>
/// A row of the medium-term bond (cash bond) table of the securities editor: one interest rate of
/// the tax year; its columns are terms in months (GetMTBLabel).
/// </summary>
public class DisplayMtBondItem
{
  public DisplayMtBondItem(int taxYear, double rate)
  {
    TaxYear = taxYear;
    Rate = rate;
  }

  public int TaxYear { get; }
  public double Rate { get; }

  /// <summary>The heading of a term column, e.g. "7-18 Mte." for bonds due in 7 to 18 months after the tax year.</summary>
  public static string GetMTBLabel(int taxYear, int monthFrom, int monthTo) => $"{monthFrom}-{monthTo} Mte.";
}

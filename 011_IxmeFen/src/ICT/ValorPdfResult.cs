/*
 * Holds one reviewed result for a statement item and writes it into a line of the matching tax
 * table. SetTblLine uses TxTableNum, which SearchExisting derives, to pick the writer. The writers
 * take the amounts from the result's own properties and the descriptive fields from PdfValor. The
 * securities table line is emptied and rewritten, while the debt and deduction tables are filled
 * only when their line has no data.
 */
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.ICT;

public class ValorPdfResult : PropNotify
{
  /// <summary>
  /// These table numbers are the same ones SearchExisting returns, so a search result can be passed
  /// straight to SetTblLine.
  /// </summary>
  private const int cTblICT = 25;
  private const int cTblDBT = 21;
  private const int cTblAVW = 42;

  public ValorPdfItem? PdfValor { get; set; }

  public string? TypeName { get; set; }
  public EPdfValorType ValorType { get; set; }
  public string? ValorKey { get; set; }
  public string? ValorName { get; set; }

  public decimal TaxValue { get; set; }
  public decimal TaxIncA { get; set; }
  public decimal TaxIncB { get; set; }
  public decimal TaxVatA { get; set; }
  public decimal TaxCost { get; set; }
  public decimal IupPlus { get; set; }
  public decimal IupMinus { get; set; }
  public decimal DAValue { get; set; }
  public decimal USValue { get; set; }

  public string? KeyETax { get; set; }
  public int TxTableIdx { get; set; }
  public int TxTableNum { get; set; }
  public bool InDepot { get; set; }

  /// <summary>
  /// Keys over 20 characters get the wider width of 150. All others get 75.
  /// </summary>
  public int ValorWidth => ValorKey?.Length > 20 ? 150 : 75;
  /// <summary>
  /// SearchExisting returns -1 when no row matched, so any index of 0 or more means an existing
  /// line can be replaced.
  /// </summary>
  public bool CanOverwrite => TxTableIdx > -1;
  public bool FoundNotDepot => CanOverwrite && !InDepot;

  /// <summary>
  /// Defaults to true. SetPropChanged raises the change notification when the value changes.
  /// </summary>
  public bool IsOverwrite { get => m_isOverwrite; set => SetPropChanged(ref m_isOverwrite, value); }
  bool m_isOverwrite = true;

  /// <summary>
  /// Returns false for any table number other than the three handled ones, and whenever the chosen
  /// writer left the line without data.
  /// </summary>
  public bool SetTblLine(ITblLine tblLine)
  {
    bool done;

    switch (TxTableNum)
    {
      case cTblICT: done = SetIctLine(tblLine); break;
      case cTblDBT: done = SetDbtLine(tblLine); break;
      case cTblAVW: done = SetAvwLine(tblLine); break;
      default: done = false; break;
    }

    return done;
  }

  private bool SetIctLine(ITblLine tblLine)
  {
    bool done = false;

    var valor = PdfValor;

    // Reference results need no PdfValor. Any other type without one writes nothing.
    if (ValorType != EPdfValorType.Reference && valor is null) { return done; }

    // An active line is cleared before writing, so the securities table is always overwritten. An
    // inactive one is initialized first.
    if (tblLine.IsActive) { tblLine.EmptyLine(); }
    else { tblLine.InitLine(); }

    if (tblLine is TLine_CHN_ICT line)
    {
      line.CellKeyInput.SetObjVal(ETaxValorInput.None);

      if (ValorType != EPdfValorType.Reference)
      {
        // Unlike IsFCY on the item, ECurrency.None is excluded here, so an unknown currency never
        // fills the currency cell.
        var isFCY = valor.KeyCurrency.NotAnyOf(ECurrency.None, ECurrency.CHF, ECurrency.CHW);

        // Valor input keeps the title text and the valor number in separate cells. Other kinds put
        // both into the title text, trimmed when one is empty.
        if (valor.KeyInput == ETaxValorInput.Valor)
        {
          line.CellTxtTitle.InitValue(valor.TxtTitle, true);
          line.CellKeyTitle.InitValue(valor.KeyTitle, true);
        }
        else
        {
          line.CellTxtTitle.InitValue((valor.TxtTitle + " " + valor.KeyTitle).Trim(), true);
        }

        line.CellCount.InitValue(valor.ValCount, true);
        line.CellNominal.InitValue(valor.ValNominal, true);
        line.CellDateStart.InitValue(valor.TitDateStart, true);
        line.CellDateEnd.InitValue(valor.TitDateEnd, true);
        line.CellTitValue.InitValue(valor.TitValue, true);
        line.CellTitPercent.InitValue(valor.TitPercent, true);

        if (isFCY) { line.CellCurrency.InitValue(valor.KeyCurrency, true); }
      }
      else
      {
        line.CellTxtTitle.InitValue(ValorName, true);
      }

      line.CellTaxValue.InitValue(TaxValue, true);
      line.CellTaxIncA.InitValue(TaxIncA, true);
      line.CellTaxIncB.InitValue(TaxIncB, true);

      // The DA cells are filled only when either DA amount is nonzero. The recovery percentage can
      // only come from PdfValor, so reference results leave it empty.
      if (DAValue != decimal.Zero || USValue != decimal.Zero)
      {
        line.CellDA1IncType.InitValue(EDA1Type_ZHN_ICT.Dividend, true);

        if (ValorType != EPdfValorType.Reference)
        {
          line.CellDA1Percent.InitValue(valor.DA1Percent, true);
        }

        line.CellDA1ValueTax.InitValue(DAValue, true);
        line.CellDA1HoldUSA.InitValue(USValue, true);
      }

      line.GetColCell(TaxDefines.ECol_CHN_ICT.DocETax, true).SetObjVal(KeyETax);
      done = line.HasData;
    }

    return done;
  }

  private bool SetDbtLine(ITblLine dbtLine)
  {
    bool done = false;

    if (!dbtLine.IsActive) { dbtLine.InitLine(); }

    // A line that already has data is left unchanged and the method returns false.
    if (!dbtLine.HasData)
    {
      dbtLine.GetColCell(TaxDefines.ECol_CHN_DBT.DocETax, true).SetObjVal(KeyETax);
      dbtLine.GetColCell(TaxDefines.ECol_CHN_DBT.Name, true).SetObjVal(ValorName);
      dbtLine.GetColCell(TaxDefines.ECol_CHN_DBT.Amount, true).SetObjVal(TaxValue);
      dbtLine.GetColCell(TaxDefines.ECol_CHN_DBT.Interest, true).SetObjVal(TaxCost);
      done = dbtLine.HasData;
    }

    return done;
  }

  private bool SetAvwLine(ITblLine avwLine)
  {
    bool done = false;

    if (!avwLine.IsActive) { avwLine.InitLine(); }

    if (!avwLine.HasData)
    {
      avwLine.GetColCell(TaxDefines.ECol_ZHN_AVW.DocETax, true).SetObjVal(KeyETax);
      avwLine.GetColCell(TaxDefines.ECol_ZHN_AVW.Description, true).SetObjVal(ValorName);
      avwLine.GetColCell(TaxDefines.ECol_ZHN_AVW.ValDeduct, true).SetObjVal(TaxCost);
      done = avwLine.HasData;
    }

    return done;
  }
}

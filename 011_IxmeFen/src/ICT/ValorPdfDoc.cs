using System.IO;
using System.Text;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.Document;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.ICT;

/// <summary>
/// View model for one electronic tax statement (eCH-0196) of the document wizard, the sibling of
/// SalaryPdfDoc: its accounts, securities, liabilities and expenses are classified (ValorPdfItem),
/// matched to the rows of the return (FindExisting) and, when the user takes the data, written into
/// them at the wizard's finish (ValorPdfResult.SetTblLine).
/// </summary>
public class ValorPdfDoc : PropNotify, IXmlDataVM
{
  bool m_isUseNone;
  bool m_isUseData;

  public TaxData TaxData { get; init; }
  public IXmlResultVM XmlResultVM { get; private set; }

  public string StatementId { get; private set; }
  public string InstitutionName { get; private set; }
  public string TaxPeriod { get; private set; }
  public StringBuilder ErrorList { get; } = new StringBuilder();
  public List<ValorPdfResult> LstResults { get; } = new List<ValorPdfResult>();

  bool IsTaxYear => TaxPeriod == TaxData.TaxYear.ToString();

  /// <summary>
  /// Data counts only when the statement's period is the tax year and it holds an item.
  /// </summary>
  public bool HasData => IsTaxYear && LstResults.Count > 0;
  public string DisplayName => $"eSteuerauszug {InstitutionName}";
  public string DisplayRange => $"{TaxPeriod} {StatementId}" + (IsTaxYear ? null : " - Jahr ungültig");

  public bool IsUseNone
  {
    get => m_isUseNone;
    set => SetPropChanged(ref m_isUseNone, value, () => RefreshDisplay(isUseNone: value, isUseData: false));
  }
  public bool IsUseData
  {
    get => m_isUseData;
    set => SetPropChanged(ref m_isUseData, value, () => RefreshDisplay(isUseNone: false, isUseData: value));
  }

  public ValorPdfDoc(TaxData taxData, IXmlResultVM xmlResultVM)
  {
    TaxData = taxData;
    XmlResultVM = xmlResultVM;
  }

  public Task EnsureData()
  {
    // A statement of another year, or one without items, needs no choice.
    if (!HasData)
    {
      ReadValors();
      if (!HasData) { XmlResultVM.IsAssigned = true; }
    }

    return Task.CompletedTask;
  }

  public Task PersistXmlData()
  {
    if (IsUseData) { ApplyResults(); }

    XmlResultVM.IsApplied = true;

    return Task.CompletedTask;
  }

  /// <summary>
  /// Nothing is written into the return before the wizard finishes, so there is nothing to put back.
  /// </summary>
  public Task DiscardXmlData() => Task.CompletedTask;

  public void ReadValors()
  {
    LstResults.Clear();
    ErrorList.Clear();

    try
    {
      var statement = (taxStatement)new XmlSerializer(typeof(taxStatement)).Deserialize(new StringReader(XmlResultVM.XmlContent));

      StatementId = statement.id;
      InstitutionName = statement.institution?.name;
      TaxPeriod = statement.taxPeriod;

      if (IsTaxYear)
      {
        // The cantonal revenues count where the statement is made out for the canton of the return.
        bool useCanton = statement.canton.ToString().ToEnum<EAdm1CH>() == TaxData.TaxCanton;

        foreach (var result in ReadResults(statement, TaxData.TaxYear, useCanton))
        {
          var item = result.PdfValor;
          item.FindExisting(TaxData.Tbl[GetTable(item.ValorType)].Default.Calc);
          (result.TxTableIdx, result.TxTableNum, result.InDepot) = (item.TxTableIdx, item.TxTableNum, item.InDepot);
          LstResults.Add(result);
        }
      }
    }
    catch (Exception e) { ErrorList.Append(e.GetDescription()); }

    RaisePropChanged(string.Empty);
  }

  /// <summary>
  /// One result per item of the statement. The statement's id begins with its institution (country
  /// and clearing number, 7 characters): with the item's kind and the year it makes the 16-character
  /// key by which SearchExisting finds the rows of the same institution and kind.
  /// </summary>
  public static List<ValorPdfResult> ReadResults(taxStatementType statement, int taxYear, bool useCanton)
  {
    string keyETax = statement.id.Left(7);
    var items = new List<ValorPdfItem>();

    foreach (var account in statement.listOfBankAccounts?.bankAccount ?? [])
      items.Add(new ValorPdfItem(account, keyETax, taxYear, useCanton) { ValorType = EPdfValorType.WVPosition });

    foreach (var liability in statement.listOfLiabilities?.liabilityAccount ?? [])
      items.Add(new ValorPdfItem(liability, keyETax, taxYear, useCanton) { ValorType = EPdfValorType.LLAccount });

    foreach (var expense in statement.listOfExpenses?.expense ?? [])
      items.Add(new ValorPdfItem(expense, keyETax, taxYear, useCanton) { ValorType = EPdfValorType.LVFonds });

    foreach (var security in statement.listOfSecurities?.depot?.SelectMany(depot => depot.security ?? []) ?? [])
    {
      var item = new ValorPdfItem(security, keyETax, taxYear, useCanton);
      // the same order as the kind in its key: lending or retrocession, form DA, bullion, the rest
      item.ValorType = item.IsSkipped ? EPdfValorType.Skipped : item.IsFormDA ? EPdfValorType.DAPosition
        : item.KeyInput == ETaxValorInput.Bullion ? EPdfValorType.SBPosition : EPdfValorType.WVPosition;
      items.Add(item);
    }

    return items.Select(item => new ValorPdfResult
    {
      PdfValor = item,
      TypeName = item.ValorType.ToString(),
      ValorType = item.ValorType,
      ValorKey = item.KeyValor ?? item.KeyTitle,
      ValorName = item.TxtTitle,
      TaxValue = item.TaxValue,
      TaxIncA = item.TaxIncA,
      TaxIncB = item.TaxIncB,
      TaxVatA = item.TaxVatA,
      TaxCost = item.TaxCost,
      IupPlus = item.TaxIupP,
      IupMinus = item.TaxIupM,
      DAValue = item.DA1ValueTax,
      USValue = item.DA1HoldUSA,
      KeyETax = item.KeyETax,
      TxTableIdx = item.TxTableIdx,
    }).ToList();
  }

  /// <summary>
  /// The table a kind of item goes to (the numbers SearchExisting gives): liabilities to the debts,
  /// expenses to the asset management costs, the others to the securities list.
  /// </summary>
  static ETblZHN GetTable(EPdfValorType valorType) => valorType switch
  {
    EPdfValorType.LLAccount => ETblZHN.TblDBTP,
    EPdfValorType.LVFonds => ETblZHN.TblAVW,
    _ => ETblZHN.TblICT,
  };

  /// <summary>
  /// A row found is overwritten unless the user unticks it; any other item takes the table's first
  /// closed row.
  /// </summary>
  void ApplyResults()
  {
    foreach (var tblResults in LstResults.GroupBy(result => result.TxTableNum).Where(group => group.Key > 0))
    {
      ITblCalc tblCalc = TaxData.Tbl[tblResults.Key].Default.Calc;

      tblCalc.BeginUpdate(false);
      {
        foreach (var result in tblResults)
        {
          var tblLine = result.CanOverwrite && result.IsOverwrite ? tblCalc.GetAbsLine(result.TxTableIdx) : tblCalc.TblLines.FirstOrDefault(line => !line.IsActive);
          if (tblLine != null) { result.SetTblLine(tblLine); }
        }

        tblCalc.ManualRecalcValues();
        tblCalc.ManualRecalcTots(null);
      }
      tblCalc.EndUpdate();
    }
  }

  void RefreshDisplay(bool isUseNone, bool isUseData)
  {
    // The two choices exclude each other, as in SalaryPdfDoc.
    if (isUseNone && IsUseData) { IsUseData = false; }
    else if (isUseData && IsUseNone) { IsUseNone = false; }
    else { XmlResultVM.IsAssigned = IsUseNone || IsUseData; }
  }
}

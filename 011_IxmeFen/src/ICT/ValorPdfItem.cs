/*
 * Turns one XML statement entry (bank account, liability, expense or security) into flat tax
 * figures, gives it a storage key, and finds the tax-table row that already holds it. Each
 * constructor runs one Classify method to fill the properties. It then builds KeyETax from the
 * caller's prefix, a type code and the tax year. FindExisting and the static SearchExisting match
 * that key and the title fields against a table's valor, title and text columns. They cache the
 * row index, table number and depot flag on the item, so the table is scanned only once.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.LA_CH;

namespace IxmeFen.ICT;

public class ValorPdfItem
{
  /// <summary>
  /// Not set by the constructors, so it must be assigned before FindExisting runs. It chooses the
  /// table and the columns that SearchExisting compares.
  /// </summary>
  public EPdfValorType ValorType { get; internal set; }

  public ETaxValorInput KeyInput { get; private set; }
  public ECurrency KeyCurrency { get; private set; }
  public ECountry KeyCountry { get; private set; }

  public decimal FCRate { get; private set; }
  public decimal ValNominal { get; private set; }
  public decimal ValCount { get; private set; }

  public string? KeyETax { get; private set; }
  public string? KeyValor { get; private set; }
  public string? KeyTitle { get; private set; }
  public string? TxtTitle { get; private set; }
  public string? TitDescription { get; private set; }
  public string? IbanShort { get; private set; }

  public DateTime? TitDateStart { get; private set; }
  public DateTime? TitDateEnd { get; private set; }
  public DateTime? TitDatePay { get; private set; }

  public decimal TaxValue { get; private set; }
  public decimal TaxIncA { get; private set; }
  public decimal TaxVatA { get; private set; }
  public decimal TaxIncB { get; private set; }
  public decimal TaxIupP { get; private set; }
  public decimal TaxIupM { get; private set; }
  public decimal TaxCost { get; private set; }

  public decimal FCValue { get; private set; }
  public decimal FCIncA { get; private set; }
  public decimal FCIncB { get; private set; }

  public decimal TitPercent { get; private set; }
  public decimal TitValue { get; private set; }
  public decimal PrcInterest { get; private set; }

  public bool IsRetroCession { get; private set; }
  public bool IsSecLending { get; private set; }

  /// <summary>
  /// CHF and CHW both count as Swiss francs. Every other value, ECurrency.None included, makes
  /// IsFCY true.
  /// </summary>
  public bool IsCHF => KeyCurrency.IsAnyOf(ECurrency.CHF, ECurrency.CHW);
  public bool IsFCY => KeyCurrency.NotAnyOf(ECurrency.CHF, ECurrency.CHW);
  /// <summary>
  /// The two flags are set in ClassifySecItem's payment loop. A skipped security gets the code "--"
  /// in its key.
  /// </summary>
  public bool IsSkipped => IsRetroCession || IsSecLending;

  public decimal DA1Percent { get; private set; }
  public decimal DA1ValueTax { get; private set; }
  public decimal DA1HoldUSA { get; private set; }

  /// <summary>
  /// An item belongs on form DA when the lump-sum or non-recoverable tax amount or the additional
  /// US withholding, each summed over its payments, is positive. Otherwise it is a WV item, and
  /// DA1Country then reports no country.
  /// </summary>
  public ECountry DA1Country => IsFormDA ? KeyCountry : ECountry.None;
  public bool IsFormDA => DA1ValueTax > decimal.Zero || DA1HoldUSA > decimal.Zero;
  public bool IsFormWV => !IsFormDA;

  public int TxTableNum { get; set; }
  /// <summary>
  /// int.MinValue means "not searched yet". After a search the index is a row number or -1, so
  /// FindExisting never repeats the scan.
  /// </summary>
  public int TxTableIdx { get; set; } = int.MinValue;
  public bool InDepot { get; set; }

  /// <summary>
  /// The constructors differ only in the Classify method they call and in the inserted code (BK,
  /// LL, EE or a computed one for securities). KeyETax always has the form prefix + ".x" + code +
  /// "." + year, which SearchExisting later slices by fixed positions.
  /// </summary>
  public ValorPdfItem(bankAccountType xmlItem, string keyETax, int taxYear, bool useCanton)
  {
    ClassifyAccItem(xmlItem, useCanton);
    KeyETax = $"{keyETax}.xBK.{taxYear}";
  }

  public ValorPdfItem(liabilityAccountType xmlItem, string keyETax, int taxYear, bool useCanton)
  {
    ClassifyDptItem(xmlItem, useCanton);
    KeyETax = $"{keyETax}.xLL.{taxYear}";
  }

  public ValorPdfItem(expenseType xmlItem, string keyETax, int taxYear, bool useCanton)
  {
    ClassifyExpItem(xmlItem, useCanton);
    KeyETax = $"{keyETax}.xEE.{taxYear}";
  }

  public ValorPdfItem(securitySecurityType xmlItem, string keyETax, int taxYear, bool useCanton)
  {
    ClassifySecItem(xmlItem, useCanton);

    var typ = "  ";

    // The order of the checks decides the code. Skipped wins over DA, DA over the input kind, and
    // a security that is neither Account nor Bullion input ends up as WV.
    if (IsSkipped) { typ = "--"; } else if (IsFormDA) { typ = "DA"; } else if (KeyInput == ETaxValorInput.Account) { typ = "FW"; } else if (KeyInput == ETaxValorInput.Bullion) { typ = "SB"; } else { typ = "WV"; }

    KeyETax = $"{keyETax}.x{typ}.{taxYear}";
  }

  private void ClassifyAccItem(bankAccountType itm, bool useCanton)
  {
    // The account number joins the title text only when there is no IBAN, because the IBAN is
    // already kept as KeyTitle.
    var number = itm.iban.IsBlank() ? itm.bankAccountNumber : null;
    KeyTitle = itm.iban;
    TxtTitle = StringExt.JoinWith(", ", itm.bankAccountName, number, itm.bankAccountCountry);
    // Keeps the first four and the last five characters with ".." between them. An item with no
    // IBAN leaves IbanShort null.
    IbanShort = itm.iban.IsUsed() ? $"{itm.iban.Left(4)}..{itm.iban.Right(5)}" : null;

    KeyCurrency = itm.bankAccountCurrency.ToEnum<ECurrency>();
    KeyCountry = itm.bankAccountName.ToEnum<ECountry>();

    TaxValue = itm.totalTaxValue;
    TaxIncA = itm.totalGrossRevenueA;
    TaxIncB = itm.totalGrossRevenueB;
    TaxVatA = itm.totalWithHoldingTaxClaim;
    // The XML booleans flag whether each date was present. Absent dates stay null instead of
    // DateTime's default.
    TitDateStart = itm.openingDateSpecified ? itm.openingDate : (DateTime?)null;
    TitDateEnd = itm.closingDateSpecified ? itm.closingDate : (DateTime?)null;
    KeyInput = ETaxValorInput.Account;
  }

  private void ClassifyDptItem(liabilityAccountType itm, bool useCanton)
  {
    var number = itm.iban.IsBlank() ? itm.bankAccountNumber : null;
    KeyTitle = itm.iban;
    TxtTitle = StringExt.JoinWith(", ", itm.bankAccountName, number, itm.bankAccountCountry);
    IbanShort = itm.iban.IsUsed() ? $"{itm.iban.Left(4)}..{itm.iban.Right(5)}" : null;

    KeyCurrency = itm.bankAccountCurrency.ToEnum<ECurrency>();
    KeyCountry = itm.bankAccountName.ToEnum<ECountry>();

    TaxValue =  itm.totalTaxValue;
    TaxCost = itm.totalGrossRevenueB;
    TitDateStart = itm.openingDateSpecified ? itm.openingDate : (DateTime?)null;
    TitDateEnd = itm.closingDateSpecified ? itm.closingDate : (DateTime?)null;
    KeyInput = ETaxValorInput.Account;
  }

  private void ClassifyExpItem(expenseType exp, bool useCanton)
  {
    var number = exp.iban.IsBlank() ? exp.bankAccountNumber : null;
    KeyTitle = exp.iban;
    TxtTitle = StringExt.JoinWith(", ", exp.name, number);
    IbanShort = exp.iban.IsUsed() ? $"{exp.iban.Left(4)}..{exp.iban.Right(5)}" : null;

    TaxValue = exp.expenses;
    // With useCanton and a canton value present, the canton deductible is used. Otherwise the
    // general deductible is used when specified, and otherwise zero.
    TaxCost = useCanton && exp.expensesDeductibleCantonSpecified ? exp.expensesDeductibleCanton : exp.expensesDeductibleSpecified ? exp.expensesDeductible : decimal.Zero;

    KeyInput = ETaxValorInput.Account;
  }

  private void ClassifySecItem(securitySecurityType itm, bool useCanton)
  {
    // block holds the input kind. The category can fix it (COINBULL to Bullion, CURRNOTE to
    // Account). Otherwise it becomes Valor when a valor number exists and None when it does not.
    ETaxValorInput? block = null;

    KeyTitle = itm.valorNumber;
    TxtTitle = StringExt.JoinWith(", ", itm.securityName, itm.country);

    KeyCurrency = itm.currency.ToEnum<ECurrency>();
    KeyCountry = itm.country.ToEnum<ECountry>();

    ValNominal = itm.nominalValueSpecified ? itm.nominalValue : decimal.Zero;
    PrcInterest = itm.interestRateSpecified ? itm.interestRate : decimal.Zero;

    switch (itm.securityCategory)
    {
      case securityCategoryType.COINBULL:

        block = ETaxValorInput.Bullion;
        break;

      case securityCategoryType.CURRNOTE:

        block = ETaxValorInput.Account;
        break;
    }

    if (itm.valorNumber.IsUsed())
    {
      KeyValor = itm.valorNumber;
      // GetValueOrDefault keeps a kind already set by the category, so a bullion item with a valor
      // number stays Bullion.
      block = block.GetValueOrDefault(ETaxValorInput.Valor);
    }
    else
    {
      block = block.GetValueOrDefault(ETaxValorInput.None);
    }

    securityStockType? stock = null;
    decimal quantity = default;
    bool beginYear = false;
    bool endYear = false;

    // Stock entries are summed into a running quantity to find when the holding began and ended.
    // For example, a first entry on day 1 of the year with 100 and a last entry with -100 leave
    // TitDateStart null and set TitDateEnd to the last entry's date. The ??= operators keep the
    // first date found.
    for (int i = 0; i < (itm.stock?.Length ?? 0); i++)
    {
      stock = itm.stock[i];
      // Only a first entry dated on day 1 counts as the year's opening balance, so its nonzero
      // quantity does not mark a start date.
      beginYear = i == 0 && stock.referenceDate.DayOfYear == 1;
      endYear = i == (itm.stock?.Length ?? 0) - 1;
      quantity += stock.quantity;

      if (quantity != decimal.Zero && !beginYear)
      {
        TitDateStart ??= stock.referenceDate;
      }
      else if (quantity == decimal.Zero && endYear)
      {
        TitDateEnd ??= stock.referenceDate;
      }
    }

    securityPaymentType? payment = null;

    decimal incA = default;     // Verrechnungssteuerbetrag = RV Stückzinsen/Marchzinsen inländisch
    decimal txtax = default;    // Verrechnungssteuer
    decimal incB = default;     // Bruttoertrag
    decimal iupPlus = default;  // IUP Plus für Waertschriften
    decimal iupMinus = default; // IUP Minus für Wertschriften
    decimal taxDiv = default;   // Rückforderungssatz
    decimal atxUsa = default;   // Abgeltungssteuer, US-Quellensteuer-Wertschriftenertrag
    decimal hldUsa = default;   // US Quellensteuer Wertschriftenertrag

    decimal payIncA = default;
    decimal payTax = default;
    decimal payIncB = default;
    decimal payIupP = default;
    decimal payIupM = default;
    decimal payAtx = default;
    decimal payHld = default;

    // Each payment's amounts are reset, filled from whichever fields are specified, and then added
    // to the running totals.
    for (int i = 0; i < (itm.payment?.Length ?? 0); i++)
    {
      // Retrozession kann mit mehreren Zahlungstypen vorkommen
      // Securities Lending kann mit mehreren Zahlungstypen vorkommen

      payIncA = decimal.Zero;
      payTax = decimal.Zero;
      payIncB = decimal.Zero;
      payIupP = decimal.Zero;
      payIupM = decimal.Zero;
      payAtx = decimal.Zero;
      payHld = decimal.Zero;

      payment = itm.payment[i];

      // The retrocession and lending flags are never cleared, so one matching payment marks the
      // whole security as skipped.
      if (payment.retrocessionSpecified && payment.retrocession)
      {
        IsRetroCession = true;
      }

      if (payment.securitiesLendingSpecified && payment.securitiesLending)
      {
        IsSecLending = true;
      }

      if (payment.lendingFeeSpecified && payment.lendingFee)
      {
        IsSecLending = true;
      }

      // Canton gross revenue replaces the general value only when useCanton is set and the canton
      // field is present. The same rule applies to revenue B below.
      if (useCanton && payment.grossRevenueACantonSpecified)
      {
        payIncA = payment.grossRevenueACanton;
      }
      else if (payment.grossRevenueASpecified)
      {
        payIncA = payment.grossRevenueA;
      }

      if (payment.withHoldingTaxClaimSpecified)
      {
        payTax = payment.withHoldingTaxClaim;
      }

      if (useCanton && payment.grossRevenueBCantonSpecified)
      {
        payIncB = payment.grossRevenueBCanton;
      }
      else if (payment.grossRevenueBSpecified)
      {
        payIncB = payment.grossRevenueB;
      }

      // For IUP payments, revenue B also goes into the IUP totals as a positive amount. For
      // example, -25 adds 25 to IupMinus, while incB still drops by 25.
      if (payment.iupSpecified && payment.iup)
      {
        if (payIncB < decimal.Zero)
        {
          payIupM = payIncB * -1;
        }
        else
        {
          payIupP = payIncB;
        }
      }

      // The percentage is overwritten, not summed, so the last payment that specifies one wins.
      // The non-recoverable percentage takes precedence over the lump-sum one.
      if (payment.nonRecoverableTaxPercentSpecified)
      {
        taxDiv = payment.nonRecoverableTaxPercent;
      }
      else if (payment.lumpSumTaxCreditPercentSpecified)
      {
        taxDiv = payment.lumpSumTaxCreditPercent;
      }

      // The non-recoverable amount takes precedence over the lump-sum amount. Unlike the
      // percentage, it is summed across payments into DA1ValueTax.
      if (payment.nonRecoverableTaxAmountSpecified)
      {
        payAtx = payment.nonRecoverableTaxAmount;
      }
      else if (payment.lumpSumTaxCreditAmountSpecified)
      {
        payAtx = payment.lumpSumTaxCreditAmount;
      }

      if (payment.additionalWithHoldingTaxUSASpecified)
      {
        payHld = payment.additionalWithHoldingTaxUSA;
      }

      incA += payIncA;
      txtax += payTax;
      incB += payIncB;
      iupPlus += payIupP;
      iupMinus += payIupM;
      atxUsa += payAtx;
      hldUsa += payHld;
    }

    TaxIncA = incA;    // Verrechnungssteuerbetrag = RV Stückzinsen/Marchzinsen inländisch
    TaxIncB = incB;    // Bruttoertrag
    TaxVatA = txtax;   // Verrechnungssteuer
    TaxIupP = iupPlus; // IUP Plus für Waertschriften
    TaxIupM = iupMinus; // IUP Minus für Wertschriften

    DA1Percent = taxDiv;  // Rückforderungssatz
    DA1ValueTax = atxUsa; // Abgeltungssteuer, US-Quellensteuer-Wertschriftenertrag
    DA1HoldUSA = hldUsa;  // US Quellensteuer Wertschriftenertrag

    securityTaxValueType? value = itm.taxValue;

    if (value is not null)
    {
      if (value.balanceSpecified)
      {
        // The balance currency replaces the currency read from the security itself. This changes
        // IsFCY, which the following checks use.
        KeyCurrency = value.balanceCurrency.ToEnum<ECurrency>();

        if (IsFCY)
        {
          FCValue = value.balance;
        }
      }

      // PIECE quotes fill the count and the unit price. PERCENT quotes overwrite the nominal value
      // taken from nominalValue and store the price as a percentage.
      switch (value.quotationType)
      {
        case quotationTypeType.PIECE:

          ValCount = value.quantity;
          TitValue = value.unitPriceSpecified ? value.unitPrice : decimal.Zero;
          break;

        case quotationTypeType.PERCENT:

          ValNominal = value.quantity;
          TitPercent = value.unitPriceSpecified ? value.unitPrice : decimal.Zero;
          break;
      }

      if (IsFCY && value.exchangeRateSpecified)
      {
        FCRate = value.exchangeRate;
      }

      // The tax value from the taxValue element is the item's TaxValue. Without that element
      // TaxValue stays zero.
      TaxValue = value.value;
    }

    // block always holds a value here, so the default of the enum is never used.
    KeyInput = block.GetValueOrDefault();
  }

  /// <summary>
  /// Adds the given amounts to the current totals rather than replacing them.
  /// </summary>
  public void AdjValues(decimal taxValue, decimal taxIncB)
  {
    TaxValue += taxValue;
    TaxIncB += taxIncB;
  }

  public void FindExisting(IxmeFen.WpfTax.ITblCalc tblCalc)
  {
    if (TxTableIdx == int.MinValue)
    {
      (TxTableIdx, TxTableNum, InDepot) = SearchExisting(tblCalc, this, ValorType, KeyETax);
    }
  }

  /// <summary>
  /// Returns the data row of a matching table line or -1, the table number (0 for an unhandled
  /// type) and whether the last examined row's valor cell carries the full type prefix. With a null
  /// pdfItem the method only looks for the first row of the same type (depot).
  /// </summary>
  public static (int tblIdx,
    int tblNum, bool inDepot) SearchExisting(IxmeFen.WpfTax.ITblCalc tblCalc, ValorPdfItem? pdfItem,
    EPdfValorType valorType, string? keyETax)
  {
    bool noAdd = pdfItem is null;
    int idxRow = -1;
    int tblNum = 0;
    bool isSkipped = false;
    bool isDepot = false;

    // Only a 16-character key is searched. For example, a 7-character prefix, ".xBK." and a
    // four-digit year give 7 + 5 + 4 = 16 characters.
    if (keyETax?.Length == 16)
    {
      // In that layout, the first 8 characters are the prefix and its dot, and the first 11 also
      // include ".x" and the two-letter code.
      var valorKey = keyETax.Left(8);
      var devName = keyETax.Left(11);
      string? titleKey = null;
      string? titleTxt = null;

      int colValor = 0;
      int colTitle = 0;
      int colText = 0;

      // Any other type leaves colValor at 0, so no rows are scanned and the result is (-1, 0,
      // false).
      switch (valorType)
      {
        case EPdfValorType.WVPosition:
        case EPdfValorType.DAPosition:
        case EPdfValorType.SBPosition:

          tblNum = 25;
          colValor = 10;
          colTitle = 21;
          colText = 22;
          // Only position types compare the title column. The other types can match by text alone.
          titleKey = noAdd ? null : pdfItem.KeyTitle;
          titleTxt = noAdd ? null : pdfItem.TxtTitle;
          break;

        case EPdfValorType.DLReceipt:
        case EPdfValorType.VeDisclosure:

          tblNum = 25;
          colValor = 10;
          colText = 22;
          titleTxt = noAdd ? null : pdfItem.TxtTitle;
          break;

        case EPdfValorType.LLAccount:

          tblNum = 21;
          colValor = 10;
          colText = 12;
          titleTxt = noAdd ? null : pdfItem.TxtTitle;
          break;

        case EPdfValorType.LVFonds:

          tblNum = 42;
          colValor = 10;
          colText = 14;
          titleTxt = noAdd ? null : pdfItem.TxtTitle;
          break;
      }

      if (colValor > 0)
      {
        if (noAdd || colTitle > 0 || colText > 0)
        {
          WpfTax.ITblLine tblLine = null;
          WpfTax.ITaxCell cellValor = null;
          WpfTax.ITaxCell cellTitle = null;
          string tblValor = null;
          string tblTitle = null;

          for (int i = 0; i < tblCalc.RowCount; i++)
          {
            // Suche Valor-Eintrag in TaxCalc-Tabelle

            tblLine = tblCalc.TblLines[i];

            isSkipped = false;
            isDepot = false;

            if (tblLine.IsActive)
            {
              cellValor = tblLine.GetColCell(colValor, false);

              // Zeile ist gültiger Inhalt

              if (cellValor != null && cellValor.StringVal.IsUsed())
              {
                // A row whose valor cell is empty is not skipped but also does not count as a
                // depot row. It can still match by title or text.
                isSkipped = !cellValor.StringVal.StartsWith(valorKey);
                isDepot = cellValor.StringVal.StartsWith(devName);
              }

              // Suche DepotNummer

              if (noAdd)
              {
                // In the mode without an item, the first active row with the same type prefix
                // wins.
                if (isDepot)
                {
                  idxRow = tblLine.DatRow;
                  break;
                }
              }
              else
              {
                // Valor überspringen

                if (!isSkipped)
                {
                  cellTitle = colTitle > 0 ? tblLine.GetColCell(colTitle, false) : null;

                  var cellText = colText > 0 ? tblLine.GetColCell(colText, false) : null;

                  tblValor = cellTitle?.StringVal;
                  // A title-column match is tried first. Only when the title cell is blank does
                  // the text cell matter, and then it only needs to contain the item's text,
                  // ignoring case.
                  tblTitle = cellText?.StringVal;

                  // Valor übernehmen

                  if (tblValor.IsUsed() && titleKey.IsUsed() && tblValor.Equals(titleKey, StringComparison.OrdinalIgnoreCase))
                  {
                    idxRow = tblLine.DatRow;
                    break;
                  }

                  // Titel (auch ohne ValorNr.) überprüfen

                  if (tblValor.IsBlank() && tblTitle.IsUsed() && titleTxt.IsUsed() && tblTitle.Contains(titleTxt, StringComparison.OrdinalIgnoreCase))
                  {
                    idxRow = tblLine.DatRow;
                    break;
                  }
                }
              }
            }
          }
        }
      }
    }

    // The returned depot flag comes from the row where the loop stopped.
    return (idxRow, tblNum, isDepot);
  }
}

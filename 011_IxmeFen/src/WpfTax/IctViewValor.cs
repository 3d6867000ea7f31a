/*
 * Binds one security line of a tax table to instrument data: it reads a chosen instrument's
 * currency, payments, year-end value and foreign-tax rates and writes the resulting count, value,
 * income and DA-1 figures into the line's cells. Init caches the reporting-period parameters,
 * wires change handlers on the count, date, overwrite and stock cells, and must be paired with
 * Shut, which removes them again. Each handler calls UpdateValor with the last stored instrument.
 * UpdateValor builds holding periods with GetStockList, sums payments per period in CheckPayments
 * (which tests each payment through CheckDateValue), and then fills and locks the cells. A
 * re-entrancy flag keeps its own cell writes from starting a nested update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxmeFen;                               // Basisklassentypen
using IxmeFen.Defines;                       // Länder, Währungen, Rundung
using IxmeFen.Mvvm;                          // PropNotify
using IxmeFen.TaxDefines;                    // Spalten- und Parameterdefinitionen
using IxmeFen.Value;                         // Werttypen

namespace IxmeFen.WpfTax;

/// <summary>
/// View-Model Wertschriften
/// </summary>
public class IctViewValor : PropNotify, ITblEditView {
  private TLine_CHN_ICT m_ictLine;                      // Referenz zur ICT-Zeile
  private int m_taxYear;                                // Steuerjahr
  /// <summary>
  /// True while the stock count and date handlers are attached, so InstallStockHandler and
  /// RemoveStockHandler each act at most once per state.
  /// </summary>
  private bool m_hasStock;                              // Stock-Handler vorhanden
  /// <summary>
  /// Last instrument passed to UpdateValor; the change handlers and CheckPayments reuse it, and it
  /// stays null until an instrument is supplied.
  /// </summary>
  private ITaxValorInstrument m_instrumentItem;         // Valoren-Urelement
  private bool m_isWithinUpdate;                        // In Update-Aktion
  /// <summary>
  /// Parameter cells cached by Init; CheckPayments reads the interim flag and, when it is set, the
  /// reporting period.
  /// </summary>
  private ITaxCell m_taxInterim;                        // Melde-Zinsabschlag
  private ITaxCell m_taxTime1;                          // Melde-Zeitraum Anfang 
  private ITaxCell m_taxTime2;                          // Melde-Zeitraum Ende
  /// <summary>
  /// Backing field for ValorCountry; write it through the property so the DA-1 cells and
  /// IsForeignValor stay consistent with it.
  /// </summary>
  private ECountry m_valorCountry;    // Titelland
  private bool m_isForeignValor;      // Titel kommt aus dem Ausland

  /// <summary>Leeres Standard-Element</summary>
  public static IctViewValor Dummy { get; private set; } = new IctViewValor();

  /// <summary>Datenzeile des primären Datenelements</summary>
  public ITblLine Line {                                // Referenz auf die Datenzeile
    get { return m_ictLine; }
  }
  /// <summary>Access-Element des primären Datenelements</summary>
  public TaxValorAccess TaxValorAccess => m_ictLine.Calc.TaxData.TaxValorAccess;
  /// <summary>ViewModel-Element des primären Datenelements</summary>
  public TaxValorEditVM ValorVM => m_ictLine.Calc.TaxData.ValorVM;

  /// <summary>Titelland</summary>
  public ECountry ValorCountry {
    get { return m_valorCountry; }
    set {
      // The cell update and the DA-1 reset run only when SetPropChanged reports a change; setting
      // the same country again does nothing.
      if (SetPropChanged(ref m_valorCountry, value, null, nameof(ValorCountry))) {
        m_ictLine.CellDA1Country.SetValue(m_valorCountry);
        // Foreign means a country is set and it is not CH; for example US gives true, while CH or
        // the default gives false.
        IsForeignValor = m_valorCountry != default(ECountry) && m_valorCountry != ECountry.CH;
        if (!IsForeignValor) {
          // A domestic or cleared country zeroes the DA-1 percent, tax value and US holding, so no
          // foreign figures from an earlier country remain.
          m_ictLine.CellDA1Percent.SetValue(ValDblK1.Zero);
          m_ictLine.CellDA1ValueTax.SetValue(ValInt32.Zero);
          m_ictLine.CellDA1HoldUSA.SetValue(ValInt32.Zero);
        }
      }
    }
  }
  /// <summary>Titel kommt aus dem Ausland</summary>
  public bool IsForeignValor {
    get { return m_isForeignValor; }
    set { SetPropChanged(ref m_isForeignValor, value, null, nameof(IsForeignValor)); }
  }

  /// <summary>
  /// Initialisierung mit der zugeordneten Datenzeile
  /// </summary>
  /// <param name="tblLine">Datenzeile</param>
  public void Init(ITblLine tblLine) {
    // The cast throws if the line is not a TLine_CHN_ICT; every other member depends on this
    // field.
    m_ictLine = (TLine_CHN_ICT)tblLine; // Referenz zur ICT-Zeile sichern
    var calcData = m_ictLine.Calc.TaxData;
    var prsDict = calcData.Prs;
    m_taxInterim = prsDict[EPrsZHN.TaxIsInterim].P0Col; // Melde-Zinsabschlag
    m_taxTime1 = prsDict[EPrsZHN.TaxTimeFrom].P0Col;    // Melde-Zeitraum Anfang 
    m_taxTime2 = prsDict[EPrsZHN.TaxTimeTo].P0Col;      // Melde-Zeitraum Ende
    m_taxYear = calcData.TaxYear;                       // Steuerjahr
    // The column cells are fetched with the flag true before any handler is attached; only the
    // DA1Percent result is used, to set its format to K100.
    m_ictLine.GetColCell(ECol_CHN_ICT.FCValue, true);        // FKurs-Zell-Referenz
    m_ictLine.GetColCell(ECol_CHN_ICT.FCIncA, true);         // BRTO-Zell-Referenz
    m_ictLine.GetColCell(ECol_CHN_ICT.FCIncB, true);         // BRTO-Zell-Referenz
    m_ictLine.GetColCell(ECol_CHN_ICT.FCRate, true);         // BRTO-Zell-Referenz
    m_ictLine.GetColCell(ECol_CHN_ICT.TaxIncFree, true);     // GRAT-Zell-Referenz
    m_ictLine.GetColCell(ECol_CHN_ICT.StockIsActive, true);  // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockDate1, true);     // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockDate2, true);     // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockDate3, true);     // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockDate4, true);     // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockDate5, true);     // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount0, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount1, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount2, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount3, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount4, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.StockCount5, true);    // Kopierkorrektur
    m_ictLine.GetColCell(ECol_CHN_ICT.DA1Country, true);     // DA-1-Staat
    m_ictLine.GetColCell(ECol_CHN_ICT.DA1Percent, true).TaxValFormat = EValFormat.K100; // DA-1-Steuersatz
    m_ictLine.GetColCell(ECol_CHN_ICT.DA1ValueTax, true);    // DA-1-Steuerwert
    m_ictLine.GetColCell(ECol_CHN_ICT.DA1HoldUSA, true);     // DA-1-USA-Steuer
    m_ictLine.GetColCell(ECol_CHN_ICT.QBPercent, true);      // QB-Dividenden-Quote
    m_ictLine.GetColCell(ECol_CHN_ICT.QBRateState, true);    // QB-Dividenden-Stufe1
    m_ictLine.GetColCell(ECol_CHN_ICT.QBRateFederal, true);  // QB-Dividenden-Stufe2
    // GetStockList replaces the year of these dates with the tax year and uses only day and month,
    // so the tax-year check is turned off for them.
    m_ictLine.CellStockDate1.SetCheckTaxYear(false);
    m_ictLine.CellStockDate2.SetCheckTaxYear(false);
    m_ictLine.CellStockDate3.SetCheckTaxYear(false);
    m_ictLine.CellStockDate4.SetCheckTaxYear(false);
    m_ictLine.CellStockDate5.SetCheckTaxYear(false);
    // Shut removes exactly these handlers; calling Init twice without a Shut attaches them twice.
    m_ictLine.CellStockActive.ValueChanged.AddHandler(OnStockActive_ValueChanged); // Handler für Stock-Empfang
    m_ictLine.CellCount.ValueChanged.AddHandler(OnStockItem_ValueChanged);          // Anzahl
    m_ictLine.CellDateStart.ValueChanged.AddHandler(OnStockItem_ValueChanged);      // Stichtag-1
    m_ictLine.CellDateEnd.ValueChanged.AddHandler(OnStockItem_ValueChanged);        // Stichtag-2
    m_ictLine.CellIsOverwrite.ValueChanged.AddHandler(OnIsOverwrite_ValueChanged); // Überschreiben
    m_ictLine.CellTxtTitle.SetAllowManTxt();       // Freie Beschreibung
    m_ictLine.CellTaxIncFree.SetAllowManVal();     // Freier Steuerbetrag
    m_ictLine.CellDA1ValueTax.SetAllowManVal();    // Einkünfte-Steuer von Liste
    m_ictLine.CellDA1HoldUSA.SetAllowManVal();     // Einkünfte-Steuer von Liste
    // Per-slot stock handlers are attached here only when stock is already active; later toggles
    // go through OnStockActive_ValueChanged.
    if (m_ictLine.CellStockActive.GetValue()) {    // Wenn der Stock-Aktiv-Button gesetzt ist
      InstallStockHandler();                       // Die Werttyp-Handler sind also einzutragen
    }
    // Unless an earlier UpdateValor call stored an instrument, this passes null, which UpdateValor
    // stores and then returns on.
    UpdateValor(m_instrumentItem);  // Update der Anzeige
    m_ictLine.CellTaxValue.RecalcValue(false);
  }

  /// <summary>
  /// Schliesst und löst Events
  /// </summary>
  public void Shut() {
    // Undoes Init in the same order: handlers first, then calculated references, then the stock
    // handlers if they are attached.
    m_ictLine.CellStockActive.ValueChanged.DelHandler(OnStockActive_ValueChanged); // Handler für Stock-Empfang
    m_ictLine.CellCount.ValueChanged.DelHandler(OnStockItem_ValueChanged);          // Anzahl
    m_ictLine.CellDateStart.ValueChanged.DelHandler(OnStockItem_ValueChanged);      // Stichtag-1
    m_ictLine.CellDateEnd.ValueChanged.DelHandler(OnStockItem_ValueChanged);        // Stichtag-2
    m_ictLine.CellIsOverwrite.ValueChanged.DelHandler(OnIsOverwrite_ValueChanged); // Überschreiben
    m_ictLine.CellTaxIncFree.ClearCalcRefs();  // Berechnungsreferenzen zurücksetzen
    m_ictLine.CellDA1ValueTax.ClearCalcRefs();
    m_ictLine.CellDA1HoldUSA.ClearCalcRefs();
    RemoveStockHandler(); // Stock-Änderungsverteiler entnehmen
    // The title is read before its calculated reference is cleared and then written back as plain
    // text, so the shown caption survives Shut when it is used.
    var calcText = m_ictLine.CellTxtTitle.StringVal; // Text-Titel
    m_ictLine.CellTxtTitle.ClearCalcRefs();
    if (calcText.IsUsed()) {
      m_ictLine.CellTxtTitle.SetTextVal(calcText);
    }
    // Unlocks all eight cells that UpdateValor may have made read-only.
    m_ictLine.CellTaxValue.SetReadOnly(false);
    m_ictLine.CellTaxIncA.SetReadOnly(false);
    m_ictLine.CellTaxIncB.SetReadOnly(false);
    m_ictLine.CellDA1Country.SetReadOnly(false);
    m_ictLine.CellDA1Percent.SetReadOnly(false);
    m_ictLine.CellDA1ValueTax.SetReadOnly(false);
    m_ictLine.CellDA1HoldUSA.SetReadOnly(false);
    m_ictLine.CellTaxIncFree.SetReadOnly(false);
  }

  /// <summary>
  /// Es wurde die Wertschrift aktiviert oder deaktiviert
  /// </summary>
  private void OnStockActive_ValueChanged(object? sender, Events.ValueChangedArgs e) {
    // Only EditValue changes react; other property notifications of the cell are ignored.
    if (e.PropertyName == "EditValue") {
      if ((ValBool)e.NewValue) {
        InstallStockHandler();
      } else if (m_hasStock) {
        RemoveStockHandler();
      }
      UpdateValor(m_instrumentItem);  // Update der Anzeige
    }
  }
  /// <summary>
  /// Es hat sich das Typ-Element geändert
  /// </summary>
  private void OnStockItem_ValueChanged(object? sender, Events.ValueChangedArgs e) {
    if (e.PropertyName == "EditValue") {
      UpdateValor(m_instrumentItem);  // Update der Anzeige
    }
  }
  /// <summary>
  /// Es wurde das Überschreiben umgeschaltet
  /// </summary>
  private void OnIsOverwrite_ValueChanged(object? sender, Events.ValueChangedArgs e) {
    if (e.PropertyName == "EditValue") {
      UpdateValor(m_instrumentItem);  // Update der Anzeige
    }
  }
  /// <summary>
  /// Einbau des Änderungsverteilers
  /// </summary>
  private void InstallStockHandler() {
    // The guard stops double subscription when stock is switched on repeatedly; six count cells
    // but only five date cells are wired, because slot 0 always begins on January 1 of the tax
    // year.
    if (!m_hasStock) {
      m_hasStock = true;
      m_ictLine.CellStockCount0.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount1.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount2.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount3.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount4.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount5.ValueChanged.AddHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockDate1.ValueChanged.AddHandler(OnStockItem_ValueChanged);  // Stichtag-1
      m_ictLine.CellStockDate2.ValueChanged.AddHandler(OnStockItem_ValueChanged);  // Stichtag-2
      m_ictLine.CellStockDate3.ValueChanged.AddHandler(OnStockItem_ValueChanged);  // Stichtag-3
      m_ictLine.CellStockDate4.ValueChanged.AddHandler(OnStockItem_ValueChanged);  // Stichtag-4
      m_ictLine.CellStockDate5.ValueChanged.AddHandler(OnStockItem_ValueChanged);  // Stichtag-5
    }
  }
  /// <summary>
  /// Entnahme des Änderungsverteilers
  /// </summary>
  private void RemoveStockHandler() {
    if (m_hasStock) {
      m_hasStock = false;
      m_ictLine.CellStockCount0.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount1.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount2.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount3.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount4.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockCount5.ValueChanged.DelHandler(OnStockItem_ValueChanged); // Anzahl
      m_ictLine.CellStockDate1.ValueChanged.DelHandler(OnStockItem_ValueChanged);  // Stichtag-1
      m_ictLine.CellStockDate2.ValueChanged.DelHandler(OnStockItem_ValueChanged);  // Stichtag-2
      m_ictLine.CellStockDate3.ValueChanged.DelHandler(OnStockItem_ValueChanged);  // Stichtag-3
      m_ictLine.CellStockDate4.ValueChanged.DelHandler(OnStockItem_ValueChanged);  // Stichtag-4
      m_ictLine.CellStockDate5.ValueChanged.DelHandler(OnStockItem_ValueChanged);  // Stichtag-5
    }
  }

  /// <summary>
  /// Update der Anzeige
  /// </summary>
  internal void UpdateValor(ITaxValorInstrument? instrumentItem) {
    // UpdateValor writes cells whose change handlers call UpdateValor again. This flag stops that
    // recursion. The flag is reset when the update ends, for every instrument type.
    if (m_isWithinUpdate) {
      return; // Kontrollierte Neueinspiegelung
    }
    // The instrument is stored before the null check, so a null call also clears what later
    // handler-driven updates will use.
    m_instrumentItem = instrumentItem;
    if (instrumentItem == null) {
      return; // Wenn nichts geht ...
    }
    // Set before any cell is written: GetStockList and the switch below write cells whose handlers
    // call back into UpdateValor, and those nested calls return at once.
    m_isWithinUpdate = true;
    ITaxValorInstrument titel = instrumentItem;
    ECurrency currency = default;
    ValDblMicro fcRate = ValDblMicro.Zero;
    // A missing overwrite cell counts as not overwriting, which makes the computed cells
    // read-only.
    bool isOverwrite = m_ictLine.CellIsOverwrite?.BooleanVal ?? false;
    bool readOnly = !isOverwrite;
    List<StockInfo> stockList = null;
    StockInfo check = default;

    currency = titel.TitleCurrency.ToEnum<ECurrency>();
    // No rate is looked up for an unset currency or for CHF, CHE or CHW; fcRate then stays zero.
    if (default(ECurrency) != currency && ECurrency.CHF != currency && ECurrency.CHE != currency && ECurrency.CHW != currency) {
      if (this.TaxValorAccess.IsOpened) {
        // The currency table is searched by the enum name; with the table closed or no entry
        // found, the rate stays zero.
        var curObj = (this.TaxValorAccess.IdxCurrency.Get(currency.ToString()) as currencyNote)!;
        if (curObj != null) {
          // The rate is quoted per denomination, so 85 per 100 units gives 0.85 per unit; before
          // 2021 the quotient is first converted through ValDblK100, from 2021 on directly to
          // ValDblMicro.
          double denomi = curObj.denomination!.ToInteger();
          double curRate = (double)curObj.FCRate!;
          if (m_taxYear < 2021) {
            fcRate = (ValDblMicro)(double)(ValDblK100)(curRate / denomi);
          } else {
            fcRate = (ValDblMicro)(curRate / denomi);
          }
        }
      }
    }
    m_ictLine.CellCurrency.SetValue(currency);
    m_ictLine.CellFCRate.SetValue(fcRate);
    // GetStockList also writes the start, end and count cells; CheckPayments then weights each
    // payment by the counts of these periods.
    stockList = GetStockList();
    check = CheckPayments(stockList);
    // Only the listed instrument types fill the value, income and DA-1 cells; any other type
    // leaves them untouched apart from currency, rate and what GetStockList wrote.
    switch (titel.InstrumentType) {
      case securityTypeESTV.BONDBOND:
      case securityTypeESTV.BONDOPTION:
      case securityTypeESTV.BONDCONVERTIBLE:
        // A missing issue or redemption date becomes DateOnly.MinValue, whose year never equals
        // the tax year, so no date is adjusted for it.
        DateOnly dtzIssue = titel.IssueDate != null ? titel.IssueDate.Value : DateOnly.MinValue;
        // The early redemption date takes precedence over the regular one.
        DateOnly dtzRedemp = titel.EarlyRedemptionDate != null ? titel.EarlyRedemptionDate.Value : titel.RedemptionDate != null ? titel.RedemptionDate.Value : DateOnly.MinValue;
        // An issue in the tax year moves an empty or earlier start date forward to the issue date;
        // a start date already later than the issue is kept.
        if (dtzIssue.Year == m_taxYear) {
          var calcDate = m_ictLine.CellDateStart.GetValue();
          if (calcDate.IsEmpty || calcDate.Value < dtzIssue) {
            m_ictLine.CellDateStart.SetValue(new ValDateOnly(dtzIssue, null));
          }
        }
        // A redemption in the tax year pulls an empty or later end date back to the redemption
        // date.
        if (dtzRedemp.Year == m_taxYear) {
          var calcDate = m_ictLine.CellDateEnd.GetValue();
          if (calcDate.IsEmpty || calcDate.Value > dtzRedemp) {
            m_ictLine.CellDateEnd.SetValue(new ValDateOnly(dtzRedemp, null));
          }
        }
        // Bonds then continue through the same value and income path as shares and funds.
        goto case securityTypeESTV.DEVTCOMBINEDPRODUCT;
      case securityTypeESTV.DEVTCOMBINEDPRODUCT:
      case securityTypeESTV.DEVTFUNDSIMILARASSET:
      case securityTypeESTV.DEVTINDEXBASKET:
      case securityTypeESTV.FUNDACCUMULATION:
      case securityTypeESTV.FUNDDISTRIBUTION:
      case securityTypeESTV.FUNDREALESTATE:
      case securityTypeESTV.SHAREBEARERCERT:
      case securityTypeESTV.SHAREBONUS:
      case securityTypeESTV.SHARECOMMON:
      case securityTypeESTV.SHARECOOP:
      case securityTypeESTV.SHARENOMINAL:
      case securityTypeESTV.SHAREPARTCERT:
      case securityTypeESTV.SHAREPREFERRED:
      case securityTypeESTV.SHARETRANSFERABLE:
        // The tax value follows the overwrite switch, and is forced back to calculated below when
        // not overwriting.
        m_ictLine.CellTaxValue.IsManualEntry = isOverwrite;
        m_ictLine.CellCount.SetValue((ValDblK1)check.Count.ToDouble());
        m_ictLine.CellNominal.SetValue((ValDblK100)check.ValueNom.ToDouble());
        // The unit value is rounded with EMoney.Standard, while the totals below use
        // EMoney.FullAmount, both rounding midpoints away from zero.
        m_ictLine.CellTitValue.SetValue((ValDblK1)check.ValueItm.ToRounded(EMoney.Standard, MidpointRounding.AwayFromZero).ToDouble());
        // Only without overwrite do the computed totals replace the cells; with overwrite the
        // user's entries stay and the cells stay editable.
        if (readOnly) {
          m_ictLine.CellTaxValue.IsManualEntry = false;
          m_ictLine.CellTaxValue.SetValue((ValInt32)check.SumVal.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
          m_ictLine.CellTaxIncA.SetValue((ValInt32)check.SumBrtA.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
          m_ictLine.CellTaxIncB.SetValue((ValInt32)check.SumBrtB.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
          m_ictLine.CellTaxIncFree.SetCalcVal((ValInt32)check.SumFree.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
        }
        m_ictLine.CellKeyTitle.SetValue(titel.ValorNumber.ToString());
        m_ictLine.CellTxtTitle.SetTextVal(titel.TitleCaption);
        // Assigned through the property so that IsForeignValor is recalculated and a domestic
        // country clears the DA-1 cells before the test below.
        ValorCountry = instrumentItem.TitleCountry.ToEnum<ECountry>();
        if (IsForeignValor) {
          ValDblK1 kurs = ValDblK1.Zero;
          ValDblK1 n_erstatt = ValDblK1.Zero;
          ValDblK1 diff__vers = ValDblK1.Zero;
          bool isUsaState = (ECountry.US == m_valorCountry); // Zusätzlicher Steuerrückbehalt USA ?
          decimal DA1TaxZusatz = default;
          decimal DA1TaxGesamt = default;
          // Upper-casing the enum name makes it match the country field of the DA-1 rate entries.
          string ctryName = m_valorCountry.ToString().ToUpper();
          if (this.TaxValorAccess.IsOpened) {
            var da1List = this.TaxValorAccess.IdxDA1Rate.Where(itm => itm.country == ctryName).ToList();
            da1Rate? da1Obj = null;
            // The first entry with the instrument's group and either no specific type or the same
            // type wins; only for the US is the release value also taken.
            for (int ix = 0; ix < da1List.Count; ix++) {
              da1Obj = da1List[ix];
              if (da1Obj.securityGroup == instrumentItem.InstrumentGroup) {
                if (da1Obj.securityTypeSpecified != true || da1Obj.securityType == instrumentItem.InstrumentType) {
                  kurs = (ValDblK1)da1Obj.value.ToDouble();
                  n_erstatt = (ValDblK1)da1Obj.nonRecoverable.ToDouble();
                  if (isUsaState) {
                    diff__vers = (ValDblK1)da1Obj.release.ToDouble();
                  }
                  break;
                }
              }
            }
            // When nothing matched, the last entry for the country supplies the rate, while the
            // non-recoverable and release values stay zero.
            if (kurs.IsEmpty && da1List.Count > 0) {
              kurs = (ValDblK1)da1List[da1List.Count - 1].value.ToDouble();
            }
          }
          // Both amounts are percentages of the income without withholding; for example SumBrtB
          // 1000 with a non-recoverable value of 15 gives 150.
          if (check.SumBrtB != 0 && kurs.IsValue) {
            DA1TaxZusatz = check.SumBrtB * n_erstatt.DecimalVal * 0.01M;
            DA1TaxGesamt = check.SumBrtB * diff__vers.DecimalVal * 0.01M;
          }

          // DA-1 values are written only when not overwriting and only for tax years after 2020;
          // otherwise the cells keep their values.
          if (!isOverwrite && m_ictLine.TaxYear > 2020) {
            m_ictLine.CellDA1Percent.SetValue(kurs);
            m_ictLine.CellDA1ValueTax.SetCalcVal((ValInt32)DA1TaxZusatz.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
            m_ictLine.CellDA1HoldUSA.SetCalcVal((ValInt32)DA1TaxGesamt.ToRounded(EMoney.FullAmount, MidpointRounding.AwayFromZero));
          }
        }
        // One flag locks or unlocks all eight cells together, mirroring the reset in Shut.
        m_ictLine.CellTaxValue.SetReadOnly(readOnly);
        m_ictLine.CellTaxIncA.SetReadOnly(readOnly);
        m_ictLine.CellTaxIncB.SetReadOnly(readOnly);
        m_ictLine.CellDA1Country.SetReadOnly(readOnly);
        m_ictLine.CellDA1Percent.SetReadOnly(readOnly);
        m_ictLine.CellDA1ValueTax.SetReadOnly(readOnly);
        m_ictLine.CellDA1HoldUSA.SetReadOnly(readOnly);
        m_ictLine.CellTaxIncFree.SetReadOnly(readOnly);
        m_ictLine.RaisePropChanged("TxtCurrency");
        m_ictLine.RaisePropChanged("IsForeign");
        // The flag is cleared on this path before the early return; the other path clears it after
        // the switch.
        m_isWithinUpdate = false;
        return;
    }
    m_isWithinUpdate = false;
  }

  /// <summary>
  /// Besonderheit Weiterverkaufsocde: Runnig Pos weiterreichen.
  /// </summary>
  internal void ClearIsForwarded() {
    // Clears the forwarded state on the title, income and DA-1 cells that UpdateValor writes.
    m_ictLine.CellTxtTitle.IsForwarded = false;
    m_ictLine.CellTaxValue.IsForwarded = false;
    m_ictLine.CellTaxIncA.IsForwarded = false;
    m_ictLine.CellTaxIncB.IsForwarded = false;
    m_ictLine.CellTaxIncFree.IsForwarded = false;
    m_ictLine.CellDA1Percent.IsForwarded = false;
    m_ictLine.CellDA1ValueTax.IsForwarded = false;
    m_ictLine.CellDA1HoldUSA.IsForwarded = false;
  }

  /// <summary>
  /// Aktive Zeitstaffeln sammeln
  /// </summary>
  /// <returns>Aktive Staffelliste</returns>
  private List<StockInfo> GetStockList() {
    // With stock active, each filled slot becomes a holding period; otherwise, or when no slot
    // qualifies, one period is built from the line's start, end and count cells.
    var result = new List<StockInfo>();
    ValBool stockIsActive = m_ictLine.CellStockActive.GetValue();
    decimal count = 0;

    if (stockIsActive) {
      // Slot 0 always begins on January 1 of the tax year; slots 1 to 5 take their dates from the
      // stock date cells.
      DateOnly[] dates = { new DateOnly(m_taxYear, 1, 1), m_ictLine.CellStockDate1.GetValue(), m_ictLine.CellStockDate2.GetValue(),
                           m_ictLine.CellStockDate3.GetValue(), m_ictLine.CellStockDate4.GetValue(), m_ictLine.CellStockDate5.GetValue() };
      double[] stocks = { (double)m_ictLine.CellStockCount0.GetValue(), (double)m_ictLine.CellStockCount1.GetValue(),
                          (double)m_ictLine.CellStockCount2.GetValue(), (double)m_ictLine.CellStockCount3.GetValue(),
                          (double)m_ictLine.CellStockCount4.GetValue(), (double)m_ictLine.CellStockCount5.GetValue() };
      var stockSlots = new List<StockInfo>();
      StockInfo[] sortlist = null;

      // Slot 0 is skipped only when its count is null, so a count of zero still opens a period on
      // January 1.
      if (!stocks[0].IsNullVal()) {               // Der 1.1. muss immer entweder ein gültiger Wert oder 0 im Typ-Element sein
        stockSlots.Add(new StockInfo {
          Begin = dates[0],
          Count = (decimal)stocks[0],
        });
      }
      for (int ix = 1; ix < 6; ix++) {                                    // Aktiviereungshandschalter des Typ-Objekts beachten !
        // A date on January 1 of any year, which includes an empty DateOnly.MinValue, marks the
        // slot as unused.
        if (dates[ix].Day > 1 || dates[ix].Month > 1) {                   // Nur gültige Stock-Daten übernehmen
          dates[ix] = new DateOnly(m_taxYear, dates[ix].Month, dates[ix].Day);  // StockDate hat Jahr noch nicht bekannt
          stockSlots.Add(new StockInfo {
            Begin = dates[ix],
            Count = (decimal)stocks[ix],
          });
        }
      }
      // OrderBy is stable, so slots with equal dates keep their slot order.
      sortlist = stockSlots.OrderBy(itm => itm.Begin).ToArray(); // Liste nach Jahr und Tag geordnet
      for (int ix = 0; ix < sortlist.Length; ix++) {
        if (ix == 0) {
          // The line's start date is set only when the earliest period begins after January 1 with
          // a nonzero count; otherwise it is cleared.
          if ((sortlist[ix].Begin.DayOfYear > 1 && sortlist[ix].Count != 0)) {
            m_ictLine.CellDateStart.SetValue(new ValDateOnly(sortlist[ix].Begin, null));
          } else {
            m_ictLine.CellDateStart.SetValue(ValDateOnly.Zero);
          }
        } else {
          // Each period ends the day before the next begins; the last keeps End at MinValue, which
          // CheckDateValue reads as open to year 2099.
          sortlist[ix - 1].End = sortlist[ix].Begin.AddDays(-1);
        }
        if (ix == sortlist.Length - 1) {
          count = sortlist[ix].Count;
          m_ictLine.CellCount.SetValue((ValDblK1)(double)count);
          // A final count of zero after an earlier period marks a sale, so its begin date becomes
          // the end date; for example January 1 with 100 followed by a July slot with 0 gives
          // count 0 and the July date as end.
          if (count == 0 && sortlist.Length > 1) {
            m_ictLine.CellDateEnd.SetValue(new ValDateOnly(sortlist[ix].Begin, null)); // Verkaufstermin
          } else {
            m_ictLine.CellDateEnd.SetValue(ValDateOnly.Zero);   // Kein Verkaufstermin
          }
        }
      }
      result = sortlist.ToList();          // Rückgabeliste
    }
    // Fallback path: the count comes from the line, or 1 when it is zero; with stock active that
    // count is stored in slot 0 so the slots show it next time.
    if (result.Count == 0) {
      if (stockIsActive) {
        count = m_ictLine.CellCount.GetValue().DecimalVal;
        if (count == 0) {
          count = 1;
        }
        m_ictLine.CellStockCount0.SetValue((ValDblK1)(double)count);
      } else {
        // With stock inactive, a zero line count is filled from slot 0 and, failing that, from 1,
        // and is written back only in that case.
        count = m_ictLine.CellCount.GetValue().DecimalVal;
        if (count == 0) {
          count = m_ictLine.CellStockCount0.GetValue().DecimalVal;
          if (count == 0) {
            count = 1;
          }
          m_ictLine.CellCount.SetValue((ValDblK1)(double)count);
        }
      }
      result.Add(new StockInfo { Begin = m_ictLine.CellDateStart.GetValue(), End = m_ictLine.CellDateEnd.GetValue(), Count = count });
    }
    return result;
  }

  /// <summary>
  /// Berechnung der Werttypen
  /// </summary>
  /// <returns>Berechnete Werttypen</returns>
  private StockInfo CheckPayments(List<StockInfo> stockList) {
    // Returns all-zero values when there is no instrument or no payment list.
    var result = new StockInfo();
    var payInfo = new StockInfo();

    if (m_instrumentItem == null || m_instrumentItem.PaymentList == null) {
      return result;  // Nichts zu tun ...
    }
    bool isInterim = m_taxInterim.BooleanVal;                        // Mit Zinsberechnung
    // Without the interim flag the reporting period is not used, because the second check below
    // runs only when interim is set.
    var tzTimeFrom = isInterim ? m_taxTime1.DateOnlyVal : DateOnly.MinValue; // Melde-Zeitraum Anfang
    var tzTimeTo = isInterim ? m_taxTime2.DateOnlyVal : DateOnly.MinValue;   // Melde-Zeitraum Ende
    bool isCheckTo = false;

    // Berechnung des Gehaltes
    for (int ixStock = 0; ixStock < stockList.Count; ixStock++) {
      payInfo = stockList[ixStock];
      isCheckTo = ixStock == stockList.Count - 1;
      foreach (ITaxValorPayment payment in m_instrumentItem.PaymentList) {
        var (isCheckRate, isCheckValue) = (false, false);

        // The ex-date takes precedence over the pay date; a payment with neither can only affect
        // the value part.
        var checkDate = payment.ExDate ?? payment.PayDate;
        (isCheckRate, isCheckValue) = CheckDateValue(m_taxYear, checkDate, payInfo.Begin, payInfo.End, payment.Sign, payment.ExDate != null);
        // With interim reporting, a payment that falls inside the holding period is checked again
        // against the reporting period, and both results are replaced.
        if (isInterim && isCheckRate) {
          (isCheckRate, isCheckValue) = CheckDateValue(m_taxYear, checkDate, tzTimeFrom, tzTimeTo, payment.Sign, payment.ExDate != null);
        }
        if (isCheckRate || isCheckValue) {
          // Income is counted only for instruments not flagged IsIUP and only for payments that
          // are not capital gains; for example 2.50 CHF with withholding on a period of 40 adds
          // 100 to SumBrtA.
          if (isCheckRate && !m_instrumentItem.IsIUP && !payment.IsCapitalGain) {
            if (payment.IsWithHoldTax) {
              result.SumBrtA += payment.ValueCHF * payInfo.Count;
            } else {
              result.SumBrtB += payment.ValueCHF * payInfo.Count;
            }
            // Gratis payments are added to SumFree in addition to their share in SumBrtA or
            // SumBrtB.
            if (payment.IsGratis) {
              result.SumFree += payment.ValueCHF * payInfo.Count;
            }
          }
          if (isCheckValue && isCheckTo) {
            result.ValueNom = m_instrumentItem.NominalAmount;
            // A percent-quoted instrument without a year-end value is valued as nominal times
            // percent over 100, so 1000 at 98.5 gives 985; otherwise the year-end value is used.
            if (m_instrumentItem.IsPercent && m_instrumentItem.YearEndValue == 0m) {
              result.ValuePrc = m_instrumentItem.YearEndPercent;
              result.ValueItm = result.ValueNom * result.ValuePrc * 0.01m; // Verwantwortung des Programmierers / grundb. Berechung
            } else {
              result.ValuePrc = 0m;
              result.ValueItm = m_instrumentItem.YearEndValue;
            }
            // Each matching payment writes the same result again, so the number of payments does
            // not change it.
            result.SumVal = result.ValueItm * payInfo.Count;
          }
          if (isCheckTo && !isCheckValue) {
            result.End = payInfo.End;
          }
          // Count, value and end are set only when some payment of the last period passes a check;
          // otherwise they stay zero.
          if (isCheckTo) {
            result.Count = payInfo.Count;
          }
        }
      }
    }
    return result;
  }
  /// <summary>
  /// Prüfung eines Datums gegen ein Zeitspanne
  /// </summary>
  /// <param name="taxYear">Steuerjahr</param>
  /// <param name="dateCheck">Referenzdatum zur Prüfung</param>
  /// <param name="dateBegin">Beginndatum der Prüfung</param>
  /// <param name="dateEnd">Endedatum der Prüfung</param>
  /// <param name="paySign">Zahlungskennzeichen</param>
  /// <param name="isExDate">Referenzdatum ist ein Ex-Datum</param>
  /// <returns>Resultat: true = gültig, false = nicht im Bereich</returns>
  private static (bool isCheckRate, bool isCheckValue) CheckDateValue(int taxYear, DateOnly? dateCheck, DateOnly dateBegin, DateOnly dateEnd, string paySign, bool isExDate) {
    bool isRateCheck = true;            // Prüfungsergebnis Kursinformationen
    bool isValueCheck = true;           // Prüfungsergebnis Wertinformationen
    // A MinValue bound is open: begin becomes year 1 and end becomes 2099, and only years above
    // 2000 can exclude a period.
    int igrBegin = dateBegin != DateOnly.MinValue ? dateBegin.Year : 1;
    int igrEnd = dateEnd != DateOnly.MinValue ? dateEnd.Year : 2099;
    bool isStartAfter = igrBegin > 2000 && igrBegin > taxYear;
    bool isEndBefore = igrEnd > 2000 && igrEnd < taxYear;
    bool isSameYear = igrEnd > 2000 && igrEnd == taxYear;

    // A period that starts after or ends before the tax year takes neither income nor value.
    if (isStartAfter || isEndBefore) {  // Alle Abweichungsfälle schließen sich aus
      isRateCheck = false;
      isValueCheck = false;
    } else if (isSameYear && dateCheck == null) { // Spezialfall: Nur Wert-Report
      isValueCheck = false;
    } else if (igrBegin == taxYear && dateCheck == null) {
      isRateCheck = false;
    } else if (paySign.IsUsed() && paySign == "KEP") {
      isRateCheck = false;
    }
    if (isRateCheck && dateCheck != null) {
      // Only the day of the year is compared, and only for bounds in the tax year; with an ex-date
      // the switch day moves one day back.
      int switchTime = dateCheck.Value.DayOfYear;
      if (isExDate) {
        switchTime--;
      }
      // With an ex-date on day 100 the switch day is 99: a period beginning on day 99 or later, or
      // ending before day 99, gets no income.
      if (igrBegin == taxYear && dateBegin.DayOfYear >= switchTime) {
        isRateCheck = false;
      }
      if (igrEnd == taxYear && dateEnd.DayOfYear < switchTime) {
        isRateCheck = false;
      }
    }
    return (isRateCheck, isValueCheck);
  }

  /// <summary>
  /// Stock-Kurzform in Textform zurückgeben
  /// </summary>
  /// <returns>Kurzform des Stock-Arrays oder null</returns>
  public string[]? GetStockTextLines() {
    // Also runs GetStockList, which writes the start, end and count cells of the line.
    List<string> lines = new ();
    StringBuilder lineBuild = new ();
    StockInfo stockInfo = default;
    List<StockInfo> stockList = GetStockList();
    int count = 0;
    int lineCount = 0;

    for (int ix = 0; ix < stockList.Count; ix++) {
      stockInfo = stockList[ix];
      // Only periods with a positive count are listed, at most three per text line; for example
      // four such periods give two lines.
      if (stockInfo.Count > 0) {
        count++;
        lineBuild.Append($" ab {stockInfo.Begin.ToShortDateString().Left(5)}: {stockInfo.Count}#,");
        if (count > 2) {
          count = 0;
          lineCount++;
          lines.Add(lineBuild.ToString().Left(-1).Trim());
          lineBuild.Clear();
        }
      }
    }
    if (count > 0) {
      lineCount++;
      lines.Add(lineBuild.ToString().Left(-1).Trim());
    }
    // Returns null rather than an empty array when no period has a positive count.
    if (lineCount <= 0) {
      return null;
    }
    return lines.ToArray(); // Rückgabe-Array
  }
  /// <summary>
  /// Struktur mit den vaf- oder war-Daten
  /// </summary>
  private struct StockInfo {
    /// <summary>
    /// Used both as a holding period (Begin, End, Count) and as the accumulated result of
    /// CheckPayments; a default End means an open end.
    /// </summary>
    public DateOnly Begin;
    public DateOnly End;
    public decimal Count;
    public decimal SumBrtA; // BRT-A
    public decimal SumBrtB; // BRT-B
    public decimal SumFree;
    public decimal ValueNom;
    public decimal ValuePrc;
    public decimal ValueItm;
    public decimal SumVal;  // Steuerberechnung
  }
}

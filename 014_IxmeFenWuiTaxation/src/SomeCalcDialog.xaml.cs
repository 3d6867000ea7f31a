/*
 * Provides a child-window dialog with its view model, plus a factory that builds the full tree of
 * ZHN tax form view models for one tax form year. The view model wires a cancel command to
 * CloseCancel and turns off HasShortClose, and the dialog itself only loads its markup.
 * GetTaxForms creates a new view model for every form and appends it to a TaxFrmTreeList with a
 * group name, an optional subgroup name and a display label, so the tree's order is exactly the
 * order of the AddItem calls. The year passed in only decides whether the two STAF sheets are
 * included.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation;

/// <summary>
/// View model for the dialog; on top of VMChildWnd it adds a cancel command and switches off
/// HasShortClose.
/// </summary>
public class SomeCalcDialog_VM: VMChildWnd
{
  /// <summary>
  /// The setter is private, so the command instance stays fixed after construction.
  /// </summary>
  public VMCommand BrowserCancelCmd { get; private set; }

  public SomeCalcDialog_VM(): base()
  {
    // The command parameter p is ignored, and executing the command always calls CloseCancel.
    BrowserCancelCmd = new VMCommand(p => CloseCancel());
    // This runs after base() has finished, so it replaces whatever value the base constructor
    // assigned.
    HasShortClose = false;
  }
} // class

/// <summary>
/// Interaction logic for SomeCalcDialog.xaml
/// </summary>
public partial class SomeCalcDialog: DxChildWnd
{
  //--------------------------------------------------------------------------
  //                        C T R
  //--------------------------------------------------------------------------

  public SomeCalcDialog()
  {
    // Loads the dialog's XAML; named elements from the markup can only be used after this call.
    InitializeComponent();
  } //ctr

} // class

/// <summary>
/// Stateless factory: every call builds an independent tree of new view model objects.
/// </summary>
public class FormListZHN
{
  //--------------------------------------------------------------------------
  //                        F A C T O R Y
  //--------------------------------------------------------------------------

  static public TaxFrmTreeList GetTaxForms(ETaxFormYear taxFormYear)
  {
    // The year is copied into tax and is used only to compute is2022 below; all other entries are
    // added whatever the year.
    ETaxFormYear tax = taxFormYear;
    // Shared loop counter, reused by every for loop in this method.
    int i;
    TaxFrmTreeList result = new();
    // group and subgr carry over from one AddItem to the next, so each section has to reset subgr
    // when it should not inherit the previous subgroup.
    String group = null;
    String subgr = null;

    // True for every year value above TY2019; for example, TY2019 itself gives false, and both
    // STAF sheets are then left out.
    bool is2022 = tax > ETaxFormYear.TY2019;

    group = "Daten"; subgr = null;
    result.AddItem(new VM_ZHN_PRS(),  group, subgr, "≡ Personalien");
    result.AddItem(new VM_ZHN_PGY(),  group, subgr, "≡ Kinder/Personen");
    result.AddItem(new VM_ZHN_INC(1), group, subgr, "≡ Lohnerwerb P1");
    result.AddItem(new VM_ZHN_INC(2), group, subgr, "≡ Lohnerwerb P2");
    result.AddItem(new VM_ZHN_ICT(),  group, subgr, "≡ Wertschriften");
    result.AddItem(new VM_ZHN_EST(),  group, subgr, "≡ Liegenschaften");
    result.AddItem(new VM_ZHN_DBT(),  group, subgr, "≡ Schulden");

    group = "Hauptformular"; subgr = null;
    // The main return and its four pages are kept in locals because the same instances are both
    // handed to ffSTE and added to the tree as separate entries.
    VM_ZHN_STE ffSTE = new();
    VM_ZHN_HFP ffHFP = new();
    VM_ZHN_HFE ffHFE = new();
    VM_ZHN_HFA ffHFA = new();
    VM_ZHN_HFV ffHFV = new();
    // Registers the four page objects as print forms of the main return, in this order, before any
    // of them is added to the tree.
    ffSTE.SetPrintForms(new TaxFrmItem[] { ffHFP, ffHFE, ffHFA, ffHFV });
    result.AddItem(ffSTE, group, subgr, "− Steuererklärung");
    //collection
    result.AddItem(ffHFP, group, subgr, "− Ste Personalien");
    result.AddItem(ffHFE, group, subgr, "− Ste Einkünfte");
    result.AddItem(ffHFA, group, subgr, "− Ste Abzüge");
    result.AddItem(ffHFV, group, subgr, "− Ste Vermögen");

    // subgr is still null from the Hauptformular section, so these six entries have no subgroup.
    group = "Nebenformulare";
    result.AddItem(new VM_ZHN_HBA1(), group, subgr, "≈ Berufsauslagen P1");
    result.AddItem(new VM_ZHN_HBA2(), group, subgr, "≈ Berufsauslagen P2");
    result.AddItem(new VM_ZHN_HVP(),  group, subgr, "− Versicherungsprämien");
    result.AddItem(new VM_ZHN_WBK(),  group, subgr, "− Kosten Aus-/Weiterbildung");
    result.AddItem(new VM_ZHN_HKK(),  group, subgr, "− Kosten Krankheit");
    result.AddItem(new VM_ZHN_HKB(),  group, subgr, "− Kosten Behinderung");

    group = "Selbständigkeit";
    // Person 1 and partner 2 get the same seven sheets, built with index 1 or 2; when is2022 is
    // true, each subgroup also gets an eighth, STAF sheet.
    subgr = "Person P1";
    result.AddItem(new VM_ZHN_HAV(1), group, subgr, "− HB-A vereinfacht");
    result.AddItem(new VM_ZHN_HAU(1), group, subgr, "− Geschäftsunkosten");
    result.AddItem(new VM_ZHN_HAB(1), group, subgr, "− HB-A Buchhaltung");
    result.AddItem(new VM_ZHN_HAA(1), group, subgr, "− Abschreibungen");
    result.AddItem(new VM_ZHN_HAR(1), group, subgr, "− Rückstellungen");
    result.AddItem(new VM_ZHN_QBB(1), group, subgr, "− Qual. Beteiligungen (G)");
    result.AddItem(new VM_ZHN_HLG(1), group, subgr, "− Liquidationsgewinn");
    if (is2022) result.AddItem(new VM_ZHN_STF(1), group, subgr, "− Hilfsblatt STAF");
    subgr = "Partner P2";
    result.AddItem(new VM_ZHN_HAV(2), group, subgr, "− HB-A vereinfacht");
    result.AddItem(new VM_ZHN_HAU(2), group, subgr, "− Geschäftsunkosten");
    result.AddItem(new VM_ZHN_HAB(2), group, subgr, "− HB-A Buchhaltung");
    result.AddItem(new VM_ZHN_HAA(2), group, subgr, "− Abschreibungen");
    result.AddItem(new VM_ZHN_HAR(2), group, subgr, "− Rückstellungen");
    result.AddItem(new VM_ZHN_QBB(2), group, subgr, "− Qual. Beteiligungen (G)");
    result.AddItem(new VM_ZHN_HLG(2), group, subgr, "− Liquidationsgewinn");
    if (is2022) result.AddItem(new VM_ZHN_STF(2), group, subgr, "− Hilfsblatt STAF");
    // The two agriculture sheets take no person index and form a third subgroup under
    // Selbständigkeit.
    subgr = "Landwirtschaft";
    result.AddItem(new VM_ZHN_HBB(),  group, subgr, "− HB-B Landwirtschaft");
    result.AddItem(new VM_ZHN_HBG(),  group, subgr, "− HB-G Landwirtschaft");

    // subgr is reset here, so the listings do not end up in the Landwirtschaft subgroup.
    group = "Aufstellungen"; subgr = null;
    result.AddItem(new VM_ZHN_MSE(1), group, subgr, "− Selbständiger Erwerb P1");
    result.AddItem(new VM_ZHN_MSE(2), group, subgr, "− Selbständiger Erwerb P2");
    result.AddItem(new VM_ZHN_ERP(1), group, subgr, "− Einkünfte Versicherung P1");
    result.AddItem(new VM_ZHN_ERP(2), group, subgr, "− Einkünfte Versicherung P2");
    result.AddItem(new VM_ZHN_EKA(), group, subgr, "− Kapitalabfindungen");
    result.AddItem(new VM_ZHN_ARL(), group, subgr, "− Rentenleistung an Dritte");
    result.AddItem(new VM_ZHN_AVS(1),group, subgr, "− Selbstvorsorge 3a P1");
    result.AddItem(new VM_ZHN_AVS(2),group, subgr, "− Selbstvorsorge 3a P2");
    result.AddItem(new VM_ZHN_AVW(), group, subgr, "− Kosten Verm.verwaltung");
    result.AddItem(new VM_ZHN_AMC(), group, subgr, "− Abzüge 16.1 / 16.5");
    result.AddItem(new VM_ZHN_APP(), group, subgr, "− Beiträge polit. Parteien");
    result.AddItem(new VM_ZHN_AGZ(), group, subgr, "− Spenden/Zuwendungen");
    result.AddItem(new VM_ZHN_MEK(), group, subgr, "− Anteile Erbschaft/Geschäft");
    result.AddItem(new VM_ZHN_FENLEVEL(), group, subgr, "− Weitere Pos. E/A/V");
    result.AddItem(new VM_ZHN_VBM(),group, subgr, "− Bargeld/Edelmetalle");
    result.AddItem(new VM_ZHN_VLV(), group, subgr, "− Lebensversicherungen");
    result.AddItem(new VM_ZHN_VFZ(), group, subgr, "− Motorfahrzeuge");
    result.AddItem(new VM_ZHN_VKL(), group, subgr, "− Kapitalleistungen");
    result.AddItem(new VM_ZHN_OWN(), group, subgr, "− Eigene Aufstellung");
    result.AddItem(new VM_ZHN_HPB(), group, subgr, "− Provisorischer Bezug");

    group = "Wertschriften"; subgr = null;
    result.AddItem(new VM_ZHN_WVT(), group, subgr, "− WV Personalien");
    result.AddItem(new VM_ZHN_WVL(), group, subgr, "≈ WV Verzeichnis");
    // i runs from 1 to 12, giving twelve supplement sheets whose labels carry the same number;
    // with the other entries, this group holds 2 + 12 + 2 + 3 + 1 = 20 items.
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_WVX((int)i), group, subgr, $"≈ VW Beiblatt {i}");
    result.AddItem(new VM_ZHN_DAT(), group, subgr, "− DA-1 Antrag");
    result.AddItem(new VM_ZHN_DAL(), group, subgr, "≈ DA-1 Verzeichnis");
    // Three DA-1 supplements, with indices 1 to 3.
    for (i=1; i<4; i++) result.AddItem(new VM_ZHN_DAX((int)i), group, subgr, $"≈ DA-1 Beiblatt {i}");
    result.AddItem(new VM_ZHN_QBP(), group, subgr, "≈ Qual. Beteiligungen (P)");

    group = "Liegenschaften"; subgr = null;
    // The index 0 detail trio comes before the first summary pair. Indices 1 to 30 follow in three
    // blocks of ten, each block preceded by its ESV/ESR pair numbered 2, 3 or 4, for 3 + 3 × (2 +
    // 30) = 99 entries in this group.
    result.AddItem(new VM_ZHN_EEX(0), group, subgr, "@ Lsch Detail Ertrag");
    result.AddItem(new VM_ZHN_ECX(0), group, subgr, "@ Lsch Detail Kosten");
    result.AddItem(new VM_ZHN_LCX(0), group, subgr, "@ Lsch Detail Kosten");
    result.AddItem(new VM_ZHN_ESV(2), group, subgr, "≈ Lsch HB Wert (1-10)");
    result.AddItem(new VM_ZHN_ESR(2), group, subgr, "≈ Lsch HB Ertrag (1-10)");
    // Indices 1 to 10, the range named in the label of the pair just above.
    for (i=1; i<11; i++)
    {
      result.AddItem(new VM_ZHN_EEX((int)i), group, subgr, "@ Lsch Detail Ertrag");
      result.AddItem(new VM_ZHN_ECX((int)i), group, subgr, "@ Lsch Detail Kosten");
      result.AddItem(new VM_ZHN_LCX((int)i), group, subgr, "@ Lsch Detail Kosten");
    }//for
    result.AddItem(new VM_ZHN_ESV(3), group, subgr, "≈ Lsch HB Wert (11-20)");
    result.AddItem(new VM_ZHN_ESR(3), group, subgr, "≈ Lsch HB Ertrag (11-20)");
    // Indices 11 to 20, matching the pair numbered 3.
    for (i=11; i<21; i++)
    {
      result.AddItem(new VM_ZHN_EEX((int)i), group, subgr, "@ Lsch Detail Ertrag");
      result.AddItem(new VM_ZHN_ECX((int)i), group, subgr, "@ Lsch Detail Kosten");
      result.AddItem(new VM_ZHN_LCX((int)i), group, subgr, "@ Lsch Detail Kosten");
    }//for
    result.AddItem(new VM_ZHN_ESV(4), group, subgr, "≈ Lsch HB Wert (21-30)");
    result.AddItem(new VM_ZHN_ESR(4), group, subgr, "≈ Lsch HB Ertrag (21-30)");
    // Indices 21 to 30, matching the pair numbered 4.
    for (i=21; i<31; i++)
    {
      result.AddItem(new VM_ZHN_EEX((int)i), group, subgr, "@ Lsch Detail Ertrag");
      result.AddItem(new VM_ZHN_ECX((int)i), group, subgr, "@ Lsch Detail Kosten");
      result.AddItem(new VM_ZHN_LCX((int)i), group, subgr, "@ Lsch Detail Kosten");
    }//for

    group = "Schulden"; subgr = null;
    // Seven debt list pages, numbered 1 to 7 and written out one per line.
    result.AddItem(new VM_ZHN_SVZ(1), group, subgr, "≈ Schuldenverzeichnis");
    result.AddItem(new VM_ZHN_SVZ(2), group, subgr, "≈ Schuldenverzeichnis (2)");
    result.AddItem(new VM_ZHN_SVZ(3), group, subgr, "≈ Schuldenverzeichnis (3)");
    result.AddItem(new VM_ZHN_SVZ(4), group, subgr, "≈ Schuldenverzeichnis (4)");
    result.AddItem(new VM_ZHN_SVZ(5), group, subgr, "≈ Schuldenverzeichnis (5)");
    result.AddItem(new VM_ZHN_SVZ(6), group, subgr, "≈ Schuldenverzeichnis (6)");
    result.AddItem(new VM_ZHN_SVZ(7), group, subgr, "≈ Schuldenverzeichnis (7)");

    group = "Details"; subgr = "Details Kind/Person";
    result.AddItem(new VM_ZHN_PDT(), group, subgr, "≈ Übersicht Kind/Person");
    // Twelve detail sheets, indices 1 to 12, all with the same label.
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_PDX((int)i), group, subgr, "@ Details Kind/Person");

    group = "Details"; subgr = "Details Lohnerwerb";
    // Each person gets two main-job pages, two weekly-stay pages, one side-job page, and then
    // twelve main-job and twelve side-job cost sheets. That makes 29 entries per person and 58 in
    // this subgroup.
    result.AddItem(new VM_ZHN_JOBS(1,1), group, subgr, "≈ Haupterwerbe P1");
    result.AddItem(new VM_ZHN_JOBS(1,2), group, subgr, "≈ Haupterwerbe P1 (2)");
    result.AddItem(new VM_ZHN_WEEK(1,1), group, subgr, "≈ Wochenaufenthalt P1");
    result.AddItem(new VM_ZHN_WEEK(1,2), group, subgr, "≈ Wochenaufenthalt P1 (2)");
    result.AddItem(new VM_ZHN_SIDE(1), group, subgr, "≈ Nebenerwerbe P1");
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_MCX(1,(int)i), group, subgr, "@ HE Kosten P1");
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_SCX(1,(int)i), group, subgr, "@ NE Kosten P1");
    result.AddItem(new VM_ZHN_JOBS(2,1), group, subgr, "≈ Haupterwerbe P2");
    result.AddItem(new VM_ZHN_JOBS(2,2), group, subgr, "≈ Haupterwerbe P2 (2)");
    result.AddItem(new VM_ZHN_WEEK(2,1), group, subgr, "≈ Wochenaufenthalt P2");
    result.AddItem(new VM_ZHN_WEEK(2,2), group, subgr, "≈ Wochenaufenthalt P2 (2)");
    result.AddItem(new VM_ZHN_SIDE(2), group, subgr, "≈ Nebenerwerbe P2");
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_MCX(2,(int)i), group, subgr, "@ HE Kosten P2");
    for (i=1; i<13; i++) result.AddItem(new VM_ZHN_SCX(2,(int)i), group, subgr, "@ NE Kosten P2");

    // Six calculation sheets close the tree, with subgr reset to null.
    group = "Steuerberechnung"; subgr = null;
    result.AddItem(new VM_ZHN_IKA(), group, subgr, "≈ Steuer Ausscheidung");
    result.AddItem(new VM_ZHN_RGD(), group, subgr, "≈ Steuer definitiv");
    result.AddItem(new VM_ZHN_RGP(), group, subgr, "≈ Steuer provisorisch");
    result.AddItem(new VM_ZHN_RGS(), group, subgr, "≈ Steuer Simulation");
    result.AddItem(new VM_ZHN_CPY(), group, subgr, "≈ Steuer Vergleich VJ");
    result.AddItem(new VM_ZHN_INF(), group, subgr, "≈ Steuer Infoblatt");

    // Nothing is cached, so repeated calls return separate trees with separate view model objects.
    return result;
  } //---------------------------------------------

} // class

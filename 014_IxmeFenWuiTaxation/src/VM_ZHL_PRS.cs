/*
 * Registers the person fields of the ZHL form display and connects them to address items, choice
 * lists and change handlers. Setup creates each person entry in TaxData.Prs with its value type
 * and cell format, then binds the P0 columns of selected entries into address items held in
 * TaxData.Adr. Init looks up entries by the keys Setup registers, so it relies on Setup having
 * run; it fills choice lists and value ranges and attaches change actions. EvalData marks the item
 * as holding data when either the person entries or the form's Codes entry have data.
 */
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation;







/// <summary>
/// Form item for the ZHL person data page; it only configures shared entries in TaxData and keeps
/// no state of its own.
/// </summary>
public class VM_ZHL_PRS : TaxFrmItem
{


    /// <summary>
    /// Binds the item to the ZHL display and its DatPRS page through the base constructor.
    /// </summary>
    public VM_ZHL_PRS()
        : base (ETaxFrmDisplay.ZHL, EFrmZHL.DatPRS)
    {
        // Marks the item as not being form output.
        IsFormOutput = false;
    }


    public override void Setup()
    {
        var data   = TaxData;
        var year   = TaxData.TaxFormYear;
        var frm    = TaxForm;
        // Drops the first two characters of DisplayName; a DisplayName shorter than two characters
        // makes the range throw. The result labels the four reserve fields below.
        var name   = DisplayName[2..];
        var dct    = TaxData.Prs;
        var adr    = TaxData.Adr;
        // person
        dct.InitItm<ValBool>    (frm, EPrsZHL.PerMale,          EPrsCol.P0);
        dct.InitItm<ValBool>    (frm, EPrsZHL.PerFemale,        EPrsCol.P0);
        dct.InitItm<ValBool>    (frm, EPrsZHL.PerUnknown,       EPrsCol.P0);
        dct.InitItm<ValInt32>   (frm, EPrsZHL.SteuerVertreter,  EPrsCol.P0, ECellFmts.CenterText);
        // The entries passing true as the last argument include every entry later bound to an
        // address item, plus KoerperHeft and SteueramtZusatz.
        dct.InitItm<string>     (frm, EPrsZHL.GebJahr,          EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.GebName,          EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.GebVorname,       EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.AuslName,         EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslVorname,      EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslStrasse,      EPrsCol.P0);
        dct.InitItm<ValDateOnly>(frm, EPrsZHL.GebDatum,         EPrsCol.P0);
        dct.InitItm<ValDateOnly>(frm, EPrsZHL.SterbeDatum,      EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslPLZ,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslOrt,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslEinzug,       EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.AuslVertrag,      EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldKZ,         EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldName,       EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldAnschrift,  EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldOrt,        EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldStrasse,    EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldVertrag,    EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldZweck,      EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldLoeschungG, EPrsCol.P0);
        dct.InitItm<ValInt32>   (frm, EPrsZHL.KoerperLine,      EPrsCol.P0);
        dct.InitItm<ValInt32>   (frm, EPrsZHL.GebOrt,           EPrsCol.P0, ECellFmts.CenterText);
        dct.InitItm<ValBool>    (frm, EPrsZHL.SchuldVerzicht,   EPrsCol.P0);
        dct.InitItm<ValDateOnly>(frm, EPrsZHL.SchuldStartDat,   EPrsCol.P0);
        dct.InitItm<ValDateOnly>(frm, EPrsZHL.SchuldFixEnde,    EPrsCol.P0);
        dct.InitItm<ValInt32>   (frm, EPrsZHL.WohnOrt,          EPrsCol.P0, ECellFmts.CenterText);
        dct.InitItm<ValByte>    (frm, EPrsZHL.FlexHeftPage,     EPrsCol.P0);
        dct.InitItm<ValBool>    (frm, EPrsZHL.PersonFlag,       EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Heimatort,        EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.KoerperHeft,      EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.FlexHeft,         EPrsCol.P0);
        dct.InitItm<ECountry>   (frm, EPrsZHL.AuslLand,         EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.KoerperPage,      EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldZuGunsten,  EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldZuLasten,   EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.SteueramtOrt,     EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.SteueramtPLZ,     EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.FlexHeftLine,     EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.SteueramtZusatz,  EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<ValBool>    (frm, EPrsZHL.SteueramtWeg,     EPrsCol.P0, ECellFmts.None, true);
        dct.InitItm<string>     (frm, EPrsZHL.SchuldBetrag,     EPrsCol.P0, ECellFmts.None, true);
        // InitItm returns the created item, so its P0 column can be given the trimmed display name
        // as description in the same statement.
        dct.InitItm<string>     (frm, EPrsZHL.Reserve1,         EPrsCol.P0).P0Col.SetDescription(name);
        dct.InitItm<string>     (frm, EPrsZHL.Reserve2,         EPrsCol.P0).P0Col.SetDescription(name);
        dct.InitItm<string>     (frm, EPrsZHL.Reserve3,         EPrsCol.P0).P0Col.SetDescription(name);
        dct.InitItm<string>     (frm, EPrsZHL.Reserve4,         EPrsCol.P0).P0Col.SetDescription(name);
        dct.InitItm<string>     (frm, EPrsZHL.Bemerkung,        EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Bemerkung2,       EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz1,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz2,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz3,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz4,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz5,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz6,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz7,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Zusatz8,          EPrsCol.P0);
        dct.InitItm<string>     (frm, EPrsZHL.Info,             EPrsCol.P0);
        // person legitimation
        var zFam = dct[EPrsZHL.GebName         ].P0Col;
        var zVor = dct[EPrsZHL.GebVorname      ].P0Col;
        var zJhr = dct[EPrsZHL.GebJahr         ].P0Col;
        var zOrt = dct[EPrsZHL.Heimatort       ].P0Col;
        var zSWg = dct[EPrsZHL.SteueramtWeg    ].P0Col;
        var zEnd = dct[EPrsZHL.SchuldBetrag    ].P0Col;
        var zFBe = dct[EPrsZHL.SteueramtOrt    ].P0Col;
        var zFPL = dct[EPrsZHL.SteueramtPLZ    ].P0Col;
        var zFlc = dct[EPrsZHL.FlexHeftLine    ].P0Col;
        var zReC = dct[EPrsZHL.SchuldZuGunsten ].P0Col;
        var zReM = dct[EPrsZHL.SchuldZuLasten  ].P0Col;
        // Each address item is built from one or more person columns, and one column may feed
        // several items; zFam, for example, feeds Prs_Name, Prs_NamVor, Prs_MaFr and StA_Inhalt.
        adr.InitItm(ETaxAdrFld.Prs_Name,        zFam);
        adr.InitItm(ETaxAdrFld.Prs_NamVor,      zFam, zVor);
        adr.InitItm(ETaxAdrFld.Prs_JN_VN,       zJhr, zOrt);
        adr.InitItm(ETaxAdrFld.Prs_MaFr,        zFam);
        // The widest binding: StA_SaKV_BVG takes seven columns, in this order, from the tax
        // office, amount, flex-line and in-favour/at-expense fields.
        adr.InitItm(ETaxAdrFld.StA_SaKV_BVG,    zSWg, zEnd, zFBe, zFPL, zFlc, zReC, zReM);
        adr.InitItm(ETaxAdrFld.GewaSchuldEnd,   zReC, zReM);
        adr.InitItm(ETaxAdrFld.FlexHeftSchuld,  zFBe, zFPL, zFlc);
        adr.InitItm(ETaxAdrFld.KoerperSchuld,   zReM);
        // Registers document and export refresh callbacks on the address set; StA_Inhalt is bound
        // after them.
        adr.InitDoc(DocViewVM.UpdatePageItemContents);
        adr.InitExp(FrmViewVM.UpdateExportInfo);
        adr.InitItm(ETaxAdrFld.StA_Inhalt,      zFam);
    }
    public override void Init()
    {
        var data   = TaxData;
        var year   = TaxData.TaxFormYear;
        var frm    = TaxForm;
        var dct    = TaxData.Prs;
        var adr    = TaxData.Adr;
        var zStV   = dct[EPrsZHL.SteuerVertreter];
        // Fetches the BFS place list for canton ZH and the tax year (Setup reads TaxFormYear
        // instead); both GebOrt and WohnOrt share this list.
        var zDep   = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, TaxData.TaxYear);
        // ToArray makes a new array, so the deputy choices are the list's contents at the time
        // Init runs.
        zStV.P0Col.SetChoicesList(FrmViewVM.DeputyList.ToArray());
        dct[EPrsZHL.GebOrt        ].P0Col.SetChoicesList  (zDep);
        dct[EPrsZHL.WohnOrt       ].P0Col.SetChoicesList  (zDep);
        // Limits FlexHeftPage to byte values 0 through 3.
        dct[EPrsZHL.FlexHeftPage  ].P0Col.SetMinMax       (ValByte.Zero, (ValByte)(byte)3, true);
        // AuslLand takes its choices from the PrsPlace format rather than from an explicit list.
        dct[EPrsZHL.AuslLand      ].P0Col.SetChoicesList  (ECellFmts.PrsPlace, null);
        // events
        dct[EPrsZHL.PerMale        ].P0Col.SetChangeAction(FrmViewVM.ApplyPersonLegValues);
        dct[EPrsZHL.PerFemale      ].P0Col.SetChangeAction(FrmViewVM.ApplyPersonLegValues);
        dct[EPrsZHL.PerUnknown     ].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
        dct[EPrsZHL.SteuerVertreter].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
        dct[EPrsZHL.PersonFlag     ].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
        dct[EPrsZHL.SchuldVerzicht ].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
        dct[EPrsZHL.WohnOrt        ].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
        dct[EPrsZHL.Heimatort      ].P0Col.SetChangeAction(FrmViewVM.UpdateDetailLegValues);
    }
    public override void InitFocus()
    {
        // Places the initial cursor on the birth name field.
        SetInitCell(TaxData.Prs[EPrsZHL.GebName].P0Col);
    }


    /// <summary>
    /// Clearing delegates to the base FrmClear.
    /// </summary>
    public override void  RunClear()     { FrmClear(); }
    /// <summary>
    /// Reports that clearing is not offered for this item.
    /// </summary>
    public override bool  CanClear     => false;


    public override void EvalData()
    {
        // Either source is enough: with no person entries filled but the Codes entry set, HasData
        // still becomes true.
        var rHas1 = TaxData.Prs.HasData || TaxData.Frm[EDatZHL.Codes].HasData;
        HasData = rHas1;
    }


} // class VM_ZHL_PRS

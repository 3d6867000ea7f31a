/*
 * Backs the view-only income form 100_HFE in three stages. Setup registers the form's items. Init
 * links each item to the cells of other forms and tables that feed it. GetXml0119 turns the
 * resulting values into the revenue section of an eZH main-form document, plus an optional canton
 * extension. Init and InitFocus both depend on Setup having run, since they read the view and
 * items it creates. A second block of hidden items holds per-line results of CalcYearTaxInt and
 * their total; ApplyDataForwarded clears these before handing over to the base class. GetXml0119
 * reports missing details by appending German messages to the caller's error list.
 */
using System.Collections.Generic;
using System.Linq;

using IxmeFen.Defines;
using IxmeFen.eZH;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

using ExDocEZHReq = IxmeFen.eZH.mainFormType;
using ECF = IxmeFen.WpfTax.ECellFmts;

namespace IxmeFen.WuiTaxation;

/// <summary>
/// Tax form item for form key SteHFE, shown in View display mode; the user cannot clear it through
/// CanClear.
/// </summary>
public class VM_ZHN_HFE : TaxFrmItem
{
  #region Instance - fields

  /// <summary>
  /// Default view of the 100_HFE form data, set by Setup; InitFocus dereferences it, so it is null
  /// until Setup has run.
  /// </summary>
  private FrmView m_frmView;

  #endregion

  #region Instance - properties

  /// <summary>
  /// Passes the tax-data text of the same name through for binding; each read goes to TaxData
  /// again.
  /// </summary>
  public string TxtTaxTimeCalc { get => TaxData.TxtTaxTimeCalc; }

  #endregion

  #region Instance - construction

  /// <summary>
  /// IsFormOutput is set false at construction, so the flag already holds before Setup or Init run.
  /// </summary>
  public VM_ZHN_HFE(): base(ETaxFrmDisplay.View, EFrmZHN.SteHFE)
  { IsFormOutput= false;
  }

  #endregion

  #region Instance - setup

  /// <summary>
  /// Creates the 100_HFE form data with one view keyed by EFrm_ZHN_HFE. Each item is then
  /// registered with its value type, its cell format and, for printed lines, the line code and
  /// label. Init and GetXml0119 look up these same keys, so any key they use has to be registered
  /// here.
  /// </summary>
  public override void Setup()
  { TaxData    tax= TaxData;
    int        year=(int)TaxData.TaxFormYear;
    object     HN= TaxForm;
    FrmView    vw;
    // The 1 is the number of views created; everything else in this class works through the
    // Default view of this form data.
    tax.Frm.InitData(EDatZHN._100_HFE, 1, typeof(EFrm_ZHN_HFE));
    m_frmView= vw= tax.Frm[EDatZHN._100_HFE].Default;
    // Items _1 to _8 carry line codes 100 to 103 and 120 to 123 in P1/P2 pairs. The odd keys hold
    // P1 and the even keys P2, which is the pairing Init relies on when it builds the per-person
    // subtotals _64 and _65.
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _1, ECF._98, "100", "[100] Haupterwerb P1"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _2, ECF._98, "101", "[101] Haupterwerb P2"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _3, ECF._98, "102", "[102] Nebenerwerb P1"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _4, ECF._98, "103", "[103] Nebenerwerb P2"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _5, ECF._98, "120", "[120] Haupterwerb P1"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _6, ECF._98, "121", "[121] Haupterwerb P2"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _7, ECF._98, "122", "[122] Nebenerwerb P1"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.   _8, ECF._98, "123", "[123] Nebenerwerb P2"                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _13, ECF._98, "130", "[130] AHV-/IV-Renten (100%) P1"             );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _14, ECF._98, "131", "[131] AHV-/IV-Renten (100%) P2"             );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _33, ECF._98, "134", "[134] Renten / Pensionen P1"                );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _34, ECF._66, "135", "[135] Renten / Pensionen P1"                );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _35, ECF._98, "136", "[136] Renten / Pensionen P2"                );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _36, ECF._66, "137", "[137] Renten / Pensionen P2"                );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _37, ECF._98, "140", "[140] Erwerbsausfallentschädigungen (ALV) P1");
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _38, ECF._98, "141", "[141] Erwerbsausfallentschädigungen (ALV) P2");
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _39, ECF._98, "142", "[142] FAL-Zulagen/-Taggelder P1"             );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _40, ECF._98, "143", "[143] FAL-Zulagen/-Taggelder P2"             );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _41, ECF._98, "150", "[150] Wertschriften"                         );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _42, ECF._66, "151", "[151] Qual. Beteiligungen"                   );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _43, ECF._98, "160", "[160] Unterhalt Ex-Partner"                  );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _44, ECF._98, "161", "[161] Unterhalt für minderjährige Kinder"    );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _45, ECF._98, "162", "[162] Ertrag aus unverteilten Erbschaften, Geschäfts-, Korporationsanteilen");
    // _47 is a text item holding the free-text description. In tax years up to 2021, Init passes
    // its cell as the text column of the edit cells of _46.
    vw.InitItm<string    >(HN, EFrm_ZHN_HFE.  _47, ECF._130);
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _46, ECF._98, "163", "[163] Weitere Einkünfte"                     );
    // _50 to _53 have no line code and get rules only in the pre-2022 branch of Init. There, _50
    // to _52 become the three summands of _46, and _53 records whether _51 or _52 holds a value.
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _50, ECF._130,null  , "[163] Weitere Einkünfte"                    );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _51, ECF._130,null  , "[163] FABI Aufrechnung P1"                  );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _52, ECF._130,null  , "[163] FABI Aufrechnung P2"                  );
    vw.InitItm<ValBool   >(HN, EFrm_ZHN_HFE.  _53, ECF._130                                                      );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _55, ECF._98, "164", "[164] Kapitalabfindungen"                    );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _56, ECF._66, "180", "[180] Lsch Ste: Eigenmietwert"               );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _57, ECF._66, "181", "[181] Lsch Ste: Mietzinsen"                  );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _58, ECF._66, "183"                 );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _59, ECF._66, "184", "[184] Lsch Ste: Unterhalt pauschal"          );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _60, ECF._66, "185", "[185] Lsch Ste: Unterhalt effektiv"          );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _61, ECF._98, "186", "[186] Lsch Ste: verbleibender Ertrag"        );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _62, ECF._98, "188", "[188] Ertrag aus anderen Liegenschaften"     );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _63, ECF._114,"199"                 ); // Sum[100-188]
    // _64 and _65 hold per-person subtotals built in Init: odd-keyed P1 items go into _64 and
    // even-keyed P2 items into _65.
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _64, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _65, ECF._130                       );
    // _66 to _68 are text items that Init fills from other forms: _66 from the HLG view pair, _67
    // and _68 from CHN_PGY items _24 and _25.
    vw.InitItm<string    >(HN, EFrm_ZHN_HFE.  _66, ECF._130                       );
    vw.InitItm<string    >(HN, EFrm_ZHN_HFE.  _67, ECF._130                       );
    vw.InitItm<string    >(HN, EFrm_ZHN_HFE.  _68, ECF._130                       );
    // _69 to _92 are hidden result items, one per summed amount line, filled by CalcYearTaxInt or
    // by direct reference in Init; _93 totals them. ApplyDataForwarded clears exactly _69 through
    // _93.
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _69, ECF._130                       ); 
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _70, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _71, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _72, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _73, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _74, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _75, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _76, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _77, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _78, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _79, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _80, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _81, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _82, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _83, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _84, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _85, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _86, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _87, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _88, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _89, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _90, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _91, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _92, ECF._130                       );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.  _93, ECF._130                       );
    // read by other forms on this view; no line of this form fills them
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.WeMark_7D, ECF.ColC_, null, "Summe Abzug an der Quelle 7D"         );
    // The two person-count items share the ColC_ format and, like WeMark_7D, carry a label but no
    // line code.
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.tuFLKP, ECF.ColC_, null, "Anzahl Personen kantonal"                 );
    vw.InitItm<ValInt32  >(HN, EFrm_ZHN_HFE.TuFLKD, ECF.ColC_, null, "Anzahl Personen Bundessteuer"             );
  }

  #endregion

  #region Instance - data handling

  /// <summary>
  /// Wires every calculated item of this form to its sources in three steps: resolve views of the
  /// feeding forms, fetch their items by key, then register the rules. It indexes items of other
  /// forms by key, so those forms' items must already exist when it runs. Some forms expose P1 as
  /// View[0] and P2 as View[1]; HLG uses View[0] and View[3].
  /// </summary>
  public override void Init()
  { TaxData    tax= TaxData;
    int              intTaxYear= TaxData.TaxYear;
    object           HN= TaxForm;
    PrsDict          prs= TaxData.Prs;
    /* Form
    */
    FrmView          vw_100= tax.Frm[EDatZHN._100_HFE].Default;
    FrmView          vw_003= tax.Frm[EDatZHN._003_HFI].Default;
    FrmView          vw_001= tax.Frm[EDatZHN._001_CHN].Default;
    // The CHN form's two persons are View[0] (vw_002, P1) and View[1] (vw_102, P2); this pairing
    // is kept in every method of the class.
    FrmView          vw_002= tax.Frm[EDatZHN._002_CHN].View[0];
    FrmView          vw_102= tax.Frm[EDatZHN._002_CHN].View[1];
    FrmView          vw_004= tax.Frm[EDatZHN._004_CHN].Default;
    FrmView          vw_018= tax.Frm[EDatZHN._018_HAB].View[0];
    FrmView          vw_218= tax.Frm[EDatZHN._018_HAB].View[1];
    FrmView          vw_021= tax.Frm[EDatZHN._021_HAV].View[0];
    FrmView          vw_221= tax.Frm[EDatZHN._021_HAV].View[1];
    FrmView          vw_023= tax.Frm[EDatZHN._023_HBB].Default;
    FrmView          vw_024= tax.Frm[EDatZHN._024_HBG].Default;

    FrmView          vw_035= tax.Frm[EDatZHN._035_MSE].View[0];
    FrmView          vw_235= tax.Frm[EDatZHN._035_MSE].View[1];
    FrmView          vw_036= tax.Frm[EDatZHN._036_EAI].View[0];
    FrmView          vw_236= tax.Frm[EDatZHN._036_EAI].View[1];
    FrmView          vw_037= tax.Frm[EDatZHN._037_ERP].View[0];
    FrmView          vw_237= tax.Frm[EDatZHN._037_ERP].View[1];
    FrmView          vw_038= tax.Frm[EDatZHN._038_EEO].View[0];
    FrmView          vw_238= tax.Frm[EDatZHN._038_EEO].View[1];
    FrmView          vw_039= tax.Frm[EDatZHN._039_EFK].View[0];
    FrmView          vw_239= tax.Frm[EDatZHN._039_EFK].View[1];
    FrmView          vw_040= tax.Frm[EDatZHN._040_EKA].Default;
    FrmView          vw_046= tax.Frm[EDatZHN._046_FENLEVEL].Default;
    FrmView          vw_047= tax.Frm[EDatZHN._047_MEK].Default;
    FrmView          vw_051= tax.Frm[EDatZHN._051_MSE].Default;
    FrmView          vw_017= tax.Frm[EDatZHN._017_HLG].View[0];
    // HLG's second source view is View[3], not View[1].
    FrmView          vw_217= tax.Frm[EDatZHN._017_HLG].View[3];
    FrmView          vw_032= tax.Frm[EDatZHN._032_RGD].Default;
    FrmView          vw_031= tax.Frm[EDatZHN._031_RGP].Default;
    FrmView          vw_033= tax.Frm[EDatZHN._033_RGS].Default;

    /* Prs
    */
    ITaxCell         c_P1LsaBrutto= prs[EPrsZHN._036_SP1_EAI].P0Col;
    ITaxCell         c_P2LsaBrutto= prs[EPrsZHN._059_SP2_EAI].P0Col;
    /* Form
    */
    FrmItm           f_100_HFE_1= vw_100.Itm[EFrm_ZHN_HFE._1];
    FrmItm           f_100_HFE_2= vw_100.Itm[EFrm_ZHN_HFE._2];
    FrmItm           f_100_HFE_3= vw_100.Itm[EFrm_ZHN_HFE._3];
    FrmItm           f_100_HFE_4= vw_100.Itm[EFrm_ZHN_HFE._4];
    FrmItm           f_100_HFE_5= vw_100.Itm[EFrm_ZHN_HFE._5];
    FrmItm           f_100_HFE_6= vw_100.Itm[EFrm_ZHN_HFE._6];
    FrmItm           f_100_HFE_7= vw_100.Itm[EFrm_ZHN_HFE._7];
    FrmItm           f_100_HFE_8= vw_100.Itm[EFrm_ZHN_HFE._8];
    FrmItm           f_100_HFE_13=vw_100.Itm[EFrm_ZHN_HFE._13];
    FrmItm           f_100_HFE_14=vw_100.Itm[EFrm_ZHN_HFE._14];
    FrmItm           f_100_HFE_33=vw_100.Itm[EFrm_ZHN_HFE._33];
    FrmItm           f_100_HFE_34=vw_100.Itm[EFrm_ZHN_HFE._34];
    FrmItm           f_100_HFE_35=vw_100.Itm[EFrm_ZHN_HFE._35];
    FrmItm           f_100_HFE_36=vw_100.Itm[EFrm_ZHN_HFE._36];
    FrmItm           f_100_HFE_37=vw_100.Itm[EFrm_ZHN_HFE._37];
    FrmItm           f_100_HFE_38=vw_100.Itm[EFrm_ZHN_HFE._38];
    FrmItm           f_100_HFE_39=vw_100.Itm[EFrm_ZHN_HFE._39];
    FrmItm           f_100_HFE_40=vw_100.Itm[EFrm_ZHN_HFE._40];
    FrmItm           f_100_HFE_41=vw_100.Itm[EFrm_ZHN_HFE._41];
    FrmItm           f_100_HFE_42=vw_100.Itm[EFrm_ZHN_HFE._42];
    FrmItm           f_100_HFE_43=vw_100.Itm[EFrm_ZHN_HFE._43];
    FrmItm           f_100_HFE_44=vw_100.Itm[EFrm_ZHN_HFE._44];
    FrmItm           f_100_HFE_45=vw_100.Itm[EFrm_ZHN_HFE._45];
    FrmItm           f_100_HFE_47=vw_100.Itm[EFrm_ZHN_HFE._47];
    FrmItm           f_100_HFE_46=vw_100.Itm[EFrm_ZHN_HFE._46];
    FrmItm           f_100_HFE_50=vw_100.Itm[EFrm_ZHN_HFE._50];
    FrmItm           f_100_HFE_51=vw_100.Itm[EFrm_ZHN_HFE._51];
    FrmItm           f_100_HFE_52=vw_100.Itm[EFrm_ZHN_HFE._52];
    FrmItm           f_100_HFE_53=vw_100.Itm[EFrm_ZHN_HFE._53];

    // Item _23 of the CHN_INC views feeds _51 and _52, one per person, and only in the pre-2022
    // branch.
    FrmItm           f_002_SH048_5_LN14= vw_002.Itm[EFrm_CHN_INC._23];
    FrmItm           f_102_SH048_5_LN14= vw_102.Itm[EFrm_CHN_INC._23];

    FrmItm           f_100_HFE_55=vw_100.Itm[EFrm_ZHN_HFE._55];
    FrmItm           f_100_HFE_61=vw_100.Itm[EFrm_ZHN_HFE._61];
    FrmItm           f_100_HFE_62=vw_100.Itm[EFrm_ZHN_HFE._62];
    FrmItm           f_100_HFE_63=vw_100.Itm[EFrm_ZHN_HFE._63];
    FrmItm           f_100_HFE_64=vw_100.Itm[EFrm_ZHN_HFE._64];
    FrmItm           f_100_HFE_65=vw_100.Itm[EFrm_ZHN_HFE._65];

    FrmItm           f_010_0_1LN1=    vw_001.Itm[EFrm_CHN_PGY._1];
    FrmItm           f_012_0_1LN2=    vw_001.Itm[EFrm_CHN_PGY._2];

    FrmItm           f_100_HFE_66=vw_100.Itm[EFrm_ZHN_HFE._66];
    FrmItm           f_100_HFE_67=vw_100.Itm[EFrm_ZHN_HFE._67];
    FrmItm           f_100_HFE_68=vw_100.Itm[EFrm_ZHN_HFE._68];

    FrmItm           f_001_3_RAP1=    vw_001.Itm[EFrm_CHN_PGY._24];
    FrmItm           f_002_3_RAP1=    vw_001.Itm[EFrm_CHN_PGY._25];

    FrmItm           f_100_HFE_69=vw_100.Itm[EFrm_ZHN_HFE._69];
    FrmItm           f_100_HFE_70=vw_100.Itm[EFrm_ZHN_HFE._70];
    FrmItm           f_100_HFE_71=vw_100.Itm[EFrm_ZHN_HFE._71];
    FrmItm           f_100_HFE_72=vw_100.Itm[EFrm_ZHN_HFE._72];
    FrmItm           f_100_HFE_73=vw_100.Itm[EFrm_ZHN_HFE._73];
    FrmItm           f_100_HFE_74=vw_100.Itm[EFrm_ZHN_HFE._74];
    FrmItm           f_100_HFE_75=vw_100.Itm[EFrm_ZHN_HFE._75];
    FrmItm           f_100_HFE_76=vw_100.Itm[EFrm_ZHN_HFE._76];
    FrmItm           f_100_HFE_77=vw_100.Itm[EFrm_ZHN_HFE._77];
    FrmItm           f_100_HFE_78=vw_100.Itm[EFrm_ZHN_HFE._78];
    FrmItm           f_100_HFE_79=vw_100.Itm[EFrm_ZHN_HFE._79];
    FrmItm           f_100_HFE_80=vw_100.Itm[EFrm_ZHN_HFE._80];
    FrmItm           f_100_HFE_81=vw_100.Itm[EFrm_ZHN_HFE._81];
    FrmItm           f_100_HFE_82=vw_100.Itm[EFrm_ZHN_HFE._82];
    FrmItm           f_100_HFE_83=vw_100.Itm[EFrm_ZHN_HFE._83];
    FrmItm           f_100_HFE_84=vw_100.Itm[EFrm_ZHN_HFE._84];
    FrmItm           f_100_HFE_85=vw_100.Itm[EFrm_ZHN_HFE._85];
    FrmItm           f_100_HFE_86=vw_100.Itm[EFrm_ZHN_HFE._86];
    FrmItm           f_100_HFE_87=vw_100.Itm[EFrm_ZHN_HFE._87];
    FrmItm           f_100_HFE_88=vw_100.Itm[EFrm_ZHN_HFE._88];
    FrmItm           f_100_HFE_89=vw_100.Itm[EFrm_ZHN_HFE._89];
    FrmItm           f_100_HFE_90=vw_100.Itm[EFrm_ZHN_HFE._90];
    FrmItm           f_100_HFE_91=vw_100.Itm[EFrm_ZHN_HFE._91];
    FrmItm           f_100_HFE_92=vw_100.Itm[EFrm_ZHN_HFE._92];
    FrmItm           f_100_HFE_93=vw_100.Itm[EFrm_ZHN_HFE._93];

    // Items _1 and _2 of the CHN_INC views feed the employed main lines (_1/_2) and the employed
    // sideline lines (_3/_4).
    FrmItm           f_002_SH048_5_RUBN1L=vw_002.Itm[EFrm_CHN_INC._1];
    FrmItm           f_102_SH048_5_RUBN1L=vw_102.Itm[EFrm_CHN_INC._1];
    FrmItm           f_002_SH048_5_RUBN1R=vw_002.Itm[EFrm_CHN_INC._2];
    FrmItm           f_102_SH048_5_RUBN1R=vw_102.Itm[EFrm_CHN_INC._2];

    FrmItm           f_003_0_1LN2=    vw_003.Itm[EFrm_CHN_ICT._1];
    FrmItm           f_003_0_1LN13=   vw_003.Itm[EFrm_CHN_ICT._12];

    FrmItm           f_044_9_1LN24=   vw_004.Itm[EFrm_CHN_EST._1];
    FrmItm           f_045_0_1LN1=    vw_004.Itm[EFrm_CHN_EST._2];

    FrmItm           f_018_HAB_3_1LN1=vw_018.Itm[EFrm_ZHN_HAB._3];
    FrmItm           f_218_HAB_3_1LN1=vw_218.Itm[EFrm_ZHN_HAB._3];
    FrmItm           f_018_HAB_3_1LN2=vw_018.Itm[EFrm_ZHN_HAB._4];
    FrmItm           f_218_HAB_3_1LN2=vw_218.Itm[EFrm_ZHN_HAB._4];

    FrmItm           f_021_HAV_3_5_1LN1=vw_021.Itm[EFrm_ZHN_HAV._3];
    FrmItm           f_221_HAV_3_5_1LN1=vw_221.Itm[EFrm_ZHN_HAV._3];
    FrmItm           f_021_HAV_3_5_1LN2=vw_021.Itm[EFrm_ZHN_HAV._4];
    FrmItm           f_221_HAV_3_5_1LN2=vw_221.Itm[EFrm_ZHN_HAV._4];

    FrmItm           f_023_HBB_5_1LN24= vw_023.Itm[EFrm_ZHN_HBB._5];
    FrmItm           f_023_HBB_5_1LN25= vw_023.Itm[EFrm_ZHN_HBB._6];
    FrmItm           f_023_HBB_5_1LN26= vw_023.Itm[EFrm_ZHN_HBB._7];
    FrmItm           f_023_HBB_5_1LN27= vw_023.Itm[EFrm_ZHN_HBB._8];
    FrmItm           f_023_HBB_5_1LN28= vw_023.Itm[EFrm_ZHN_HBB._9];
    FrmItm           f_023_HBB_5_1LN29= vw_023.Itm[EFrm_ZHN_HBB._10];
    FrmItm           f_024_HBG_5_1LN24= vw_024.Itm[EFrm_ZHN_HBG._5];
    FrmItm           f_024_HBG_5_1LN25= vw_024.Itm[EFrm_ZHN_HBG._6];
    FrmItm           f_024_HBG_5_1LN26= vw_024.Itm[EFrm_ZHN_HBG._7];
    FrmItm           f_024_HBG_5_1LN27= vw_024.Itm[EFrm_ZHN_HBG._8];

    FrmItm           f_035_1_1LN1=    vw_035.Itm[EFrm_ZHN_MSE._1];
    FrmItm           f_035_1_1L1=     vw_235.Itm[EFrm_ZHN_MSE._1];
    FrmItm           f_035_2_1LN2=    vw_035.Itm[EFrm_ZHN_MSE._2];
    FrmItm           f_035_2_1L2=     vw_235.Itm[EFrm_ZHN_MSE._2];

    FrmItm           f_037_2_1LN9=    vw_036.Itm[EFrm_ZHN_EAI._2];
    FrmItm           f_037_2_1L9=     vw_236.Itm[EFrm_ZHN_EAI._2];
    FrmItm           f_037_2_RKP9=    vw_037.Itm[EFrm_ZHN_ERP._2];
    FrmItm           f_037_2_RFF9=    vw_237.Itm[EFrm_ZHN_ERP._2];
    FrmItm           f_038_3_1LN5=    vw_038.Itm[EFrm_ZHN_EEO._2];
    FrmItm           f_038_3_1L5=     vw_238.Itm[EFrm_ZHN_EEO._2];
    FrmItm           f_039_2_1LN6=    vw_039.Itm[EFrm_ZHN_EFK._2];
    FrmItm           f_039_2_1L6=     vw_239.Itm[EFrm_ZHN_EFK._2];
    FrmItm           f_040_6_RRT=     vw_040.Itm[EFrm_ZHN_EKA._2];
    FrmItm           f_046_11_1LN10=  vw_046.Itm[EFrm_ZHN_FENLEVEL._2];
    FrmItm           f_047_1_1LN7=    vw_047.Itm[EFrm_ZHN_MEK._2];
    FrmItm           f_017_2_1LN3=    vw_017.Itm[EFrm_ZHN_HLG._10];
    FrmItm           f_017_2_1L3=     vw_217.Itm[EFrm_ZHN_HLG._10];
    FrmItm           f_032_RGD_13_KWD=vw_032.Itm[EFrm_ZHN_RGD._13];
    FrmItm           f_031_RGP_13_KWD=vw_031.Itm[EFrm_ZHN_RGP._13];
    FrmItm           f_033_RGS_13_KWD=vw_033.Itm[EFrm_ZHN_RGS._13];
    FrmItm           f_046_11_1LN1=   vw_046.Itm[EFrm_ZHN_FENLEVEL._1];
    /* Eval cells
    */
    ITaxCell         c_PrsAnn9=   tax.Tbl[ETblZHN._053_EKA7P1].Row[0].Col[ECol_ZHN_FENLEVEL._16];

    /* Cascade calculation rules
    */

    f_100_HFE_1.CCol.AddRefSum(true, f_002_SH048_5_RUBN1L.CCol);
    f_100_HFE_2.CCol.AddRefSum(true, f_102_SH048_5_RUBN1L.CCol);
    f_100_HFE_3.CCol.AddRefSum(true, f_002_SH048_5_RUBN1R.CCol);
    f_100_HFE_4.CCol.AddRefSum(true, f_102_SH048_5_RUBN1R.CCol);
    // Self-employed main income for P1 (_5) combines five sources: the first line of the HAB and
    // HAV P1 views, HBB and HBG item _5, and MSE item _1. Items _6 to _8 repeat the pattern for P2
    // and for the sideline, using the matching views and HBB/HBG items _6 to _8.
    f_100_HFE_5.CCol.AddRefSum(true, f_018_HAB_3_1LN1.CCol, f_021_HAV_3_5_1LN1.CCol, f_023_HBB_5_1LN24.CCol, f_024_HBG_5_1LN24.CCol, f_035_1_1LN1.CCol);
    f_100_HFE_6.CCol.AddRefSum(true, f_218_HAB_3_1LN1.CCol, f_221_HAV_3_5_1LN1.CCol, f_023_HBB_5_1LN25.CCol, f_024_HBG_5_1LN25.CCol, f_035_1_1L1.CCol);
    f_100_HFE_7.CCol.AddRefSum(true, f_018_HAB_3_1LN2.CCol, f_021_HAV_3_5_1LN2.CCol, f_023_HBB_5_1LN26.CCol, f_024_HBG_5_1LN26.CCol, f_035_2_1LN2.CCol);
    f_100_HFE_8.CCol.AddRefSum(true, f_218_HAB_3_1LN2.CCol, f_221_HAV_3_5_1LN2.CCol, f_023_HBB_5_1LN27.CCol, f_024_HBG_5_1LN27.CCol, f_035_2_1L2.CCol);
    f_100_HFE_13.CCol.AddRefSum(true, f_037_2_1LN9.CCol);
    f_100_HFE_14.CCol.AddRefSum(true, f_037_2_1L9.CCol);
    f_100_HFE_33.CCol.AddRefSum(true, f_037_2_RKP9.CCol);
    f_100_HFE_35.CCol.AddRefSum(true, f_037_2_RFF9.CCol);
    f_100_HFE_37.CCol.AddRefSum(true, f_038_3_1LN5.CCol);
    f_100_HFE_38.CCol.AddRefSum(true, f_038_3_1L5.CCol);
    // _39 and _40 add HBB items _9 and _10 to the EFK values, so these lines also draw on the HBB
    // form.
    f_100_HFE_39.CCol.AddRefSum(true, f_039_2_1LN6.CCol, f_023_HBB_5_1LN28.CCol);
    f_100_HFE_40.CCol.AddRefSum(true, f_039_2_1L6.CCol,  f_023_HBB_5_1LN29.CCol);
    f_100_HFE_41.CCol.AddRefSum(true, f_003_0_1LN2.CCol);
    f_100_HFE_42.CCol.AddRefSum(true, f_003_0_1LN13.CCol);
    // Besides its reference sum, _42 gets info cells from item _13 of the RGD, RGP and RGS forms,
    // in that order.
    f_100_HFE_42.CCol.SetGetInfo(f_032_RGD_13_KWD.SCol, f_031_RGP_13_KWD.SCol, f_033_RGS_13_KWD.SCol);
    f_100_HFE_43.CCol.AddRefSum(true, f_010_0_1LN1.CCol);
    f_100_HFE_44.CCol.AddRefSum(true, f_012_0_1LN2.CCol);
    f_100_HFE_45.CCol.AddRefSum(true, f_047_1_1LN7.CCol);
    // Tax year 2022 and later take the first branch: the FENLEVEL amount goes straight into _46,
    // and _50 to _53 get no rules. Year 2021 and earlier take the second branch: _46 becomes an
    // editable total of _50, _51 and _52.
    if (intTaxYear  > 2021) /* Änderung gilt gemäss Inkrafttreten auf 1. Januar 2022 (......), gemäss Anwendungs-ZD ab Steuerperiode 2022 (231.013 ) */
    { f_100_HFE_46.CCol.AddRefSum(true, f_046_11_1LN10.CCol);
    }
    else
    { f_100_HFE_50.CCol.AddRefSum(true, f_046_11_1LN10.CCol);
      f_100_HFE_51.CCol.AddRefSum(true, f_002_SH048_5_LN14.CCol);
      f_100_HFE_52.CCol.AddRefSum(true, f_102_SH048_5_LN14.CCol);

      // The four arrays line up by index with colSumOfLine. Slot 0 (_50) gets text _47, info
      // FENLEVEL _1 and the annex cell, while the _51 and _52 slots get null in all three. The
      // three trailing arrays hold three nulls each.
      ITaxCell[]  colText=      { f_100_HFE_47.CCol, null, null };
      ITaxCell[]  colSumOfLine= { f_100_HFE_50.CCol, f_100_HFE_51.CCol, f_100_HFE_52.CCol };
      ITaxCell[]  colInfo=      { f_046_11_1LN1.CCol, null, null };
      ITaxCell[]  colAnnex=     { c_PrsAnn9, null, null };

      f_100_HFE_46.CCol.AddTotSum(colSumOfLine);
      f_100_HFE_46.CCol.SetEditCells(colText, colSumOfLine, colInfo, colAnnex,
                                     new ITaxCell[3], new ITaxCell[3], new ITaxCell[3]);
      // _53 is a ValBool computed by AnyValuesPresent over _51 and _52; unlike the other rules
      // here it is registered with false as its first argument.
      f_100_HFE_53.CCol.SetCalcFunc<ValBool>(false, TaxHelper.AnyValuesPresent)
                       .UseCells(f_100_HFE_51.CCol, f_100_HFE_52.CCol);
    }
    f_100_HFE_55.CCol.AddRefSum(true, f_040_6_RRT.CCol);
    f_100_HFE_61.CCol.AddRefSum(true, f_044_9_1LN24.CCol);
    f_100_HFE_62.CCol.AddRefSum(true, f_045_0_1LN1.CCol);
    // Each of _69 to _92 mirrors one summed amount item. CalcYearTaxInt receives the item cell
    // first, then the P1 and P2 person cells, in that order.
    f_100_HFE_69.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_1.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 100 - P1
    f_100_HFE_70.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_2.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 101 - P2
    f_100_HFE_71.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_3.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 102 - P1
    f_100_HFE_72.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_4.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 103 - P2
    f_100_HFE_73.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_5.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 120 - P1
    f_100_HFE_74.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_6.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 121 - P2
    f_100_HFE_75.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_7.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 122 - P1
    f_100_HFE_76.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_8.CCol, c_P1LsaBrutto, c_P2LsaBrutto);    // 123 - P2
    f_100_HFE_77.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_13.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 130 - P1
    f_100_HFE_78.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_14.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 131 - P2
    f_100_HFE_79.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_33.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 134 - P1
    f_100_HFE_80.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_35.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 136 - P2
    f_100_HFE_81.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_37.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 140 - P1
    f_100_HFE_82.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_38.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 141 - P2
    f_100_HFE_83.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_39.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 142 - P1
    f_100_HFE_84.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_40.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 143 - P2
    f_100_HFE_85.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_41.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 150
    f_100_HFE_86.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_43.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 160
    f_100_HFE_87.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_44.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 161
    f_100_HFE_88.CCol.SetRefVal        (true, f_100_HFE_45.CCol);        // 162
    f_100_HFE_89.CCol.SetRefVal        (true, f_100_HFE_46.CCol);        // 163
    f_100_HFE_90.CCol.SetRefVal        (true, f_100_HFE_55.CCol);        // 164
    f_100_HFE_91.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_61.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 186
    f_100_HFE_92.CCol.SetCalcFunc<ValInt32>(true, TaxHelper.CalcYearTaxInt)
                     .UseCells(f_100_HFE_62.CCol,c_P1LsaBrutto, c_P2LsaBrutto);    // 188
    // _63 sums the same 24 items that _69 to _92 mirror, leaving out _34, _36 and _42. The P1, P2
    // and P3 totals below use an identical list, so the four lists and the _93 total have to stay
    // in step.
    f_100_HFE_63.CCol.AddTotSum(
                      f_100_HFE_1.CCol,  f_100_HFE_2.CCol,  f_100_HFE_3.CCol,  f_100_HFE_4.CCol,  
                      f_100_HFE_5.CCol,  f_100_HFE_6.CCol,  f_100_HFE_7.CCol,  f_100_HFE_8.CCol,  
                      f_100_HFE_13.CCol, f_100_HFE_14.CCol, f_100_HFE_33.CCol, f_100_HFE_35.CCol, 
                      f_100_HFE_37.CCol, f_100_HFE_38.CCol, f_100_HFE_39.CCol, f_100_HFE_40.CCol, 
                      f_100_HFE_41.CCol, f_100_HFE_43.CCol, f_100_HFE_44.CCol, f_100_HFE_45.CCol, 
                      f_100_HFE_46.CCol, f_100_HFE_55.CCol, f_100_HFE_61.CCol, f_100_HFE_62.CCol);
    f_100_HFE_63.P1Col.AddTotSum(
                      f_100_HFE_1.P1Col,  f_100_HFE_2.P1Col,  f_100_HFE_3.P1Col,  f_100_HFE_4.P1Col,  
                      f_100_HFE_5.P1Col,  f_100_HFE_6.P1Col,  f_100_HFE_7.P1Col,  f_100_HFE_8.P1Col,  
                      f_100_HFE_13.P1Col, f_100_HFE_14.P1Col, f_100_HFE_33.P1Col, f_100_HFE_35.P1Col, 
                      f_100_HFE_37.P1Col, f_100_HFE_38.P1Col, f_100_HFE_39.P1Col, f_100_HFE_40.P1Col, 
                      f_100_HFE_41.P1Col, f_100_HFE_43.P1Col, f_100_HFE_44.P1Col, f_100_HFE_45.P1Col, 
                      f_100_HFE_46.P1Col, f_100_HFE_55.P1Col, f_100_HFE_61.P1Col, f_100_HFE_62.P1Col);
    f_100_HFE_63.P2Col.AddTotSum(
                      f_100_HFE_1.P2Col,  f_100_HFE_2.P2Col,  f_100_HFE_3.P2Col,  f_100_HFE_4.P2Col,  
                      f_100_HFE_5.P2Col,  f_100_HFE_6.P2Col,  f_100_HFE_7.P2Col,  f_100_HFE_8.P2Col,  
                      f_100_HFE_13.P2Col, f_100_HFE_14.P2Col, f_100_HFE_33.P2Col, f_100_HFE_35.P2Col, 
                      f_100_HFE_37.P2Col, f_100_HFE_38.P2Col, f_100_HFE_39.P2Col, f_100_HFE_40.P2Col, 
                      f_100_HFE_41.P2Col, f_100_HFE_43.P2Col, f_100_HFE_44.P2Col, f_100_HFE_45.P2Col, 
                      f_100_HFE_46.P2Col, f_100_HFE_55.P2Col, f_100_HFE_61.P2Col, f_100_HFE_62.P2Col);
    f_100_HFE_63.P3Col.AddTotSum(
                      f_100_HFE_1.P3Col,  f_100_HFE_2.P3Col,  f_100_HFE_3.P3Col,  f_100_HFE_4.P3Col,  
                      f_100_HFE_5.P3Col,  f_100_HFE_6.P3Col,  f_100_HFE_7.P3Col,  f_100_HFE_8.P3Col,  
                      f_100_HFE_13.P3Col, f_100_HFE_14.P3Col, f_100_HFE_33.P3Col, f_100_HFE_35.P3Col, 
                      f_100_HFE_37.P3Col, f_100_HFE_38.P3Col, f_100_HFE_39.P3Col, f_100_HFE_40.P3Col, 
                      f_100_HFE_41.P3Col, f_100_HFE_43.P3Col, f_100_HFE_44.P3Col, f_100_HFE_45.P3Col, 
                      f_100_HFE_46.P3Col, f_100_HFE_55.P3Col, f_100_HFE_61.P3Col, f_100_HFE_62.P3Col);
    f_100_HFE_93.CCol.AddTotSum( 
                      f_100_HFE_69.CCol,  f_100_HFE_70.CCol,  f_100_HFE_71.CCol,  f_100_HFE_72.CCol, 
                      f_100_HFE_73.CCol,  f_100_HFE_74.CCol,  f_100_HFE_75.CCol,  f_100_HFE_76.CCol,
                      f_100_HFE_77.CCol,  f_100_HFE_78.CCol,  f_100_HFE_79.CCol,  f_100_HFE_80.CCol, 
                      f_100_HFE_81.CCol,  f_100_HFE_82.CCol,  f_100_HFE_83.CCol,  f_100_HFE_84.CCol, 
                      f_100_HFE_85.CCol,  f_100_HFE_86.CCol,  f_100_HFE_87.CCol,  f_100_HFE_88.CCol, 
                      f_100_HFE_89.CCol,  f_100_HFE_90.CCol,  f_100_HFE_91.CCol,  f_100_HFE_92.CCol);
    // _64 is the P1 subtotal of employed and self-employed main and sideline income, _37, _39 and
    // _51; _65 takes the P2 counterparts. _51 and _52 only carry rules before 2022.
    f_100_HFE_64.CCol.AddTotSum(f_100_HFE_1.CCol, f_100_HFE_5.CCol, f_100_HFE_3.CCol, f_100_HFE_7.CCol,
                                f_100_HFE_37.CCol, f_100_HFE_39.CCol, f_100_HFE_51.CCol);
    f_100_HFE_65.CCol.AddTotSum(f_100_HFE_2.CCol, f_100_HFE_6.CCol, f_100_HFE_4.CCol, f_100_HFE_8.CCol,
                                f_100_HFE_38.CCol, f_100_HFE_40.CCol, f_100_HFE_52.CCol);
    // _66 takes its text from HLG item _10 of View[0] or View[3]; _67 and _68 copy PGY items _24
    // and _25 of the first CHN form.
    f_100_HFE_66.CCol.SetTxtGetFrom(true, f_017_2_1LN3.CCol, f_017_2_1L3.CCol);
    f_100_HFE_67.CCol.SetTxtGetFrom(true, f_001_3_RAP1.CCol);
    f_100_HFE_68.CCol.SetTxtGetFrom(true, f_002_3_RAP1.CCol);
  }


  /// <summary>
  /// Puts the initial focus on the first amount line (_1); this relies on m_frmView having been set
  /// by Setup.
  /// </summary>
  public override void InitFocus()
  { SetInitCell(m_frmView.Itm[EFrm_ZHN_HFE._1].CCol);
  }


  /// <summary>
  /// Clears the whole form, passing null as FrmClear's only argument.
  /// </summary>
  public override void RunClear()
  { FrmClear(null);
  }


  /// <summary>
  /// Always false, so the form does not offer itself for clearing.
  /// </summary>
  public override bool CanClear
  {
    get
    { return false;
    }
  }


  /// <summary>
  /// Empties the hidden result items _69 to _93 before the base class handles the forwarded data,
  /// so none of the earlier CalcYearTaxInt results or their total remain at that point.
  /// </summary>
  public override void ApplyDataForwarded()
  { FrmView vw= TaxData.Frm[EDatZHN._100_HFE].Default;

    vw.Itm[EFrm_ZHN_HFE._69].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._70].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._71].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._72].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._73].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._74].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._75].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._76].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._77].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._78].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._79].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._80].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._81].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._82].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._83].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._84].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._85].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._86].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._87].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._88].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._89].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._90].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._91].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._92].CCol.ClearValue();
    vw.Itm[EFrm_ZHN_HFE._93].CCol.ClearValue();

    // The base call comes after the clears; calling it first would let the base logic see the old
    // results.
    base.ApplyDataForwarded();
  }


  /// <summary>
  /// Takes the HasData flag of the whole 100_HFE form data rather than checking single items.
  /// </summary>
  public override void EvalData()
  {
    HasData= TaxData.Frm[EDatZHN._100_HFE].HasData;
  }

  /// <summary>
  /// After the base entry logic, tells bindings that IsFormInterim may have changed; the string has
  /// to match the property name exactly for the notification to reach them.
  /// </summary>
  public override   void EnterFrmDisplay()
  {
    base.EnterFrmDisplay();
    RaisePropChanged("IsFormInterim");
  }

  #endregion

  #region Instance - XML


  /// <summary>
  /// Replaces mainForm.revenue with a new revenueType and fills it from this form's items and from
  /// tables of other forms. It then builds a canton extension, attached only if at least one branch
  /// set b_hasData. errResult must be non-null, since messages are added to it directly; mainForm
  /// itself is not reassigned, only its revenue member.
  /// </summary>
  public void GetXml0119(ref List<string> errResult, ref mainFormType mainForm)
  {
    revenueType                     revenue=                             mainForm.revenue= new revenueType();
    TaxData                         tax= TaxData;
    int                             intTaxYear= TaxData.TaxYear;
    PrsDict                         prs= TaxData.Prs;
    AdrDict                         adr= TaxData.Adr;

    bool                            b_hasPrs2=                           prs[EPrsZHN._013_PrsInSB].P0Col.BooleanVal;

    FrmView                         vw_061= tax.Frm[EDatZHN._061_IkL].View[0];
    FrmView                         vw_062= tax.Frm[EDatZHN._061_IkL].View[1];
    FrmView                         vw_100= tax.Frm[EDatZHN._100_HFE].Default;
    FrmView                         vw_108= tax.Frm[EDatZHN._108_GaP].Default;
    FrmView                         vw_002= tax.Frm[EDatZHN._002_CHN].View[0];
    FrmView                         vw_102= tax.Frm[EDatZHN._002_CHN].View[1];
    FrmView                         vw_018= tax.Frm[EDatZHN._018_HAB].View[0];
    FrmView                         vw_218= tax.Frm[EDatZHN._018_HAB].View[1];
    FrmView                         vw_021= tax.Frm[EDatZHN._021_HAV].View[0];
    FrmView                         vw_221= tax.Frm[EDatZHN._021_HAV].View[1];
    FrmView                         vw_023= tax.Frm[EDatZHN._023_HBB].Default;
    FrmView                         vw_024= tax.Frm[EDatZHN._024_HBG].Default;

    FrmView                         vw_036= tax.Frm[EDatZHN._036_EAI].View[0];
    // Here vw_037 and vw_039 are the P2 views of EAI and ERP, while vw_036 and vw_038 are the P1
    // views; in Init the same local names point at other forms.
    FrmView                         vw_037= tax.Frm[EDatZHN._036_EAI].View[1];
    FrmView                         vw_038= tax.Frm[EDatZHN._037_ERP].View[0];
    FrmView                         vw_039= tax.Frm[EDatZHN._037_ERP].View[1];

    FrmView                         vw_051= tax.Frm[EDatZHN._051_MSE].Default;
    FrmView                         vw_040= tax.Frm[EDatZHN._040_EKA].Default;
    FrmView                         vw_046= tax.Frm[EDatZHN._046_FENLEVEL].Default;

    TblView                         lv_001= tax.Tbl[EDatZHN._001_CHN].Default;
    TblView                         lv_030= tax.Tbl[ETblZHN._030_ERP38_P1].Default;
    TblView                         lv_EAI8_P1=  tax.Tbl[ETblZHN._035_EAI8_P1].View[0];
    TblView                         lv_EAI8_P2=  tax.Tbl[ETblZHN._035_EAI8_P1].View[1];
    // The two views of table 036_ERP9I_P2 are the pension line source both for the partner pension
    // fields and for the pension details further down.
    TblView                         lv_ERP38_P1= tax.Tbl[ETblZHN._036_ERP9I_P2].View[0];
    TblView                         lv_ERP38_P2= tax.Tbl[ETblZHN._036_ERP9I_P2].View[1];

    TblView                         lv_102= tax.Tbl[ETblZHN._048_VKL].Default;

    TblView                         lv_039_EFK13A= tax.Tbl[ETblZHN._039_EFK13A].Default;
    TblView                         lv_053_EKA7P1= tax.Tbl[ETblZHN._053_EKA7P1].Default;

    FrmItm                          f_100_HFE_1= vw_100.Itm[EFrm_ZHN_HFE._1];
    FrmItm                          f_100_HFE_2= vw_100.Itm[EFrm_ZHN_HFE._2];
    FrmItm                          f_100_HFE_3= vw_100.Itm[EFrm_ZHN_HFE._3];
    FrmItm                          f_100_HFE_4= vw_100.Itm[EFrm_ZHN_HFE._4];
    FrmItm                          f_100_HFE_5= vw_100.Itm[EFrm_ZHN_HFE._5];
    FrmItm                          f_100_HFE_6= vw_100.Itm[EFrm_ZHN_HFE._6];
    FrmItm                          f_100_HFE_7= vw_100.Itm[EFrm_ZHN_HFE._7];
    FrmItm                          f_100_HFE_8= vw_100.Itm[EFrm_ZHN_HFE._8];
    FrmItm                          f_100_HFE_13=vw_100.Itm[EFrm_ZHN_HFE._13];
    FrmItm                          f_100_HFE_14=vw_100.Itm[EFrm_ZHN_HFE._14];
    FrmItm                          f_100_HFE_33=vw_100.Itm[EFrm_ZHN_HFE._33];
    FrmItm                          f_100_HFE_34=vw_100.Itm[EFrm_ZHN_HFE._34];
    FrmItm                          f_100_HFE_35=vw_100.Itm[EFrm_ZHN_HFE._35];
    FrmItm                          f_100_HFE_36=vw_100.Itm[EFrm_ZHN_HFE._36];
    FrmItm                          f_100_HFE_37=vw_100.Itm[EFrm_ZHN_HFE._37];
    FrmItm                          f_100_HFE_38=vw_100.Itm[EFrm_ZHN_HFE._38];
    FrmItm                          f_100_HFE_39=vw_100.Itm[EFrm_ZHN_HFE._39];
    FrmItm                          f_100_HFE_40=vw_100.Itm[EFrm_ZHN_HFE._40];
    FrmItm                          f_100_HFE_41=vw_100.Itm[EFrm_ZHN_HFE._41];
    FrmItm                          f_100_HFE_42=vw_100.Itm[EFrm_ZHN_HFE._42];
    FrmItm                          f_100_HFE_43=vw_100.Itm[EFrm_ZHN_HFE._43];
    FrmItm                          f_100_HFE_44=vw_100.Itm[EFrm_ZHN_HFE._44];
    FrmItm                          f_100_HFE_45=vw_100.Itm[EFrm_ZHN_HFE._45];

    FrmItm                          f_100_HFE_47=vw_100.Itm[EFrm_ZHN_HFE._47];
    FrmItm                          f_100_HFE_46=vw_100.Itm[EFrm_ZHN_HFE._46];
    FrmItm                          f_100_HFE_50=vw_100.Itm[EFrm_ZHN_HFE._50];
    FrmItm                          f_100_HFE_51=vw_100.Itm[EFrm_ZHN_HFE._51];
    FrmItm                          f_100_HFE_52=vw_100.Itm[EFrm_ZHN_HFE._52];

    FrmItm                          f_100_HFE_55=vw_100.Itm[EFrm_ZHN_HFE._55];
    FrmItm                          f_100_HFE_56=vw_100.Itm[EFrm_ZHN_HFE._56];
    FrmItm                          f_100_HFE_57=vw_100.Itm[EFrm_ZHN_HFE._57];
    FrmItm                          f_100_HFE_58=vw_100.Itm[EFrm_ZHN_HFE._58];
    FrmItm                          f_100_HFE_59=vw_100.Itm[EFrm_ZHN_HFE._59];
    FrmItm                          f_100_HFE_60=vw_100.Itm[EFrm_ZHN_HFE._60];

    FrmItm                          f_100_HFE_61=vw_100.Itm[EFrm_ZHN_HFE._61];
    FrmItm                          f_100_HFE_62=vw_100.Itm[EFrm_ZHN_HFE._62];
    FrmItm                          f_100_HFE_63=vw_100.Itm[EFrm_ZHN_HFE._63];

    FrmItm                          f_108_HFA_34=    vw_108.Itm[EFrm_ZHN_HFA._34];   // FABI

    FrmItm                          f_018_HAB_3_1LN1=vw_018.Itm[EFrm_ZHN_HAB._3];
    FrmItm                          f_218_HAB_3_1LN1=vw_218.Itm[EFrm_ZHN_HAB._3];
    FrmItm                          f_018_HAB_3_1LN2=vw_018.Itm[EFrm_ZHN_HAB._4];
    FrmItm                          f_218_HAB_3_1LN2=vw_218.Itm[EFrm_ZHN_HAB._4];

    FrmItm                          f_021_HAV_3_5_1LN1=vw_021.Itm[EFrm_ZHN_HAV._3];
    FrmItm                          f_221_HAV_3_5_1LN1=vw_221.Itm[EFrm_ZHN_HAV._3];
    FrmItm                          f_021_HAV_3_5_1LN2=vw_021.Itm[EFrm_ZHN_HAV._4];
    FrmItm                          f_221_HAV_3_5_1LN2=vw_221.Itm[EFrm_ZHN_HAV._4];

    FrmItm                          f_023_HBB_5_1LN24= vw_023.Itm[EFrm_ZHN_HBB._5];
    FrmItm                          f_023_HBB_5_1LN25= vw_023.Itm[EFrm_ZHN_HBB._6];
    FrmItm                          f_023_HBB_5_1LN26= vw_023.Itm[EFrm_ZHN_HBB._7];
    FrmItm                          f_023_HBB_5_1LN27= vw_023.Itm[EFrm_ZHN_HBB._8];
    // Unlike the locals of the same names in Init, these point to HBB item _31 (LN28) and item
    // _215 (LN24A), and HBG item _147 (LN28); these items drive the B and G sheet output.
    FrmItm                          f_023_HBB_5_1LN28= vw_023.Itm[EFrm_ZHN_HBB._31];
    FrmItm                          f_023_HBB_5_1LN24A=vw_023.Itm[EFrm_ZHN_HBB._215];
    FrmItm                          f_024_HBG_5_1LN24= vw_024.Itm[EFrm_ZHN_HBG._5];
    FrmItm                          f_024_HBG_5_1LN25= vw_024.Itm[EFrm_ZHN_HBG._6];
    FrmItm                          f_024_HBG_5_1LN26= vw_024.Itm[EFrm_ZHN_HBG._7];
    FrmItm                          f_024_HBG_5_1LN27= vw_024.Itm[EFrm_ZHN_HBG._8];
    FrmItm                          f_024_HBG_5_1LN28= vw_024.Itm[EFrm_ZHN_HBG._147];

    string                          s_lnm;
    ITblLine                        l_prop;

    eZH.revenueExtensionType        xExt;
    bool                            b_hasData;

    // partnerAmountType.Create takes the P1 cell first and the P2 cell second, following the
    // odd/even item pairing from Setup.
    revenue.employedMainRevenue=                 partnerAmountType.Create(f_100_HFE_1.CCol, f_100_HFE_2.CCol);
    revenue.employedSidelineRevenue=             partnerAmountType.Create(f_100_HFE_3.CCol, f_100_HFE_4.CCol);
    revenue.selfemployedMainRevenue=             partnerAmountType.Create(f_100_HFE_5.CCol, f_100_HFE_6.CCol);
    revenue.selfemployedSidelineRevenue=         partnerAmountType.Create(f_100_HFE_7.CCol, f_100_HFE_8.CCol);
    {
      // Holds the first matching EAI cell per person; it stays null when no row matches and is
      // passed as null to insurance100Type.Create.
      ITaxCell                        c_EAI_P1= null;
      ITaxCell                        c_EAI_P2= null;

      // Scans rows up to Calc.RowCount and stops at the first active row whose ECol_ZHN_ERP._18
      // cell has content, taking that row's ECol_ZHN_EAI._17 cell; later matching rows are
      // ignored.
      for (int n= 0; n < lv_EAI8_P1.Calc.RowCount; n++)
      { if (lv_EAI8_P1.Row[n].IsActive
        &&  (lv_EAI8_P1.Row[n]?.GetColCell(ECol_ZHN_ERP._18)?.IsContent ?? false))
        { c_EAI_P1= lv_EAI8_P1.Row[n]?.GetColCell(ECol_ZHN_EAI._17);
          break;
        }
      }
      for (int n= 0; n < lv_EAI8_P2.Calc.RowCount; n++)
      { if (lv_EAI8_P2.Row[n].IsActive
        &&  (lv_EAI8_P2.Row[n]?.GetColCell(ECol_ZHN_ERP._18)?.IsContent ?? false))
        { c_EAI_P2= lv_EAI8_P2.Row[n]?.GetColCell(ECol_ZHN_EAI._17);
          break;
        }
      }
      revenue.insuranceAHVIV100=                   insurance100Type.Create(f_100_HFE_13.CCol, f_100_HFE_14.CCol, c_EAI_P1, c_EAI_P2);
      revenue.insuranceAHVIV100Amount=             partnerAmountType.Create(f_100_HFE_13.CCol, f_100_HFE_14.CCol);

      // Pension split for P1, run only when _33 is used. lvls collects the index and column 18
      // value of every active line in the P1 pension table whose column 18 is used.
      if (f_100_HFE_33.CCol.IsUsed)
      { int              n=  f_100_HFE_33.CCol.Int32Val;
        int?             nTot= lv_ERP38_P1.Tot[ECol_ZHN_ERP._18]?.Int32Val;
        IList<ITblLine>  lines= lv_ERP38_P1.Calc.TblLines;
        List<int[]>      lvls= new List<int[]>();
        ITblLine         ltmp;
        ITaxCell[]       ctmp;

        for (int k= 0; k < lines.Count; k++)
        { if (lines[k].IsActive)
          { ITaxCell     c18= lines[k].GetColCell(ECol_ZHN_ERP._18);
            if (c18 != null
            &&  c18.IsUsed)
            { lvls.Add(new int[] { k, c18.Int32Val });
            }
          }
        }
        // The first qualifying line always goes into pension1Partner1. When lvls holds no entry,
        // pension1Partner1 is left unset.
        if (lvls.Count > 0)
        { ltmp= lines[lvls[0][0]];
          // Columns 16, 17 and 18 of the chosen line go to pensionType.Create in that order.
          ctmp= new ITaxCell[] { ltmp.GetColCell(ECol_ZHN_ERP._16), ltmp.GetColCell(ECol_ZHN_ERP._17), ltmp.GetColCell(ECol_ZHN_ERP._18) };
          revenue.pension1Partner1=                  pensionType.Create(ctmp[0], ctmp[1], ctmp[2]);
        }
        // With exactly two qualifying lines, the second line becomes pension2FPartner1 as a full
        // entry of its own.
        if (lvls.Count == 2)
        { ltmp= lines[lvls[1][0]];
          ctmp= new ITaxCell[] { ltmp.GetColCell(ECol_ZHN_ERP._16), ltmp.GetColCell(ECol_ZHN_ERP._17), ltmp.GetColCell(ECol_ZHN_ERP._18) };
          revenue.pension2FPartner1=               pensionType.Create(ctmp[0], ctmp[1], ctmp[2]);
        }
        // With more than two lines, pension2FPartner1 is a single 100% entry holding the rest of
        // _33 after the first line. Example: _33 = 30000 and lines with column 18 values 12000,
        // 10000 and 8000 give amount100 and amountFinal "18000". With a single line no second
        // entry is built.
        if (lvls.Count > 2)
        { string         s_rest= (n - lvls[0][1]).ToString();
          revenue.pension2FPartner1=               new pensionType()
                                                   { amount100=    s_rest
                                                   , percentage=   "100"
                                                   , amountFinal=  s_rest
                                                   };
        }
      }
      // Same split for P2, driven by _35 and the P2 pension table.
      if (f_100_HFE_35.CCol.IsUsed)
      { int              n=  f_100_HFE_35.CCol.Int32Val;
        int?             nTot= lv_ERP38_P2.Tot[ECol_ZHN_ERP._18]?.Int32Val;
        IList<ITblLine>  lines= lv_ERP38_P2.Calc.TblLines;
        List<int[]>      lvls= new List<int[]>();
        ITblLine         ltmp;
        ITaxCell[]       ctmp;

        for (int k= 0; k < lines.Count; k++)
        { if (lines[k].IsActive)
          { ITaxCell     c18= lines[k].GetColCell(ECol_ZHN_ERP._18);
            if (c18 != null
            &&  c18.IsUsed)
            { lvls.Add(new int[] { k, c18.Int32Val });
            }
          }
        }
        // As for P1, pension1Partner2 is left unset when no qualifying line exists.
        if (lvls.Count > 0)
        { ltmp= lines[lvls[0][0]];
          ctmp= new ITaxCell[] { ltmp.GetColCell(ECol_ZHN_ERP._16), ltmp.GetColCell(ECol_ZHN_ERP._17), ltmp.GetColCell(ECol_ZHN_ERP._18) };
          revenue.pension1Partner2=                  pensionType.Create(ctmp[0], ctmp[1], ctmp[2]);
        }
        if (lvls.Count == 2)
        { ltmp= lines[lvls[1][0]];
          ctmp= new ITaxCell[] { ltmp.GetColCell(ECol_ZHN_ERP._16), ltmp.GetColCell(ECol_ZHN_ERP._17), ltmp.GetColCell(ECol_ZHN_ERP._18) };
          revenue.pension2FPartner2=               pensionType.Create(ctmp[0], ctmp[1], ctmp[2]);
        }
        if (lvls.Count > 2)
        { string         s_rest= (n - lvls[0][1]).ToString();
          revenue.pension2FPartner2=               new pensionType()
                                                   { amount100=    s_rest
                                                   , percentage=   "100"
                                                   , amountFinal=  s_rest
                                                   };
        }
      }
    }
    revenue.unemploymentInsurance=               partnerAmountType.Create(f_100_HFE_37.CCol, f_100_HFE_38.CCol);
    revenue.childAllowances=                     partnerAmountType.Create(f_100_HFE_39.CCol, f_100_HFE_40.CCol);
    revenue.securitiesRevenue=                   taxAmountType.Create(f_100_HFE_41.CCol, f_100_HFE_41.CCol);
    // GetXmlIntString supplies the XML text of an integer cell; these single-value lines have no
    // P1/P2 split.
    revenue.securitiesRevenueQualified=          f_100_HFE_42.CCol.GetXmlIntString();
    revenue.restRevenueAlimony=                  f_100_HFE_43.CCol.GetXmlIntString();
    revenue.restRevenueAlimonyChild=             f_100_HFE_44.CCol.GetXmlIntString();
    revenue.restRevenueInheritanceEtc=           f_100_HFE_45.CCol.GetXmlIntString();
    // The description is the plain string value of _47, and the amount comes from _46, which
    // before 2022 is the total of _50 to _52.
    revenue.restRevenueFreeText=                 f_100_HFE_47.CCol.StringVal;
    revenue.restRevenueFreeTextAmount=           f_100_HFE_46.CCol.GetXmlIntString();

    // The lump-sum text is chosen in two steps: "Aufstellung" when the 051 form has data,
    // otherwise VKL column 15 of row 0. The check below then replaces either choice with EFK13A
    // column 17 whenever the 040 form has no data, so the first choice only survives when 040 has
    // data.
    if (vw_051.HasData)
    { revenue.restRevenueLumpSumSettlementText=  "Aufstellung";
    }
    else
    { revenue.restRevenueLumpSumSettlementText=  lv_102.Row[0]?.GetXmlString(ECol_ZHN_VKL._15);
    }
    if (!vw_040.HasData)
    { revenue.restRevenueLumpSumSettlementText=  lv_039_EFK13A.Row[0]?.GetXmlIntString(ECol_ZHN_EKA._17);
    }
    revenue.restRevenueLumpSumSettlementAmount=  f_100_HFE_55.CCol.GetXmlIntString();

    // Reads row 0 of page 0 of table 030. The null-conditional chain leaves l_prop null when any
    // link is missing; in that case, or when the row is inactive, every property field stays
    // unset.
    l_prop= lv_030?.Page[0]?.Row[0];
    if (l_prop != null
    &&  l_prop.IsActive
    )
    { ITaxCell c_TaxAccSource= l_prop.Col[ECol_CHN_EST._31];
      // A missing source selector cell counts as 1; with 1 the maintenance amount comes from
      // column 63, otherwise from column 64.
      int      n_TaxAccSource= c_TaxAccSource == null ? 1 : (int) c_TaxAccSource.GetEnumVal<ETaxAccSource>();
      int      n_Unterhalt63= l_prop.Col[ECol_CHN_EST._63]?.Int32Val ?? 0;
      int      n_Unterhalt64= l_prop.Col[ECol_CHN_EST._64]?.Int32Val ?? 0;
      int      n_Unterhalt= n_TaxAccSource == 1 ? n_Unterhalt63 : n_Unterhalt64;
      bool     b_effektiverUnterhalt= l_prop.Col[ECol_CHN_EST._61]?.BooleanVal ?? false;
      // Column 61 true sends column 62 to propertyDeductionFlatrate; column 61 false with a
      // nonzero maintenance amount sends that amount to propertyDeductionEffective. Example:
      // column 61 false, selector 1 and column 63 = 4500 give propertyDeductionEffective "4500"
      // and no flat-rate value. A zero amount leaves both unset.
      bool     b_useUnterhaltAll= !b_effektiverUnterhalt && n_Unterhalt != 0;

      revenue.propertyNotionalRentalValue=         l_prop.Col[ECol_CHN_EST._44]?.GetXmlIntString();
      revenue.propertyRevenueRent=                 l_prop.Col[ECol_CHN_EST._58]?.GetXmlIntString();
      revenue.propertyRevenueGross=                l_prop.Col[ECol_CHN_EST._59]?.GetXmlIntString();
      revenue.propertyDeductionFlatrate=           b_effektiverUnterhalt ? l_prop.Col[ECol_CHN_EST._62]?.GetXmlIntString() : null;
      revenue.propertyDeductionEffective=          b_useUnterhaltAll ? n_Unterhalt.ToString() : null;
      revenue.propertyRemainingRevenue=            f_100_HFE_61.CCol.GetXmlIntString();

      // A used remaining-revenue value from _61 adds a message asking for the property to be
      // listed in the property register; the value is still written.
      if (revenue.propertyRemainingRevenue.IsUsed())
      { errResult.Add("- [Liegenschaften] Die Liegenschaft im Hauptformular Pos 6.1/31.1 muss im Liegenschaftenverzeichnis aufgeführt werden.");
      }
    }
    // Other-property income and the total are written whether or not the property row exists.
    revenue.propertyRevenueOtherProperty=        f_100_HFE_62.CCol.GetXmlIntString();
    revenue.totalAmountRevenue=                  taxAmountType.Create(f_100_HFE_63.CCol, f_100_HFE_63.CCol);
    //
    //...Extension
    xExt= new eZH.revenueExtensionType();
    // b_hasData starts false, and each branch that writes extension content sets it; at the end it
    // decides whether cantonExtension is emitted at all.
    b_hasData= false;
    s_lnm= null;

    // Employed main details for P1, only when _1 is used. If _1 was not typed by hand and the 002
    // view has data, one detail is built per active line of table 015_IkL View[0], and null
    // results are dropped. An empty list leaves the field null.
    if (f_100_HFE_1.CCol.IsUsed)
    { if (  !f_100_HFE_1.CCol.IsManualEntry
      &&  vw_002.HasData
      )
      { List<employedMainRevenueDetailType>
                                  l61xms= new List<employedMainRevenueDetailType>();
        foreach (TblLine l in tax.Tbl[ETblZHN._015_IkL].View[0].Calc.TblLines)
        { if (l.IsActive)
          { employedMainRevenueDetailType
                                  pGW1= employedMainRevenueDetailType.Create(l);
            if (pGW1 != null)
            { l61xms.Add(pGW1);
            }
          }
        }
        if (l61xms.IsUsed())
        { b_hasData= true;
          xExt.employedMainRevenueDetailP1=      l61xms.ToArray();
        }
      }
      // Fallback when no table details were produced: a single detail built from HFP item _3 of
      // the 061 view together with the _1 cell. This path does not set b_hasData on its own.
      if (xExt.employedMainRevenueDetailP1 == null)
      { ITaxCell               f61xTC= vw_061.Itm[EFrm_ZHN_HFP._3].CCol;

        xExt.employedMainRevenueDetailP1=      employedMainRevenueDetailType.Create(f61xTC, f_100_HFE_1.CCol);
      }
      // If the field is still null after both attempts, a missing-details message is added.
      if (xExt.employedMainRevenueDetailP1 == null)
      { errResult.Add("[100]  P1: HE - Lohnausweis : Details fehlen");
      }
    }
    // Same two-step pattern for P2, using the 102 view, 015_IkL View[1] and the 062 view.
    if (f_100_HFE_2.CCol.IsUsed)
    { if (  !f_100_HFE_2.CCol.IsManualEntry
      &&  vw_102.HasData
      )
      { List<employedMainRevenueDetailType>
                                  l62xms= new List<employedMainRevenueDetailType>();
        foreach (TblLine l in tax.Tbl[ETblZHN._015_IkL].View[1].Calc.TblLines)
        { if (l.IsActive)
          { employedMainRevenueDetailType
                                  pGW1= employedMainRevenueDetailType.Create(l);
            if (pGW1 != null)
            { l62xms.Add(pGW1);
            }
          }
        }
        if (l62xms.IsUsed())
        { b_hasData= true;
          xExt.employedMainRevenueDetailP2=      l62xms.ToArray();
        }
      }
      if (xExt.employedMainRevenueDetailP2 == null)
      { ITaxCell               f62xTC= vw_062.Itm[EFrm_ZHN_HFP._3].CCol;

        xExt.employedMainRevenueDetailP2=      employedMainRevenueDetailType.Create(f62xTC, f_100_HFE_2.CCol);
      }
      if (xExt.employedMainRevenueDetailP2 == null)
      { errResult.Add("[101]  P2: HE - Lohnausweis : Details fehlen");
      }
    }
    // Sideline details read table 019_GaP instead of 015_IkL. For P1 the gate is again the 002
    // view and the fallback the 061 view, as for main revenue.
    if (f_100_HFE_3.CCol.IsUsed)
    { if (  !f_100_HFE_3.CCol.IsManualEntry
      &&  vw_002.HasData
      )
      { List<employedSidelineRevenueDetailType>
                                  l108xms= new List<employedSidelineRevenueDetailType>();
        foreach (TblLine l in tax.Tbl[ETblZHN._019_GaP].View[0].Calc.TblLines)
        { if (l.IsActive)
          { employedSidelineRevenueDetailType
                                  pGW1= employedSidelineRevenueDetailType.Create(l);
            if (pGW1 != null)
            { l108xms.Add(pGW1);
            }
          }
        }
        if (l108xms.IsUsed())
        { b_hasData= true;
          xExt.employedSidelineRevenueDetailP1=  l108xms.ToArray();
        }
      }
      if (xExt.employedSidelineRevenueDetailP1 == null)
      { ITaxCell               f108xTC= vw_061.Itm[EFrm_ZHN_HFP._3].CCol;

        xExt.employedSidelineRevenueDetailP1=  employedSidelineRevenueDetailType.Create(f108xTC, f_100_HFE_3.CCol);
      }
      if (xExt.employedSidelineRevenueDetailP1 == null)
      { errResult.Add("[102]  P1: NE - Lohnausweis : Details fehlen");
      }
    }
    // P2 sideline: gated by the 102 view, reading 019_GaP View[1], with the 062 view as fallback.
    if (f_100_HFE_4.CCol.IsUsed)
    { if (  !f_100_HFE_4.CCol.IsManualEntry
      &&  vw_102.HasData
      )
      { List<employedSidelineRevenueDetailType>
                                  l109xms= new List<employedSidelineRevenueDetailType>();
        foreach (TblLine l in tax.Tbl[ETblZHN._019_GaP].View[1].Calc.TblLines)
        { if (l.IsActive)
          { employedSidelineRevenueDetailType
                                  pGW1= employedSidelineRevenueDetailType.Create(l);
            if (pGW1 != null)
            { l109xms.Add(pGW1);
            }
          }
        }
        if (l109xms.IsUsed())
        { b_hasData= true;
          xExt.employedSidelineRevenueDetailP2=  l109xms.ToArray();
        }
      }
      if (xExt.employedSidelineRevenueDetailP2 == null)
      { ITaxCell               f109xTC= vw_062.Itm[EFrm_ZHN_HFP._3].CCol;

        xExt.employedSidelineRevenueDetailP2=  employedSidelineRevenueDetailType.Create(f109xTC, f_100_HFE_4.CCol);
      }
      if (xExt.employedSidelineRevenueDetailP2 == null)
      { errResult.Add("[103]  P2: NE - Lohnausweis : Details fehlen");
      }
    }
    // Runs only when the pension split produced pension2FPartner1, that is, with at least two
    // qualifying P1 lines. A detail is collected from every active line that yields one, and the
    // first collected entry is dropped. Example: three such lines give two details. With one entry
    // or none the field stays null and a message is added.
    if (revenue.pension2FPartner1 != null)
    { List<pensionDetailType>       l1ms= new List<pensionDetailType>();
      foreach (TblLine l in lv_ERP38_P1.Calc.TblLines)
      { if (l.IsActive)
        { pensionDetailType           l1xm= pensionDetailType.Create(l);
          if (l1xm != null)
          { l1ms.Add(l1xm);
          }
        }
      }
      if (l1ms.Count > 1)
      { b_hasData= true;
        xExt.pensionDetailP1=                      l1ms.Skip(1).ToArray();
      }
      if (xExt.pensionDetailP1 == null)
      { errResult.Add("[134]  P1: Renten/Pensionen : Details fehlen");
      }
    }
    // Same for P2, gated on pension2FPartner2.
    if (revenue.pension2FPartner2 != null)
    { List<pensionDetailType>       l2ms= new List<pensionDetailType>();
      foreach (TblLine l in lv_ERP38_P2.Calc.TblLines)
      { if (l.IsActive)
        { pensionDetailType           l2xm= pensionDetailType.Create(l);
          if (l2xm != null)
          { l2ms.Add(l2xm);
          }
        }
      }
      if (l2ms.Count > 1)
      { b_hasData= true;
        xExt.pensionDetailP2=                      l2ms.Skip(1).ToArray();
      }
      if (xExt.pensionDetailP2 == null)
      { errResult.Add("[136]  P2: Renten/Pensionen : Details fehlen");
      }
    }
    // Simplified sheet A for P1. Data in the 021 view marks the extension as used even if neither
    // line below is used. The main and sideline fields both call GetXml0119 on the item for
    // SteAV1.
    if (vw_021.HasData)
    { b_hasData= true;
      if (f_021_HAV_3_5_1LN1.CCol.IsUsed)
      { xExt.mainRevenueSupportSheetAWithoutP1=    FrmViewVM.GetTaxFrmItem<VM_ZHN_HAV>(EFrmZHN.SteAV1).GetXml0119(ref errResult);
        if (xExt.mainRevenueSupportSheetAWithoutP1 == null)
        { errResult.Add("[120]  P1: HE - HbA vereinfacht: Details fehlen");
        }
      }
      if (f_021_HAV_3_5_1LN2.CCol.IsUsed)
      { xExt.sidelineRevenueSupportSheetAWithoutP1=FrmViewVM.GetTaxFrmItem<VM_ZHN_HAV>(EFrmZHN.SteAV1).GetXml0119(ref errResult);
        if (xExt.sidelineRevenueSupportSheetAWithoutP1 == null)
        { errResult.Add("[122]  P1: NE - HbA vereinfacht: Details fehlen");
        }
      }
    }
    // P2 counterpart, using the item for SteAV2.
    if (vw_221.HasData)
    { b_hasData= true;
      if (f_221_HAV_3_5_1LN1.CCol.IsUsed)
      { xExt.mainRevenueSupportSheetAWithoutP2=    FrmViewVM.GetTaxFrmItem<VM_ZHN_HAV>(EFrmZHN.SteAV2).GetXml0119(ref errResult);
        if (xExt.mainRevenueSupportSheetAWithoutP2 == null)
        { errResult.Add("[121]  P2: HE - HbA vereinfacht: Details fehlen");
        }
      }
      if (f_221_HAV_3_5_1LN2.CCol.IsUsed)
      { xExt.sidelineRevenueSupportSheetAWithoutP2=FrmViewVM.GetTaxFrmItem<VM_ZHN_HAV>(EFrmZHN.SteAV2).GetXml0119(ref errResult);
        if (xExt.sidelineRevenueSupportSheetAWithoutP2 == null)
        { errResult.Add("[123]  P2: NE - HbA vereinfacht: Details fehlen");
        }
      }
    }
    // Sheet A with accounting uses the SteAB1 item for P1 (and SteAB2 for P2 below), gated the
    // same way as the simplified sheet.
    if (vw_018.HasData)
    { b_hasData= true;
      if (f_018_HAB_3_1LN1.CCol.IsUsed)
      { xExt.mainRevenueSupportSheetAWithP1=       FrmViewVM.GetTaxFrmItem<VM_ZHN_HAB>(EFrmZHN.SteAB1).GetXml0119(ref errResult);
        if (xExt.mainRevenueSupportSheetAWithP1 == null)
        { errResult.Add("[120]  P1: HE - HbA Buchhaltung: Details fehlen");
        }
      }
      if (f_018_HAB_3_1LN2.CCol.IsUsed)
      { xExt.sidelineRevenueSupportSheetAWithP1=   FrmViewVM.GetTaxFrmItem<VM_ZHN_HAB>(EFrmZHN.SteAB1).GetXml0119(ref errResult);
        if (xExt.sidelineRevenueSupportSheetAWithP1 == null)
        { errResult.Add("[122]  P1: HE - HbA Buchhaltung: Details fehlen");
        }
      }
    }
    if (vw_218.HasData)
    { b_hasData= true;
      if (f_218_HAB_3_1LN1.CCol.IsUsed)
      { xExt.mainRevenueSupportSheetAWithP2=       FrmViewVM.GetTaxFrmItem<VM_ZHN_HAB>(EFrmZHN.SteAB2).GetXml0119(ref errResult);
        if (xExt.mainRevenueSupportSheetAWithP2 == null)
        { errResult.Add("[121]  P2: HE - HbA Buchhaltung: Details fehlen");
        }
      }
      if (f_218_HAB_3_1LN2.CCol.IsUsed)
      { xExt.sidelineRevenueSupportSheetAWithP2=   FrmViewVM.GetTaxFrmItem<VM_ZHN_HAB>(EFrmZHN.SteAB2).GetXml0119(ref errResult);
        if (xExt.sidelineRevenueSupportSheetAWithP2 == null)
        { errResult.Add("[123]  P2: NE - HbA Buchhaltung: Details fehlen");
        }
      }
    }
    // Sheet B is entered when HBB item _31 or _215 is used; b_anyAccount selects the _31 value if
    // used, else the _215 value. The booleans of HBB items _5 to _8 are tested in that order, and
    // only the first true one picks the slot: P1 main, P2 main, P1 sideline, P2 sideline. If none
    // is true nothing is written, but b_hasData is already set.
    if (f_023_HBB_5_1LN28.CCol.IsUsed
    ||  f_023_HBB_5_1LN24A.CCol.IsUsed)
    { bool         b_anyAccount=  f_023_HBB_5_1LN28.CCol.IsUsed;

      b_hasData= true;
      if (f_023_HBB_5_1LN24.CCol.BooleanVal)
      { if (b_anyAccount)
        { xExt.mainRevenueSupportSheetBAccountingP1= f_023_HBB_5_1LN28.CCol.GetXmlIntString();
        }
        else
        { xExt.mainRevenueSupportSheetBNoAccountingP1= f_023_HBB_5_1LN24A.CCol.GetXmlIntString();
        }
        // If GetXmlIntString returned null for both fields of the chosen slot, a message is added.
        if (xExt.mainRevenueSupportSheetBAccountingP1 == null
        &&  xExt.mainRevenueSupportSheetBNoAccountingP1 == null)
        { errResult.Add("[120]  P1: HE - HbB Landwirtschaft: Details fehlen");
        }
      }
      else
      { if (f_023_HBB_5_1LN25.CCol.BooleanVal)
        { if (b_anyAccount)
          { xExt.mainRevenueSupportSheetBAccountingP2= f_023_HBB_5_1LN28.CCol.GetXmlIntString();
          }
          else
          { xExt.mainRevenueSupportSheetBNoAccountingP2= f_023_HBB_5_1LN24A.CCol.GetXmlIntString();
          }
          if (xExt.mainRevenueSupportSheetBAccountingP2 == null
          &&  xExt.mainRevenueSupportSheetBNoAccountingP2 == null)
          { errResult.Add("[121]  P2: HE - HbB Landwirtschaft: Details fehlen");
          }
        }
        else
        { if (f_023_HBB_5_1LN26.CCol.BooleanVal)
          { if (b_anyAccount)
            { xExt.sidelineRevenueSupportSheetBAccountingP1= f_023_HBB_5_1LN28.CCol.GetXmlIntString();
            }
            else
            { xExt.sidelineRevenueSupportSheetBNoAccountingP1= f_023_HBB_5_1LN24A.CCol.GetXmlIntString();
            }
            if (xExt.sidelineRevenueSupportSheetBAccountingP1 == null
            &&  xExt.sidelineRevenueSupportSheetBNoAccountingP1 == null)
            { errResult.Add("[122]  P1: NE - HbB Landwirtschaft: Details fehlen");
            }
          }
          else
          { if (f_023_HBB_5_1LN27.CCol.BooleanVal)
            { if (b_anyAccount)
              { xExt.sidelineRevenueSupportSheetBAccountingP2= f_023_HBB_5_1LN28.CCol.GetXmlIntString();
              }
              else
              { xExt.sidelineRevenueSupportSheetBNoAccountingP2= f_023_HBB_5_1LN24A.CCol.GetXmlIntString();
              }
              if (xExt.sidelineRevenueSupportSheetBAccountingP2 == null
              &&  xExt.sidelineRevenueSupportSheetBNoAccountingP2 == null)
              { errResult.Add("[123]  P2: NE - HbB Landwirtschaft: Details fehlen");
              }
            }
          }
        }
      }
    }
    // Sheet G tests HBG items _5 to _8 in the same order, with HBG item _147 as its only value and
    // no accounting split.
    if (f_024_HBG_5_1LN28.CCol.IsUsed)
    { b_hasData= true;
      if (f_024_HBG_5_1LN24.CCol.BooleanVal)
      { xExt.mainRevenueSupportSheetGP1= f_024_HBG_5_1LN28.CCol.GetXmlIntString();
        if (xExt.mainRevenueSupportSheetGP1 == null)
        { errResult.Add("[120]  P1: HE - HbG Landwirtschaft: Details fehlen");
        }
      }
      else
      { if (f_024_HBG_5_1LN25.CCol.BooleanVal)
        { xExt.mainRevenueSupportSheetGP2= f_024_HBG_5_1LN28.CCol.GetXmlIntString();
          if (xExt.mainRevenueSupportSheetGP2 == null)
          { errResult.Add("[121]  P2: HE - HbG Landwirtschaft: Details fehlen");
          }
        }
        else
        { if (f_024_HBG_5_1LN26.CCol.BooleanVal)
          { xExt.sidelineRevenueSupportSheetGP1= f_024_HBG_5_1LN28.CCol.GetXmlIntString();
            if (xExt.sidelineRevenueSupportSheetGP1 == null)
            { errResult.Add("[122]  P1: NE - HbG Landwirtschaft: Details fehlen");
            }
          }
          else
          { if (f_024_HBG_5_1LN27.CCol.BooleanVal)
            { xExt.sidelineRevenueSupportSheetGP2= f_024_HBG_5_1LN28.CCol.GetXmlIntString();
              if (xExt.sidelineRevenueSupportSheetGP2 == null)
              { errResult.Add("[123]  P2: NE - HbG Landwirtschaft: Details fehlen");
              }
            }
          }
        }
      }
    }
    // propertyDeductionEffective is assigned in this method only inside the property block, so
    // l_prop is set here; its DatRow selects the matching view of table 032_KhL.
    if (revenue.propertyDeductionEffective != null)
    { int                           n_datRow= l_prop != null ? l_prop.DatRow : 0;
      TblView                       lv_032= tax.Tbl[ETblZHN._032_KhL].View[n_datRow];

      // Comparing with == true treats a null view the same as a view without data.
      if (lv_032?.Calc.HasData == true)
      { propertyMaintenanceCostsType
                                    xProMER= propertyMaintenanceCostsType.Create(l_prop, lv_032);
        if (xProMER != null)
        { b_hasData= true;
          xExt.propertyDeductionEffectiveDetail= new propertyMaintenanceCostsType[]
                                                 { xProMER
                                                 };
        }
      }
    }
    // As above, reaching this block implies l_prop was found. Column 15 text wins when used;
    // otherwise a country other than _0_ErrValue and _223_Switzerland gives "Ausland". A missing
    // country cell yields 0.
    if (revenue.propertyRemainingRevenue != null)
    { string                        lv_xx_LSN21= l_prop.GetColCell(ECol_CHN_EST._15)?.StringVal;
      ITaxCell                      c_country= l_prop.GetColCell(ECol_CHN_EST._12);
      int                           n_country= c_country == null ? 0 : (short) c_country.GetEnumVal<ECountry>();
      bool                          isWhatEverCanton= ((ECountry) (short) n_country).NotAnyOf(ECountry._0_ErrValue, ECountry._223_Switzerland);

      if (lv_xx_LSN21.IsUsed()
      ||  isWhatEverCanton
      )
      { b_hasData= true;
        xExt.propertyCantonOrCountry=              lv_xx_LSN21.IsUsed() ? lv_xx_LSN21
                                                 : isWhatEverCanton ? "Ausland"
                                                 : string.Empty
                                                 ;
      }
    }
    // Cooperation flags are set only when _62 is used and the boolean of HFA item _34 is true.
    // Each used item among _5 to _8 sets its own flag together with its Specified companion, which
    // XmlSerializer checks before writing the value.
    if (f_100_HFE_62.CCol.IsUsed
    &&  f_108_HFA_34.CCol.BooleanVal
    )
    { if (f_100_HFE_5.CCol.IsUsed)
      { b_hasData= true;
        xExt.relevantCooperationMainP1=            true;
        xExt.relevantCooperationMainP1Specified=   true;
      }
      if (f_100_HFE_6.CCol.IsUsed)
      { b_hasData= true;
        xExt.relevantCooperationMainP2=            true;
        xExt.relevantCooperationMainP2Specified=   true;
      }
      if (f_100_HFE_7.CCol.IsUsed)
      { b_hasData= true;
        xExt.relevantCooperationSidelineP1=        true;
        xExt.relevantCooperationSidelineP1Specified= true;
      }
      if (f_100_HFE_8.CCol.IsUsed)
      { b_hasData= true;
        xExt.relevantCooperationSidelineP2=        true;
        xExt.relevantCooperationSidelineP2Specified= true;
      }
    }
    // Alimony details, only when _43 produced a value. Person table rows and 003_ALI views are
    // matched by index n, so the alimony lines for row n live in View[n].
    if (revenue.restRevenueAlimony != null)
    { List<restRevenueAlimonyDetailType>  lAlimony= new List<restRevenueAlimonyDetailType>();
      List<personIdentificationType>      lPersons= new List<personIdentificationType>();
      List<addressType>                   lAddress= new List<addressType>();
      TLine_CHN_PGY                       lPgy= null;

      for (int n= 0; n < lv_001.Calc.RowCount; n++)
      { lPgy= (TLine_CHN_PGY) lv_001.Calc.TblLines[n];
        // The message label is built for every row, before the active and ex-partner checks.
        s_lnm= "- [Personen] Zeile " + lPgy.LineNumber + ": Alimente von,";
        if (lPgy.IsActive
        &&  lPgy.IsTypeExPartner)
        { int                   n_amount= lPgy.GetColCell(ECol_CHN_PGY._91)?.Int32Val ?? 0;

          // Rows whose column 91 amount is zero, negative or missing are skipped entirely.
          if (n_amount > 0)
          { ITblLine[]          arrLines= TaxData.Tbl[ETblZHN._003_ALI].View[n].Calc.TblLines.ToArray();
            int                 n_count= 0;

            // Only active alimony lines that yield a non-null detail are counted in n_count.
            for (int k= 0; k < arrLines.Length; k++)
            { if (arrLines[k].IsActive)
              { restRevenueAlimonyDetailType
                                xAli= restRevenueAlimonyDetailType.CreateAlimony(arrLines[k]);
                if (xAli != null)
                { lAlimony.Add(xAli);
                  n_count++;
                }
              }
            }
            // When no alimony line yields a detail, one detail carrying only the column 91 amount
            // is added instead. Each qualifying ex-partner therefore adds at least one entry, and
            // the n_count > 0 test below always passes.
            if (n_count == 0)
            { restRevenueAlimonyDetailType
                                xAli= new restRevenueAlimonyDetailType();
              xAli.amount= n_amount.ToString();
              lAlimony.Add(xAli);
              n_count++;
            }
            if (n_count > 0)
            { ITaxCell[]        arrName= { lPgy.CellLastname, lPgy.CellFirstname, null, null };
              personIdentificationType
                                xPrs= personIdentificationType.CreatePgyPrs(ref errResult, s_lnm, arrName, true);
              if (xPrs != null)
              { lPersons.Add(xPrs);
              }
              // The column 23 text is parsed as a multi-line address before the mail address is
              // built, with the row label passed for messages.
              AdrFormatter      adrFmt= new AdrFormatter(ETxAdrFormat.Multiline);
              adrFmt.SetAdrString(lPgy.GetColCell(ECol_CHN_PGY._23)?.StringVal);
              addressType       xAdr= addressType.CreateMail(ref errResult, s_lnm, adrFmt);
              if (xAdr != null)
              { lAddress.Add(xAdr);
              }
            }
          }
        }
      }
      // Details from every ex-partner are written, but only the first identified person and first
      // address reach the revenue fields. Example: two ex-partners with 6000 and 3000 and no
      // alimony lines give two amount-only details, plus the identification of the first.
      if (lAlimony.IsUsed())
      { b_hasData= true;
        xExt.restRevenueAlimonyDetail=             lAlimony.ToArray();
        revenue.identificationPersonAlimony=       lPersons.IsUsed() ? lPersons[0] : null;
        revenue.identificationAddressAlimony=      lAddress.IsUsed() ? lAddress[0] : null;
      }
    }
    // _50 only gets a rule before 2022. Its subtotal is written, and when FENLEVEL has data and
    // _46 is not a manual entry, the active lines of table 053_EKA7P1 become the free-text
    // details.
    if (f_100_HFE_50.CCol.IsUsed)
    { b_hasData= true;
      xExt.revenueRestRevenueFreeTextSubtotalAmount= f_100_HFE_50.CCol.GetXmlIntString();
      if (vw_046.HasData  &&  !f_100_HFE_46.CCol.IsManualEntry)
      { List<revenueRestRevenueFreeTextDetailType>
                                  l100xms= new List<revenueRestRevenueFreeTextDetailType>();
        foreach (TblLine l in lv_053_EKA7P1.Calc.TblLines)
        { if (l.IsActive)
          { revenueRestRevenueFreeTextDetailType
                                  pGW1= revenueRestRevenueFreeTextDetailType.Create(l);
            if (pGW1 != null)
            { l100xms.Add(pGW1);
            }
          }
        }
        if (l100xms.IsUsed())
        { xExt.revenueRestRevenueFreeTextDetail=   l100xms.ToArray();
        }
      }
    }
    // _46, _51 and _52 are each written only when used, and each of them marks the extension as
    // having data.
    if (f_100_HFE_46.CCol.IsUsed)
    { b_hasData= true;
      xExt.revenueRestRevenueFreeTextTotalAmount=  f_100_HFE_46.CCol.GetXmlIntString();
    }
    if (f_100_HFE_51.CCol.IsUsed)
    { b_hasData= true;
      xExt.revenueRestRevenueJobExpensesPartner1TotalIncomeMotorvehicleBusiness=f_100_HFE_51.CCol.GetXmlIntString();
    }
    if (f_100_HFE_52.CCol.IsUsed)
    { b_hasData= true;
      xExt.revenueRestRevenueJobExpensesPartner2TotalIncomeMotorvehicleBusiness=f_100_HFE_52.CCol.GetXmlIntString();
    }

    // The extension is converted only if some branch set b_hasData; otherwise cantonExtension is
    // null.
    revenue.cantonExtension= b_hasData ? XmlHelper.GetZHExtension(xExt) : null;
  }
  #endregion
  /* EoF */
}

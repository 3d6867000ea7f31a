/*
 * Builds a five-view comparison form on the EDatZHN.CPY data store. Setup creates the items of the
 * form view (EFrm_ZHN_CPY) and of four column views (ECol_ZHN_CPY). Init fills each column row of
 * the Cur view from items of the HFE, HFA and HFV form defaults, and fills the Prv view from the
 * P1Col cells of the same items. SetDiffCalcs adds a difference cell and a percentage text cell
 * for each of those rows. The form view then combines its own cells and some column cells into the
 * ClmSum_1_a and ClmSum_2_a totals, partly gated on tax years after 2019. Init stores item
 * references that EvalData later reads to set HasData, so Setup, then Init, must run before
 * EvalData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// ViewModel-Klasse repräsentiert ein Formular im Workspace als VisualElement eines Datenbankspeichers.
  /// </summary>
  public class VM_ZHN_CPY : TaxFrmItem
  {
    /// <summary>
    /// Index into the views that InitData creates for CPY: view 0 holds the EFrm_ZHN_CPY items and
    /// views 1 to 4 hold ECol_ZHN_CPY items.
    /// </summary>
    private const int cViewFrm = 0;
    private const int cViewCur = 1;
    private const int cViewPrv = 2;
    private const int cViewDiff = 3;
    private const int cViewPrc = 4;

    /// <summary>
    /// Passed to InitData as the number of views, so it has to stay one above the highest view
    /// index, cViewPrc.
    /// </summary>
    private const int cViewCount = 5;

    /// <summary>
    /// Index into the four-cell array that SetDiffCalcs returns, one cell per view in the order
    /// Cur, Prv, Diff, Prc; for example, vCellsTot[cColPrv] is the row's cell in View[cViewPrv].
    /// </summary>
    private const int cColCur = 0;
    private const int cColPrv = 1;
    private const int cColDiff = 2;
    private const int cColPrc = 3;

    private const int cColCount = 4;


    /// <summary>
    /// Form-view value cells captured in Setup. Pos1 to Pos4 are added into ClmSum_1_a and Pos5 to
    /// Pos8 are subtracted from ClmSum_2_a in Init, and EvalData reports data as soon as any one of
    /// the eight is not empty.
    /// </summary>
    private FrmItm m_frmValPos1;
    private FrmItm m_frmValPos2;
    private FrmItm m_frmValPos3;
    private FrmItm m_frmValPos4;
    private FrmItm m_frmValPos5;
    private FrmItm m_frmValPos6;
    private FrmItm m_frmValPos7;
    private FrmItm m_frmValPos8;

    /// <summary>
    /// Set in Init from the Cur and Diff views for the ClmSum_2_a and ClmVal_33_a rows, so that
    /// EvalData can compare each Cur cell with its Diff cell.
    /// </summary>
    private FrmItm m_colIncTotCur;
    private FrmItm m_colIncTotDiff;
    private FrmItm m_colAssTotCur;
    private FrmItm m_colAssTotDiff;

    /// <summary>
    /// Konstruktor für das Formular vom Typ VM_ZHN_CPY. 
    /// </summary>
    public VM_ZHN_CPY()
      : base(ETaxFrmDisplay.Multi, EFrmZHN.SteCPY)
    {
    }

    /// <summary>
    /// Initialisiert die Labels für Spalten und Datensätze. 
    /// </summary>
    public override void InitLabels()
    {
      int nYear = TaxData.TaxYear;
      List<string> vLabels = new List<string>();
      List<object> vJumps = new List<object>();

      // Column headers are the tax year, the year before it and the text "Differenz"; with TaxYear
      // 2021 this gives "2021", "2020", "Differenz".
      vLabels.Add(nYear.ToString());
      vLabels.Add((nYear - 1).ToString());
      vLabels.Add("Differenz");

      // Both properties are replaced by new arrays on each call; FormJumps gets the empty array
      // built above.
      FormLabels = vLabels.ToArray();
      FormJumps = vJumps.ToArray();
    }

    /// <summary>
    /// Überschreibt Setup zur Initialisierung der Items.
    /// </summary>
    public override void Setup()
    {
      // Setup only creates items and assigns their cell formats; all calculations are wired later
      // in Init.
      TaxData vDB = TaxData;
      int nYear = vDB.TaxYear;
      object vTax = TaxForm;
      FrmView vView = null;

      // Registers the five views of CPY; the first enum type describes view 0 and the four ECol
      // types describe views 1 to 4, matching the cView constants.
      vDB.Frm.InitData(EDatZHN.CPY, cViewCount, typeof(EFrm_ZHN_CPY), typeof(ECol_ZHN_CPY), typeof(ECol_ZHN_CPY), typeof(ECol_ZHN_CPY), typeof(ECol_ZHN_CPY));

      vView = vDB.Frm[EDatZHN.CPY].View[cViewFrm];

      // The form view pairs a string number cell with a ValInt32 value cell for most rows; Init
      // looks these items up by the same enum members, so renaming or dropping one here breaks
      // those lookups.
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_1, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_1_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_2, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_2_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_3, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_3_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_33, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_33_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_7, ECellFmts.NumVal);
      // The items returned here are kept in fields so that Init and EvalData reach them without
      // another lookup.
      m_frmValPos1 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_7_a_1, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_9, ECellFmts.NumVal);
      m_frmValPos2 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_9, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_11, ECellFmts.NumVal);
      m_frmValPos3 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_11, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_13, ECellFmts.NumVal);
      m_frmValPos4 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_13, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmSum_1_a, ECellFmts.NumVal);
      // ClmSum_1_b is the only form-view item created with the NumSumA format.
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmSum_1_b, ECellFmts.NumSumA);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_17, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_17_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_19, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_19_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_21, ECellFmts.NumVal);
      m_frmValPos5 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_21_a_1, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_23, ECellFmts.NumVal);
      m_frmValPos6 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_23, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_25, ECellFmts.NumVal);
      m_frmValPos7 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_25, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, EFrm_ZHN_CPY.ClmNbr_27, ECellFmts.NumVal);
      m_frmValPos8 = vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_27, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmSum_2_a, ECellFmts.NumVal);
      // VHnd_2 is the only ValBool item; Init uses its CCol as the condition for the ClmSum_2_b
      // cells of the Cur and Prv views.
      vView.InitItm<ValBool>(vTax, EFrm_ZHN_CPY.VHnd_2, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_1_b, ECellFmts.NumVal);
      vView.InitItm<ValInt32>(vTax, EFrm_ZHN_CPY.ClmVal_1_c, ECellFmts.NumVal);

      // Creates identical ValInt32 items in the Cur, Prv and Diff views (indices 1 to 3), so
      // SetDiffCalcs can find the same enum member in each; the Prc view is handled separately
      // below.
      for (int nIdx = cViewCur; nIdx <= cViewDiff; nIdx++)
      {
        vView = vDB.Frm[EDatZHN.CPY].View[nIdx];

        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_1, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_3, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_7, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_9, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_11, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_13, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_17, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_19, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_21, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_23, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_25, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_27, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmNbr_33, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_1_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_3_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_7_a_1, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_9, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_11, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_13, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmSum_1_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmSum_1_b, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_17_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_19_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_21_a_1, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_23, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_25, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmSum_2_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_1_b, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_1_c, ECellFmts.NumVal);
        // The items from ClmVal_7_b onward exist only in the column views and have no counterpart
        // in the form view.
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_7_b, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_9_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_11_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_13_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_21_b, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_23_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmVal_33_a, ECellFmts.NumVal);
        vView.InitItm<ValInt32>(vTax, ECol_ZHN_CPY.ClmSum_2_b, ECellFmts.NumVal);
      }

      // The Prc view holds string items because CalcDiffPrc produces text. SetDiffCalcs looks up
      // each row in all four views, so each ECol member it is called with has to be created here
      // as well.
      vView = vDB.Frm[EDatZHN.CPY].View[cViewPrc];

      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_1, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_3, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_7, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_9, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_11, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_13, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_17, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_19, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_21, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_23, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_25, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_27, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmNbr_33, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_1_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_3_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_7_a_1, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_9, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_11, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_13, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmSum_1_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmSum_1_b, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_17_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_19_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_21_a_1, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_23, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_25, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmSum_2_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_1_b, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_1_c, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_7_b, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_9_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_11_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_13_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_21_b, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_23_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmVal_33_a, ECellFmts.NumVal);
      vView.InitItm<string>(vTax, ECol_ZHN_CPY.ClmSum_2_b, ECellFmts.NumVal);
    }

    /// <summary>
    /// Überschreibt Init zur Einrichtung der Berechnungen.
    /// </summary>
    public override void Init()
    {
      // Init reads items by enum from the CPY views and from the HFE, HFA and HFV default views,
      // so Setup and the setup of those forms must have run first.
      TaxData vDB = TaxData;
      int nYear = vDB.TaxYear;
      object vTax = TaxForm;
      FrmView vView = null;
      // Default views of the three source forms; every column row below is fed from items of these
      // views.
      FrmView vFrmCur = vDB.Frm[EDatZHN.HFE].Default;
      FrmView vFrmAss = vDB.Frm[EDatZHN.HFA].Default;
      FrmView vFrmIVE = vDB.Frm[EDatZHN.HFV].Default;

      vView = vDB.Frm[EDatZHN.CPY].View[cViewFrm];

      // The vInputClm locals are form-view items; for example, vInputClmC4 is ClmSum_1_a and
      // vInputClmF1 is ClmSum_2_a.
      FrmItm vInputClmA2 = vView.Itm[EFrm_ZHN_CPY.ClmVal_1_a];
      FrmItm vInputClmA4 = vView.Itm[EFrm_ZHN_CPY.ClmVal_2_a];
      FrmItm vInputClmF2 = vView.Itm[EFrm_ZHN_CPY.ClmVal_17_a];
      FrmItm vInputClmA6 = vView.Itm[EFrm_ZHN_CPY.ClmVal_3_a];
      FrmItm vInputClmD2 = vView.Itm[EFrm_ZHN_CPY.ClmVal_33_a];
      FrmItm vInputClmC4 = vView.Itm[EFrm_ZHN_CPY.ClmSum_1_a];
      FrmItm vInputClmC5 = vView.Itm[EFrm_ZHN_CPY.ClmSum_1_b];
      FrmItm vInputClmE1 = vView.Itm[EFrm_ZHN_CPY.ClmVal_19_a];
      FrmItm vInputClmF1 = vView.Itm[EFrm_ZHN_CPY.ClmSum_2_a];
      FrmItm vInputClmF3 = vView.Itm[EFrm_ZHN_CPY.VHnd_2];
      FrmItm vInputClmA5 = vView.Itm[EFrm_ZHN_CPY.ClmVal_1_b];
      FrmItm vInputClmF4 = vView.Itm[EFrm_ZHN_CPY.ClmVal_1_c];

      vView = vDB.Frm[EDatZHN.CPY].View[cViewCur];

      // References kept for EvalData, taken from the Cur view here and from the Diff view below.
      m_colIncTotCur = vView.Itm[ECol_ZHN_CPY.ClmSum_2_a];
      m_colAssTotCur = vView.Itm[ECol_ZHN_CPY.ClmVal_33_a];

      vView = vDB.Frm[EDatZHN.CPY].View[cViewDiff];

      m_colIncTotDiff = vView.Itm[ECol_ZHN_CPY.ClmSum_2_a];
      m_colAssTotDiff = vView.Itm[ECol_ZHN_CPY.ClmVal_33_a];

      ITaxCell[] vCellsTot = null;
      ITaxCell[] vCellsSumEF = null;
      ITaxCell[] vCellsSum2 = null;


      // HFE items feed the Cur column through their CCol cells and the Prv column through their
      // P1Col cells.
      FrmItm vInputHFE1 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE];
      FrmItm vInputHFE2 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_Prv];
      FrmItm vInputHFE3 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_A];
      FrmItm vInputHFE4 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_A_Prv];
      FrmItm vInputHFE5 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_E];
      FrmItm vInputHFE6 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_E_Prv];
      FrmItm vInputHFE7 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_F];
      FrmItm vInputHFE8 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_F_Prv];
      FrmItm vInputHFE9 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_G];
      FrmItm vInputHFE10 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_G_Prv];
      FrmItm vInputHFE11 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_H];
      FrmItm vInputHFE12 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_H_Prv];
      FrmItm vInputHFE13 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_1];
      FrmItm vInputHFE14 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_2];
      FrmItm vInputHFE15 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_a];
      FrmItm vInputHFE16 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_a_Prv];
      FrmItm vInputHFE17 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_b];
      FrmItm vInputHFE18 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_b_Prv];
      FrmItm vInputHFE19 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_c];
      FrmItm vInputHFE20 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_B_c_Prv];
      FrmItm vInputHFE21 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_C1];
      FrmItm vInputHFE22 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_C1_Prv];
      FrmItm vInputHFE23 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_C2];
      FrmItm vInputHFE24 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_C2_Prv];
      FrmItm vInputHFE25 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_D];
      FrmItm vInputHFE26 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_D_Prv];
      FrmItm vInputHFE27 = vFrmCur.Itm[EFrm_ZHN_HFE.ZVE_AF];


      // HFA items, and the HFV items below, feed the Cur column through their SCol cells rather
      // than CCol, and the Prv column again through P1Col.
      FrmItm vInputHFA1 = vFrmAss.Itm[EFrm_ZHN_HFA.ESt_A3];
      FrmItm vInputHFA2 = vFrmAss.Itm[EFrm_ZHN_HFA.ESt_A4];
      FrmItm vInputHFA3 = vFrmAss.Itm[EFrm_ZHN_HFA.ESt_3];
      FrmItm vInputHFA4 = vFrmAss.Itm[EFrm_ZHN_HFA.Sa_1];
      FrmItm vInputHFA5 = vFrmAss.Itm[EFrm_ZHN_HFA.Sa_1_Prv];
      FrmItm vInputHFA6 = vFrmAss.Itm[EFrm_ZHN_HFA.Sa_2];
      FrmItm vInputHFA8 = vFrmAss.Itm[EFrm_ZHN_HFA.Sa_4];
      FrmItm vInputHFA9 = vFrmAss.Itm[EFrm_ZHN_HFA.Sa_4_Prv];
      FrmItm vInputHFA12 = vFrmAss.Itm[EFrm_ZHN_HFA.ESt_51];
      FrmItm vInputHFA13 = vFrmAss.Itm[EFrm_ZHN_HFA.ESt_52];
      FrmItm vInputHFA19 = vFrmAss.Itm[EFrm_ZHN_HFA.Kap_52];
      FrmItm vInputHFA20 = vFrmAss.Itm[EFrm_ZHN_HFA.Kap_54];
      FrmItm vInputHFA22 = vFrmAss.Itm[EFrm_ZHN_HFA.Kap_53];
      FrmItm vInputHFA23 = vFrmAss.Itm[EFrm_ZHN_HFA.Kap_8];
      FrmItm vInputHFA26 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_1];
      FrmItm vInputHFA32 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_3];
      FrmItm vInputHFA33 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_3_Prv];
      FrmItm vInputHFA38 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_16];
      FrmItm vInputHFA40 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_18];
      FrmItm vInputHFA41 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_18_Prv];
      FrmItm vInputHFA42 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_19];
      FrmItm vInputHFA43 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_19_Prv];
      FrmItm vInputHFA44 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_31];
      FrmItm vInputHFA45 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_31_Prv];
      FrmItm vInputHFA47 = vFrmAss.Itm[EFrm_ZHN_HFA.Vm_4];


      FrmItm vInputHFV1 = vFrmIVE.Itm[EFrm_ZHN_HFV.Vm_6_a1];
      FrmItm vInputHFV3 = vFrmIVE.Itm[EFrm_ZHN_HFV.Vm_13_a];
      FrmItm vInputHFV4 = vFrmIVE.Itm[EFrm_ZHN_HFV.Vm_13_c];
      FrmItm vInputHFV5 = vFrmIVE.Itm[EFrm_ZHN_HFV.Vm_13_c_Prv];
      FrmItm vInputHFV6 = vFrmIVE.Itm[EFrm_ZHN_HFV.Kap_52_b2];
      FrmItm vInputHFV8 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_19_i];
      FrmItm vInputHFV9 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_19_i_Prv];
      FrmItm vInputHFV10 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_19_iii];
      FrmItm vInputHFV11 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_19_iii_Prv];
      FrmItm vInputHFV12 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_28];
      FrmItm vInputHFV13 = vFrmIVE.Itm[EFrm_ZHN_HFV.Beg_28_Prv];
      FrmItm vInputHFV14 = vFrmIVE.Itm[EFrm_ZHN_HFV.Fre_entered];
      FrmItm vInputHFV15 = vFrmIVE.Itm[EFrm_ZHN_HFV.Fre_entered_Prv];
      FrmItm vInputHFV16 = vFrmIVE.Itm[EFrm_ZHN_HFV.Oth_1];
      FrmItm vInputHFV20 = vFrmIVE.Itm[EFrm_ZHN_HFV.Bus_162];
      FrmItm vInputHFV21 = vFrmIVE.Itm[EFrm_ZHN_HFV.Bus_163];
      FrmItm vInputHFV22 = vFrmIVE.Itm[EFrm_ZHN_HFV.Pfa_140];

      // Each block has the same pattern: SetDiffCalcs wires the Diff and Prc cells of the row,
      // then the Cur cell sums the chosen current cells and the Prv cell sums the P1Col cells of
      // the same items.
      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_1);

      vCellsTot[cColCur].AddTotSum(vInputHFE1.CCol, vInputHFE3.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE1.P1Col, vInputHFE3.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_3);

      vCellsTot[cColCur].AddTotSum(vInputHFE2.CCol, vInputHFE4.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE2.P1Col, vInputHFE4.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_7);

      vCellsTot[cColCur].AddTotSum(vInputHFE5.CCol, vInputHFE7.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE5.P1Col, vInputHFE7.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_9);

      vCellsTot[cColCur].AddTotSum(vInputHFE6.CCol, vInputHFE8.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE6.P1Col, vInputHFE8.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_11);

      // Example: with ZVE_G, ZVE_G_Prv, ZVE_H and ZVE_B_1 at 100, 20, 30 and 0, the Cur cell of
      // ClmNbr_11 is 150, and the Diff cell becomes 150 minus the Prv cell.
      vCellsTot[cColCur].AddTotSum(vInputHFE9.CCol, vInputHFE10.CCol, vInputHFE11.CCol, vInputHFE13.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE9.P1Col, vInputHFE10.P1Col, vInputHFE11.P1Col, vInputHFE13.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_13);

      vCellsTot[cColCur].AddTotSum(vInputHFE15.CCol, vInputHFE16.CCol, vInputHFE17.CCol, vInputHFE18.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE15.P1Col, vInputHFE16.P1Col, vInputHFE17.P1Col, vInputHFE18.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_17);

      vCellsTot[cColCur].AddTotSum(vInputHFE20.CCol, vInputHFE21.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE20.P1Col, vInputHFE21.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_19);

      // Single-source rows mirror one item in each column.
      vCellsTot[cColCur].AddTotSum(vInputHFE19.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE19.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_21);

      vCellsTot[cColCur].AddTotSum(vInputHFE25.CCol, vInputHFE26.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE25.P1Col, vInputHFE26.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_23);

      vCellsTot[cColCur].AddTotSum(vInputHFE22.CCol, vInputHFE23.CCol, vInputHFE24.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE22.P1Col, vInputHFE23.P1Col, vInputHFE24.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_25);

      vCellsTot[cColCur].AddTotSum(vInputHFE27.CCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFE27.P1Col);


      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_27);

      // From here the sources switch from HFE to HFA, read through SCol for the Cur column.
      vCellsTot[cColCur].AddTotSum(vInputHFA1.SCol, vInputHFA2.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA1.P1Col, vInputHFA2.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmNbr_33);

      vCellsTot[cColCur].AddTotSum(vInputHFA3.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA3.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_1_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA4.SCol, vInputHFA5.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA4.P1Col, vInputHFA5.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_3_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA8.SCol, vInputHFA9.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA8.P1Col, vInputHFA9.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_7_a_1);

      vCellsTot[cColCur].AddTotSum(vInputHFA12.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA12.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_9);

      vCellsTot[cColCur].AddTotSum(vInputHFA32.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA32.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_11);

      vCellsTot[cColCur].AddTotSum(vInputHFA33.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA33.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_13);

      // ClmVal_13 is the widest row, adding six HFA items in each column.
      vCellsTot[cColCur].AddTotSum(vInputHFA6.SCol, vInputHFA13.SCol, vInputHFA19.SCol, vInputHFA20.SCol, vInputHFA22.SCol, vInputHFA23.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA6.P1Col, vInputHFA13.P1Col, vInputHFA19.P1Col, vInputHFA20.P1Col, vInputHFA22.P1Col, vInputHFA23.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmSum_1_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA38.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA38.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmSum_1_b);

      vCellsTot[cColCur].AddTotSum(vInputHFA40.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA40.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_17_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA41.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA41.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_19_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA42.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA42.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_21_a_1);

      vCellsTot[cColCur].AddTotSum(vInputHFA43.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA43.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_23);

      vCellsTot[cColCur].AddTotSum(vInputHFA44.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA44.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_25);

      vCellsTot[cColCur].AddTotSum(vInputHFA45.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA45.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmSum_2_a);

      vCellsTot[cColCur].AddTotSum(vInputHFA47.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFA47.P1Col);


      // These ClmSum_2_b cells are taken directly from the Cur and Prv views, not through
      // SetDiffCalcs, so no difference or percentage is wired for them here.
      vCellsSumEF = new ITaxCell[]
      {
        TaxData.Frm[EDatZHN.CPY].View[cViewCur].Itm[ECol_ZHN_CPY.ClmSum_2_b].CCol,
        TaxData.Frm[EDatZHN.CPY].View[cViewPrv].Itm[ECol_ZHN_CPY.ClmSum_2_b].CCol
      };

      // Each cell gets a conditional value tied to whether the form's VHnd_2 CCol equals the
      // integer value of ValBool.False; the Cur cell takes its value from Beg_19_i_Prv SCol and
      // the Prv cell from its P1Col.
      vCellsSumEF[0].SetCndVal(false, vInputClmF3.CCol, ETaxValCheck.Equal, ValBool.False.Int32Val, vInputHFV9.SCol);
      vCellsSumEF[1].SetCndVal(false, vInputClmF3.CCol, ETaxValCheck.Equal, ValBool.False.Int32Val, vInputHFV9.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_1_b);

      // Example: with the four HFV cells at 100, 50, 0 and 30 and vCellsSumEF[0] at 40, the Cur
      // cell of ClmVal_1_b is 140.
      vCellsTot[cColCur].AddTotSum(vInputHFV9.SCol, vInputHFV10.SCol, vInputHFV11.SCol, vInputHFV12.SCol);
      // vCellsSumEF[0] is always paired with the Cur column and vCellsSumEF[1] with the Prv
      // column; the same pair is subtracted again from ClmVal_21_b and ClmVal_33_a.
      vCellsTot[cColCur].SubTotSum(vCellsSumEF[0]);
      vCellsTot[cColPrv].AddTotSum(vInputHFV9.P1Col, vInputHFV10.P1Col, vInputHFV11.P1Col, vInputHFV12.P1Col);
      vCellsTot[cColPrv].SubTotSum(vCellsSumEF[1]);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_1_c);

      vCellsTot[cColCur].AddTotSum(vInputHFV13.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV13.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_7_b);

      vCellsTot[cColCur].AddTotSum(vInputHFV1.SCol, vInputHFV3.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV1.P1Col, vInputHFV3.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_9_a);

      vCellsTot[cColCur].AddTotSum(vInputHFV4.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV4.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_11_a);

      vCellsTot[cColCur].AddTotSum(vInputHFV5.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV5.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_13_a);

      vCellsTot[cColCur].AddTotSum(vInputHFV6.SCol, vInputHFV8.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV6.P1Col, vInputHFV8.P1Col);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_21_b);

      vCellsTot[cColCur].AddTotSum(vInputHFV14.SCol);
      vCellsTot[cColCur].SubTotSum(vCellsSumEF[0]);
      vCellsTot[cColPrv].AddTotSum(vInputHFV14.P1Col);
      vCellsTot[cColPrv].SubTotSum(vCellsSumEF[1]);

      vCellsTot = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_23_a);

      vCellsTot[cColCur].AddTotSum(vInputHFV15.SCol);
      vCellsTot[cColPrv].AddTotSum(vInputHFV15.P1Col);

      // The array is kept in its own variable because its Diff cell, index 2, feeds the form's
      // ClmSum_1_b below; the literal indices 0 and 1 equal cColCur and cColPrv.
      vCellsSum2 = SetDiffCalcs(ECol_ZHN_CPY.ClmVal_33_a);

      vCellsSum2[0].AddTotSum(vInputHFV16.SCol);
      vCellsSum2[0].SubTotSum(vCellsSumEF[0]);
      vCellsSum2[1].AddTotSum(vInputHFV16.P1Col);
      vCellsSum2[1].SubTotSum(vCellsSumEF[1]);

      // Grand-total cell of the CPY table default for the CurTot column; ClmVal_17_a on the form
      // view takes its value from it.
      ITaxCell vSel2 = TaxData.Tbl[ETblZHN.CPY].Default.GTot[ECol_CHN_EST.CurTot];

      // From here the calculations target the form view's CCol cells rather than the column views.
      vInputClmA2.CCol.AddTotSum(vInputHFA42.SCol);

      // ClmVal_33_a on the form view is summed from Vm_1 only for tax years after 2019.
      if (nYear > 2019) vInputClmD2.CCol.AddTotSum(vInputHFA26.SCol);

      vInputClmA6.CCol.AddTotSum(vInputHFA33.SCol);

      // ClmSum_1_a adds four form cells and the first four positions; for example, A2 100, A4 200,
      // D2 0, A6 50 and positions totalling 150 give 500.
      vInputClmC4.CCol.AddTotSum(vInputClmA2.CCol, vInputClmA4.CCol, vInputClmD2.CCol, vInputClmA6.CCol, m_frmValPos1.CCol, m_frmValPos2.CCol, m_frmValPos3.CCol, m_frmValPos4.CCol);

      // ClmSum_1_b takes its value from the Diff cell of the ClmVal_33_a column row, which is Cur
      // minus Prv of that row.
      vInputClmC5.CCol.SetRefVal(false, vCellsSum2[2]);

      vInputClmF2.CCol.SetRefVal(false, vSel2);

      // ClmSum_2_a is ClmSum_1_a minus seven cells; with C4 1000, C5 200, F2 100, E1 50 and Pos5
      // to Pos8 empty, it is 650.
      vInputClmF1.CCol.AddTotSum(vInputClmC4.CCol);
      vInputClmF1.CCol.SubTotSum(vInputClmC5.CCol, vInputClmF2.CCol, vInputClmE1.CCol, m_frmValPos5.CCol, m_frmValPos6.CCol, m_frmValPos7.CCol, m_frmValPos8.CCol);

      // For tax years up to 2019, ClmVal_2_a and ClmVal_19_a get no sum from these HFV items.
      if (nYear > 2019)
      {
        vInputClmA4.CCol.AddTotSum(vInputHFV20.SCol, vInputHFV21.SCol);

        vInputClmE1.CCol.AddTotSum(vInputHFV22.SCol);
      }

      // ClmVal_1_b and ClmVal_1_c both follow ClmSum_1_b, with factors 1 and -1, within a range
      // from zero to ValInt32.Max. With C5 at 300 this range gives A5 300 and F4 0; with C5 at
      // -300 it gives A5 0 and F4 300.
      vInputClmA5.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      vInputClmA5.CCol.SetMltVal(false, vInputClmC5.CCol, 1.0m);

      vInputClmF4.CCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
      vInputClmF4.CCol.SetMltVal(false, vInputClmC5.CCol, -1.0m);
    }

    public override void InitFocus()
    {
      // Focus setup is delegated to SetInitCell.
      SetInitCell();
    }

    public override void RunClear()
    {
      // Clearing is delegated to FrmClear.
      FrmClear();
    }

    public override bool CanClear
    {
      get
      {
        // Reports false unconditionally, whatever the form contents.
        return false;
      }
    }

    /// <summary>
    /// Initialisiert die Berechnungen für einen Differenzblock in der Tabelle.
    /// </summary>
    /// <param name="colCPY">Tabelle - Tabellenspalte</param>
    private ITaxCell[] SetDiffCalcs(ECol_ZHN_CPY colCPY)
    {
      // Collects the item for the given column from each of the four column views, in the same
      // order as the cCol constants.
      FrmItm[] vCPYItms = new[] {
        TaxData.Frm[EDatZHN.CPY].View[cViewCur].Itm[colCPY],//Tot
        TaxData.Frm[EDatZHN.CPY].View[cViewPrv].Itm[colCPY],//Tot_Prv
        TaxData.Frm[EDatZHN.CPY].View[cViewDiff].Itm[colCPY],//Tot_Diff
        TaxData.Frm[EDatZHN.CPY].View[cViewPrc].Itm[colCPY],//Tot_Diff_Prc
      };
      ITaxCell[] vCells = new ITaxCell[]
      {
        vCPYItms[cColCur].CCol,vCPYItms[cColPrv].CCol,vCPYItms[cColDiff].CCol,vCPYItms[cColPrc].CCol
      };

      // Wires the Diff cell as Cur minus Prv; for example, Cur 500 and Prv 200 give 300. The
      // caller still has to wire the Cur and Prv inputs after this call.
      vCells[cColDiff].AddTotSum(vCells[cColCur]);
      vCells[cColDiff].SubTotSum(vCells[cColPrv]);

      // The Prc cell is computed as text by CalcDiffPrc from the Diff and Prv cells.
      vCells[cColPrc].SetCalcFunc(false, CalcDiffPrc).UseCells(vCells[cColDiff], vCells[cColPrv]);

      return vCells;
    }

    public override void EvalData()
    {
      // HasData becomes true if either total row has a nonzero previous part or any of the eight
      // form positions has a value; otherwise it is false.
      bool flag = false;

      // Because Diff is wired as Cur minus Prv, Cur and Diff differ when Prv is nonzero; Cur 500
      // with Prv 200 gives Diff 300, so the flag is set, while Prv 0 leaves Diff equal to Cur.
      flag = flag || m_colIncTotCur.CCol.Int32Val != m_colIncTotDiff.CCol.Int32Val;
      flag = flag || m_colAssTotCur.CCol.Int32Val != m_colAssTotDiff.CCol.Int32Val;
      flag = flag || !m_frmValPos1.CCol.IsEmpty;
      flag = flag || !m_frmValPos2.CCol.IsEmpty;
      flag = flag || !m_frmValPos3.CCol.IsEmpty;
      flag = flag || !m_frmValPos4.CCol.IsEmpty;
      flag = flag || !m_frmValPos5.CCol.IsEmpty;
      flag = flag || !m_frmValPos6.CCol.IsEmpty;
      flag = flag || !m_frmValPos7.CCol.IsEmpty;
      flag = flag || !m_frmValPos8.CCol.IsEmpty;

      HasData = flag;
    }

    private string CalcDiffPrc(string curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      // An empty string is returned when either the difference or the base is zero, which also
      // avoids dividing by zero.
      string strResult = String.Empty;

      // The difference and the base are read from the second and third entries of calcCells.
      decimal decDiff = calcCells[1].DecimalVal;
      decimal decBase = calcCells[2].DecimalVal;

      if (decDiff != 0 && decBase != 0)
      {
        // Percentage of the base; a difference of 50 over a base of 200 gives 50 * 100 / 200 = 25.
        decimal decPrc = (decDiff * 100) / decBase;

        // Results below -1000 or above 1000 are replaced by fixed texts rather than formatted
        // numbers.
        if (decPrc < -1000)
        {
          strResult = "> -999.9 %";
        }
        else if (decPrc > 1000)
        {
          strResult = ">  999.9 %";
        }
        else
        {
          // Results in range are formatted through ValDecP10, with null as its second argument.
          strResult = new ValDecP10(decPrc, null).ToString();
        }
      }

      return strResult;
    }

    private ValInt32 CalcRentSelf(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      ValInt32 valResult = ValInt32.Zero;

      int iAnzNutzSelbst = calcCells[1].Int32Val;

      int nWhPoss = TaxData.Tbl[ETblZHN.CPY].Default.Page[0].Row[0].Col[ECol_CHN_EST.CurTot]?.Int32Val ?? 0;

      if (nWhPoss != 0)
      {
        valResult = (ValInt32)iAnzNutzSelbst;
      }

      return valResult;
    }

  }
}

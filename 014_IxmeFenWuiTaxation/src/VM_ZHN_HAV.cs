/*
 * Drives one person's copy of a simplified business statement form. The constructor picks person
 * or partner from the index. Setup creates the form cells and two backing tables, and the first
 * person's instance also allocates the storage both instances share. Init then wires the cells
 * into a calculation graph of sums, differences, references into other forms and calculated
 * handlers, which call back into InheritCalcPrc, InheritIncome and Calc176x further down.
 * ApplyDataForwarded and InitFrmDefaults adjust the fiscal-year dates and the main/side
 * checkboxes, and GetXml0119 reads the finished values into a single export record. Setup must run
 * before Init, GetXml0119 and the amortisation command, because all of them read the table views
 * and checkbox cells that Setup stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IxmeFen.WpfTax;
using IxmeFen.eZH;
using IxmeFen.XamlControls;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
  /// <summary>
  /// Each instance serves one person index; the two instances share the HAV form storage and the
  /// ABW and DBT tables, and TableIndex tells them apart.
  /// </summary>
  public class VM_ZHN_HAV : TaxFrmItem
  {
    /// <summary>
    /// Added to TableIndex to find this person's view in the shared ABW table, so person 1 uses
    /// view 4 and person 2 uses view 5; this is why Setup allocates six ABW views. ResolveTblView
    /// uses the same offset, so both places must change together.
    /// </summary>
    private const int cHAA_Offset = 4;
    /// <summary>
    /// Slots in m_tblView: cHAA holds the ABW view and cHAD the DBT view.
    /// </summary>
    private const int cHAA = 0, cHAD = 1;

    /// <summary>
    /// Cells of the HAV_1 and HAV_2 checkboxes, kept from Setup because Init links them to each
    /// other and passes them to InheritIncome, and InitFrmDefaults ticks HAV_1 when neither is set.
    /// </summary>
    private ITaxCell m_cellChkMain;
    private ITaxCell m_cellChkSide;
    private FrmView m_frmView;
    /// <summary>
    /// Per-person views of the ABW and DBT tables, indexed by cHAA and cHAD; Init, GetXml0119 and
    /// ExeAmortForwardCmd all read them, so they are null until Setup has run.
    /// </summary>
    private TblView[] m_tblView;

    /// <summary>
    /// Bound command that rolls the active ABW table lines forward after a confirmation dialog.
    /// </summary>
    public VMCommand AmortForwardCmd { get; private set; }

    #region Constructor/Destructor

    /// <summary>
    /// personIndex is 1 for the person and 2 for the partner. Example: personIndex 2 gives
    /// TableIndex 1, IsFormPerson false and IsFormPartner true, and passes SteAV - 2 to the base
    /// class. Any value other than 1 is treated as the partner.
    /// </summary>
    public VM_ZHN_HAV(int personIndex)
      : base(ETaxFrmDisplay.Form, EFrmZHN.SteAV - personIndex, EFrmZHN.SteHAV1, cHAA_Offset, cHAD)
    {
      // TableIndex selects the view in every shared form and table store used below, so it must be
      // 0 or 1 to match the two HAV views that Setup allocates.
      TableIndex = personIndex - 1;
      IsFormPerson = personIndex == 1;
      IsFormPartner = !IsFormPerson;

      PrintDuplex = true;

      // The two lambdas route execution and enablement to the handlers at the end of the class.
      AmortForwardCmd = new VMCommand((pcParam) => ExeAmortForwardCmd(pcParam), (pcParam) => CanAmortForwardCmd(pcParam));
    }

    #endregion

    /// <summary>
    /// No headers are added, so FormLabels ends up as an empty array. The single jump target is the
    /// HFE item that Init also uses as reference info for HAV_3: HFE_5 for the person and HFE_6 for
    /// the partner.
    /// </summary>
    public override void InitLabels()
    {
      int lyYear = TaxData.TaxYear;
      var lHeaders = new List<string>();
      var lJumps = new List<Object>();

      if (IsFormPerson)
      {
        lJumps.Add(EFrm_ZHN_HFE.HFE_5);
      }
      else
      {
        lJumps.Add(EFrm_ZHN_HFE.HFE_6);
      }

      FormLabels = lHeaders.ToArray();
      FormJumps = lJumps.ToArray();
    }

    /// <summary>
    /// Creates the HAV form cells and the two table views for this person. Init and GetXml0119
    /// later look the cells up by the same enum keys, so every item they read must be created here
    /// first.
    /// </summary>
    public override void Setup()
    {
      var lyData = TaxData;
      var lyFY = TaxData.TaxFormYear;
      var lyForm = TaxForm;
      FrmView lcFrm = null;

      // Label shared by several cells below: the display name without its first two characters,
      // followed by P1 or P2. Example: a display name of "X HAV" would give "HAV P1" for the
      // person.
      string lsPersonRef = $"{DisplayName[2..]} P{(IsFormPerson ? 1 : 2)}";

      // Only the first person's instance allocates the shared HAV storage, with two views (one per
      // person). The partner's Setup relies on that storage already existing, so person 1 must be
      // set up first.
      if (TableIndex == 0)
      {
        lyData.Frm.InitData(EDatZHN.HAV, 2, new Type[] {
          typeof(EFrm_ZHN_HAV),
          typeof(EFrm_ZHN_HAV),
        });
      }
      // The field and the local point at the same view, so the rest of Setup and the later methods
      // work on one cell set.
      m_frmView = lcFrm = lyData.Frm[EDatZHN.HAV].View[TableIndex];
      // The returned cell is kept in a field because the checkbox pair is wired in Init and read
      // in InitFrmDefaults; the fourth argument differs between person and partner.
      m_cellChkMain = lcFrm.InitItm<ValBool>(lyForm, EFrm_ZHN_HAV.HAV_1, ECellFmts.TCL_LIN24, IsFormPerson ? "1690" : "1691").CCol;
      m_cellChkSide = lcFrm.InitItm<ValBool>(lyForm, EFrm_ZHN_HAV.HAV_2, ECellFmts.TCL_LIN24, IsFormPerson ? "1692" : "1693").CCol;
      // HAV_3 and HAV_4 receive the income result through InheritIncome in Init; like several
      // totals below, they get the person label as their last argument.
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_3, ECellFmts.TCL_AMOUNT, null, lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_4, ECellFmts.TCL_AMOUNT, null, lsPersonRef);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_5, ECellFmts.TCL_AMOUNT, "1695");
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_6, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_7, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_8, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_9, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_10, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_11, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_12, ECellFmts.TCL_LIN24);
      // Start and end of the fiscal year; ApplyDataForwarded, InitFrmDefaults and GetXml0119 all
      // read these two date cells.
      lcFrm.InitItm<ValDateOnly>(lyForm, EFrm_ZHN_HAV.HAV_14, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<ValDateOnly>(lyForm, EFrm_ZHN_HAV.HAV_15, ECellFmts.TCL_LIN24);
      // Toggle cell whose choices list is set in Init; GetXml0119 maps its boolean value to the
      // accounting approach.
      lcFrm.InitItm<ETaxToggle>(lyForm, EFrm_ZHN_HAV.HAV_16, ECellFmts.TCL_LIN24);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_18, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_19, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_20, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_21, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_22, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_23, ECellFmts.TCL_AMOUNT);
      // Percentage cells filled by InheritCalcPrc from the differences in HAV_22 and HAV_23.
      lcFrm.InitItm<ValDblC01>(lyForm, EFrm_ZHN_HAV.HAV_24, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValDblC01>(lyForm, EFrm_ZHN_HAV.HAV_25, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_26, ECellFmts.TCL_AMOUNT, "3204");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_27, ECellFmts.TCL_AMOUNT, "3205");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_28, ECellFmts.TCL_AMOUNT, "1700");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_29, ECellFmts.TCL_AMOUNT, "1701");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_30, ECellFmts.TCL_AMOUNT, "1702");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_31, ECellFmts.TCL_AMOUNT, "1703");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_32, ECellFmts.TCL_AMOUNT, "1704");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_33, ECellFmts.TCL_AMOUNT, "1705");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_34, ECellFmts.TCL_AMOUNT, "1706");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_35, ECellFmts.TCL_AMOUNT, "1707");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_36, ECellFmts.TCL_AMOUNT, "1710");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_37, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_38, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_39, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_40, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_41, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_42, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_43, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_44, ECellFmts.TCL_AMOUNT, "1719");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_45, ECellFmts.TCL_AMOUNT, "1720");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_46, ECellFmts.TCL_AMOUNT, "1721");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_47, ECellFmts.TCL_AMOUNT, "1722", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_48, ECellFmts.TCL_AMOUNT, "1723");
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_49, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_50, ECellFmts.TCL_AMOUNT, "1724");
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_51, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_52, ECellFmts.TCL_AMOUNT, "1725");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_53, ECellFmts.TCL_AMOUNT, "1730");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_54, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_55, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_56, ECellFmts.TCL_AMOUNT, null, "HAV Pos 9.2.");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_57, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_58, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_59, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_60, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_61, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_62, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_63, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_64, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_65, ECellFmts.TCL_AMOUNT, null, lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_66, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_67, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_68, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_69, ECellFmts.TCL_AMOUNT, "1739");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_70, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_71, ECellFmts.TCL_AMOUNT, "1740");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_72, ECellFmts.TCL_AMOUNT, "1741", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_73, ECellFmts.TCL_AMOUNT, "1742", lsPersonRef);
      lcFrm.InitItm<string>(lyForm, EFrm_ZHN_HAV.HAV_74, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_75, ECellFmts.TCL_AMOUNT, "1743");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_76, ECellFmts.TCL_AMOUNT, "1750", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_77, ECellFmts.TCL_AMOUNT, "1755");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_78, ECellFmts.TCL_AMOUNT, "1756");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_79, ECellFmts.TCL_AMOUNT, "1757");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_80, ECellFmts.TCL_AMOUNT, "1758");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_81, ECellFmts.TCL_AMOUNT, "1759");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_82, ECellFmts.TCL_AMOUNT, "1760");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_83, ECellFmts.TCL_AMOUNT, "1761");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_84, ECellFmts.TCL_AMOUNT, "1762");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_85, ECellFmts.TCL_AMOUNT, "1763");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_86, ECellFmts.TCL_AMOUNT, "1764");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_87, ECellFmts.TCL_AMOUNT, "1765");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_88, ECellFmts.TCL_AMOUNT, "1766");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_89, ECellFmts.TCL_AMOUNT, "1750", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_90, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_91, ECellFmts.TCL_AMOUNT, "1771");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_92, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_93, ECellFmts.TCL_AMOUNT, "1780", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_94, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_95, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_96, ECellFmts.TCL_AMOUNT, "1773");
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_97, ECellFmts.TCL_AMOUNT, "1790", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_98, ECellFmts.TCL_AMOUNT, "1795", lsPersonRef);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_99, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_100, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_101, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_102, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_103, ECellFmts.TCL_AMOUNT);
      lcFrm.InitItm<ValDblK1>(lyForm, EFrm_ZHN_HAV.HAV_104, ECellFmts.TCL_AMOUNT, null, null);
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.HAV_105, ECellFmts.TCL_AMOUNT, null, null);
      // Created on the same view as the HAV items, but keyed by a separate enum member and given a
      // fixed label text.
      lcFrm.InitItm<ValInt32>(lyForm, EFrm_ZHN_HAV.WeBackAll_30, ECellFmts.TCL_AMOUNT, null, "Total Rückzahlungen");

      // Three slots are created, and only cHAA and cHAD are filled here.
      m_tblView = new TblView[3];
      // As with the form storage, the first person allocates both shared tables. ABW gets six
      // fixed-line views, so that offset 4 plus TableIndex stays in range, and DBT gets two views,
      // one per person.
      if (TableIndex == 0)
      {
        TaxData.Tbl.InitData(ETblZHN.ABW, 6, typeof(ECol_CHN_AAB), ETblDepth.LINES_FIX);
        TaxData.Tbl.InitData(ETblZHN.DBT, 2, typeof(EFrm_CHN_DBT), ETblDepth.LINES_FIX);
      }
      // Person 1 takes ABW view 4 and person 2 takes view 5; DBT below is indexed by TableIndex
      // alone.
      m_tblView[cHAA] = TaxData.Tbl[ETblZHN.ABW].View[TableIndex + cHAA_Offset];
      // The DIF_19 and CST_17 totals registered here are the ones Init reads through Tot.
      // BlockMoveLines matters because Calc176x and GetXml0119 address ABW rows by fixed position,
      // so reordering the lines would change which row feeds which field.
      m_tblView[cHAA].InitView<TCalc_ZHN_AAB>(lyForm, 5, null, 0, ECol_CHN_AAB.DIF_19, ECol_CHN_AAB.CST_17).BlockMoveLines = true;

      m_tblView[cHAD] = TaxData.Tbl[ETblZHN.DBT].View[TableIndex];
      // BAL_21 and LWB_22 are the totals that Init feeds into HAV_26, HAV_27 and HAV_64.
      m_tblView[cHAD].InitView<TCalc_ZHN_DBT>(lyForm, 6, null, 0, ECol_CHN_DBT.BAL_21, ECol_CHN_DBT.LWB_22);
    }

    /// <summary>
    /// Builds the calculation graph. Each target cell is told which cells it adds, subtracts,
    /// references or computes from, drawing on this person's HAV view, the matching HAU view and
    /// the default views of the other forms.
    /// </summary>
    public override void Init()
    {
      TaxData lyData = TaxData;
      var lyYear = TaxData.TaxYear;
      var lyForm = TaxForm;

      var lcFrm = lyData.Frm[EDatZHN.HAV].View[TableIndex];
      // HAU is read at the same TableIndex, so its per-person views must line up with those of
      // HAV.
      var lcFrmFrm1 = lyData.Frm[EDatZHN.HAU].View[TableIndex];
      var lcFrmHFD = lyData.Frm[EDatZHN.HFE].Default;
      var lcFrmHFA = lyData.Frm[EDatZHN.HFA].Default;
      var lcFrmHFV = lyData.Frm[EDatZHN.HFV].Default;
      var lcFrmICT = lyData.Frm[EDatZHN.ICT].Default;
      var lcFrmEST = lyData.Frm[EDatZHN.EST].Default;

      var lcItmHAV_16 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_16]; 

      var lcItmHAV_18 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_18]; 
      var lcItmHAV_19 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_19]; 
      var lcItmHAV_20 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_20]; 
      var lcItmHAV_21 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_21]; 
      var lcItmHAV_22 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_22]; 
      var lcItmHAV_23 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_23]; 
      var lcItmHAV_24 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_24]; 
      var lcItmHAV_25 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_25]; 
      var lcItmHAV_26 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_26];
      var lcItmHAV_27 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_27]; 
      var lcItmHAV_28 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_28]; 
      var lcItmHAV_29 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_29]; 
      var lcItmHAV_30 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_30]; 
      var lcItmHAV_31 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_31]; 
      var lcItmHAV_32 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_32]; 
      var lcItmHAV_33 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_33]; 
      var lcItmHAV_34 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_34]; 
      var lcItmHAV_35 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_35]; 
      var lcItmHAV_36 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_36]; 

      var lcItmHAV_37 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_37]; 
      var lcItmHAV_38 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_38]; 
      var lcItmHAV_39 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_39]; 
      var lcItmHAV_40 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_40]; 
      var lcItmHAV_41 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_41]; 
      var lcItmHAV_42 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_42]; 
      var lcItmHAV_43 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_43]; 
      var lcItmHAV_44 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_44]; 
      var lcItmHAV_45 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_45]; 
      var lcItmHAV_46 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_46]; 
      var lcItmHAV_47 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_47]; 
      var lcItmHAV_48 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_48];
      var lcItmHAV_50 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_50];
      var lcItmHAV_52 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_52];
      var lcItmHAV_53 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_53];
      var lcItmHAV_54 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_54];
      var lcItmHAV_55 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_55];
      var lcItmHAV_56 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_56];
      var lcItmHAV_57 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_57];
      var lcItmHAV_58 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_58];
      var lcItmHAV_59 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_59];
      var lcItmHAV_60 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_60];
      var lcItmHAV_61 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_61];

      var lcItmHAV_64 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_64];
      var lcItmHAV_65 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_65];
      var lcItmHAV_66 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_66];
      var lcItmHAV_67 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_67];
      var lcItmHAV_68 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_68];
      var lcItmHAV_69 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_69];
      var lcItmHAV_70 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_70];
      var lcItmHAV_71 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_71];
      var lcItmHAV_72 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_72];
      var lcItmHAV_73 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_73];
      var lcItmHAV_75 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_75];
      var lcItmHAV_76 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_76];
      var lcItmHAV_77 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_77];
      var lcItmHAV_78 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_78];
      var lcItmHAV_79 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_79];
      var lcItmHAV_80 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_80];
      var lcItmHAV_81 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_81];
      var lcItmHAV_82 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_82];
      var lcItmHAV_83 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_83];
      var lcItmHAV_84 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_84];
      var lcItmHAV_85 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_85];
      var lcItmHAV_86 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_86];
      var lcItmHAV_87 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_87];
      var lcItmHAV_88 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_88];
      var lcItmHAV_89 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_89];
      var lcItmHAV_90 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_90];
      var lcItmHAV_91 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_91];
      var lcItmHAV_92 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_92];
      var lcItmHAV_93 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_93];
      var lcItmHAV_94 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_94];
      var lcItmHAV_95 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_95];
      var lcItmHAV_96 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_96];
      var lcItmHAV_97 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_97];
      var lcItmHAV_98 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_98];
      var lcItmHAV_99 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_99];
      var lcItmHAV_100 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_100];
      var lcItmHAV_101 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_101];
      var lcItmHAV_102 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_102];
      var lcItmHAV_103 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_103];
      var lcItmHAV_104 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_104];
      var lcItmHAV_105 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_105];
      var lcItmHAV_3 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_3];
      var lcItmHAV_4 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_4];

      var lcItmHAU_2 = lcFrmFrm1.Itm[EFrm_ZHN_HAU.HAU_2];
      var lcItmHAU_3 = lcFrmFrm1.Itm[EFrm_ZHN_HAU.HAU_3];

      var lcItmHFE_5 = lcFrmHFD.Itm[EFrm_ZHN_HFE.HFE_5];
      var lcItmHFE_6 = lcFrmHFD.Itm[EFrm_ZHN_HFE.HFE_6];
      var lcItmHFE_7 = lcFrmHFD.Itm[EFrm_ZHN_HFE.HFE_7];
      var lcItmHFE_8 = lcFrmHFD.Itm[EFrm_ZHN_HFE.HFE_8];

      // For the partner, the HFA, ICT and EST lookups switch to a second set of items, for example
      // HFA_83 instead of HFA_14 and EST_20 to EST_27 instead of EST_10 to EST_17. The variable
      // names keep the person's numbers in both cases.
      var lyAbtItmHFA_14 = lcFrmHFA.Itm[IsFormPerson ? EFrm_ZHN_HFA.HFA_14 : EFrm_ZHN_HFA.HFA_83];
      var lyAbtItmHFA_15 = lcFrmHFA.Itm[IsFormPerson ? EFrm_ZHN_HFA.HFA_15 : EFrm_ZHN_HFA.HFA_84];

      var lcItmHFV_13 = lcFrmHFV.Itm[EFrm_ZHN_HFV.HFV_13];

      var lcItmICT_26 = lcFrmICT.Itm[IsFormPerson ? EFrm_CHN_ICT.ICT_26 : EFrm_CHN_ICT.ICT_28];
      var lcItmICT_27 = lcFrmICT.Itm[IsFormPerson ? EFrm_CHN_ICT.ICT_27 : EFrm_CHN_ICT.ICT_29];

      var lcItmEST_10 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_10 : EFrm_CHN_EST.EST_20];
      var lcItmEST_11 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_11 : EFrm_CHN_EST.EST_21];
      var lcItmEST_12 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_12 : EFrm_CHN_EST.EST_22];
      var lcItmEST_13 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_13 : EFrm_CHN_EST.EST_23];
      var lcItmEST_14 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_14 : EFrm_CHN_EST.EST_24];
      var lcItmEST_15 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_15 : EFrm_CHN_EST.EST_25];
      var lcItmEST_16 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_16 : EFrm_CHN_EST.EST_26];
      var lcItmEST_17 = lcFrmEST.Itm[IsFormPerson ? EFrm_CHN_EST.EST_17 : EFrm_CHN_EST.EST_27];

      // Column totals from the two tables; these are the totals registered in the InitView calls
      // in Setup.
      var lcTblAaa_Cost = m_tblView[cHAA].Tot[ECol_CHN_AAB.CST_17];
      var lcTblAaa_Curr = m_tblView[cHAA].Tot[ECol_CHN_AAB.DIF_19];
      var lcTblDbt_Bal = m_tblView[cHAD].Tot[ECol_CHN_DBT.BAL_21];
      var lcTblDbt_Dif = m_tblView[cHAD].Tot[ECol_CHN_DBT.LWB_22];

      // The two checkboxes are linked to each other in both directions. Together with
      // InitFrmDefaults, which ticks HAV_1 when neither box is set, this gives InheritIncome a
      // checkbox to route HAV_76 through.
      m_cellChkMain.ApplyToggleTo(true, m_cellChkSide);
      m_cellChkSide.ApplyToggleTo(true, m_cellChkMain);
      // The toggle gets its list of choices here rather than in Setup.
      lcItmHAV_16.CCol.SetChoicesList(ECellFmts.TCL_LIST, null);

      // HAV_22 = HAV_18 - HAV_20 and HAV_23 = HAV_19 - HAV_21. The percentages HAV_24 and HAV_25
      // then divide each difference by its first operand. Example: 18 = 50000 and 20 = 40000 give
      // 22 = 10000 and 24 = 10000 * 100 / 50000 = 20.00.
      lcItmHAV_22.CCol.AddTotSum(lcItmHAV_18.CCol);
      lcItmHAV_22.CCol.SubTotSum(lcItmHAV_20.CCol);
      lcItmHAV_24.CCol.SetCalcFunc<ValDblC01>(true, InheritCalcPrc).UseCells(lcItmHAV_22.CCol, lcItmHAV_18.CCol);
      lcItmHAV_23.CCol.AddTotSum(lcItmHAV_19.CCol);
      lcItmHAV_23.CCol.SubTotSum(lcItmHAV_21.CCol);
      lcItmHAV_25.CCol.SetCalcFunc<ValDblC01>(true, InheritCalcPrc).UseCells(lcItmHAV_23.CCol, lcItmHAV_19.CCol);

      // HAV_99 to HAV_105 mirror seven EST items one to one; GetXml0119 pairs most of them with
      // ABW columns in the writedown fields.
      lcItmHAV_99.CCol.AddTotSum(lcItmEST_10.CCol);
      lcItmHAV_100.CCol.AddTotSum(lcItmEST_11.CCol);
      lcItmHAV_101.CCol.AddTotSum(lcItmEST_12.CCol);
      lcItmHAV_102.CCol.AddTotSum(lcItmEST_13.CCol);
      lcItmHAV_103.CCol.AddTotSum(lcItmEST_14.CCol);
      lcItmHAV_104.CCol.AddTotSum(lcItmEST_15.CCol);
      lcItmHAV_105.CCol.AddTotSum(lcItmEST_16.CCol);

      // The DBT balance and interest totals land in HAV_26 and HAV_27, and HAV_26 is copied again
      // into HAV_92 and HAV_95.
      lcItmHAV_26.CCol.AddRefSum(true, lcTblDbt_Bal);
      lcItmHAV_27.CCol.AddRefSum(true, lcTblDbt_Dif);
      lcItmHAV_92.CCol.AddTotSum(lcItmHAV_26.CCol);
      lcItmHAV_95.CCol.AddTotSum(lcItmHAV_26.CCol);

      // Turnover block: HAV_33 is the sum of HAV_28 to HAV_32, and HAV_36 = HAV_33 - HAV_34 -
      // HAV_35.
      lcItmHAV_33.CCol.AddTotSum(lcItmHAV_28.CCol, lcItmHAV_29.CCol, lcItmHAV_30.CCol, lcItmHAV_31.CCol, lcItmHAV_32.CCol);
      lcItmHAV_36.CCol.AddTotSum(lcItmHAV_33.CCol);
      lcItmHAV_36.CCol.SubTotSum(lcItmHAV_34.CCol, lcItmHAV_35.CCol);
      // Goods block: HAV_40 = HAV_37 + HAV_38 + HAV_39, HAV_43 = HAV_40 - HAV_41 - HAV_42, HAV_44
      // copies HAV_43, and HAV_45 = HAV_36 - HAV_44. Example: 36 = 100000, 40 = 30000, 41 = 5000
      // and 42 = 0 give 43 = 44 = 25000 and 45 = 75000.
      lcItmHAV_40.CCol.AddTotSum(lcItmHAV_37.CCol, lcItmHAV_38.CCol, lcItmHAV_39.CCol);
      lcItmHAV_43.CCol.AddTotSum(lcItmHAV_40.CCol);
      lcItmHAV_43.CCol.SubTotSum(lcItmHAV_41.CCol, lcItmHAV_42.CCol);
      lcItmHAV_44.CCol.AddTotSum(lcItmHAV_43.CCol);
      lcItmHAV_45.CCol.AddTotSum(lcItmHAV_36.CCol);
      lcItmHAV_45.CCol.SubTotSum(lcItmHAV_44.CCol);

      // From tax year 2021 on, HAV_47 takes its value from the ICT item. In 2020 and earlier it
      // stays unlinked, and HAV_73 below takes the ICT item directly instead.
      if (lyYear > 2020)
      {
        lcItmHAV_47.CCol.AddRefSum(true, lcItmICT_26.CCol);
      }
      // HAV_53 adds the gross margin HAV_45 to HAV_46, 47, 48, 50 and 52; the text items HAV_49
      // and HAV_51 in between are not part of the sum, and HAV_54 copies the result.
      lcItmHAV_53.CCol.AddTotSum(lcItmHAV_45.CCol, lcItmHAV_46.CCol, lcItmHAV_47.CCol, lcItmHAV_48.CCol, lcItmHAV_50.CCol, lcItmHAV_52.CCol);
      lcItmHAV_54.CCol.AddTotSum(lcItmHAV_53.CCol);
      // HAV_56 and HAV_72 refer to each other: HAV_56 gets reference info from HAV_72, while
      // HAV_72 takes its value from HAV_56 further down.
      lcItmHAV_56.CCol.SetRefInfo(lcItmHAV_72.CCol);
      // HAV_61 = HAV_59 - HAV_60.
      lcItmHAV_61.CCol.AddTotSum(lcItmHAV_59.CCol);
      lcItmHAV_61.CCol.SubTotSum(lcItmHAV_60.CCol);
      // HAV_64 draws on the same DBT LWB_22 total as HAV_27.
      lcItmHAV_64.CCol.AddRefSum(true, lcTblDbt_Dif);
      lcItmHAV_65.CCol.AddRefSum(true, lcItmHAU_2.CCol);
      // HAV_66 is linked to HAU_3 from tax year 2020 on, one year earlier than the HAV_47 link.
      // For 2020 itself, HAV_66 is linked but HAV_47 is not.
      if (lyYear > 2019)
      {
        lcItmHAV_66.CCol.AddRefSum(true, lcItmHAU_3.CCol);
      }
      // HAV_67 = HAV_65 - HAV_66.
      lcItmHAV_67.CCol.AddTotSum(lcItmHAV_65.CCol);
      lcItmHAV_67.CCol.SubTotSum(lcItmHAV_66.CCol);
      // HAV_68 refers to both the ABW cost total and HAV_103.
      lcItmHAV_68.CCol.AddRefSum(true, lcTblAaa_Cost, lcItmHAV_103.CCol);
      // HAV_69 totals the expense items HAV_55 to HAV_58 with the net results HAV_61 and HAV_67
      // and the referenced HAV_64 and HAV_68. HAV_70 copies that total, and HAV_71 = HAV_54 -
      // HAV_70.
      lcItmHAV_69.CCol.AddTotSum(lcItmHAV_55.CCol, lcItmHAV_56.CCol, lcItmHAV_57.CCol, lcItmHAV_58.CCol, lcItmHAV_61.CCol, lcItmHAV_64.CCol, lcItmHAV_67.CCol, lcItmHAV_68.CCol);
      lcItmHAV_70.CCol.AddTotSum(lcItmHAV_69.CCol);
      lcItmHAV_71.CCol.AddTotSum(lcItmHAV_54.CCol);
      lcItmHAV_71.CCol.SubTotSum(lcItmHAV_70.CCol);
      lcItmHAV_72.CCol.AddRefSum(true, lcItmHAV_56.CCol);
      // After 2020, HAV_73 follows HAV_47, which itself follows the ICT item, so either branch
      // ends at the same source. The else branch covers the years in which HAV_47 is not linked.
      if (lyYear > 2020)
      {
        lcItmHAV_73.CCol.AddRefSum(true, lcItmHAV_47.CCol);
      }
      else
      {
        lcItmHAV_73.CCol.AddRefSum(true, lcItmICT_26.CCol);
      }
      // HAV_76 = HAV_71 + HAV_72 - HAV_73 - HAV_75. Example: 71 = 30000, 72 = 5000, 73 = 1000 and
      // 75 = 0 give 76 = 34000.
      lcItmHAV_76.CCol.AddTotSum(lcItmHAV_71.CCol, lcItmHAV_72.CCol);
      lcItmHAV_76.CCol.SubTotSum(lcItmHAV_73.CCol, lcItmHAV_75.CCol);

      // InheritIncome copies HAV_76 into HAV_3 when the main checkbox is set, and into HAV_4 when
      // the side checkbox is set; otherwise the cell gives 0. The UseCells order must stay
      // checkbox first and income second, because the handler reads them at indexes 1 and 2.
      lcItmHAV_3.CCol.SetCalcFunc<ValInt32>(true, InheritIncome).UseCells(m_cellChkMain, lcItmHAV_76.CCol);
      lcItmHAV_4.CCol.SetCalcFunc<ValInt32>(true, InheritIncome).UseCells(m_cellChkSide, lcItmHAV_76.CCol);

      // HAV_78, and HAV_91 further down, both reference the second ICT item; HAV_79 repeats HAV_32
      // and HAV_81 repeats HAV_41.
      lcItmHAV_78.CCol.AddRefSum(true, lcItmICT_27.CCol);
      lcItmHAV_79.CCol.AddRefSum(true, lcItmHAV_32.CCol);
      lcItmHAV_81.CCol.AddRefSum(true, lcItmHAV_41.CCol);

      // Each of HAV_84 to HAV_88 takes the DIF_19 value from one fixed ABW row, given as the first
      // parameter: 87 reads row 0, 84 row 1, 85 row 2, 86 row 3 and 88 row 4. The DIF_19 total
      // goes to UseCells, while Calc176x reads the row itself through the table parameter.
      lcItmHAV_84.CCol.SetCalcFunc<ValInt32>(true, Calc176x, 1, m_tblView[cHAA]).UseCells(lcTblAaa_Curr);
      lcItmHAV_85.CCol.SetCalcFunc<ValInt32>(true, Calc176x, 2, m_tblView[cHAA]).UseCells(lcTblAaa_Curr);
      lcItmHAV_86.CCol.SetCalcFunc<ValInt32>(true, Calc176x, 3, m_tblView[cHAA]).UseCells(lcTblAaa_Curr);
      lcItmHAV_87.CCol.SetCalcFunc<ValInt32>(true, Calc176x, 0, m_tblView[cHAA]).UseCells(lcTblAaa_Curr);
      lcItmHAV_88.CCol.SetCalcFunc<ValInt32>(true, Calc176x, 4, m_tblView[cHAA]).UseCells(lcTblAaa_Curr);

      // HAV_89 sums HAV_77 to HAV_88 except HAV_80, which is subtracted; HAV_90 and HAV_94 both
      // copy the result.
      lcItmHAV_89.CCol.AddTotSum(lcItmHAV_77.CCol, lcItmHAV_78.CCol, lcItmHAV_79.CCol, lcItmHAV_81.CCol, lcItmHAV_82.CCol, lcItmHAV_83.CCol, lcItmHAV_84.CCol, lcItmHAV_85.CCol, lcItmHAV_86.CCol, lcItmHAV_87.CCol, lcItmHAV_88.CCol);
      lcItmHAV_89.CCol.SubTotSum(lcItmHAV_80.CCol);
      lcItmHAV_90.CCol.AddTotSum(lcItmHAV_89.CCol);
      lcItmHAV_94.CCol.AddTotSum(lcItmHAV_89.CCol);
      lcItmHAV_91.CCol.AddRefSum(true, lcItmICT_27.CCol);
      // HAV_93 = HAV_90 - HAV_91 - HAV_92 and HAV_97 = HAV_94 + HAV_96 - HAV_92. Both subtract
      // HAV_92, which is the DBT balance copied through HAV_26.
      lcItmHAV_93.CCol.AddTotSum(lcItmHAV_90.CCol);
      lcItmHAV_93.CCol.SubTotSum(lcItmHAV_91.CCol, lcItmHAV_92.CCol);
      lcItmHAV_96.CCol.AddRefSum(true, lcItmEST_17.CCol);
      lcItmHAV_97.CCol.AddTotSum(lcItmHAV_94.CCol, lcItmHAV_96.CCol);
      lcItmHAV_97.CCol.SubTotSum(lcItmHAV_92.CCol);

      // Reference info for HAV_3 and HAV_4 points at the person's or the partner's HFE items,
      // matching the jump target chosen in InitLabels.
      if (IsFormPerson)
      {
        lcItmHAV_3.CCol.SetRefInfo(lcItmHFE_5.CCol);
        lcItmHAV_4.CCol.SetRefInfo(lcItmHFE_7.CCol);
      }
      else
      {
        lcItmHAV_3.CCol.SetRefInfo(lcItmHFE_6.CCol);
        lcItmHAV_4.CCol.SetRefInfo(lcItmHFE_8.CCol);
      }
      lcItmHAV_72.CCol.SetRefInfo(lyAbtItmHFA_14.SCol);
      lcItmHAV_72.CCol.SetRefInfo(lyAbtItmHFA_14.FCol);
      lcItmHAV_98.CCol.SetRefInfo(lyAbtItmHFA_15.SCol);
      lcItmHAV_98.CCol.SetRefInfo(lyAbtItmHFA_15.SCol);
      // HAV_93 gets its reference info from the same HFV item for person and partner.
      lcItmHAV_93.CCol.SetRefInfo(lcItmHFV_13.SCol);
    }

    public override void InitFocus()
    {
      SetInitCell();
    }

    public override void RunClear()
    {
      FrmClear();
    }

    /// <summary>
    /// Reports false for every instance; RunClear still clears the form through FrmClear when it is
    /// called.
    /// </summary>
    public override bool CanClear
    {
      get { return false; }
    }

    /// <summary>
    /// The HAV form view at TableIndex alone decides HasData; the table views are not consulted
    /// here.
    /// </summary>
    public override void EvalData()
    {
      var llHasData = TaxData.Frm[EDatZHN.HAV].View[TableIndex].HasData;

      HasData = llHasData;
    }

    /// <summary>
    /// Maps a table key to the view index this form uses in that table. Only ABW is resolved, to
    /// TableIndex + 4 (4 or 5). Any other ETblZHN value, DBT included, and any object that is not
    /// an ETblZHN give -1.
    /// </summary>
    public override int ResolveTblView(object tblData)
    {
      var liIdx = -1;

      if ((tblData is ETblZHN) == false) return liIdx;

      switch ((ETblZHN)tblData)
      {
        case ETblZHN.ABW:
          liIdx = TableIndex + cHAA_Offset;
          break;
      }
      return liIdx;
    }

    /// <summary>
    /// Moves the fiscal-year dates on by one year after data has been carried over from the
    /// previous year, then lets the base class finish.
    /// </summary>
    public override void ApplyDataForwarded()
    {
      var lcFrm = TaxData.Frm[EDatZHN.HAV].View[TableIndex];
      var lcDteYearStart = lcFrm.Itm[EFrm_ZHN_HAV.HAV_14];
      var lcDteYearEnd = lcFrm.Itm[EFrm_ZHN_HAV.HAV_15];
      var liPrevYear = TaxData.TaxYear - 1;

      // Only an end date in the previous year is rolled. An end date that is empty or already in
      // the current year leaves both dates alone. Example: with TaxYear 2024, an end date of
      // 31.12.2023 becomes 31.12.2024.
      if (lcDteYearEnd.CCol.IsUsed)
      {
        if (lcDteYearEnd.CCol.DateOnlyVal.Year == liPrevYear)
        {
          lcDteYearEnd.CCol.SetTaxVal((ValDateOnly)lcDteYearEnd.CCol.DateOnlyVal.AddYears(1));
          // The shifted cell is no longer flagged as forwarded.
          lcDteYearEnd.CCol.IsForwarded = false;

          // The start date moves only together with the end date, and only if it lies in the
          // previous year or earlier. Example: 01.01.2023 becomes 01.01.2024, while a start
          // already in 2024 stays. AddYears turns 29 February into 28 February.
          if (lcDteYearStart.CCol.IsUsed)
          {
            if (lcDteYearStart.CCol.DateOnlyVal.Year <= liPrevYear)
            {
              lcDteYearStart.CCol.SetTaxVal((ValDateOnly)lcDteYearStart.CCol.DateOnlyVal.AddYears(1));
              lcDteYearStart.CCol.IsForwarded = false;
            }
          }
        }
      }
      // The base call runs only after the dates have been adjusted.
      base.ApplyDataForwarded();
    }

    /// <summary>
    /// Fills defaults for the form: the whole tax year as the fiscal year, and the main checkbox
    /// when no box is ticked. Dates that are already set are left as they are.
    /// </summary>
    public override void InitFrmDefaults()
    {
      TaxData lcData = TaxData;
      var lcFrm = lcData.Frm[EDatZHN.HAV].View[TableIndex];
      var lcItm14 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_14];
      var lcItm15 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_15];

      // The UI is notified only outside an import, and this happens before the defaults below are
      // written.
      if (lcData.IsImporting == false)
      {
        lcItm14.CCol.NotifyUI();
        lcItm15.CCol.NotifyUI();
      }
      if (lcItm14.CCol.IsEmpty)
        lcItm14.CCol.SetTaxVal((ValDateOnly)new DateOnly(TaxData.TaxYear, 1, 1));
      if (lcItm15.CCol.IsEmpty)
        lcItm15.CCol.SetTaxVal((ValDateOnly)new DateOnly(TaxData.TaxYear, 12, 31));

      // When neither HAV_1 nor HAV_2 is checked, HAV_1 is set so that InheritIncome routes the
      // result into HAV_3. If either box is already checked, nothing changes.
      if ((m_cellChkMain.NotChecked && m_cellChkSide.NotChecked))
      {
        m_cellChkMain.SetTaxVal(ValBool.True);
      }
    }

    /// <summary>
    /// Returns "+" for a positive value in calcCells[1], "-" for zero or a negative value, and null
    /// when the cell holds no value. Example: 0 gives "-".
    /// </summary>
    public string InheritValSign(string curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      String lsSgn = null;
      ValInt32 lyVal1 = (calcCells[1] as ITaxCell<ValInt32>).GetValue();

      if (lyVal1.IsValue)
      {
        lsSgn = lyVal1 > 0 ? "+" : "-";
      }
      return lsSgn;
    }
    /// <summary>
    /// Returns the absolute value of calcCells[1]. Example: -1200 gives 1200.
    /// </summary>
    public ValInt32 InheritAbsVal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      var lyAbs = ValInt32.Zero;
      ValInt32 lyVal1 = (calcCells[1] as ITaxCell<ValInt32>).GetValue();

      return (ValInt32)Math.Abs((int)lyVal1);
    }
    /// <summary>
    /// Percentage of calcCells[1] over calcCells[2], multiplied by 100 in double arithmetic and
    /// converted to ValDblC01. If either cell holds no value, the result is zero. Example: 10000
    /// and 50000 give 20.
    /// </summary>
    public ValDblC01 InheritCalcPrc(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      ValDblC01 lyQot = ValDblC01.Zero;
      ValInt32 lyVal1 = (calcCells[1] as ITaxCell<ValInt32>).GetValue();
      ValInt32 lyVal2 = (calcCells[2] as ITaxCell<ValInt32>).GetValue();

      if (lyVal1.IsValue && lyVal2.IsValue)
      {
        lyQot = (ValDblC01)(lyVal1.DoubleVal * 100.0d / lyVal2.DoubleVal);
      }
      return lyQot;
    }
    /// <summary>
    /// Passes the income in calcCells[2] through when the checkbox in calcCells[1] is true and
    /// returns zero otherwise. HAV_3 and HAV_4 share this handler, each with a different checkbox.
    /// </summary>
    public ValInt32 InheritIncome(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      ValInt32 lyInh = ValInt32.Zero;
      ValBool lyMain = (calcCells[1] as ITaxCell<ValBool>).GetValue();
      ValInt32 lyIncome = (calcCells[2] as ITaxCell<ValInt32>).GetValue();

      if (lyMain)
      {
        lyInh = lyIncome;
      }
      return lyInh;
    }
    /// <summary>
    /// Reads the DIF_19 value of one ABW row. calcParams[0] is the row index and calcParams[1] the
    /// table view, in the order given to SetCalcFunc in Init. An inactive row gives zero.
    /// </summary>
    public ValInt32 Calc176x(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
    {
      ValInt32 liVal = ValInt32.Zero;
      int liIdx = (int)calcParams[0];
      TblView lcTbl = (TblView)calcParams[1];

      // The row is indexed directly by position; Init passes only 0 to 4.
      var lcLin = lcTbl.Row[liIdx];
      if (lcLin.IsActive)
      {
        liVal = (ValInt32)lcLin.GetColValCell(ECol_CHN_AAB.DIF_19).GetTaxVal();
      }
      return liVal;
    }

    /// <summary>
    /// Builds the export record for this person from the HAV cells, the ABW and DBT tables and, for
    /// overhead detail, the CZV table. Date problems are added to errResult rather than stopping
    /// the export. The result is a one-element array, or null when the record ends up unused.
    /// </summary>
    public supportSheetAWithoutType[] GetXml0119(ref List<string> errResult)
    {
        var retWithoutType = new supportSheetAWithoutType();

        // Prefix for every error message added below; it includes PersonDisplay so that messages
        // for person and partner can be told apart.
        string lsID = "- [" + PersonDisplay + " HbA vereinfacht]";
        var TaxData = this.TaxData;
        int liFY = TaxData.TaxYear;
        var lyForm = TaxForm;
        var lcFrm = TaxData.Frm[EDatZHN.HAV].View[TableIndex];
        var lcTbl = m_tblView[cHAA];

        var lcItmHAV_1 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_1];
        var lcItmHAV_16 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_16];
        var lcItmHAV_5 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_5];
        var lcItmHAV_6 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_6];
        var lcItmHAV_7 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_7];
        var lcItmHAV_8 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_8];
        var lcItmHAV_9 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_9];
        var lcItmHAV_10 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_10];
        var lcItmHAV_11 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_11];
        var lcItmHAV_12 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_12];
        var lcItmHAV_14 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_14];
        var lcItmHAV_15 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_15];
        var lcItmHAV_18 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_18];
        var lcItmHAV_19 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_19];
        var lcItmHAV_20 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_20];
        var lcItmHAV_21 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_21];
        var lcItmHAV_22 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_22];
        var lcItmHAV_23 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_23];
        var lcItmHAV_24 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_24];
        var lcItmHAV_25 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_25];
        var lcItmHAV_26 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_26];
        var lcItmHAV_27 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_27];
        var lcItmHAV_28 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_28];
        var lcItmHAV_29 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_29];
        var lcItmHAV_30 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_30];
        var lcItmHAV_31 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_31];
        var lcItmHAV_32 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_32];
        var lcItmHAV_33 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_33];
        var lcItmHAV_34 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_34];
        var lcItmHAV_35 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_35];
        var lcItmHAV_36 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_36];
        var lcItmHAV_37 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_37];
        var lcItmHAV_38 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_38];
        var lcItmHAV_39 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_39];
        var lcItmHAV_40 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_40];
        var lcItmHAV_41 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_41];
        var lcItmHAV_42 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_42];
        var lcItmHAV_43 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_43];
        var lcItmHAV_44 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_44];
        var lcItmHAV_45 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_45];
        var lcItmHAV_46 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_46];
        var lcItmHAV_47 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_47];
        var lcItmHAV_48 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_48];
        var lcItmHAV_49 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_49];
        var lcItmHAV_50 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_50];
        var lcItmHAV_51 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_51];
        var lcItmHAV_52 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_52];
        var lcItmHAV_53 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_53];
        var lcItmHAV_54 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_54];
        var lcItmHAV_55 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_55];
        var lcItmHAV_56 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_56];
        var lcItmHAV_57 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_57];
        var lcItmHAV_58 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_58];
        var lcItmHAV_59 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_59];
        var lcItmHAV_60 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_60];
        var lcItmHAV_61 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_61];
        var lcItmHAV_62 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_62];
        var lcItmHAV_63 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_63];
        var lcItmHAV_64 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_64];
        var lcItmHAV_65 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_65];
        var lcItmHAV_66 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_66];
        var lcItmHAV_67 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_67];
        var lcItmHAV_68 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_68];
        var lcItmHAV_69 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_69];
        var lcItmHAV_70 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_70];
        var lcItmHAV_71 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_71];
        var lcItmHAV_72 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_72];
        var lcItmHAV_73 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_73];
        var lcItmHAV_74 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_74];
        var lcItmHAV_75 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_75];
        var lcItmHAV_76 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_76];
        var lcItmHAV_77 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_77];
        var lcItmHAV_78 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_78];
        var lcItmHAV_79 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_79];
        var lcItmHAV_80 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_80];
        var lcItmHAV_81 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_81];
        var lcItmHAV_82 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_82];
        var lcItmHAV_83 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_83];
        var lcItmHAV_84 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_84];
        var lcItmHAV_85 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_85];
        var lcItmHAV_86 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_86];
        var lcItmHAV_87 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_87];
        var lcItmHAV_88 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_88];
        var lcItmHAV_89 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_89];
        var lcItmHAV_90 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_90];
        var lcItmHAV_91 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_91];
        var lcItmHAV_92 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_92];
        var lcItmHAV_93 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_93];
        var lcItmHAV_94 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_94];
        var lcItmHAV_95 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_95];
        var lcItmHAV_96 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_96];
        var lcItmHAV_97 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_97];
        var lcItmHAV_98 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_98];
        var lcItmHAV_99 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_99];
        var lcItmHAV_100 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_100];
        var lcItmHAV_101 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_101];
        var lcItmHAV_102 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_102];
        var lcItmHAV_103 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_103];
        var lcItmHAV_104 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_104];
        var lcItmHAV_105 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_105];
        var lcItmHAV_3 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_3];
        var lcItmHAV_4 = lcFrm.Itm[EFrm_ZHN_HAV.HAV_4];

        // Without form data no field is set here, and the IsUsed check at the end decides the
        // return value.
        if (IsFrmData)
        {
            // HAV_1 decides whether the main or the sideline flag is written, for partner 1 or
            // partner 2 depending on IsFormPerson. Only one of the four flags is set, together
            // with its Specified marker.
            bool mainActivity = lcItmHAV_1.CCol.BooleanVal;
            if (IsFormPerson)
            {
                if (mainActivity)
                {
                    retWithoutType.mainRevenueSourcePartner1 = supportSheetAWithoutTypeMainRevenueSourcePartner1.Item1;
                    retWithoutType.mainRevenueSourcePartner1Specified = true;
                }
                else
                {
                    retWithoutType.sidelineRevenueSourcePartner1 = supportSheetAWithoutTypeSidelineRevenueSourcePartner1.Item1;
                    retWithoutType.sidelineRevenueSourcePartner1Specified = true;
                }
            }
            else
            {
                if (mainActivity)
                {
                    retWithoutType.mainRevenueSourcePartner2 = supportSheetAWithoutTypeMainRevenueSourcePartner2.Item1;
                    retWithoutType.mainRevenueSourcePartner2Specified = true;
                }
                else
                {
                    retWithoutType.sidelineRevenueSourcePartner2 = supportSheetAWithoutTypeSidelineRevenueSourcePartner2.Item1;
                    retWithoutType.sidelineRevenueSourcePartner2Specified = true;
                }
            }
            retWithoutType.uid = lcItmHAV_5.CCol.StringVal.TrimToDigitString();
            retWithoutType.companyNameLine1 = lcItmHAV_6.CCol.StringVal;
            retWithoutType.companyNameLine2 = lcItmHAV_7.CCol.StringVal;
            retWithoutType.companyNameLine3 = lcItmHAV_8.CCol.StringVal;
            retWithoutType.identityFellowPartnerLine1 = lcItmHAV_10.CCol.StringVal;
            retWithoutType.identityFellowPartnerLine2 = lcItmHAV_11.CCol.StringVal;
            retWithoutType.identityFellowPartnerLine3 = lcItmHAV_12.CCol.StringVal;
            retWithoutType.businessSector = lcItmHAV_9.CCol.StringVal;
            // A start date must fall within the previous or the current tax year, as checked by
            // IsWithin, and an end date must be in the tax year itself. Example: for tax year
            // 2024, a start of 01.07.2023 passes, while an end of 30.06.2025 adds an error and
            // leaves the field unspecified. An unused date adds neither.
            if (lcItmHAV_14.CCol.IsUsed)
            {
                if (lcItmHAV_14.CCol.DateOnlyVal.Year.IsWithin(liFY-1, liFY))
                {
                    retWithoutType.fiscalYearStartDate = lcItmHAV_14.CCol.GetXmlDateTime();
                    retWithoutType.fiscalYearStartDateSpecified = true;
                }
                else errResult.Add(lsID + " Datum Geschäftsjahr von: ungültiges Datum");
            }
            if (lcItmHAV_15.CCol.IsUsed)
            {
                if (lcItmHAV_15.CCol.DateOnlyVal.Year.Equals(liFY))
                {
                    retWithoutType.fiscalYearEndDate = lcItmHAV_15.CCol.GetXmlDateTime();
                    retWithoutType.fiscalYearEndDateSpecified = true;
                }
                else errResult.Add(lsID + " Datum Geschäftsjahr bis: ungültiges Datum");
            }
            // A true toggle maps to Item1 and anything else to Item2; the approach is always
            // marked as specified.
            retWithoutType.accountingApproach = lcItmHAV_16.CCol.BooleanVal ? supportSheetAWithoutTypeAccountingApproach.Item1 : supportSheetAWithoutTypeAccountingApproach.Item2;
            retWithoutType.accountingApproachSpecified = true;
            // The pairs 18/19, 20/21 and 22/23 are the inputs and results of the differences set
            // up in Init.
            retWithoutType.costOfProduction = fiscalYearType.Create(lcItmHAV_18.CCol, lcItmHAV_19.CCol);
            retWithoutType.declarationValue = fiscalYearType.Create(lcItmHAV_20.CCol, lcItmHAV_21.CCol);
            retWithoutType.underevaluation = fiscalYearType.Create(lcItmHAV_22.CCol, lcItmHAV_23.CCol);
            // Percentages are marked as specified only when they are non-zero, so a calculated
            // 0.00 is left out.
            retWithoutType.underevaluationPercentageStart = lcItmHAV_24.CCol.DecimalVal;
            retWithoutType.underevaluationPercentageStartSpecified = retWithoutType.underevaluationPercentageStart != decimal.Zero;
            retWithoutType.underevaluationPercentageEnd = lcItmHAV_25.CCol.DecimalVal;
            retWithoutType.underevaluationPercentageEndSpecified = retWithoutType.underevaluationPercentageEnd != decimal.Zero;
            // Each writedown field combines one of the HAV_99 to HAV_105 totals with the matching
            // ABW column; HAV_104 is not among them and goes into the percentage below.
            retWithoutType.valueFiscalYearStart = writedownType.Create(lcItmHAV_99.CCol, lcTbl, ECol_CHN_AAB.CST_12);
            retWithoutType.entry = writedownType.Create(lcItmHAV_100.CCol, lcTbl, ECol_CHN_AAB.RWP_13);
            retWithoutType.debitEntry = writedownType.Create(lcItmHAV_101.CCol, lcTbl, ECol_CHN_AAB.CST_15);
            retWithoutType.valueBeforeWritedown = writedownType.Create(lcItmHAV_102.CCol, lcTbl, ECol_CHN_AAB.RWP_16);
            retWithoutType.bookedWritedown = writedownType.Create(lcItmHAV_103.CCol, lcTbl, ECol_CHN_AAB.CST_17);
            retWithoutType.valueFiscalYearEnd = writedownType.Create(lcItmHAV_105.CCol, lcTbl, ECol_CHN_AAB.DIF_19);
            // The value is rounded toward zero before the zero check, so a value that rounds to
            // zero is not marked as specified.
            retWithoutType.writedownPercentageBusinessProperty = lcItmHAV_104.CCol.DecimalVal.RoundTo(ENumRound.N1_2, System.MidpointRounding.ToZero);
            retWithoutType.writedownPercentageBusinessPropertySpecified = retWithoutType.writedownPercentageBusinessProperty != decimal.Zero;
            // Row percentages are read by fixed ABW position: row 0 for vehicles, 1 for tools, 2
            // for facilities, 3 for movable goods and 4 for the free option. A missing cell counts
            // as zero and leaves the field unspecified. The same row order drives HAV_84 to HAV_88
            // in Init.
            retWithoutType.writedownPercentageVehicles = lcTbl.Row[0].GetColCell(ECol_CHN_AAB.RWP_18, false)?.DecimalVal ?? decimal.Zero;
            retWithoutType.writedownPercentageVehiclesSpecified = retWithoutType.writedownPercentageVehicles != decimal.Zero;
            retWithoutType.writedownPercentageTools = lcTbl.Row[1].GetColCell(ECol_CHN_AAB.RWP_18, false)?.DecimalVal ?? decimal.Zero;
            retWithoutType.writedownPercentageToolsSpecified = retWithoutType.writedownPercentageTools != decimal.Zero;
            retWithoutType.writedownPercentageFacilities = lcTbl.Row[2].GetColCell(ECol_CHN_AAB.RWP_18, false)?.DecimalVal ?? decimal.Zero;
            retWithoutType.writedownPercentageFacilitiesSpecified = retWithoutType.writedownPercentageFacilities != decimal.Zero;
            retWithoutType.writedownPercentageMovableGoods = lcTbl.Row[3].GetColCell(ECol_CHN_AAB.RWP_18, false)?.DecimalVal ?? decimal.Zero;
            retWithoutType.writedownPercentageMovableGoodsSpecified = retWithoutType.writedownPercentageMovableGoods != decimal.Zero;
            retWithoutType.writedownPercentageFreeOption = lcTbl.Row[4].GetColCell(ECol_CHN_AAB.RWP_18, false)?.DecimalVal ?? decimal.Zero;
            retWithoutType.writedownPercentageFreeOptionSpecified = retWithoutType.writedownPercentageFreeOption != decimal.Zero;
            // The free-option text comes from the CST_11 column of row 4.
            retWithoutType.textFreeOption = lcTbl.Row[4].GetXmlString(ECol_CHN_AAB.CST_11);

            // Liabilities are listed only when HAV_26 or HAV_27 is used. Inactive DBT lines, and
            // lines for which Create returns null, are skipped, and the array is set only if at
            // least one entry remains. The two totals are written whenever this block runs.
            if (lcItmHAV_26.CCol.IsUsed || lcItmHAV_27.CCol.IsUsed)
            {
                var lcL61_TWP_1 = m_tblView[cHAD].Calc.TblLines;
                var l_liabilities = new List<liabilitiesListingType>();
                for (int idx = 0; idx < lcL61_TWP_1.Count; idx++)
                {
                    if (lcL61_TWP_1[idx].IsActive)
                    {
                        var lc0122 = liabilitiesListingType.Create(lcL61_TWP_1[idx]);
                        if (lc0122 != null)
                            l_liabilities.Add(lc0122);
                    }
                }
                if (l_liabilities.IsUsed())
                    retWithoutType.businessLiabilities = l_liabilities.ToArray();

                retWithoutType.totalBusinessLiabilities = lcItmHAV_26.CCol.GetXmlIntString(false);
                retWithoutType.totalBusinessLiabilitiesInterest = lcItmHAV_27.CCol.GetXmlIntString(false);
            }
            // The remaining amounts are copied one to one; false is passed to GetXmlIntString for
            // every amount except HAV_93.
            retWithoutType.businessVolumeGoodsCash = lcItmHAV_28.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeGoodsBank = lcItmHAV_29.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeGoodsReturnService = lcItmHAV_30.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeInKind = lcItmHAV_31.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeCostumersAssetsEndOfYear = lcItmHAV_32.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeSubTotal = lcItmHAV_33.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeCustomersAssetsBeginningOfYear = lcItmHAV_34.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeDebtsVAT = lcItmHAV_35.CCol.GetXmlIntString(false);
            retWithoutType.businessVolumeTotal = lcItmHAV_36.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseStockBeginningOfYear = lcItmHAV_37.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpensePayments = lcItmHAV_38.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseDebtsEndOfYear = lcItmHAV_39.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseSubTotal = lcItmHAV_40.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseStockEndOfYear = lcItmHAV_41.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseDebtsBeginningOfYear = lcItmHAV_42.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseTotal1 = lcItmHAV_43.CCol.GetXmlIntString(false);
            retWithoutType.goodsExpenseTotal2 = lcItmHAV_44.CCol.GetXmlIntString(false);
            retWithoutType.grossMargin = lcItmHAV_45.CCol.GetXmlIntString(false);
            retWithoutType.otherEarningsFlat = lcItmHAV_46.CCol.GetXmlIntString(false);
            retWithoutType.otherEarningsGrossEarningsBusinessAssets = lcItmHAV_47.CCol.GetXmlIntString(false);
            retWithoutType.otherEarningsProvisions = lcItmHAV_48.CCol.GetXmlIntString(false);
            retWithoutType.otherEarningsCapitalGainText = lcItmHAV_49.CCol.GetXmlString();
            retWithoutType.otherEarningsCapitalGain = lcItmHAV_50.CCol.GetXmlIntString(false);
            retWithoutType.otherEarningsAdditionalEarningsText = lcItmHAV_51.CCol.GetXmlString();
            retWithoutType.otherEarningsAdditionalEarnings = lcItmHAV_52.CCol.GetXmlIntString(false);
            retWithoutType.subTotalPage2 = lcItmHAV_53.CCol.GetXmlIntString(false);
            retWithoutType.subTotalPage3 = lcItmHAV_54.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseEmployees = lcItmHAV_55.CCol.GetXmlIntString(false);
            retWithoutType.businessExpensePersonalAHVAndFinancialSecurity = lcItmHAV_56.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseRentBusiness = lcItmHAV_57.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseRentPrivate = lcItmHAV_58.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseVehicle = lcItmHAV_59.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseVehiclePrivatePart = lcItmHAV_60.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseVehiclePrivatePartSubTotal = lcItmHAV_61.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseVehicleModel = lcItmHAV_62.CCol.GetXmlString();
            retWithoutType.businessExpenseVehiclePrice = lcItmHAV_63.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseTotalBusinessLiabilitiesInterest = lcItmHAV_64.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseOverhead = lcItmHAV_65.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseOverheadPrivate = lcItmHAV_66.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseOverheadPrivateSubTotal = lcItmHAV_67.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseWritedown = lcItmHAV_68.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseTotal1 = lcItmHAV_69.CCol.GetXmlIntString(false);
            retWithoutType.businessExpenseTotal2 = lcItmHAV_70.CCol.GetXmlIntString(false);
            retWithoutType.incomeSelfEmployedSubTotalAHV = lcItmHAV_71.CCol.GetXmlIntString(false);
            // Overhead detail is read from this person's CZV table view only when HAV_65 is used,
            // with the same filtering as the liabilities list.
            if (lcItmHAV_65.CCol.IsUsed)
            {
                var lcTblOverhead =  this.TaxData.Tbl[ETblZHN.CZV].View[TableIndex];
                var lcL77_TWP_1 = lcTblOverhead.Calc.TblLines;
                var l_o_Line = new List<businessExpenseOverheadDetailType>();
                for (int idx = 0; idx < lcL77_TWP_1.Count; idx++)
                {
                    if (lcL77_TWP_1[idx].IsActive)
                    {
                        var lc0122 = businessExpenseOverheadDetailType.Create(lcL77_TWP_1[idx]);
                        if (lc0122 != null)
                            l_o_Line.Add(lc0122);
                    }
                }
                if (l_o_Line.IsUsed())
                    retWithoutType.businessExpenseOverheadDetail = l_o_Line.ToArray();
            }
            retWithoutType.deductionPersonalAHV = lcItmHAV_72.CCol.GetXmlIntString(false);
            retWithoutType.deductionGrossEarningsBusinessAssets = lcItmHAV_73.CCol.GetXmlIntString(false);
            retWithoutType.furtherDeductionsText = lcItmHAV_74.CCol.GetXmlString();
            retWithoutType.furtherDeductions = lcItmHAV_75.CCol.GetXmlIntString(false);
            // The income total comes from HAV_3 or HAV_4, depending on the same HAV_1 flag that
            // set the main or sideline marker above.
            retWithoutType.incomeSelfEmployedTotal = mainActivity ? lcItmHAV_3.CCol.GetXmlIntString(false) : lcItmHAV_4.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsCash = lcItmHAV_77.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsBank = lcItmHAV_78.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsCustomerAssets = lcItmHAV_79.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsContingencyReserves = lcItmHAV_80.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsStock = lcItmHAV_81.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsOtherAssets = lcItmHAV_82.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsSecurities = lcItmHAV_83.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsTools = lcItmHAV_84.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsFacilities = lcItmHAV_85.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsMovableGoods = lcItmHAV_86.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsVehicles = lcItmHAV_87.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsFreeOption = lcItmHAV_88.CCol.GetXmlIntString(false);
            retWithoutType.businessAssetsTotalAssetsWithoutProperties = lcItmHAV_89.CCol.GetXmlIntString(false);
            retWithoutType.equityTotalAssetsWithoutProperties = lcItmHAV_90.CCol.GetXmlIntString(false);
            retWithoutType.equityBusinessSecurities = lcItmHAV_91.CCol.GetXmlIntString(false);
            retWithoutType.equityTotalBusinessLiabilities = lcItmHAV_92.CCol.GetXmlIntString(false);
            // Unlike for the other amounts, the flag passed here is whether HAV_90 is used.
            retWithoutType.equitySelfEmployedEquityWithoutSecurities = lcItmHAV_93.CCol.GetXmlIntString(lcItmHAV_90.CCol.IsUsed);
            retWithoutType.equityAHVTotalAssetsWithoutProperties = lcItmHAV_94.CCol.GetXmlIntString(false);
            retWithoutType.equityAHVTotalBusinessLiabilities = lcItmHAV_95.CCol.GetXmlIntString(false);
            retWithoutType.equityAHVRepartitionValueBusinessProperties = lcItmHAV_96.CCol.GetXmlIntString(false);
            retWithoutType.equityAHVInvestedEquity = lcItmHAV_97.CCol.GetXmlIntString(false);
            retWithoutType.buyInContributionProprietorPensionPlan = lcItmHAV_98.CCol.GetXmlIntString(false);
        }

        // A record without any used field produces null rather than an array.
        if (!retWithoutType.IsUsed)
            return null;
        else return new supportSheetAWithoutType[] { retWithoutType };
    }

    #region Function handler

    /// <summary>
    /// After confirmation, calls Forward(false) on every active ABW line of this person and leaves
    /// inactive lines as they are. Declining the dialog changes nothing.
    /// </summary>
    public void ExeAmortForwardCmd(object param)
    {
      if (DxDialog.AskConfirmation("Alle Eingangswerte (ohne Lsch G) auf Vorjahreswert setzen?", "Abschreibungen", default(Size)))
      {
        // Works on an array copy of the calculated lines.
        var lcLines_AAA = m_tblView[cHAA].Calc.TblLines.ToArray();
        for (int lcI = 0; lcI < lcLines_AAA.Length; lcI++)
        {
          if (lcLines_AAA[lcI].IsActive)
          {
            (lcLines_AAA[lcI] as TLine_CHN_AAB).Forward(false);
          }
        }

      }
    }

    /// <summary>
    /// Always enabled; the confirmation dialog in ExeAmortForwardCmd is the only guard.
    /// </summary>
    public Boolean CanAmortForwardCmd(object param)
    {
      return true;
    }

    #endregion
  }
}

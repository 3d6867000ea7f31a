/*
 * Binds three independent form/table pairs, indexed by cVKL, cVEE and cVEA (0, 1, 2). Setup gives
 * each pair a form view with a hasTable flag and a Value item, plus a 6-row table whose valT
 * column is totalled and checked. Init ties each Value to its own table total and to HFV items 20,
 * 21 and 22 in that order, storing those HFV items in m_frmValue. EvalData combines the three
 * row-count tests into HasData and sets each hasTable flag separately. Setup must run before Init,
 * and Init before EvalData.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHN_VKL : TaxFrmItem
  {
   #region declarations

    /// <summary>
    /// Index into m_tblView, m_hasTable, m_frmValue and the flag arrays in EvalData. Each of those
    /// arrays has exactly three slots, one per pair.
    /// </summary>
    private const  int
                      cVKL = 0,
                      cVEE = 1,
                      cVEA = 2;

    /// <summary>
    /// Holds only the VKL form view. Init looks up the VEE and VEA form views again by their
    /// EDatZHN keys.
    /// </summary>
    private FrmView    m_frmView;
    private TblView [] m_tblView  = new TblView[3];
    private FrmItm  [] m_hasTable = new FrmItm[3];
    private FrmItm  [] m_frmValue = new FrmItm[3];

   #endregion




    public VM_ZHN_VKL() : base( ETaxFrmDisplay.Main, EFrmZHN.DetVKL ) {}


    #region init

    public override void InitLabels()
    {
      int           taxYear   =  TaxData.TaxYear;
      var          lblList_g  =  new List<string>();
      var          jumpTags_g =  new List<object>();

      lblList_g.Add ( "Kapitalleistungen Auszahlung" );                // [0]
      lblList_g.Add ( "Schenkung/Erbschaft: erhaltene Leistungen" );   // [1]
      lblList_g.Add ( "Schenkung/Erbschaft: ausgerichtete Leistungen" ); // [2]
      lblList_g.Add ( "Übertrag Steuererklärung Ziffer 40 [EDV 510]" );     // [3]
      lblList_g.Add ( "Übertrag Steuererklärung Ziffer 50.1 [EDV 516]" );   // [4]
      lblList_g.Add ( "Übertrag Steuererklärung Ziffer 50.2 [EDV 519]" );   // [5]

      jumpTags_g.Add ( EFrmZHN.SteHFV );  // [0]

      FormLabels = lblList_g.ToArray();
      FormJumps  = jumpTags_g.ToArray();
    }




    public override void
    Setup()
    {
      // Inits the 3 Form/Table pairs of the VKL section.

      object  tf  =  TaxForm;

      FrmView  frmView;
      FrmItm   tag;
      // All three Value items receive DisplayName minus its first two characters, so they share
      // the same short name.
      string   fnShort  =  DisplayName.Substring ( 2 );

           m_frmView =
      frmView =
        TaxData.Frm.InitData ( EDatZHN.VM_ZHN_VKL, 1, typeof(EFrm_ZHN_VKL) ).Default;

        m_hasTable[0] =
      tag =
        frmView.InitItm<ValBool>  ( tf, EFrm_ZHN_VKL.hasTable, ECellFmts.Default );

        tag =
      tag = frmView.InitItm<ValInt32> ( tf, EFrm_ZHN_VKL.Value, ECellFmts.Default, null, fnShort );


      frmView =
        TaxData.Frm.InitData ( EDatZHN.VM_ZHN_VEE, 1, typeof(EFrm_ZHN_VEE) ).Default;

        m_hasTable[1] =
      tag = frmView.InitItm<ValBool>  ( tf, EFrm_ZHN_VEE.hasTable, ECellFmts.Default  );

        tag =
      tag = frmView.InitItm<ValInt32> ( tf, EFrm_ZHN_VEE.Value, ECellFmts.Default, null, fnShort );


      frmView =
        TaxData.Frm.InitData ( EDatZHN.VM_ZHN_VEA, 1, typeof(EFrm_ZHN_VEA) ).Default;

        m_hasTable[2] =
      tag =
        frmView.InitItm<ValBool> ( tf, EFrm_ZHN_VEA.hasTable, ECellFmts.Default );

        tag =
      tag = frmView.InitItm<ValInt32> ( tf, EFrm_ZHN_VEA.Value, ECellFmts.Default, null, fnShort );


      TblView  tblView;

      // Each table is registered with InitData before it is read through the Tbl indexer. It is
      // then stored at the slot matching its form pair.
      TaxData.Tbl.InitData  ( ETblZHN.VM_ZHN_VKL, 1, typeof(ECol_ZHN_VKL) );
      var        tax_Tbl  = TaxData.Tbl[ETblZHN.VM_ZHN_VKL];

           m_tblView[0] =
      tblView  =  tax_Tbl.Default;

      tblView.InitView<TCalc_ZHN_VKL> ( tf, 6, null, 1, ECol_ZHN_VKL.valT );
      tblView.Calc.AddChk ( ECol_ZHN_VKL.valT );

      TaxData.Tbl.InitData  ( ETblZHN.VM_ZHN_VEE, 1, typeof(ECol_ZHN_VEE) );
              tax_Tbl  =  TaxData.Tbl[ETblZHN.VM_ZHN_VEE];

           m_tblView[1] =
      tblView  =  tax_Tbl.Default;

      tblView.InitView<TCalc_ZHN_VEE> ( tf, 6, null, 1, ECol_ZHN_VEE.valT );
      tblView.Calc.AddChk ( ECol_ZHN_VEE.valT );

      TaxData.Tbl.InitData  ( ETblZHN.VM_ZHN_VEA, 1, typeof(ECol_ZHN_VEA) );
              tax_Tbl  =  TaxData.Tbl[ETblZHN.VM_ZHN_VEA];

           m_tblView[2] =
      tblView  =  tax_Tbl.Default;

      tblView.InitView<TCalc_ZHN_VEA> ( tf, 6, null, 1, ECol_ZHN_VEA.valT );
      tblView.Calc.AddChk ( ECol_ZHN_VEA.valT );
    }




    public override void
    Init()
    {
      // Forms/Table pairs behave independent from another.
      // Form items each sum their own table values only.

      TaxData   taxDat   =  TaxData;
      int       year     =  (int)taxDat.TaxFormYear;
      object    tf       =  TaxForm;

      FrmView[]  frvView = { taxDat.Frm[EDatZHN.VM_ZHN_VKL].Default,
                             taxDat.Frm[EDatZHN.VM_ZHN_VEE].Default,
                             taxDat.Frm[EDatZHN.VM_ZHN_VEA].Default };

      FrmView    hfvView =  taxDat.Frm [ EDatZHN.VM_ZHN_HFV ].Default;  // VM_ZHN_HFV

      FrmItm   tag;
      ITaxCell totV;
      // HFV items 20, 21 and 22 map in order to VKL, VEE and VEA. Swapping them would feed one
      // pair's manual-entry state into another pair's hasTable flag.
      FrmItm   hfv = hfvView.Itm [ EFrm_ZHN_HFV.Value20 ];
      FrmItm   hfv2 = hfvView.Itm [ EFrm_ZHN_HFV.Value21 ];
      FrmItm   hfv3 = hfvView.Itm [ EFrm_ZHN_HFV.Value22 ];


      tag   =  frvView[cVKL].Itm [ EFrm_ZHN_VKL.Value ];
      totV  =  m_tblView [cVKL].Tot [ ECol_ZHN_VKL.valT ];

      tag.CCol.AddTotSum ( totV );
      tag.CCol.SetRefInfo ( hfv.SCol );
       // Saved so EvalData can read this pair's HFV manual-entry state.
       m_frmValue[cVKL] = hfv;


      tag = frvView[cVEE].Itm [ EFrm_ZHN_VEE.Value ];
      totV = m_tblView [cVEE].Tot [ ECol_ZHN_VEE.valT ];

      tag.CCol.AddTotSum ( totV );
      tag.CCol.SetRefInfo ( hfv2.SCol );
       m_frmValue[cVEE] = hfv2;


      tag = frvView[cVEA].Itm [ EFrm_ZHN_VEA.Value ];
      totV = m_tblView [cVEA].Tot [ ECol_ZHN_VEA.valT ];

      tag.CCol.AddTotSum ( totV );
      tag.CCol.SetRefInfo ( hfv3.SCol );
       m_frmValue[cVEA] = hfv3;
    }




    public override void
    InitFocus()
    {
      // Focus starts in the typeT column of the first row of the VKL table.
      SetInitCell ( m_tblView[cVKL].Row[0].Col[ECol_ZHN_VKL.typeT] );
    }




    public override void
    RunClear()
    {
      FrmClear ( m_frmView, m_tblView );
    }


    public override bool
    CanClear
    {
      // Follows HasData, so it reflects the value EvalData last stored rather than the current row
      // counts.
      get  {  return HasData;  }
    }


    public override void
    EvalData()
    {
      // separate items for each table pair hasTable, TAX_Value

      bool[]  dataFlag  = {
        m_tblView[cVKL].Calc.HasDataRowCount > 1 || m_tblView[cVKL].Calc.LeadingEmptyRow,
        m_tblView[cVEE].Calc.HasDataRowCount > 1 || m_tblView[cVEE].Calc.LeadingEmptyRow,
        m_tblView[cVEA].Calc.HasDataRowCount > 1 || m_tblView[cVEA].Calc.LeadingEmptyRow
      };

        // The non-short-circuit OR evaluates all three flags. HasData is true if any pair has more
        // than one data row, or data under an empty first row.
        HasData  =  dataFlag[0] | dataFlag[1] | dataFlag[2];

      // Uses ChkDataRowCount rather than HasDataRowCount. Example for VEE: one counted row and no
      // leading empty row gives false, unless HFV item 21 was entered by hand.
      bool[]  tableFlag  =  {

        m_tblView[cVKL].Calc.ChkDataRowCount > 1
          || m_tblView[cVKL].Calc.LeadingEmptyRow
             /*  hasTable setting goes along with HFV item 20  */
          || m_frmValue[cVKL].SCol.IsManualEntry,

        m_tblView[cVEE].Calc.ChkDataRowCount > 1
          || m_tblView[cVEE].Calc.LeadingEmptyRow
             /*  hasTable setting goes along with HFV item 21  */
          || m_frmValue[cVEE].SCol.IsManualEntry,

        m_tblView[cVEA].Calc.ChkDataRowCount > 1
          || m_tblView[cVEA].Calc.LeadingEmptyRow
             /*  hasTable setting goes along with HFV item 22  */
          || m_frmValue[cVEA].SCol.IsManualEntry,
      };

        // Each hasTable flag is rewritten on every evaluation, from its own pair's result only.
        m_hasTable[cVKL].CCol.SetObjVal ( tableFlag [cVKL] );
        m_hasTable[cVEE].CCol.SetObjVal ( tableFlag [cVEE] );
        m_hasTable[cVEA].CCol.SetObjVal ( tableFlag [cVEA] );
    }


    #endregion
  }
}

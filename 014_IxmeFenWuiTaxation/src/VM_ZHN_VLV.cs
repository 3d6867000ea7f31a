/*
 * Binds a single form/table pair. Setup creates a form view with hasTable and Value items, plus a
 * 12-row table whose valT column is totalled and checked. Init links Value to the table total and
 * to HFV item 406. EvalData sets both HasData and the hasTable flag from one row-count test.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHN_VLV : TaxFrmItem
  {
    private FrmView  m_frmView;
    private TblView  m_tblView;
    private FrmItm   m_hasTable;
    private FrmItm   m_hfvVal406;  // HFV item 406 as saved in FrmVM_ZHN_HFV

    public VM_ZHN_VLV() : base( ETaxFrmDisplay.Main, EFrmZHN.DetVLV ) {}

    #region init

    public override void InitLabels()
    {
      int           taxYear   = TaxData.TaxYear;
      var          lblList_g  = new List<string>();
      var          jumpTags_g = new List<object>();


      lblList_g.Add ( "Versicherungen" );  // [0]
      lblList_g.Add ( "Übertrag Steuererklärung Ziffer 30.3 [EDV 406] ZH" );  // [1]

      jumpTags_g.Add ( EFrmZHN.SteHFV );  // [0]

      FormLabels  =  lblList_g.ToArray();
      FormJumps   =  jumpTags_g.ToArray();
    }




    public override void
    Setup()
    {
      // Sets up the Entry Form and the Entry Table.

      object  tf  =  TaxForm;
      // DisplayName needs at least two characters; the remainder labels the Value item.
      string  fnShort  =  DisplayName.Substring ( 2 );

      FrmView  frmView;

        m_frmView =
      frmView =
        TaxData.Frm.InitData ( EDatZHN.VM_ZHN_VLV, 1, typeof(EFrm_ZHN_VLV) ).Default;

        m_hasTable =
      frmView.InitItm<ValBool>  ( tf, EFrm_ZHN_VLV.hasTable, ECellFmts.Default );
      frmView.InitItm<ValInt32> ( tf, EFrm_ZHN_VLV.Value,    ECellFmts.Default, null, fnShort );


      TaxData.Tbl.InitData  ( ETblZHN.VM_ZHN_VLV,  1, typeof(ECol_ZHN_VLV) );
      TblView  tblView  =
        m_tblView =
        TaxData.Tbl[ETblZHN.VM_ZHN_VLV].Default;


      tblView.InitView<TCalc_ZHN_VLV> ( tf, 12, null, 1, ECol_ZHN_VLV.valT );
      tblView.Calc.AddChk ( ECol_ZHN_VLV.valT );  // row validation column
    }




    public override void
    Init()
    {
      TaxData   taxDat  = TaxData;
      object    tf      =  TaxForm;

      // Both views are fetched from TaxData by key, so the HFV form must already be set up when
      // Init runs.
      FrmView  frvView  =  taxDat.Frm [ EDatZHN.VM_ZHN_VLV ].Default;  // VM_ZHN_VLV
      FrmView  hfvView  =  taxDat.Frm [ EDatZHN.VM_ZHN_HFV ].Default;  // VM_ZHN_HFV

      FrmItm   tag      =  frvView.Itm [ EFrm_ZHN_VLV.Value ];
      FrmItm   hfv406   =  hfvView.Itm [ EFrm_ZHN_HFV.Value406 ];
      ITaxCell totV     =  m_tblView.Tot [ ECol_ZHN_VLV.valT ];

      tag.CCol.AddTotSum ( totV );
      // Makes Value sum the valT column total and points its reference info at HFV item 406.
      tag.CCol.SetRefInfo ( hfv406.SCol );



       m_hfvVal406  =  hfv406;

    }




    public override void
    InitFocus()
    {
      SetInitCell ( m_tblView.Row[0].Col[ECol_ZHN_VLV.typeT] );
    }




    public override void
    RunClear()
    {
      FrmClear ( m_frmView, m_tblView );
    }


    public override bool
    CanClear
    {
      // True with even one data row, while EvalData needs two rows or a leading empty row.
      get  {  return m_tblView.Calc.HasDataRowCount > 0;  }
    }



    public override void
    EvalData()
    {
      // As on the other pages: more than one data row, or data below an empty first row.
      bool   dataFlag  =  m_tblView.Calc.HasDataRowCount > 1
                       || m_tblView.Calc.LeadingEmptyRow;

        HasData  =  dataFlag;

        // hasTable receives the same value as HasData. For example, a single filled row leaves
        // both false.
        m_hasTable.CCol.SetObjVal ( dataFlag );
    }


    #endregion
  }
}

/*
 * Binds one form view to one 12-row table. Setup creates a form with a hasTable flag and a Value
 * item, plus a table whose valT column is totalled and also checked per row. Init depends on the
 * views from Setup and on the HFV form already existing: it makes Value sum the table total and
 * refer to HFV item 412. EvalData then derives HasData from row counts and writes the hasTable
 * flag, which also turns true when HFV item 412 holds a manual entry.
 */
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHN_VFZ : TaxFrmItem
  {
    private FrmView  m_frmView;
    private TblView  m_tblView;
    private FrmItm   m_hasTable;
    private FrmItm   m_hfvVal412;  // HFV item 412 as saved in FrmVM_ZHN_HFV

    public VM_ZHN_VFZ() : base( ETaxFrmDisplay.Main, EFrmZHN.DetVFZ ) {}


    #region init

    public override void InitLabels()
    {
      int           taxYear   = TaxData.TaxYear;
      var          lblList_g  = new List<string>();
      var          jumpTags_g = new List<object>();

      lblList_g.Add ( "Fahrzeuge" );  // [0]
      lblList_g.Add ( "Übertrag Steuererklärung Ziffer 30.4 [EDV 414] ZH" );  // [1]

      jumpTags_g.Add ( EFrmZHN.SteHFV );  // [0]

      FormLabels  =  lblList_g.ToArray();
      FormJumps   =  jumpTags_g.ToArray();
    }


    public override void
    Setup()
    {
      object  tf  =  TaxForm;
      // Drops the first two characters of DisplayName and passes the rest to the Value item, so
      // DisplayName must have at least two characters or Substring throws.
      string  fnShort  =  DisplayName.Substring ( 2 );

      FrmView  frmView;

        m_frmView =
      frmView =
        TaxData.Frm.InitData ( EDatZHN.VM_ZHN_VFZ, 1, typeof(EFrm_ZHN_VFZ) ).Default;
        m_hasTable =
      frmView.InitItm<ValBool>  ( tf, EFrm_ZHN_VFZ.hasTable, ECellFmts.Default );
      frmView.InitItm<ValInt32> ( tf, EFrm_ZHN_VFZ.Value,    ECellFmts.Default, null, fnShort );


      TaxData.Tbl.InitData  ( ETblZHN.VM_ZHN_VFZ,  1, typeof(ECol_ZHN_VFZ) );
      TblView   tblView  =
        m_tblView =
        TaxData.Tbl[ETblZHN.VM_ZHN_VFZ].Default;

      tblView.InitView<TCalc_ZHN_VFZ> ( tf, 12, null, 1, ECol_ZHN_VFZ.b_Val_411, ECol_ZHN_VFZ.valT );
      tblView.Calc.AddChk ( ECol_ZHN_VFZ.valT );  // row validation column
    }




    public override void
    Init()
    {
      TaxData   taxDat  = TaxData;
      int       year    = (int)TaxData.TaxFormYear;
      object    tf      =  TaxForm;

      FrmView  frvView  =  m_frmView;                                 // VM_ZHN_VFZ
      FrmView  hfvView  =  taxDat.Frm [EDatZHN.VM_ZHN_HFV].Default;  // VM_ZHN_HFV

      FrmItm   tag      =  frvView.Itm [ EFrm_ZHN_VFZ.Value ];
      FrmItm   hfv412   =  hfvView.Itm [ EFrm_ZHN_HFV.Value412 ];
      ITaxCell totV     =  m_tblView.Tot [ ECol_ZHN_VFZ.valT ];

      // Makes the form Value sum the table's valT total and points its reference info at HFV item
      // 412's SCol. The HFV item is kept so EvalData can read it.
      tag.CCol.AddTotSum ( totV );
      tag.CCol.SetRefInfo ( hfv412.SCol );

       m_hfvVal412  =  hfv412;
    }




    public override void
    InitFocus()
    {
      SetInitCell ( m_tblView.Row[0].Col[ECol_ZHN_VFZ.mmddT] );
    }




    public override void
    RunClear()
    {
      FrmClear ( m_frmView, m_tblView );
    }


    public override bool
    CanClear
    {
      // Clearing is offered as soon as any row holds data, while HasData needs more than one row.
      get  {  return m_tblView.Calc.HasDataRowCount > 0;  }
    }


    public override void
    EvalData()
    {
      // Example: one filled row with no leading empty row gives a count of 1, so HasData is false.
      // Two rows, or data under an empty first row, make it true.
      bool   dataFlag  =  m_tblView.Calc.HasDataRowCount > 1
                       || m_tblView.Calc.LeadingEmptyRow;

        HasData  =  dataFlag;

      bool   tableFlag = m_tblView.Calc.ChkDataRowCount > 1
                       || m_tblView.Calc.LeadingEmptyRow
                         /*  hasTable setting goes along with HFV item 412  */
                       || m_hfvVal412.SCol.IsManualEntry;

        // The flag is rewritten on every evaluation.
        m_hasTable.CCol.SetObjVal ( tableFlag );
    }


    #endregion
  }
}

/*
 * Defines a form item that owns no form or table views. The constructor marks it non-editable,
 * permanent and virtual. Focus starts on no cell, clearing is never offered, and evaluation always
 * reports no data.
 */
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
  public class VM_ZHN_B2D : TaxFrmItem
  {
    public VM_ZHN_B2D() : base( ETaxFrmDisplay.Main, EFrmZHN.SteB2D )
    {
      IsFormNoEdit     =  true;
      IsFormPermanent  =  true;
      IsFormVirtual    =  true;
    }

    #region init

    public override void
    Setup()
    {
      TaxData   taxDat  =  TaxData;
      int       year    =  (int)taxDat.TaxFormYear;
      object    tf      =  TaxForm;
     }




    public override void
    Init()
    {
    }



    public override void
    InitFocus()
    {
      SetInitCell(null);
    }





    public override void
    RunClear()
    {
      FrmClear(null);
    }


    public override bool
    CanClear
    {
      // Returning false keeps clearing unavailable, and RunClear passes null to FrmClear because
      // this item has nothing of its own to clear.
      get  {  return false;  }
    }




    public override void
    EvalData()
    {
      // set 'true' in case virtual child items are to receive focus
      bool  dataFlag = false;

      HasData  =  dataFlag;
    }


    #endregion
  }
}

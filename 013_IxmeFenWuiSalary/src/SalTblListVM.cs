/*
 * Lists the salary table records of one table type at a time and opens them in SalTblEditVM.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace IxmeFen.WuiSalary;

public class SalTblListVM : ViewModelSalList<SalTblData,SalTblEditVM, ESalTblType>
{
  //-----
  public SalTblListVM()
  {
    // The filter offers every ESalTblType except the first value Enum.GetValues returns, which is
    // the one with the lowest underlying value.
    HasFormNewCmd = true;
    HasFormSaveCmd = true;
    HasFormCancelCmd = true;
    HasFormClearCmd = true;

    //Table type list filter
    ListFilter = Enum.GetValues(typeof(ESalTblType)).
                       Cast<ESalTblType>().
                       Skip(1).
                       ToArray();
  }

  // -----
  public override void BuildList()
  {
    // CaptureRow and RestoreRow bracket the rebuild, which keeps only undeleted records of the
    // current type, sorted by display name.
    CaptureRow();
    ListModel.BeginUpdate(false);
    ListModel.Clear();
    if (ObjList != null)
    {
      //filter by current table type, skip deleted
      foreach (SalTblData itm in ObjList.Where<SalTblData>(itm => (itm.fldTBLTYPE
                                                                == CurrentFilter)
                                                               && !itm.RecDEL)
                                        .OrderBy(itm => itm.vrtDISPLAYNAME))
      {
        ListModel.Add(itm);
      }
    }

    ListModel.EndUpdate();
    RestoreRow();
  }

  //----
  public override void ExeFormNewCmd(object param)
  {
    base.ExeFormNewCmd(param);
    // A new record gets the currently filtered table type, so it belongs to the shown list.
    EditViewModel.EditObj.fldTBLTYPE = CurrentFilter;
  }

}

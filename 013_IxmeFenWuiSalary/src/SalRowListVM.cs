/*
 * Lists salary rows of one row type at a time and creates new rows of that type. The constructor
 * turns on the new, save, cancel and clear form commands and offers every row type except the
 * first as a filter. BuildList shows the non-deleted rows matching CurrentFilter, sorted by key,
 * and keeps the selection across rebuilds.
 */
using System;

using System.Linq;

using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Messaging;

using IxmeFen.Localizer;
using IxmeFen.Defines;
using IxmeFen.Client;

using IxmeFen.Model;


namespace IxmeFen.WuiSalary
{
    //-----------------------------
    // class SalRowListVM
    // VM for List SalRowList
    //-----------------------------
    public class SalRowListVM : ViewModelSalList<SalRowData, SalRowEditVM, ESalRowType>
    {
        #region Ctor

        //-------------------------------------------------
        //Ctor
        //-------------------------------------------------
        public SalRowListVM()
        {
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;

            // Enum.GetValues returns values ordered by underlying value, so Skip(1) drops the
            // lowest one from the filter choices.
            ListFilter = ((ESalRowType[])System.Enum.GetValues(typeof(ESalRowType))).Skip(1).ToArray();
        }

        #endregion

        #region Business controller

        //-------------------------------------------------
        // BuildList
        // BuildList should be called after list/filter/view changed
        //-------------------------------------------------
        public override void BuildList()
        {
            //selection anchor: selected object
            CaptureRow();

            // The selection is captured before clearing and restored after EndUpdate, because
            // clearing the list would lose it.
            ListModel.BeginUpdate();
            ListModel.Clear();
            if (ObjList is not (null))
            {
                foreach (var item in from itm in ObjList.Where(itm => (itm.fldSALROWTYPE == CurrentFilter) && (!itm.RecDEL), true)
                                     orderby itm.fldKEY
                                     select itm)
                {
                    ListModel.Add(item);
                }
            }
            ListModel.EndUpdate();

            //apply selection anchor
            RestoreRow();
        }

        public override void ExeFormNewCmd(object param) //ExecuteCommand
        {
            base.ExeFormNewCmd(param);
            // New rows get the row type that is currently filtered, so they fall inside the list
            // built for that filter.
            EditViewModel.EditObj!.fldSALROWTYPE = CurrentFilter;
        }

        #endregion
    }
}

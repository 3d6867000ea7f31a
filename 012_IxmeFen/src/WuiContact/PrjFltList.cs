/*
 * Lists project filter records of one type at a time, chosen from the enum's values except the
 * first, and enables new, save, cancel and clear form commands. A user control whose constructor
 * loads its XAML sits beside it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Logging;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiContact {
    public class PrjFltListVM : ViewModelObjList<PrjFltData, PrjFltEditVM, EPrjFltType> {

        public PrjFltListVM() : base() {
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;
            // Enum.GetValues returns values in ascending order, so Skip(1) drops the lowest value
            // from the filter choices.
            ListFilter = ((EPrjFltType[])Enum.GetValues(typeof(EPrjFltType)) as IEnumerable<EPrjFltType>).Skip(1).ToArray();
        }

        /// <summary>
        /// Clears and refills the list with records of the current filter type that are not
        /// deleted, ordered by key. Capturing before and restoring after keeps the selection across
        /// the rebuild, and a missing object list gives an empty list.
        /// </summary>
        public override void BuildList() {
            // remember the current row
            CaptureRow();
            // empty the old list
            ListModel.BeginUpdate(false);
            ListModel.Clear();
            if (ObjList != null) {
                foreach (var data in ObjList.Where(itm => itm.fldPRJFLTTYPE == CurrentFilter && !itm.RecDEL, true).OrderBy(itm => itm.fldKEY)) {
                    ListModel.Add(data);
                }
            }
            ListModel.EndUpdate();
            // restore the current row
            RestoreRow();
        }

        /// <summary>
        /// The command parameter is replaced by 0 for the base call; the new object then takes the
        /// current filter type, so it belongs to the list currently shown.
        /// </summary>
        public override void ExeFormNewCmd(object param) {
            base.ExeFormNewCmd(0);
            EditViewModel.EditObj.fldPRJFLTTYPE = CurrentFilter;
        }
    }

    // create a wrapper class with xaml view binding
    public partial class PrjFltList : UserControl, IDxMenuBoxCtrl {

        #region constructor

        public PrjFltList() {
            this.InitializeComponent();
        }

        #endregion
    }
}

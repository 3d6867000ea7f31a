/*
 * Lists SalFakData records for SalFakEdit_VM, offering only the save and cancel form commands. It
 * rebuilds its rows from ObjList, leaving out deleted records and ordering the rest by canton.
 */
namespace IxmeFen.WuiSalary
{
    using IxmeFen.Model;
    using IxmeFen.Defines;
    using IxmeFen.List;
    using IxmeFen.Objects;

    public class SalFakList_VM : ViewModelSalList<SalFakData, SalFakEdit_VM, Enull>
    {
        public SalFakList_VM()
        {
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
        }

        #region ===== Build-List ===========================================================

        public override void BuildList()
        {
            CaptureRow();
            ListModel.BeginUpdate();
            ListModel.Clear();

            if (ObjList != null)
            {
                // Skips records flagged RecDEL and orders the rest by fldCANTON. A null ObjList
                // leaves the rebuilt list empty.
                foreach (SalFakData item in ObjList.Where(itm => !itm.RecDEL).OrderBy(itm => itm.fldCANTON))
                {
                    ListModel.Add(item);
                };
            };

            ListModel.EndUpdate();
            RestoreRow();
        }
        #endregion
    }
}

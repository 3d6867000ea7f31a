/*
 * Lists SalBvgData records for SalBvgEdit_VM, enabling the new, save, cancel and clear form
 * commands with a minimum record count of one.
 */
namespace IxmeFen.WuiSalary
{
    using IxmeFen.Model;
    using IxmeFen.Defines;

    public class SalBvgList_VM : ViewModelSalList<SalBvgData, SalBvgEdit_VM, Enull>
    {
        public SalBvgList_VM()
        {
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;

            MinRecordCount = 1;
        }
    }
}

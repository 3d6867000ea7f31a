/*
 * List view model for SalAhvData records, with SalAhvEdit_VM as its edit view model. Its
 * constructor turns on the form's save and cancel commands.
 */
using IxmeFen.Model;
using IxmeFen.Defines;

namespace IxmeFen.WuiSalary
{
    public partial class SalAhvList_VM : ViewModelSalList<SalAhvData, SalAhvEdit_VM, Enull>
    {
        // --------------------------------------------------------------------
        // Constructor and commands
        // --------------------------------------------------------------------

        public SalAhvList_VM() : base()
        {
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
        }
    }//endclass
}//endnamespace

/*
 * Department list view model that pairs SalDptData records with SalDptEdit_VM editors. The
 * constructor enables the new, save, cancel and clear form commands.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    public class SalDptList_VM : ViewModelObjList<SalDptData, SalDptEdit_VM, Enull>
    {
         public SalDptList_VM() {
            this.HasFormNewCmd = true;
            this.HasFormSaveCmd = true;
            this.HasFormCancelCmd = true;
            this.HasFormClearCmd = true;
        }
   }
} // namespace IxmeFen.WuiSalary

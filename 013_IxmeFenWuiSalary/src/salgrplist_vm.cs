/*
 * Group list view model that pairs SalGrpData records with SalGrpEdit_VM editors. The constructor
 * enables the new, save, cancel and clear form commands.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    public class SalGrpList_VM : ViewModelObjList<SalGrpData, SalGrpEdit_VM, Enull>
    {
         public SalGrpList_VM() {
            this.HasFormNewCmd = true;
            this.HasFormSaveCmd = true;
            this.HasFormCancelCmd = true;
            this.HasFormClearCmd = true;
        }
   }
} // namespace IxmeFen.WuiSalary

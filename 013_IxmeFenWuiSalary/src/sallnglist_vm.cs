/*
 * List view model that pairs SalLngData records with SalLngEdit_VM editors. The constructor
 * enables the new, save, cancel and clear form commands.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    public class SalLngList_VM : ViewModelObjList<SalLngData, SalLngEdit_VM, Enull>
    {
         public SalLngList_VM() {
            this.HasFormNewCmd = true;
            this.HasFormSaveCmd = true;
            this.HasFormCancelCmd = true;
            this.HasFormClearCmd = true;
        }
   }
} // namespace IxmeFen.WuiSalary

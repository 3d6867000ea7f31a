/*
 * List view model for SysUsrData records that uses SysUsrEditVM as its editor. It turns on the
 * new, save, cancel and clear form commands, and sets OnlyAdminCreate and OnlyAdminRemove.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.WpfControls;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSystem
{
    public class SysUsrListVM : ViewModelObjList<SysUsrData, SysUsrEditVM, Enull>
    {
        #region Construction

        // SysUsrListVM
        public SysUsrListVM()
            : base()
        {
            HasFormNewCmd = true;
            HasFormSaveCmd = true;
            HasFormCancelCmd = true;
            HasFormClearCmd = true;

            OnlyAdminCreate = true;
            OnlyAdminRemove = true;
        }

        #endregion
    }
}

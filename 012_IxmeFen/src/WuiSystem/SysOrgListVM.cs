// Description:
//		View-Model Mandanten-Browser


using IxmeFen;
using IxmeFen.Mvvm;
using IxmeFen.Model;
using IxmeFen.Defines;

namespace IxmeFen.WuiSystem
{
	/// <summary>
	/// List view with new, save, cancel and clear form commands; only admins may create or remove
	/// records.
	/// </summary>
	public class SysOrgListVM : ViewModelObjList<SysOrgData, SysOrgEditVM, Enull>
	{
		#region Ctrl-Initialising --------------------------------------------

		public SysOrgListVM() : base()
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

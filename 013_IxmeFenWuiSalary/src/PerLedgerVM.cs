/*
 * View model for a ledger page. It exposes four form commands for binding and a flag that tracks
 * whether the edit area is expanded. Changes to that flag are announced through SetPropChanged.
 */
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.XamlMvvm;
using IxmeFen.Messaging;

namespace IxmeFen.WuiSalary
{
	/// <summary>
	/// Salaire : VM - description
	/// </summary>
	public class PerLedgerVM : ViewModelPage
	{
		public VMCommand FormNewCmd { get; private set; }
		public VMCommand FormSaveCmd { get; private set; }
		public VMCommand FormCancelCmd { get; private set; }
		public VMCommand FormClearCmd { get; private set; }

		#region Binding-Controll
		/// <summary>
		/// Starts true, so the edit area is expanded until the view collapses it.
		/// </summary>
		private bool m_editIsExpanded = true;
		public bool EditIsExpanded
		{
			get { return m_editIsExpanded; }
			set { SetPropChanged(ref m_editIsExpanded, value); }
		}
		#endregion

		public PerLedgerVM()
			: base()
		{
			FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
			// Save, cancel and clear get a can-execute that returns false, so controls bound to
			// them stay disabled.
			FormSaveCmd = new VMCommand(p => {}, p => { return false; });
			FormCancelCmd = new VMCommand(p => { }, p => { return false; });
			FormClearCmd = new VMCommand(p => { }, p => { return false; });
		}

		#region Commands
		private void ExeFormNewCmd(object param)
		{

		}
		private bool CanFormNewCmd(object param) { return true; }

		#endregion
	}
}

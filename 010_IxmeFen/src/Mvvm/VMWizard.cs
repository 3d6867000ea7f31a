/*
 * Runs a multi-page wizard whose pages are the values of the enum TEnum, ordered by their integer
 * values. Four commands (previous, next, finish, cancel) call abstract hooks that a derived class
 * implements to update, validate, finish or cancel a page. Setting CurWizPage also calls
 * UpdateWizPage through the SetPropChanged callback. Finish validates the whole dialog, sets
 * IsDialogResult, runs FinishWizPage and closes. A close without that result reaches CancelWizPage
 * in ShutVMDataSync.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace IxmeFen.Mvvm
{
	public abstract class VMWizard<TEnum> : VMChildWnd
		where TEnum: System.Enum
	{
		private TEnum m_curWizPage; private TEnum m_maxWizPage;
		public abstract void UpdateWizPage();
		public abstract bool ValidateWizPage(bool askConfirmation);
		public abstract bool ValidateWizDialog(bool askConfirmation);
		public abstract void FinishWizPage();
		public abstract void CancelWizPage();
		public VMCommand WizPagePrevCmd { get; private set; }
		public VMCommand WizPageNextCmd { get; private set; }
		public VMCommand WizFinishCmd { get; private set; }
		public VMCommand WizCancelCmd { get; private set; }
		public bool IsWizUpdating { get; set; }
		public int WizNumFirst { get; init; }
		public int WizNumLast { get; init; }
		public int WizNumCurrent { get => CurWizPage.ToInt32(); }
		public VMWizard()
        {
			this.IsVMAsyncInit = true;
			this.WizPagePrevCmd = new VMCommand(this.ExeWizPagePrevCmd, this.CanWizPagePrevCmd);
			this.WizPageNextCmd = new VMCommand(this.ExeWizPageNextCmd, this.CanWizPageNextCmd);
			this.WizFinishCmd = new VMCommand(this.ExeWizFinishCmd, this.CanWizFinishCmd);
			this.WizCancelCmd = new VMCommand(this.ExeWizCancelCmd, this.CanWizCancelCmd);
			this.HasShortClose = false;
			// The first and last page numbers are the smallest and largest enum values. For values
			// 0, 1 and 2 they are 0 and 2. Previous and Next then step by one through 0, 1 and 2.
			var vs = System.Enum.GetValues(typeof(TEnum));
			this.WizNumFirst = vs.Cast<TEnum>().Min().ToInt32();
			this.WizNumLast = vs.Cast<TEnum>().Max().ToInt32();
		}
		public override bool InitVMDataSync()
		{
			return base.InitVMDataSync();
		}
		public override bool ShutVMDataSync()
		{
			bool isDone = base.ShutVMDataSync();
			// CancelWizPage runs only if the shutdown succeeded and Finish did not set
			// IsDialogResult. Both the Cancel command and any other close of the window reach this
			// cancel hook.
			if (isDone && !this.IsDialogResult)
				this.CancelWizPage();
			return isDone;
		}
		public override Task InjectVMData(object[] vmData)
		{
			return base.InjectVMData(vmData);
		}
		/// <summary>
		/// Returning false means a key press never closes the wizard from here.
		/// </summary>
		public override bool TryCloseByInput(object s, KeyEventArgs e)
		{
			return false;
		}
		public override bool TryCloseByMouse(object s, System.Windows.Input.MouseButtonEventArgs e)
		{
			return base.TryCloseByMouse(s, e);
		}
		/// <summary>
		/// On page 1 of 0..2, a passing validation sets MaxWizPage to 2 and a failing one keeps it
		/// at 1. On the last page it always stays at the current page.
		/// </summary>
		public virtual void SetMaxPage(bool validateResult)
		{
			if (!validateResult || this.WizNumCurrent == this.WizNumLast)
				this.MaxWizPage = this.CurWizPage;
			else this.MaxWizPage = (this.WizNumCurrent + 1).ToEnum<TEnum>();
		}
		public TEnum CurWizPage
		{
			get => m_curWizPage;
			set => SetPropChanged(ref m_curWizPage, value, () => this.UpdateWizPage());
		}
		public TEnum MaxWizPage
		{
			get => m_maxWizPage;
			set => SetPropChanged(ref m_maxWizPage, value);
		}
		#region Sub-CurWizPage Handlers
		public virtual void ExeWizPagePrevCmd(object param)
		{
			this.CurWizPage = (this.CurWizPage.ToInt32() - 1).ToEnum<TEnum>();
		}
		public virtual bool CanWizPagePrevCmd(object param)
		{
			return (this.WizNumCurrent != this.WizNumFirst);
		}
		public virtual void ExeWizPageNextCmd(object param)
		{
			if (this.ValidateWizPage(true))
				this.CurWizPage = (this.WizNumCurrent + 1).ToEnum<TEnum>();
		}
		public virtual bool CanWizPageNextCmd(object param)
		{
			// Passes false so that checking whether Next is enabled asks for no confirmation. The
			// move itself in ExeWizPageNextCmd validates with true.
			return (this.WizNumCurrent != this.WizNumLast &&
				this.ValidateWizPage(false));
		}
		#endregion
		public virtual void ExeWizFinishCmd(object param)
		{
			if (this.ValidateWizDialog(true))
			{
				// IsDialogResult must be set before CloseAction, so that ShutVMDataSync does not
				// also call CancelWizPage for a finished wizard.
				this.IsDialogResult = true;
				this.FinishWizPage();
				this.CloseAction();
			}
		}
		public bool CanWizFinishCmd(object param)
		{
			return this.ValidateWizDialog(false);
		}
		public virtual void ExeWizCancelCmd(object param)
		{
			this.CloseAction();
		}
		public virtual bool CanWizCancelCmd(object param)
		{
			return true;
		}
	} //eoc
}

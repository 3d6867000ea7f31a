using System;
using System.Threading.Tasks;

using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.List;
using IxmeFen.Mvvm;

using IxmeFen.Model;

using IxmeFen.WuiContact;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
	public class ViewModelSalEdit<TModel> : ViewModelBaseEdit<TModel>
		where TModel : IObjData, new()
	{
		public ViewModelSalEdit()
		{
			// Data is loaded asynchronously after construction, not in the constructor.
			IsVMAsyncInit = true;
		}

		private PocoBinder<AdrPrsData> m_adrPrsBinder = null;
		public PocoBinder<AdrPrsData> AdrPrsBinder { get { return m_adrPrsBinder ?? (m_adrPrsBinder = new PocoBinder<AdrPrsData>()); } }

		#region Command section for Contacts

		public void ExeContactNewCmd(object param)
		{
			// Opens the contact browser modally; the call returns only after the dialog closes.
			ContactBrowserVM cbVM = new ContactBrowserVM(true, EContactView.Default, false, EContactView.Default, "Addresse");
			new ContactBrowser().ShowModal(cbVM);
		}

		/// <summary>The lists the editor keeps apart from the record (sub-numbers, categories, age tables) into the record.</summary>
		public virtual void StoreArrayData() { }

		/// <summary>
		/// The lists go into the record when it is asked for edits (SaveModel asks too, before it writes), so an edit of a
		/// list alone is offered to save and cancel as a field's edit is; without isChange (the lists as loaded) what they
		/// write is no change of the record.
		/// </summary>
		protected void StoreArrayEdits(bool isChange)
		{
			if (EditObj == null)
				return;
			EditObj.BeginEdit();
			StoreArrayData();
			EditObj.EndEdit(isChange && EditObj.IsChanged, false);
		}

		public override bool IsDirty { get { StoreArrayEdits(true); return base.IsDirty; } }
		public override bool IsChanged { get { StoreArrayEdits(true); return base.IsChanged; } }

		/// <summary>Puts back the values the record was loaded with and the lists read from them.</summary>
		public override void CancelModel()
		{
			base.CancelModel();
			SetEditValue(EditObj);
		}

		public bool CanContactNewCmd(object param)
		{
			bool retValue = true;

			return retValue;
		}

		#endregion Command section for Contacts
	}

	/// <summary>
	/// List view model whose data follows the global salary year: it loads for that year and
	/// reloads whenever the year changes.
	/// </summary>
	public class ViewModelSalList<TModel, TEditVM, TFilter> : ViewModelBaseList<TModel, TEditVM, TFilter>
		where TModel : IObjData, new()
		where TEditVM : ViewModelBaseEdit<TModel>, new()
		where TFilter : new()
	{
		public override async Task<bool> InitVMDataAsync()
		{
			bool _needInit = await base.InitVMDataAsync();
			if (_needInit)
			{
				await base.ApplyData(Globals.Salary.SalaryYear);
				// Subscribed only on the first init, so repeated init calls do not stack handlers;
				// removed again in ShutVMDataSync.
				Globals.Salary.ValueChanged.AddHandler(new EventHandler<Events.ValueChangedArgs>(OnSalary_ValueChanged));
			}

			return _needInit;
		}

		public override bool ShutVMDataSync()
		{
			bool isDone = base.ShutVMDataSync();
			if(isDone)
				Globals.Salary.ValueChanged.DelHandler(new EventHandler<Events.ValueChangedArgs>(OnSalary_ValueChanged));
			return isDone;
		}

		public override async Task ActivateModule(object[] modParams)
		{
			// modParams must hold at least one element; a first element of another type leaves the
			// filter unchanged.
			if (modParams[0] is TFilter)
			{
				TFilter newFilter = (TFilter)modParams[0];
				base.CurrentFilter = newFilter;
			}
			await Task.CompletedTask;
		}

		public override Task<bool> QueryCanClose(bool shutDown)
		{
			return Task.FromResult(true);
		}

		private void OnSalary_ValueChanged(object sender, Events.ValueChangedArgs e)
		{
			// Reload runs fire-and-forget, so this handler returns before the new year's data is
			// applied.
			if (e.PropertyName.Equals("SalaryYear"))
				base.ApplyData((int)e.NewValue).FireForget();
		}

		public override void ExeFormNewCmd(object param) { base.ExeFormNewCmd(Globals.Salary.SalaryYear); }
		public override void ExeFormSaveCmd(object param) { base.ExeFormSaveCmd(Globals.Salary.SalaryYear); }
		public override void ExeFormCancelCmd(object param) { base.ExeFormCancelCmd(param); }
		public override void ExeFormClearCmd(object param) { base.ExeFormClearCmd(Globals.Salary.SalaryYear); }

		/// <summary>The number of records that must remain: clear is offered only above it.</summary>
		public int MinRecordCount { get; set; }
		public override bool CanFormClearCmd(object param) { return base.CanFormClearCmd(param) && ListModel.Count > MinRecordCount; }
	}
}

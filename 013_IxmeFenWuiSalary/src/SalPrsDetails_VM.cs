/*
 * Edits a person's address data and salary data together in one view model, treating the pair as a
 * single edit unit. Both objects report property changes to the same edit handler, and each is
 * re-wired whenever it is replaced. Dirty and changed states combine both objects, with a missing
 * object counting as unchanged. Saving puts a write for each changed object into one composed
 * entity request.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary;

public class SalPrsDetails_VM : ViewModelSalPrsEdit
{
	public override async Task<bool> InitVMDataAsync()
	{
		bool _needInit = await base.InitVMDataAsync();
		if (_needInit)
		{
			await ApplyPerson();
		}

		return _needInit;
	}

	/// <summary>
	/// The handler is removed from the outgoing salary object before the field is replaced, so
	/// edits to an object that is no longer shown do not reach this view model.
	/// </summary>
	public async Task SetPerson(AdrPrsData adrPrsData, SalPrsData salPrsData)
	{
		this.SetPersonData(adrPrsData);
		(SalPrsData as PropNotify)?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
		SalPrsData = salPrsData;
		(SalPrsData as PropNotify)?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
		// Before initialization has finished, only the objects are stored; the later
		// InitVMDataAsync call applies them.
		if (IsVMDataReady)
		{
			await ApplyPerson();
			// The edit handler is called directly with null sender and arguments, as if an edit
			// had just happened.
			OnEditObj_PropertyChanged(null, null);
		}
	}

	protected override void SetPersonData(AdrPrsData? adrPrsData)
	{
		(AdrPerson as PropNotify)?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
		base.SetPersonData(adrPrsData);
		(AdrPerson as PropNotify)?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
	}

	public override bool IsDirty => AdrPerson?.IsDirty == true || SalPrsData?.IsDirty == true;
	public override bool IsChanged => AdrPerson?.IsChanged == true || SalPrsData?.IsChanged == true;

	protected override void RevertChanges()
	{
		AdrPerson?.RevertChanges();
		SalPrsData?.RevertChanges();
	}

	protected override void PersistChanges()
	{
		IEntityRequest entityRequest = EntityRequest.Compose();
		if (AdrPerson is not null)
		{
			// IsChanged is read before the dirty flag is cleared and the bags are invalidated, so
			// the state before these resets decides whether a write is queued.
			bool _isChanged = AdrPerson.IsChanged;

			AdrPerson.IsDirty = false;
			AdrPerson.InvalidateBags();
			if (_isChanged)
			{
				entityRequest.AddEntityWrite(AdrPerson);
			}
		}

		if (SalPrsData is not null)
		{
			bool _isChanged = SalPrsData.IsChanged;

			SalPrsData.IsDirty = false;
			SalPrsData.InvalidateBags();
			if (_isChanged)
			{
				entityRequest.AddEntityWrite(SalPrsData);
			}
		}
		// The request is invoked even when neither object changed and it holds no writes.
		entityRequest.InvokeForget();
	}
}

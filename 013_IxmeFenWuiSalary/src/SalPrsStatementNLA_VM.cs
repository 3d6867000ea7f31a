/*
 * Offers the SalNlaData entries of the year given by SalPrsData.RecVIEW as choices, using a cached
 * object list per year. When the year changes, the ObjChanged handler moves from the old list to
 * the new one and the choices are refilled. Saving always writes the salary data.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.WpfControls;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary;

public class SalPrsStatementNLA_VM : ViewModelSalPrsEdit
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

	public NotifyUICollection<SalNlaData> NLAModel_List => m_nlaModel_List;
	private NotifyUICollection<SalNlaData> m_nlaModel_List = new(false);

	private int m_salYear;
	private IObjList? m_salNlaList;

	protected override async Task ApplyPerson()
	{
		// The year stays 0 without salary data. _isChanged is then false, so the previously loaded
		// list is kept.
		int _newYear = 0;
		bool _isChanged = false;

		if (SalPrsData is not null)
		{
			_newYear = SalPrsData.RecVIEW;
			// Example: the stored year is 2023 and RecVIEW is 2024. The handler leaves the 2023
			// list, the 2024 list is loaded and subscribed, and the choices are refilled.
			_isChanged = m_salYear != _newYear;
		}

		if (_isChanged)
		{
			// The old year is checked here and the new year below, so the handler is only attached
			// or removed for a nonzero year, and each removal matches an earlier attach.
			if (m_salYear != 0)
			{
				m_salNlaList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
			}

			IObjList? _objList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalNlaData, _newYear);

			m_salNlaList = _objList;
			m_salYear = _newYear;
		}
		if (_isChanged)
		{
			if (m_salYear != 0)
			{
				m_salNlaList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
			}
			ApplyChoices(null);
		}
	}

	protected override void ApplyChoices(IObjList? objList)
	{
		// Given a list, the choices are filled from it with apply set. Given null, they are filled
		// from the cached year list. In both cases m_salNlaList must already be loaded, because
		// its ObjEnum is read.
		bool _apply = objList is not null;

		DxCollectionHelper.FillObjList<SalNlaData, string>(
			NLAModel_List, m_salNlaList!.ObjView.ObjEnum, _apply, _apply ? objList : m_salNlaList,
			x => x.fldNAME, null);
	}

	public override bool IsDirty => SalPrsData?.IsDirty == true;
	public override bool IsChanged => SalPrsData?.IsChanged == true;

	protected override void RevertChanges()
	{
		SalPrsData!.RevertChanges();
	}

	protected override void PersistChanges()
	{
		if (SalPrsData is not null)
		{
			SalPrsData.IsDirty = false;
			SalPrsData.InvalidateBags();
			EntityRequest.Compose()
				.AddEntityWrite(SalPrsData)
				.InvokeForget();
		}
	}
}

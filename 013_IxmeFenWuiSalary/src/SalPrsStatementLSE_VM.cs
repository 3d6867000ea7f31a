/*
 * Fills the work-place list for a salary statement from the location assignments of a separate
 * main person object. Only the salary data is tracked as dirty and saved. The main object is read,
 * never written. Its property-change handler is attached lazily in ApplyPerson, and the list is
 * refilled whenever fldLOCASSIGNS changes.
 */
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary;

public class SalPrsStatementLSE_VM : ViewModelSalPrsEdit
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

	private AdrPrsData? m_salObjMain;
	/// <summary>
	/// Tracks whether the handler is attached to m_salObjMain, because ApplyPerson can run several
	/// times for the same object and must not subscribe twice.
	/// </summary>
	private bool m_isSubscribed;

	private void OnSalObjMain_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs? e)
	{
		if (e?.PropertyName == nameof(AdrPrsData.fldLOCASSIGNS))
		{
			// The refill runs through the dispatcher, so the bound collection is changed on the
			// dispatcher's thread.
			Dispatcher.Invoke(() => ApplyChoices(null));
		}
	}

	public async Task SetPerson(AdrPrsData? adrPrsData, SalPrsData? salPrsData, AdrFamData? adrFamData, AdrPrsData? salObjMain)
	{
		// The main object has to be stored before the base call, because that call may run
		// ApplyPerson, which reads it. A different main object drops the handler on the old one.
		if (!ReferenceEquals(m_salObjMain, salObjMain))
		{
			if (m_isSubscribed)
			{
				m_salObjMain?.PropChanged.DelHandler(OnSalObjMain_PropertyChanged);
			}
			// Cleared so that the next ApplyPerson attaches the handler to the new main object.
			m_isSubscribed = false;
		}
		m_salObjMain = salObjMain;
		await SetPerson(adrPrsData, salPrsData, adrFamData);
	}

	protected override Task ApplyPerson()
	{
		if (m_salObjMain is not null && !m_isSubscribed)
		{
			m_isSubscribed = true;
			m_salObjMain.PropChanged.AddHandler(OnSalObjMain_PropertyChanged);
		}
		ApplyChoices(null);
		return Task.CompletedTask;
	}

	protected override void ApplyChoices(IObjList? objList)
	{
		// The clear and the adds are bracketed by BeginUpdate and EndUpdate. With no main object,
		// the list is left empty.
		WRKPlace_List.BeginUpdate();
		WRKPlace_List.Clear();

		if (m_salObjMain is not null)
		{
			foreach (AdrLocAssign locAssign in m_salObjMain.fldLOCASSIGNS)
			{
				WRKPlace_List.Add(locAssign);
			}
		}
		WRKPlace_List.EndUpdate();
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
			// The salary data is written on every save, without checking IsChanged.
			EntityRequest.Compose()
				.AddEntityWrite(SalPrsData)
				.InvokeForget();
		}
	}

	public NotifyUICollection<AdrLocAssign> WRKPlace_List => m_wrkPlace_List;
	private NotifyUICollection<AdrLocAssign> m_wrkPlace_List = new(false);
}

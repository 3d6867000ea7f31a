/*
 * Edits the marital assignments held on the family data and persists that family object. Both
 * person and family source checks are enabled before the person is first applied.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfControls;

namespace IxmeFen.WuiSalary;

public class SalPrsMarital_VM : ViewModelSalPrsEditAssign<PrsMarAssign, MARAssign_VM>
{
	public override async Task<bool> InitVMDataAsync()
	{
		bool _needInit = await base.InitVMDataAsync();
		if (_needInit)
		{
			IsCheckAdrPrsSource = true;
			IsCheckAdrFamSource = true;

			await ApplyPerson();
		}
		return _needInit;
	}

	protected override PrsMarAssign[] SourceModels
	{
		// Reads give null when there is no family data, and writes are dropped in that case.
		get => AdrFamData?.fldMARASSIGNS;
		set
		{
			if (AdrFamData is not null)
			{
				AdrFamData.fldMARASSIGNS = value;
			}
		}
	}

	protected override IObjData? SourcePersist => AdrFamData;
}

/*
 * Declares choice view models for marital and sibling assignments and a children editor. After
 * base init, the editor turns on the address-person and family source checks and loads the person.
 * It then maps assignment reads, writes and persistence to the family record's sibling
 * assignments.
 */
using System.Threading.Tasks;

using IxmeFen.Model;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
  public class MARAssign_VM : ChoiceModel_VM<PrsMarAssign>
  {
  }

  public class SIBAssign_VM : ChoiceModel_VM<PrsSibAssign>
  {
  }

  public class SalPrsChildren_VM : ViewModelSalPrsEditAssign<PrsSibAssign, SIBAssign_VM>
  {
    #region View Methods

    #endregion // View Methods

    #region Base Overrides

    public override async Task<bool> InitVMDataAsync()
    {
      bool _needInit = await base.InitVMDataAsync();

      if( _needInit )
      {
        IsCheckAdrPrsSource = true;
        IsCheckAdrFamSource = true;

        await ApplyPerson();
      }

      return _needInit;
    }

    #endregion // Base Overrides

    #region Slots Methods

    /// <summary>
    /// Reads return null when there is no family record, and writes are dropped.
    /// </summary>
    protected override PrsSibAssign[] SourceModels
    {
      get
      {
        if( AdrFamData == null ) return null;
        return AdrFamData.fldSIBASSIGNS;
      }
      set
      {
        if( AdrFamData != null ) AdrFamData.fldSIBASSIGNS = value;
      }
    }

    protected override IxmeFen.Objects.IObjData SourcePersist => AdrFamData;

    #endregion // Slots Methods
  }
}

/*
 * Edits a salary person's payment assignments. After base init, it turns on the address-person and
 * salary-person source checks, refreshes choices on the dispatcher whenever the system list
 * changes, and loads the person. ApplyPerson switches the payment choice list to the person's
 * RecVIEW year and moves the change handler from the old list to the new one. The base class works
 * through SourceModels, SourcePersist and CreateAssignVM, which map onto the record's payment
 * assignments.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using System.Threading.Tasks;

namespace IxmeFen.WuiSalary
{
  public class PAYAssign_VM : ChoiceModel_VM<SalPayAssign>
  {
  }

  public class SalPrsPaymentVM : ViewModelSalPrsEditAssign<SalPayAssign, PAYAssign_VM>
  {
    private IObjList m_salSysList;
    private int      m_salYear;
    private IObjList m_salPayList;

    #region View Methods

    #endregion // View Methods

    #region Base Overrides

    public override async Task<bool> InitVMDataAsync()
    {
      bool _needInit = await base.InitVMDataAsync();

      if( _needInit )
      {
        IsCheckAdrPrsSource = true;
        IsCheckSalPrsSource = true;

        m_salSysList = await AppClient.Current.GetCachedObjListAsync( EObjEnum.SalSysData );
        m_salSysList?.ObjChanged.AddHandler( OnSalSysList_ObjChanged );

        await ApplyPerson();
      }

      return _needInit;
    }

    #endregion // Base Overrides

    #region EventHandler Methods

    private void OnSalSysList_ObjChanged( object sender, ObjChangedArgs e )
    {
      base.Dispatcher.Invoke( () => { ApplyChoices( null ); } );
    }

    #endregion // EventHandler Methods

    #region Slots Methods

    protected override async Task ApplyPerson()
    {
      if( SalPrsData != null )
      {
        int salYear = SalPrsData.RecVIEW;
        // The list is replaced only when the year changes. Zero is the starting value, so on the
        // first load no handler is removed.
        if( m_salYear != salYear )
        {
          if( m_salYear != 0 ) // default while no person is set
            m_salPayList?.ObjChanged.DelHandler( OnChoiceList_ObjChanged );

          m_salPayList = AppClient.Current.GetCachedObjList( EObjEnum.SalPayData, salYear );

          // ensure the list is available
          await m_salPayList.CacheReady();

          // The year is recorded only after the new list's cache is ready.
          m_salYear = salYear;

          if( m_salYear != 0 ) // default while no person is set
            m_salPayList?.ObjChanged.AddHandler( OnChoiceList_ObjChanged );
          ApplyChoices( null );
        }
      }

      ApplyAssigns( false );
    }

    protected override SalPayAssign[] SourceModels
    {
      get
      {
        if( SalPrsData == null ) return null;
        return SalPrsData.fldPAYASSIGNS;
      }
      set
      {
        if( SalPrsData != null ) SalPrsData.fldPAYASSIGNS = value;
      }
    }

    protected override IObjData SourcePersist => SalPrsData;

    /// <summary>
    /// The global salary year is applied before the model is wrapped. IsDirty is cleared after
    /// ApplyYear and Init, so the row starts out not dirty.
    /// </summary>
    protected override PAYAssign_VM CreateAssignVM( SalPayAssign objModel )
    {
      objModel.ApplyYear( IxmeFen.Model.Globals.Salary.SalaryYear );

      PAYAssign_VM assignVM = new PAYAssign_VM();
      assignVM.Init( objModel );
      objModel.IsDirty = false;
      return assignVM;
    }

    #endregion // Slots Methods
  }
}

using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Objects;

namespace IxmeFen.WuiSalary;

///------------------------------------------------------------------------------------------
/// <summary>
/// ViewModel class: Edit <paramref name="SalTblAssign"/>
/// </summary>
///------------------------------------------------------------------------------------------
public class SalPrsTable_VM : ViewModelSalPrsEditAssign<SalTblAssign, TBLAssign_VM>
  {
  //------------------------------------------------------------
  IObjList? m_salSysList;
  /// <summary>
  /// Zero means no salary year is loaded yet, so no table-list handler is registered.
  /// </summary>
  int m_salYear;
  IObjList? m_salTblList;

  //------------------------------------------------------------

  ///<inheritdoc/>
  public override async Task<bool> InitVMDataAsync()
    {
    // call base
    bool _needInit = await base.InitVMDataAsync();
    if (_needInit == true)
      {
      // preset
      IsCheckAdrPrsSource = true;
      IsCheckSalPrsSource = true;

      // get additional object lists
      m_salSysList = await AppClient.Current!.GetCachedObjListAsync(EObjEnum.SalSysData, 0);
      // The system table list is cached and shared; any change to it re-applies the choices on the
      // UI thread.
      m_salSysList?.ObjChanged.AddHandler(OnSalSysList_ObjChanged);

      // apply all selected employees
      await ApplyPerson();
      }

    return _needInit;
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  private void OnSalSysList_ObjChanged(object? sender, ObjChangedArgs e)
    {
    // update UI
    Dispatcher.Invoke(() =>
      {
      // ObjChanged may be raised off the UI thread, so the update is marshalled through the
      // Dispatcher.
      ApplyChoices(null);
      });
    }

  //----------------------------------------------------------

  ///<inheritdoc/>
  protected override async Task ApplyPerson()
    {
    // Without a salary record the year is treated as unchanged, and only the assign lists are
    // rebuilt.
    bool _yearChanged = false;

    // require salary record
    if (SalPrsData != null)
      {
      // retrieve salary year from current salary record
      int _salYear = SalPrsData.RecVIEW;

      // if salary year has changed...
      _yearChanged = m_salYear != _salYear;
      // The table list is fetched again only when the year differs, and the old handler is removed
      // first so events from the previous year's list stop arriving.
      if (_yearChanged)
        {
        // stop observing previous table list (if known)
        if (m_salYear != 0)
          m_salTblList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);

        // get tables list for new salary year
        m_salTblList = await AppClient.Current!.GetCachedObjListAsync(EObjEnum.SalTblData, _salYear);
        // The year is stored only after the fetch completes, so the handler below is attached to
        // the new list.
        m_salYear = _salYear;
        }
      }

    // re-apply all choice lists
    if (_yearChanged)
      {
      // observe new table list
      if (m_salYear != 0)
        m_salTblList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);

      // Passing null means a full rebuild rather than keeping existing entries.
      ApplyChoices(null);
      }

    // re-build all assign lists
    ApplyAssigns(false);
    }

  //----------------------------------------------------------

  ///<inheritdoc/>
  protected override void ApplyChoices(IObjList? objList)
    {
    }

  //----------------------------------------------------------

  ///<inheritdoc/>
  protected override SalTblAssign[]? SourceModels
    {
    // The assignments live on the salary record; writes are dropped when no record is loaded.
    get => SalPrsData?.fldTBLASSIGNS;
    set { if (SalPrsData != null) SalPrsData.fldTBLASSIGNS= value; }
    }

  //----------------------------------------------------------

  ///<inheritdoc/>
  protected override IObjData? SourcePersist => SalPrsData;

  //----------------------------------------------------------

  ///<inheritdoc/>
  protected override TBLAssign_VM CreateAssignVM(SalTblAssign objModel)
    {
    // save date
    objModel.ApplyYear(Globals.Salary!.SalaryYear);

    // create VM. we have to clone the ObjModel
    // since we may have to discard any changes
    var _assignVM = new TBLAssign_VM();
    // m_salTblList is dereferenced without a check, so it must have been loaded by ApplyPerson
    // beforehand.
    _assignVM.Init(objModel, m_salTblList!);

    // reset flag
    objModel.IsDirty = false;

    return _assignVM;
    }

  //------------------------------------------------------------
  /// <summary>
  /// Get available accptable assignment tables list
  /// </summary>
  public NotifyUICollection<ESalTblType> TBLAssign_Enum => m_tblAssign_Enum;
  NotifyUICollection<ESalTblType> m_tblAssign_Enum = new();
  //------------------------------------------------------------
  }

/*
 * Supplies the view models behind a salary person's cost center and equipment assignment lists.
 * SalPrsCostCenter_VM and SalPrsEquipment_VM load their choice lists from the client cache in
 * ApplyPerson and fill the selectable options in ApplyChoices. Their CreateAssignVM wraps an
 * assignment model in its view model. EQPAssign_VM filters equipment to the chosen type and takes
 * a self-cost setting from the current salary year's system data. It also derives the periods
 * where both the equipment and the assignment are valid. Cache change events lead back into
 * ApplyChoices so the options follow the cached data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.WpfControls;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Client;
using IxmeFen.Mvvm;
using IxmeFen.List;

namespace IxmeFen.WuiSalary
{
  /// <summary>
  /// ViewModel Class for an equipment assignment
  /// </summary>
  public class EQPAssign_VM : ChoiceModel_VM<SalEqpAssign>
  {
    /// <summary>
    /// Order matters here: the system row and keySALEQP_ASSIGN must both be set before the
    /// self-cost lookup, which indexes by that type.
    /// </summary>
    public void Init(SalEqpAssign editObj, IObjList salEqpList, IObjList salSysList)
    {
      if (base.Init(editObj))
      {
        m_salEqpList = salEqpList;
        m_salSysList = salSysList;

        // get current system data
        m_sysSysData = m_salSysList.Where<SalSysData>(itm => ((itm.fldYEAR == Globals.Salary.SalaryYear)))
          .FirstOrDefault();
        if ((EditObj != null) && (vrtEQP_ASSIGN != null))
        {
          // Going through the property setter refills EQPModel_List when the type changes.
          keySALEQP_ASSIGN = vrtEQP_ASSIGN.fldSALEQPTYPE;
        }
        if (m_sysSysData != null)
        {
          // Reads the self-cost entry at the equipment type's integer index, with the enum default
          // passed as fallback.
          EditObj.vrtEQP_SELFCOST = m_sysSysData.fldEQP_SELFCOST.GetIndexValue(m_keySALEQP_ASSIGN.ToInt32(), default(ESalEqpSelfCost));
        }
        CalcEQPPeriods();
        // Runs even when the type was unchanged, so the options are filled at least once per Init.
        ApplyChoices();
      }
    }

    // --- overrides ---

    protected override void SetEditObj(SalEqpAssign editObj)
    {
      EditObj?.PropChanged.DelHandler(OnEditObj_PropertyChanged);
      base.SetEditObj(editObj);
      EditObj?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
    }

    private void OnEditObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // A new start date or new assigned periods change which periods count.
      if (e.PropertyName.IsAnyOf(nameof(SalEqpAssign.fldDATE1), nameof(SalEqpAssign.fldVALIDPERIODS)))
      {
        CalcEQPPeriods();
      }
      else if (e.PropertyName == nameof(SalEqpAssign.keySALEQPDATA))
      {
        RaisePropChanged(nameof(vrtEQP_ASSIGN));
        RaisePropChanged(nameof(vrtEQPDisplay));
        CalcEQPPeriods();
        // set acc. selfcost
        if (m_sysSysData != null)
        {
          // Uses the type currently held in keySALEQP_ASSIGN, which this handler does not change.
          EditObj.vrtEQP_SELFCOST = m_sysSysData.fldEQP_SELFCOST.GetIndexValue(m_keySALEQP_ASSIGN.ToInt32(), default(ESalEqpSelfCost));
        }
      }
    }

    public void ApplyChoices(IObjList objList = null)
    {
      // With a list passed in, the options come from that list; otherwise they come from
      // m_salEqpList. Either way, only equipment whose fldSALEQPTYPE matches the selected type is
      // offered, keyed by fldKEY.
      bool isInjectionMode = (objList != null);
      DxCollectionHelper.FillObjList<SalEqpData, string>(EQPModel_List, m_salEqpList.ObjView.ObjEnum, isInjectionMode,
        isInjectionMode ? objList : m_salEqpList,
        x => x.fldKEY, x => x.fldSALEQPTYPE == keySALEQP_ASSIGN);
    }

    private ESalEqpType m_keySALEQP_ASSIGN;
    public ESalEqpType keySALEQP_ASSIGN
    {
      get { return m_keySALEQP_ASSIGN; }
      set
      {
        // SetPropChanged reports whether the value changed; only then is the option list emptied
        // and refilled for the new type.
        if (SetPropChanged(ref m_keySALEQP_ASSIGN, value))
        {
          EQPModel_List.Clear();
          ApplyChoices();
        }
      }
    }

    public NotifyUICollection<SalEqpData> EQPModel_List { get; } = new NotifyUICollection<SalEqpData>(false);

    // --- vrt ---

    public SalEqpData vrtEQP_ASSIGN
    {
      get
      {
        SalEqpData ret = null;
        // Null while nothing is assigned (key not above zero) or no list is set; vrtEQPDisplay
        // shows that as "(new)".
        if (EditObj != null && EditObj.keySALEQPDATA > 0 && (m_salEqpList != null))
        {
          ret = m_salEqpList.GetObjDataByKey<SalEqpData>(EditObj.keySALEQPDATA);
        }
        return ret;
      }
    }

    public string vrtEQPDisplay
    {
      get
      {
        if (vrtEQP_ASSIGN == null)
        {
          return "(new)";
        }
        return vrtEQP_ASSIGN.vrtDISPLAYNAME;
      }
    }

    public EFlgPeriod[] vrtEQPPeriods
    {
      get { return m_vrtEQPPeriods; }
      private set { SetPropChanged(ref m_vrtEQPPeriods, value); }
    }

    private void CalcEQPPeriods()
    {
      EFlgPeriod[] arrFlag = new EFlgPeriod[2];
      if (vrtEQP_ASSIGN != null)
      {
        // The month of fldDATE1 picks the first period checked, or month 1 without a date. A date
        // in month 4 starts at that period, so earlier periods get no flag even if both masks hold
        // them. A later period gets its bit only when both the equipment's and the assignment's
        // fldVALIDPERIODS contain it.
        EPeriod start_prd = EnumExt.ToEnum<EPeriod>(EditObj.fldDATE1?.Month ?? 1);
        bool isValid, isAssigned = false;
        EFlgPeriod prdMask = EFlgPeriod.None;
        for (int i = start_prd.ToInt32(); i <= EnumExt.ToInt32(EPeriod.Dec); ++i)
        {
          prdMask = (EFlgPeriod)(1 << i);
          isValid = (vrtEQP_ASSIGN.fldVALIDPERIODS & prdMask) != 0;
          isAssigned = (EditObj.fldVALIDPERIODS & prdMask) != 0;
          if (isValid && isAssigned)
          {
            arrFlag[0] |= prdMask;
          }
        }
      }
      vrtEQPPeriods = arrFlag;
    }

    private EFlgPeriod[] m_vrtEQPPeriods = new EFlgPeriod[2];

    // simple data members using object as data backend
    private IObjList m_salEqpList;
    private IObjList m_salSysList;
    private SalSysData m_sysSysData;
  } // class EQPAssign_VM

  /// <summary>
  /// ViewModel Class for SalPrsCSBAssign list
  /// </summary>
  public class SalPrsCostCenter_VM : ViewModelSalPrsEditAssign<SalCstAssign, CSTAssign_VM>
  {
    public override async Task<bool> InitVMDataAsync()
    {
      // The base reports whether initialisation is needed; loading happens only then, and the same
      // flag is returned.
      bool _needInit = await base.InitVMDataAsync(); // do we have to do something?
      if (_needInit)
      {
        // update all dependencies
        IsCheckAdrPrsSource = true;
        IsCheckSalPrsSource = true;
        await ApplyPerson();
      }
      return _needInit;
    }

    protected override async Task ApplyPerson()
    {
      if (m_finCsbList == null)
      {
        // fetch Cost&Service-Bucket list
        m_finCsbList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.FinCsbData, 0);
      }
      // The flag keeps repeated ApplyPerson calls from registering the handler more than once.
      if (!m_isSubscribed)
      {
        m_isSubscribed = true;
        m_finCsbList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
      }

      // Options are filled before the assignments are applied.
      ApplyChoices();
      ApplyAssigns(false);
    }

    protected override void ApplyChoices(IObjList objList = null)
    {
      bool isInjectionMode = (objList != null);

      DxCollectionHelper.FillObjList<FinCsbData, string>(CSBModel_List, m_finCsbList.ObjView.ObjEnum, isInjectionMode,
        isInjectionMode ? objList : m_finCsbList,
        x => x.fldKEY);
    }

    protected override SalCstAssign[] SourceModels
    {
      // Yields null without a loaded person, and the setter drops the value in that case.
      get { return (SalPrsData != null) ? SalPrsData.fldCSTASSIGNS : null; }
      set { if (SalPrsData != null) SalPrsData.fldCSTASSIGNS = value; }
    }

    protected override IObjData SourcePersist { get { return SalPrsData; } }

    protected override CSTAssign_VM CreateAssignVM(SalCstAssign objModel)
    {
      CSTAssign_VM assignVM = new CSTAssign_VM();
      assignVM.Init(objModel, SalPrsData, m_finCsbList);
      // Cleared after Init so a freshly wrapped model counts as unchanged.
      objModel.IsDirty = false;
      return assignVM;
    }

    public NotifyUICollection<FinCsbData> CSBModel_List { get; } = new NotifyUICollection<FinCsbData>(false);
    private bool m_isSubscribed = false;

    // simple data members using linked object as data backend
    private IObjList m_finCsbList;
  } // class SalPrsCostCenter_VM : ViewModelSalPrsEditAssign<SalCstAssign, CSTAssign_VM>

  /// <summary>
  /// ViewModel Class for SalPrsEQPAssign list
  /// </summary>
  public class SalPrsEquipment_VM : ViewModelSalPrsEditAssign<SalEqpAssign, EQPAssign_VM>
  {
    public override async Task<bool> InitVMDataAsync()
    {
      bool _needInit = await base.InitVMDataAsync(); // do we have to do something?
      if (_needInit)
      {
        IsCheckAdrPrsSource = true;
        IsCheckSalPrsSource = true;

        #region sys list
        // create the system list
        m_salSysList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalSysData, 0);
        // add an event for changed object
        m_salSysList?.ObjChanged.AddHandler(OnSalSysList_ObjChanged);
        #endregion

        // update all dependencies
        await ApplyPerson();
      }
      return _needInit;
    }

    // --- direct processing of EQP list or EQP type ---

    private void OnSalSysList_ObjChanged(object sender, ObjChangedArgs e)
    {
      // redraw the filters of extras
      // ok this time it affects all...
      Dispatcher.Invoke(() =>
      {
        ApplyChoices();
      });
    }

    protected override async Task ApplyPerson()
    {
      // get current year for processing
      int procYear = (SalPrsData != null) ? SalPrsData.RecVIEW : 0;
      // fetch SalEqpList
      bool _newYear = (SalPrsData != null) && (m_salYear != procYear);
      if (_newYear)
      {
        // The old list's handler is removed only if a list was loaded before.
        if (m_salYear != 0)
          m_salEqpList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
        m_salEqpList = AppClient.Current.GetCachedObjList(EObjEnum.SalEqpData, procYear); // assignment utilities
        // Waits for the cache to be ready so ApplyChoices and new assignment view models see its
        // data.
        await m_salEqpList.CacheReady();
        m_salYear = procYear;
      }
      // apply choices with updated year
      if (_newYear)
      {
        if (m_salYear != 0)
          m_salEqpList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
        ApplyChoices();
      }
      ApplyAssigns(false);
    }

    protected override void ApplyChoices(IObjList objList = null)
    {
      EQPAssign_Enum.BeginUpdate(false);
      {
        EQPAssign_Enum.Clear();
        // Type options are offered only when a system row exists for the current salary year;
        // otherwise the list stays empty.
        if (m_salSysList.Where<SalSysData>(itm => ((itm.fldYEAR == Globals.Salary.SalaryYear)))
          .FirstOrDefault() != null)
        {
          ESalEqpType esetEnum = ESalEqpType.None;
          // Adds each type from Vehicle's integer value up to 3.
          for (int i = ESalEqpType.Vehicle.ToInt32(); i < 4; ++i)
          {
            esetEnum = i.ToEnum<ESalEqpType>();
            EQPAssign_Enum.Add(esetEnum);
          }
        }
      }
      EQPAssign_Enum.EndUpdate();
      // Pushes the current equipment list into every assignment view model, so each one refilters
      // the options for its own type.
      foreach (var eqpAssign in OBJAssign_List)
      {
        eqpAssign.ApplyChoices(m_salEqpList);
      }
    }

    protected override SalEqpAssign[] SourceModels
    {
      get { return (SalPrsData != null) ? SalPrsData.fldEQPASSIGNS : null; }
      set { if (SalPrsData != null) SalPrsData.fldEQPASSIGNS = value; }
    }

    protected override IObjData SourcePersist { get { return SalPrsData; } }

    protected override EQPAssign_VM CreateAssignVM(SalEqpAssign objModel)
    {
      // Aligns the model to the current salary year before the view model reads it.
      objModel.ApplyYear(Globals.Salary.SalaryYear);
      EQPAssign_VM assignVM = new EQPAssign_VM();
      assignVM.Init(objModel, m_salEqpList, m_salSysList);
      objModel.IsDirty = false;
      return assignVM;
    }

    public NotifyUICollection<ESalEqpType> EQPAssign_Enum { get; } = new NotifyUICollection<ESalEqpType>(false);

    // simple data members using object as data backend
    private IObjList m_salEqpList;
    private IObjList m_salSysList;
    /// <summary>
    /// Zero means no equipment list has been loaded yet.
    /// </summary>
    private int m_salYear;
  } // class SalPrsEquipment_VM : ViewModelSalPrsEditAssign<SalEqpAssign, EQPAssign_VM>
} // namespace IxmeFen.WuiSalary

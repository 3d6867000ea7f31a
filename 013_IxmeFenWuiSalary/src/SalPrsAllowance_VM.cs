/*
 * View models for a salary person's family allowance assignments. SalPrsAllowance_VM loads the
 * cached SalFakData list for the salary data's year, fills choice lists of allowance models and of
 * the family's sibling assignments, and creates one FAKAssign_VM per stored SalFakAssign. Each
 * FAKAssign_VM resolves its sibling and allowance model from the family data and list it is given.
 * It recomputes the months of full and reduced rate whenever the model, sibling or either date
 * changes. CreateAssignVM passes the list held at that moment, so assignment view models see the
 * current year's models only after ApplyPerson has loaded them.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using static IxmeFen.WuiSalary.SalPrsAllowance_VM;

namespace IxmeFen.WuiSalary;

//---------
/// <summary>
/// FAKAssign_VM
/// </summary>
public class FAKAssign_VM : ChoiceModel_VM<SalFakAssign>, ISalDateRange
{
  /// <summary>
  /// Family data, and the sibling assignment in it whose RecGUID equals EditObj.keySIB_ASSIGN; the
  /// assignment is null when nothing matches.
  /// </summary>
  private AdrFamData m_adrFamData;
  private PrsSibAssign m_prsSibAssign;

  /// <summary>
  /// List of allowance models, and the entry whose canton equals keyFAK_MODEL; that entry stays
  /// null when none matches or the model is None.
  /// </summary>
  private IObjList m_salFakList;
  private SalFakData m_salFakData;

  //----
  public bool Init(SalFakAssign editObj, AdrFamData adrFamData, IObjList salFakList)
  {
    // Base Init runs first; the lookups and the period calculation happen only when it succeeds.
    bool result = Init(editObj);
    if (result)
    {
      m_adrFamData = adrFamData;
      m_salFakList = salFakList;

      if ((m_adrFamData != null)
        && (m_adrFamData.fldSIBASSIGNS != null)
        && (EditObj.keySIB_ASSIGN != Guid.Empty))
      {
        // First match or null; null makes vrtSIBDisplay show "(new)" and keeps the periods empty.
        m_prsSibAssign = m_adrFamData.fldSIBASSIGNS.Where(itm => itm.RecGUID == EditObj.keySIB_ASSIGN).FirstOrDefault();
      }

      //find FAK model
      if ((m_salFakList != null) && (EditObj.keyFAK_MODEL != EAdm1CH.None))
      {
        m_salFakData = m_salFakList.Where<SalFakData>(itm => itm.fldCANTON == EditObj.keyFAK_MODEL)
                                  .FirstOrDefault();
      }

      //set FAK periods
      CalcFAKPeriods();
    }

    return result;
  }

  //---
  public Guid vrtSIB_ASSIGN
  {
    get { return EditObj.keySIB_ASSIGN; }
    // Changing the sibling key re-resolves the cached sibling, refreshes its display text and
    // recomputes the periods.
    set
    {
      EditObj.keySIB_ASSIGN = value;
      m_prsSibAssign = m_adrFamData.fldSIBASSIGNS.Where(itm => itm.RecGUID == EditObj.keySIB_ASSIGN).FirstOrDefault();
      RaisePropChanged(nameof(vrtSIBDisplay));

      CalcFAKPeriods();
    }
  }

  //----
  public string vrtSIBDisplay
  {
    get
    {
      string result = null;
      if (m_prsSibAssign != null)
      {
        // First name, last name and the short birth date in brackets, with "?" when no birth date
        // is known.
        result = $"{m_prsSibAssign.fldFIRSTNAME} {m_prsSibAssign.fldLASTNAME} [{(m_prsSibAssign.fldBIRTHDATE.HasValue ? m_prsSibAssign.fldBIRTHDATE.Value.ToShortDateString() : "?")}]";
      }
      else
      {
        result = "(new)";
      }

      return result;
    }
  }

  //----
  public EAdm1CH vrtFAK_MODEL
  {
    get { return EditObj.keyFAK_MODEL; }
    // Changing the model re-resolves the model entry, refreshes its display and recomputes the
    // periods.
    set
    {
      EditObj.keyFAK_MODEL = value;
      m_salFakData = m_salFakList.Where<SalFakData>(itm => itm.fldCANTON == EditObj.keyFAK_MODEL).FirstOrDefault();
      RaisePropChanged(nameof(vrtFAKDisplay));
      CalcFAKPeriods();
    }
  }

  //----
  public string vrtFAKDisplay
  {
    get
    {
      string result = null;
      if (m_salFakData != null)
      {
        result = m_salFakData.fldCANTON.ToString();
      }
      else
      {
        result = "-";
      }

      return result;
    }
  }

  //------------
  //vrtFAKPeriods: set active months for each rate (full, reduced) of ESalFAK
  private EFlgPeriod[] m_vrtFAKPeriods = new EFlgPeriod[(int)ESalFAK.ARRAYSIZE];
  /// <summary>
  /// Indexed by ESalFAK rate (Full, Reduced); each element carries bit m for every month m paid at
  /// that rate.
  /// </summary>
  public EFlgPeriod[] vrtFAKPeriods
  {
    get { return m_vrtFAKPeriods; }
    private set
    {
      SetPropChanged(ref m_vrtFAKPeriods, value);
    }
  }

  //---
  private void CalcFAKPeriods()
  {
    // A fresh array is built on every call, so when a condition below fails, empty periods are
    // published instead of the previous ones.
    EFlgPeriod[] periods = new EFlgPeriod[(int)ESalFAK.ARRAYSIZE];

    // Periods need a model, a sibling and a found model entry together.
    if ((vrtFAK_MODEL != EAdm1CH.None) && (vrtSIB_ASSIGN != Guid.Empty) && (m_salFakData != null))
    {
      // Clips the assignment to the salary year: it starts no earlier than SalaryDateFirst and
      // ends no later than SalaryDateLast.
      DateOnly dt1 = DateHelper.Max(EditObj.vrtDATE1, Globals.Salary.SalaryDateFirst);
      DateOnly dt2 = DateHelper.Min(Globals.Salary.SalaryDateLast, EditObj.vrtDATE2);

      int month1 = dt1.Month;
      int month2 = dt2.Month;

      int salaryYear = Globals.Salary.SalaryDateFirst.Year;
      // Months are set only when both clipped ends fall in the salary year; otherwise every period
      // stays empty.
      if ((dt1.Year == salaryYear) && (dt2.Year == salaryYear))
      {
        int pIdx = 0;
        // Example: with dt1 = 15 Mar and dt2 = 30 Jun, March is Reduced because it starts after
        // day 1, April and May are Full as inner months, June is Full because 30 is its last day,
        // and other months get no bit.
        for (int m = 1; m <= EPeriod.Dec.ToInt32(); m++) //all months
        {
          pIdx = -1;
          if (m > month1 && m < month2)
          {
            pIdx = (int)ESalFAK.Full;  // inner months -> 100%
          }
          else if (m == month1 && m == month2)
          {
            // Range within a single month: Full only if it runs from day 1 to that month's last
            // day, else Reduced.
            pIdx = ((dt1.Day == 1) && (DateTime.DaysInMonth(salaryYear, m) == dt2.Day)) ? (int)ESalFAK.Full : (int)ESalFAK.Reduced;
          }
          else if (m == month1 && m < month2)
          {
            // First month of several: Full only when the range starts on day 1.
            pIdx = (dt1.Day == 1) ? (int)ESalFAK.Full : (int)ESalFAK.Reduced;
          }
          else if (m == month2 && m > month1)
          {
            // Last month of several: Full only when the range ends on that month's last day.
            pIdx = (DateTime.DaysInMonth(salaryYear, m) == dt2.Day) ? (int)ESalFAK.Full : (int)ESalFAK.Reduced;
          }

          // pIdx stays -1 for months outside the range, so they set no flag.
          if (pIdx > -1)
          {
            // Month m sets bit m, so bit 0 is never set.
            periods[pIdx] |= (EFlgPeriod)(1 << m);
          }
        } //for
      }
    }

    vrtFAKPeriods = periods;
  }

  //---
  public DateOnly vrtDATE1
  {
    get { return EditObj.vrtDATE1; }
    set
    {
      // Writes and recalculates only on a real change.
      if (EditObj.vrtDATE1 != value)
      {
        EditObj.vrtDATE1 = value;
        CalcFAKPeriods();
      }
    }
  }

  //--
  public DateOnly? vrtDATE2
  {
    get { return EditObj.vrtDATE2; }
    set
    {
      if (EditObj.vrtDATE2 != value)
      {
        EditObj.vrtDATE2 = value;
        CalcFAKPeriods();
      }
    }
  }

  //---
  public void SetDateRange(DateOnly minDate, DateOnly? maxDate)
  {
    // Forwards the allowed date range to the edited assignment.
    EditObj.SetDateRange(minDate, maxDate);
  }
} //FAKAssign_VM






//---------
/// <summary>
/// SalPrsAllowance_VM
/// </summary>
public class SalPrsAllowance_VM : ViewModelSalPrsEditAssign<SalFakAssign, FAKAssign_VM>
{
  //StList
  private NotifyUICollection<FAKModel_VM> m_FAKModel_List = new NotifyUICollection<FAKModel_VM>(false);
  /// <summary>
  /// Allowance models offered for selection, filled from m_salFakList by ApplyChoices.
  /// </summary>
  public NotifyUICollection<FAKModel_VM> FAKModel_List { get => m_FAKModel_List; }

  private NotifyUICollection<PrsSibAssign> m_sibModel_List = new NotifyUICollection<PrsSibAssign>(false);
  /// <summary>
  /// The family's sibling assignments, rebuilt by ApplyAssigns.
  /// </summary>
  public NotifyUICollection<PrsSibAssign> SIBModel_List { get => m_sibModel_List; }

  //----
  public override async Task<bool> InitVMDataAsync()
  {
    // Source flags and person loading run only when the base reports that initialisation is
    // needed.
    bool _needInit = await base.InitVMDataAsync();
    if (_needInit)
    {
      //init ADR model source
      IsCheckAdrPrsSource = true;
      IsCheckSalPrsSource = true;

      await ApplyPerson();
    }

    return _needInit;
  }

  //----
  //load SalFakList, apply asssigns to models
  private int m_salYear = 0;

  /// <summary>
  /// Cached allowance model list for m_salYear; a year of 0 means no list has been loaded yet.
  /// </summary>
  private IObjList m_salFakList;
  protected override async Task ApplyPerson()
  {
    //load SalFak list from cache
    bool changedYear = false;
    if (SalPrsData != null)
    {
      // The salary data's RecVIEW is used as the year of the cached allowance model list.
      int salYear = SalPrsData.RecVIEW;
      changedYear = m_salYear != salYear;
      if (changedYear)
      {
        // Detaches from the previous year's list before replacing it, so that list's changes no
        // longer reach this view model.
        if (m_salYear != 0)
        {
          m_salFakList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
        }

        m_salFakList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalFakData, salYear);

        m_salYear = salYear; //store last data cache year
      }
    }

    // Choices are rebuilt only after a year change, but assignments are reapplied on every call.
    if (changedYear)
    {
      if (m_salYear != 0)
      {
        m_salFakList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
      }

      // A null list asks for a full rebuild from m_salFakList.
      ApplyChoices(null);
    }

    ApplyAssigns(false);
  }

  //----
  protected override void ApplyAssigns(bool revertChanges = false)
  {
    // The sibling list is refilled before the base applies assignments; it is left empty when
    // there is no family data.
    m_sibModel_List.BeginUpdate(false);
    m_sibModel_List.Clear();
    if ((AdrFamData != null) && (AdrFamData.fldSIBASSIGNS != null))
    {
      foreach (var itm in AdrFamData.fldSIBASSIGNS)
      {
        m_sibModel_List.Add(itm);
      }
    }
    m_sibModel_List.EndUpdate();
    base.ApplyAssigns(revertChanges);
  }


  //---
  protected override void ApplyChoices(IObjList objList)
  {
    // A non-null list is used as an update source; null rebuilds the model list from m_salFakList,
    // matching items by RecKEY.
    bool _isUpdate = objList != null;
    DxCollectionHelper.FillObjVMList<SalFakData, FAKModel_VM, int>(m_FAKModel_List,
                              m_salFakList.ObjView.ObjEnum,
                              _isUpdate,
                              _isUpdate ? objList : m_salFakList,
                              x => x.RecKEY);
  }

  //---- feed viewmodel with data
  protected override SalFakAssign[] SourceModels
  {
    get
    {
      // Null when no salary data is loaded; the setter then ignores the write.
      return SalPrsData?.fldFAKASSIGNS;
    }
    set
    {
      if (SalPrsData != null)
      {
        SalPrsData.fldFAKASSIGNS = value;
      }
    }
  }

  //---
  protected override IObjData SourcePersist { get => SalPrsData; }

  //----
  protected override void ApplyCurrent_OBJAssign_Edit(FAKAssign_VM curAssignVM, bool beforeCurrent)
  {
    if (curAssignVM != null)
    {
      // The current assignment may not start before the first salary date and has no upper limit.
      curAssignVM.SetDateRange(Globals.Salary.SalaryDateFirst, null);
    }
  }

  //----
  protected override FAKAssign_VM CreateAssignVM(SalFakAssign objModel)
  {
    FAKAssign_VM result = new FAKAssign_VM();
    result.Init(objModel, AdrFamData, m_salFakList);

    // Applying the person changes the model, so the dirty flag is cleared afterwards and a freshly
    // opened assignment counts as unchanged.
    objModel.ApplyPerson(AdrPerson, null);
    //set Data unchanged
    objModel.IsDirty = false;

    return result;
  }

} //SalPrsAllowance_VM

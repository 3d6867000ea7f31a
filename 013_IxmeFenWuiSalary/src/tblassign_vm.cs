using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Model;

namespace IxmeFen.WuiSalary;

///------------------------------------------------------------------------------------------
/// <summary>
/// ViewModel class: Edit <paramref name="SalTblAssign"/>
/// </summary>
///------------------------------------------------------------------------------------------
public class TBLAssign_VM : ChoiceModel_VM<SalTblAssign>
  {
  //------------------------------------------------------------
  IObjList? m_salTblList;

  //------------------------------------------------------------
  /// <summary>
  /// Initialize Editable <paramref name="editObj"/>
  /// </summary>
  ///<inheritdoc/>
  public void Init(SalTblAssign? editObj, IObjList salTblList)
    {
    // Setup runs only when the base accepts the edit object.
    if (base.Init(editObj))
      {
      // preset
      m_salTblList = salTblList;
      // The type filter is taken from the currently assigned table, so the choice list opens on
      // that table's type.
      if (EditObj != null && vrtTBL_ASSIGN != null)
        keySALTBL_ASSIGN = vrtTBL_ASSIGN.fldTBLTYPE;

      // Periods are computed before the choices are filled, and the list must be set first because
      // both read it.
      CalcTBLPeriods();
      ApplyChoices(null);
      }
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  protected override void SetEditObj(SalTblAssign? editObj)
    {
    // stop notifications
    EditObj?.PropChanged.DelHandler(OnEditObj_PropertyChanged);

    // call base
    base.SetEditObj(editObj);

    // register on object changes
    EditObj?.PropChanged.AddHandler(OnEditObj_PropertyChanged);
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  private void OnEditObj_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
    // interested on valid period change
    if (e.PropertyName.IsAnyOf(nameof(SalTblAssign.fldDATE1), nameof(SalTblAssign.fldVALIDPERIODS)))
      CalcTBLPeriods();

    // interested on assign table change
    else if (e.PropertyName == nameof(SalTblAssign.keySALTBLDATA))
      {
      // A new table key changes the assigned table, its display text and its valid periods, so all
      // three are refreshed.
      RaisePropChanged(nameof(vrtTBL_ASSIGN));
      RaisePropChanged(nameof(vrtTBLDisplay));
      CalcTBLPeriods();
      }
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public void ApplyChoices(IObjList? objList)
    {
    // prepare for update
    bool _isUpdate = objList != null;

    // When _isUpdate is false the entries come from m_salTblList itself; only tables of the selected
    // type are offered.
    DxCollectionHelper.FillObjList(TBLModel_List, m_salTblList!.ObjView.ObjEnum, _isUpdate, _isUpdate ? objList! : m_salTblList!,

      // choice display name
      x => x.vrtDISPLAYNAME,
      // get tables of selected type
      x => x.fldTBLTYPE == keySALTBL_ASSIGN);
    }

  //------------------------------------------------------------

  /// <summary>
  /// Selected assignment table type
  /// </summary>
  public ESalTblType keySALTBL_ASSIGN
    {
    get => m_keySALTBL_ASSIGN;
    set
      {
      // The list is cleared and refilled only on an actual change, so setting the same type does
      // nothing.
      if (SetPropChanged(ref m_keySALTBL_ASSIGN, value))
        {
        // rebuild table list
        TBLModel_List.Clear();
        ApplyChoices(null);
        }
      }
    }
  ESalTblType m_keySALTBL_ASSIGN;

  //------------------------------------------------------------
  /// <summary>
  /// Acceptable assignment table list
  /// </summary>
  public NotifyUICollection<SalTblData> TBLModel_List => m_tblModel_List;
  NotifyUICollection<SalTblData> m_tblModel_List = new();

  //------------------------------------------------------------
  /// <summary>
  /// Assigned table data
  /// </summary>
  public SalTblData? vrtTBL_ASSIGN
    {
    get
      {
      SalTblData? _noteUnit = null;
      // A key of zero or less means no table is assigned, and the result is null.
      if (EditObj != null && EditObj.keySALTBLDATA > 0)
        {
        if (m_salTblList != null)
          _noteUnit = m_salTblList.GetObjDataByKey<SalTblData>(EditObj.keySALTBLDATA);
        }
      return _noteUnit;
      }
    }

  //------------------------------------------------------------

  /// <summary>
  /// Assignment table description
  /// </summary>
  public string vrtTBLDisplay
    {
    get
      {
      if (vrtTBL_ASSIGN != null)
        return vrtTBL_ASSIGN!.vrtDISPLAYNAME!;
      else
        return "(new)";
      }
    }

  //------------------------------------------------------------

  /// <summary>
  /// Identifies valid periods
  /// </summary>
  public EFlgPeriod[] vrtTBLPeriods
    {
    get => m_vrtTBLPeriods;
    private set => SetPropChanged(ref m_vrtTBLPeriods, value);
    }
  /// <summary>
  /// Only element 0 is filled; element 1 stays None.
  /// </summary>
  EFlgPeriod[] m_vrtTBLPeriods = new EFlgPeriod[2];

  //------------------------------------------------------------

  /// <summary>
  /// (Re)calculate valid periods
  /// </summary>
  void CalcTBLPeriods()
    {
    // calculate valid periods
    var _vrtPeriods = new EFlgPeriod[2];
    // Without an assigned table, every period stays None.
    if (vrtTBL_ASSIGN != null)
      {
      // start period from assigned start date
      // or from the begin of the year
      var _per1 = EditObj!.fldDATE1 == null ? (int)EPeriod.Jan : EditObj.fldDATE1!.Value.Month;
      //
      var _valid = false;
      // Periods before the start month are skipped. For example, a start date in April gives
      // months 4..12, each tested as bit 1<<month against fldVALIDPERIODS.
      var _tmpPeriod = EFlgPeriod.None;
      //
      for (var _season = _per1; _season <= EPeriod.Dec.ToInt32(); _season++)
        {
        // translate to bitvalue
        _tmpPeriod = (EFlgPeriod)(1 << _season);

        // test for assigned period
        _valid = (EditObj!.fldVALIDPERIODS & _tmpPeriod) != EFlgPeriod.None;
        if (_valid)
          _vrtPeriods[0] |= _tmpPeriod;
        }
      }

    // bind availables to view
    vrtTBLPeriods = _vrtPeriods;
    }
  //------------------------------------------------------------
  }

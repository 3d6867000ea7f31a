using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Model;
using System.ComponentModel;

namespace IxmeFen.WuiSalary;

///------------------------------------------------------------------------------------------
/// <summary>
/// ViewModel class: Edit <paramref name="SalValData"/>
/// </summary>
///------------------------------------------------------------------------------------------
public class VALAssign_VM : ChoiceModel_VM<SalValData>
  {
  //------------------------------------------------------------
  SalPrsData m_salPrsData = null!;

  //------------------------------------------------------------
  /// <summary>
  /// Initialize Editable <paramref name="editObj"/>
  /// </summary>
  ///<inheritdoc/>
  public void Init(SalValData? editObj, SalPrsData salPrsData)
    {
    // The salary record must be stored before BuildAssignList reads its fldPER_VALID.
    if (base.Init(editObj))
      {
      // preset
      m_salPrsData = salPrsData;

      // build period list
      BuildAssignList();
      }
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  protected override void SetEditObj(SalValData? editObj)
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
  private void OnEditObj_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    // interested on periodic value change
    if (e.PropertyName.Equals(nameof(SalValData.fldPER_VALUE)))
      CalcVALPeriods();

    // interested on validity type change
    else if (e.PropertyName == nameof(SalValData.fldSALVALTYPE))
      RaisePropChanged(nameof(vrtVALDisplay));
    }

  //------------------------------------------------------------
  /// <summary>
  /// Build seasonal assignment list
  /// </summary>
  private void BuildAssignList()
    {
    // fill seasonal assignment list
    PERAssign_List.BeginUpdate(false);
    // The list is cleared inside Begin/EndUpdate, so the view sees a single refresh instead of
    // twelve adds.
    PERAssign_List.Clear();
    // Iterates Jan..Dec through a byte cast, because the enum has no ++ operator.
    for (EPeriod _season = EPeriod.Jan; (int)_season <= (int)EPeriod.Dec; _season = (EPeriod)(byte)(((byte)_season) + 1))
      {
      var _perVal = new VALPeriodVal(EditObj!, _season);

      // translate to bitvalue
      var _tmpPeriod = (EFlgPeriod)(1 << _season.ToInt32());
      // A month can be edited only if the salary record marks it valid in fldPER_VALID, bit
      // 1<<month.
      _perVal.IsEnabled = (m_salPrsData.fldPER_VALID & _tmpPeriod) != EFlgPeriod.None;

      // add period data
      PERAssign_List.Add(_perVal);
      }

    // create proxy to handle multi selection
    if (PERAssign_Multi == null)
      {
      // The proxy has no edit object and holds its own value; it is created once and keeps its
      // handler across rebuilds.
      PERAssign_Multi = new VALPeriodVal(null, EPeriod.None);
      PERAssign_Multi.PropChanged.AddHandler(OnPERAssign_Multi_PropertyChanged);
      }

    // reset selections (none)
    PERAssign_List.EndUpdate();
    // Selection is cleared after a rebuild because the old indexes refer to the replaced entries.
    PERAssign_Selected = null;

    // calculate valid periods
    CalcVALPeriods();
    }

  //------------------------------------------------------------

  ///<inheritdoc/>
  public override void RevertChanges()
    {
    // revert edit object
    EditObj!.RevertChanges();

    // re-build lists
    BuildAssignList();
    }

  //------------------------------------------------------------
  /// <summary>
  /// Salary assignment
  /// </summary>
  public NotifyUICollection<VALPeriodVal> PERAssign_List => m_perAssign_List;
  NotifyUICollection<VALPeriodVal> m_perAssign_List = new();

  //------------------------------------------------------------
  /// <summary>
  /// Multiselect proxy
  /// </summary>
  public VALPeriodVal? PERAssign_Multi
    {
    get => m_perAssign_Multi;
    set => SetPropChanged(ref m_perAssign_Multi, value);
    }

  //------------------------------------------------------------
  VALPeriodVal? m_perAssign_Multi;

  //------------------------------------------------------------
  /// <summary>
  /// Multiselect proxy changed
  /// </summary>
  private void OnPERAssign_Multi_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    // check selctions
    if (PERAssign_Selected != null)
      {
      // Selected indexes are 1-based month numbers, so for example 3 maps to list slot 2. Only
      // value changes are copied to the selected months.
      for (int _idx = 0; _idx < PERAssign_Selected.Length; _idx++)
        {
        // fetch column at index
        int _col = PERAssign_Selected[_idx] - 1;

        // assign to selected columns
        if (e.PropertyName.Equals(nameof(VALPeriodVal.fldVALUE)))
          PERAssign_List[_col].fldVALUE = PERAssign_Multi!.fldVALUE;
        }
      }
    }

  //------------------------------------------------------------
  /// <summary>
  /// Multiselect selected indizes
  /// </summary>
  public int[]? PERAssign_Selected
    {
    get => m_perAssign_Selected;
    set => SetPropChanged(ref m_perAssign_Selected, value);
    }
  int[]? m_perAssign_Selected;

  //------------------------------------------------------------

  /// <summary>
  /// Validity type description
  /// </summary>
  public string vrtVALDisplay
    {
    get
      {
      string vrtDescription = "(new)";
      if (EditObj != null)
        {
        vrtDescription = EditObj.fldSALVALTYPE.ToString();
        }
      return vrtDescription;
      }
    }

  //------------------------------------------------------------

  /// <summary>
  /// Identifies valid seasons
  /// </summary>
  public EFlgPeriod[] vrtVALPeriods
    {
    get => m_vrtVALPeriods;
    private set => SetPropChanged(ref m_vrtVALPeriods, value);
    }
  /// <summary>
  /// Only element 0 is filled; element 1 stays None.
  /// </summary>
  EFlgPeriod[] m_vrtVALPeriods = new EFlgPeriod[2];

  //------------------------------------------------------------

  /// <summary>
  /// (Re)calculate valid seasons
  /// </summary>
  private void CalcVALPeriods()
    {
    // calculate valid seasons
    var _vrtPeriods = new EFlgPeriod[2];
    if (EditObj != null)
      {
      var _tmpPeriod = EFlgPeriod.None;
      for (
        int _per1 = EPeriod.Jan.ToInt32();
        _per1 <= EPeriod.Dec.ToInt32();
        _per1++)
        {
        _tmpPeriod = (EFlgPeriod)(1 << _per1);
        // A month is flagged when its stored value is nonzero, so an entered value of zero reads
        // as unassigned.
        if (EditObj.fldPER_VALUE[_per1] != 0)
          _vrtPeriods[0] |= _tmpPeriod;
        }
      }

    // bind to view
    vrtVALPeriods = _vrtPeriods;
    }
  //------------------------------------------------------------
  }

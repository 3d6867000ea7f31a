/*
 * Backs an occupation editor for a salary person record, with per-period rows for workload,
 * department, group and unit plus choice lists of departments, groups and units.
 * SalPrsOccupationVM waits for three cached lists in ApplyPerson, fills the choice collections,
 * then builds one PERPeriodVal row per period from Jan to Dec, each reading and writing indexed
 * arrays on SalPrsData. A detached PERPeriodVal with no record keeps values in its own fields, and
 * each change to it is copied onto every row whose 1-based number is in PERAssign_Selected.
 * Reverting rebuilds the rows after restoring the record, and persisting clears the dirty flag
 * before sending a write request.
 */
using System;
using System.Threading.Tasks;

using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiSalary
{
  public class UVGWorkUnit_VM : PropNotify
  {
    private UVGWorkUnit m_editObj;

    public UVGWorkUnit_VM( string uvgSubNumber ) { EditObj = new UVGWorkUnit( uvgSubNumber ); }

    public UVGWorkUnit EditObj
    {
      get => m_editObj;
      set => SetPropChanged( ref m_editObj, value );
    }
  }

  public class UVZCategory_VM : PropNotify
  {
    private UVZCategory m_editObj;

    public UVZCategory_VM( string uvzCategory ) { EditObj = new UVZCategory( uvzCategory ); }

    public UVZCategory EditObj
    {
      get => m_editObj;
      set => SetPropChanged( ref m_editObj, value );
    }

    public int ListIndex => EditObj.Index;
  }

  public class UVZModel_VM : ChoiceModel_VM<SalUvzData>
  {
    private NotifyUICollection<UVZCategory_VM> m_uvzCategories = new NotifyUICollection<UVZCategory_VM>(false);

    #region Base Overrides

    /// <summary>
    /// Categories are added only when the base reports an edit object and its category list is in
    /// use, and the base result is returned unchanged.
    /// </summary>
    public override bool Init( SalUvzData editObj )
    {
      bool hasEditObj = base.Init( editObj );

      if( hasEditObj && ListExt.IsUsed( EditObj.fldCATEGORIES ) )
        foreach( string category in EditObj.fldCATEGORIES )
          UVZCategories.Add( new UVZCategory_VM( category ) );

      return hasEditObj;
    }

    #endregion // Base Overrides

    #region Data Vault

    public NotifyUICollection<UVZCategory_VM> UVZCategories => m_uvzCategories;

    #endregion // Data Vault
  }

  /// <summary>
  /// With an EditObj, each property reads and writes the element at Index of one of the record's
  /// per-period arrays. Without one, the property falls back to its private backing field. Setters
  /// raise change notification in both cases.
  /// </summary>
  public class PERPeriodVal : EPeriodList_VM<SalPrsData>
  {
    private decimal m_fldWORKLOAD;
    private int m_keyDEPARTMENT;
    private int m_keyGROUP;
    private int m_keyUNIT;

    public PERPeriodVal( SalPrsData editObj, EPeriod period ) : base( editObj, period ) { }

    /// <summary>
    /// Sums both day-count arrays at this row's Index, so 10 and 5 give 15. Without a record it
    /// returns 0.
    /// </summary>
    public int           DayCount => EditObj != null ? EditObj.fldPER_DAYCOUNT1[ Index ] + EditObj.fldPER_DAYCOUNT2[ Index ] : 0;
    /// <summary>
    /// The setter stores SetIndexValue's return value back into the record field, so the field
    /// holds whatever array that call yields. decimal.Zero is the default for both reading and
    /// writing.
    /// </summary>
    public decimal fldWORKLOAD { get => EditObj != null ? EditObj.fldPER_WORKLOADS.GetIndexValue( Index, decimal.Zero ) : m_fldWORKLOAD; set { if( EditObj != null ) EditObj.fldPER_WORKLOADS = EditObj.fldPER_WORKLOADS.SetIndexValue( Index, value, decimal.Zero ); else m_fldWORKLOAD = value; RaisePropChanged(); } }
    public int  keyDEPARTMENT { get => EditObj != null ? EditObj.fldPER_DEPARTMENTS.GetIndexValue( Index ) : m_keyDEPARTMENT;   set { if( EditObj != null ) EditObj.fldPER_DEPARTMENTS = EditObj.fldPER_DEPARTMENTS.SetIndexValue( Index, value ); else m_keyDEPARTMENT = value;   RaisePropChanged(); } }
    public int        keyGROUP { get => EditObj != null ? EditObj.fldPER_GROUPS.GetIndexValue( Index ) : m_keyGROUP;         set { if( EditObj != null ) EditObj.fldPER_GROUPS = EditObj.fldPER_GROUPS.SetIndexValue( Index, value ); else m_keyGROUP = value;         RaisePropChanged(); } }
    public int         keyUNIT { get => EditObj != null ? EditObj.fldPER_UNITS.GetIndexValue( Index ) : m_keyUNIT;           set { if( EditObj != null ) EditObj.fldPER_UNITS = EditObj.fldPER_UNITS.SetIndexValue( Index, value ); else m_keyUNIT = value;           RaisePropChanged(); } }
  }

  public class SalPrsOccupationVM : ViewModelSalPrsEdit
  {
    private IObjList m_salDptList;
    private IObjList m_salGrpList;
    private IObjList m_salUntList;

    private NotifyUICollection<PERPeriodVal> m_perAssign_List = new NotifyUICollection<PERPeriodVal>(false);

    #region View Methods

    public SalPrsOccupationVM() { IsVMAsyncInit = true; }

    #endregion // View Methods

    #region Base Overrides

    /// <summary>
    /// ApplyPerson runs only when the base reports that init is needed, and that same flag is
    /// returned.
    /// </summary>
    public override async Task<bool> InitVMDataAsync()
    {
      bool _needInit = await base.InitVMDataAsync();

      if( _needInit )
        await ApplyPerson();

      return _needInit;
    }

    #endregion // Base Overrides

    private bool m_isSubscribed;
    private NotifyUICollection<SalDptData> m_dptModel_List = new NotifyUICollection<SalDptData>(false);
    private NotifyUICollection<SalGrpData> m_grpModel_List = new NotifyUICollection<SalGrpData>(false);
    private NotifyUICollection<SalUntData> m_untModel_List = new NotifyUICollection<SalUntData>(false);

    private PERPeriodVal   m_perAssign_Multi;
    private int[]          m_perAssign_Selected;

    #region EventHandler Methods

    /// <summary>
    /// Handles changes on the detached multi row. Each selected value is a 1-based period number
    /// and is reduced by one to index PERAssign_List. Only the property named in the event is
    /// copied, so if Selected is {1,3} and keyGROUP changes, rows 0 and 2 get the new group. A null
    /// selection or any other property name does nothing.
    /// </summary>
    private void OnAssign_Multi_PropertyChanged( object sender, System.ComponentModel.PropertyChangedEventArgs e )
    {
      if( PERAssign_Selected != null )
        for( int index = 0; index < PERAssign_Selected.Length; index++ )
        {
          int perIndex = PERAssign_Selected[ index ] - 1;
          if( e.PropertyName.Equals( "fldWORKLOAD" ) ) PERAssign_List[ perIndex ].fldWORKLOAD = PERAssign_Multi.fldWORKLOAD;
          else if( e.PropertyName.Equals( "keyDEPARTMENT" ) ) PERAssign_List[ perIndex ].keyDEPARTMENT = PERAssign_Multi.keyDEPARTMENT;
          else if( e.PropertyName.Equals( "keyGROUP" ) ) PERAssign_List[ perIndex ].keyGROUP = PERAssign_Multi.keyGROUP;
          else if( e.PropertyName.Equals( "keyUNIT" ) ) PERAssign_List[ perIndex ].keyUNIT = PERAssign_Multi.keyUNIT;
        }
    }

    #endregion // EventHandler Methods

    #region Slots Methods

    /// <summary>
    /// The three lists must be assigned before ApplyChoices, because it reads their ObjView.
    /// Waiting on all three CacheReady calls means choices and rows are built from loaded caches.
    /// </summary>
    protected override async Task ApplyPerson()
    {
      m_salDptList = AppClient.Current.GetCachedObjList( EObjEnum.SalDptData );
      m_salGrpList = AppClient.Current.GetCachedObjList( EObjEnum.SalGrpData );
      m_salUntList = AppClient.Current.GetCachedObjList( EObjEnum.SalUntData );

      await TaskList.Until
      (
        m_salDptList.CacheReady(),
        m_salGrpList.CacheReady(),
        m_salUntList.CacheReady()
      );

      // Null makes every choice collection fill from this view model's own cached lists.
      ApplyChoices( null );
      ApplyAssigns( false );
    }

    /// <summary>
    /// BeginUpdate and EndUpdate bracket the clear and refill. Without a SalPrsData the list is
    /// left empty.
    /// </summary>
    private void ApplyAssigns( bool revertChanges )
    {
      PERAssign_List.BeginUpdate( false );
      PERAssign_List.Clear();

      if( SalPrsData != null )
      {
        // Reverting happens before the rows are built, so the new rows read the restored values.
        if( revertChanges )
          SalPrsData.RevertChanges();

        for( EPeriod period = EPeriod.Jan; period <= EPeriod.Dec; period++ )
        { // items created in order added to list
          PERPeriodVal assignVM = new PERPeriodVal(SalPrsData, period);
          // The flag is 1 shifted left by the period's integer value, so a value of 3 gives 8. The
          // row is enabled only when that bit is set in fldPER_VALID.
          EFlgPeriod _flgPeriod = (EFlgPeriod)(1 << period.ToInt32()); // get flag from period

          assignVM.IsEnabled = (SalPrsData.fldPER_VALID & _flgPeriod) != EFlgPeriod.None;
          PERAssign_List.Add( assignVM );
        }
      }

      // The multi row and its handler are created once and reused on every rebuild, so the handler
      // is attached only once.
      if( PERAssign_Multi == null )
      {
        PERAssign_Multi = new PERPeriodVal(null, EPeriod.None);
        PERAssign_Multi.PropChanged.AddHandler( OnAssign_Multi_PropertyChanged );
      }

      // After a rebuild, the selection is cleared so that multi-row edits touch no row until a new
      // selection is set.
      PERAssign_Selected = null;

      PERAssign_List.EndUpdate();
    }

    /// <summary>
    /// Each collection is filled from objList when one is given, otherwise from its own cached
    /// list, with vrtNAME as the display text. The ObjChanged handlers on the three lists are
    /// attached only once, guarded by m_isSubscribed.
    /// </summary>
    protected override void ApplyChoices( IObjList objList )
    {
      bool hasObjList = objList != null;

      DxCollectionHelper.FillObjList
      (
        DPTModel_List,
        m_salDptList.ObjView.ObjEnum, hasObjList, hasObjList ? objList : m_salDptList,
        x => x.vrtNAME,
        null
      );

      DxCollectionHelper.FillObjList
      (
        GRPModel_List,
        m_salGrpList.ObjView.ObjEnum, hasObjList, hasObjList ? objList : m_salGrpList,
        x => x.vrtNAME,
        null
      );

      DxCollectionHelper.FillObjList
      (
        UNTModel_List,
        m_salUntList.ObjView.ObjEnum, hasObjList, hasObjList ? objList : m_salUntList,
        x => x.vrtNAME,
        null
      );

      if( !m_isSubscribed )
      {
        m_salDptList?.ObjChanged.AddHandler( OnChoiceList_ObjChanged );
        m_salGrpList?.ObjChanged.AddHandler( OnChoiceList_ObjChanged );
        m_salUntList?.ObjChanged.AddHandler( OnChoiceList_ObjChanged );
        m_isSubscribed = true;
      }
    }

    #endregion // Slots Methods

    #region Data Vault

    public NotifyUICollection<PERPeriodVal>     PERAssign_List => m_perAssign_List;
    public PERPeriodVal                          PERAssign_Multi { get => m_perAssign_Multi;    set => SetPropChanged( ref m_perAssign_Multi, value ); }
    public int[]                                 PERAssign_Selected { get => m_perAssign_Selected; set => SetPropChanged( ref m_perAssign_Selected, value ); }

    /// <summary>
    /// Both IsDirty and IsChanged report false when no record is loaded.
    /// </summary>
    public override bool IsDirty => SalPrsData?.IsDirty ?? false;

    public override bool IsChanged => SalPrsData?.IsChanged ?? false;

    #region Method Slots

    /// <summary>
    /// Reverting rebuilds the rows with revertChanges set, so the record is restored first.
    /// </summary>
    protected override void RevertChanges() => ApplyAssigns( true );

    /// <summary>
    /// The dirty flag is cleared and the bags are invalidated before the write request is composed.
    /// That request is invoked without being awaited here.
    /// </summary>
    protected override void PersistChanges()
    {
      if( SalPrsData != null )
      {
        SalPrsData.IsDirty = false;
        SalPrsData.InvalidateBags();

        EntityRequest.Compose().AddEntityWrite( SalPrsData ).InvokeForget();
      }
    }

    #endregion // Method Slots

    public NotifyUICollection<SalDptData> DPTModel_List => m_dptModel_List;

    public NotifyUICollection<SalGrpData> GRPModel_List => m_grpModel_List;

    public NotifyUICollection<SalUntData> UNTModel_List => m_untModel_List;

    #endregion // Data Vault
  }
}

/*
 * View models for a person's employment assignments and for the insurance and tax choice lists
 * those assignments point to. Each ChoiceModel_VM subclass wraps one data record. When its base
 * Init returns true, it expands the record's string arrays of sub-numbers, categories or work
 * units into child view-model collections. SalPrsEmployment_VM loads six cached lists for the
 * person's year and fills its choice collections from them. It builds one PRSAssign_VM per
 * assignment and gives a new assignment defaults taken from the first entry of each choice list.
 * PRSAssign_VM keeps a separate location object in step with the assignment's QST town.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;

using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Mvvm;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.GeoData;
using IxmeFen.Async;

namespace IxmeFen.WuiSalary
{
  /// <summary>
  /// Wraps one category string from a BVG record as a parsed BVGCategory; ListIndex is read from
  /// that parsed object's Index.
  /// </summary>
  public class BVGCategory_VM : PropNotify
  {
    /// <summary>
    /// Assigning through the EditObj setter, not the field, raises the property-changed
    /// notification even on construction.
    /// </summary>
    public BVGCategory_VM(string uvzCategory) => EditObj = new BVGCategory(uvzCategory);
    public BVGCategory EditObj { get => m_editObj; set => SetPropChanged(ref m_editObj, value); }
    public int ListIndex => EditObj.Index;

    private BVGCategory m_editObj;
  }

  public class AHVModel_VM : ChoiceModel_VM<SalAhvData>
  {
    /// <summary>
    /// Sub-numbers are appended only when base Init returns true; nothing here clears AHVSubNumbers
    /// first.
    /// </summary>
    public override bool Init(SalAhvData editObj)
    {
      bool needInit = base.Init(editObj);

      if (needInit && EditObj.fldSUBNUMBERS.IsUsed())
      {
        foreach (string subNumber in EditObj.fldSUBNUMBERS)
          AHVSubNumbers.Add(new SubNumber_VM(subNumber));
      }
      return needInit;
    }
    public NotifyUICollection<SubNumber_VM> AHVSubNumbers => m_ahvSubNumbers;

    private NotifyUICollection<SubNumber_VM> m_ahvSubNumbers = new(false);
  }

  public class BVGModel_VM : ChoiceModel_VM<SalBvgData>
  {
    /// <summary>
    /// Sub-numbers and categories are each filled only when base Init returns true and the matching
    /// array is in use; either list can stay empty on its own.
    /// </summary>
    public override bool Init(SalBvgData editObj)
    {
      bool needInit = base.Init(editObj);
      if (needInit)
      {
        if (EditObj.fldSUBNUMBERS.IsUsed())
        {
          foreach (string subNumber in EditObj.fldSUBNUMBERS)
            BVGSubNumbers.Add(new SubNumber_VM(subNumber));
        }

        if (EditObj.fldCATEGORIES.IsUsed())
        {
          foreach (string category in EditObj.fldCATEGORIES)
            BVGCategories.Add(new BVGCategory_VM(category));
        }
      }
      return needInit;
    }
    public NotifyUICollection<SubNumber_VM> BVGSubNumbers => m_bvgSubNumbers;
    public NotifyUICollection<BVGCategory_VM> BVGCategories => m_bvgCategories;

    private NotifyUICollection<SubNumber_VM> m_bvgSubNumbers = new(false);
    private NotifyUICollection<BVGCategory_VM> m_bvgCategories = new(false);
  }

  public class FAKModel_VM : ChoiceModel_VM<SalFakData>
  {
    public override bool Init(SalFakData editObj)
    {
      // Unlike the AHV and BVG variants, the result is also false when the record's customer field
      // is unused, so no sub-numbers are added even if base Init succeeded.
      bool needInit = base.Init(editObj) && editObj.fldCUSTOMER.IsUsed();
      if (needInit && EditObj.fldSUBNUMBERS.IsUsed())
      {
        foreach (string subNumber in EditObj.fldSUBNUMBERS)
          FAKSubNumbers.Add(new SubNumber_VM(subNumber));
      }
      return needInit;
    }
    public NotifyUICollection<SubNumber_VM> FAKSubNumbers => m_fakSubNumbers;

    private NotifyUICollection<SubNumber_VM> m_fakSubNumbers = new(false);
  }

  /// <summary>
  /// Same pattern as BVGCategory_VM, but the string is parsed as a KVGCategory.
  /// </summary>
  public class KVGCategory_VM : PropNotify
  {
    public KVGCategory_VM(string uvzCategory) => EditObj = new KVGCategory(uvzCategory);
    public KVGCategory EditObj { get => m_editObj; set => SetPropChanged(ref m_editObj, value); }
    public int ListIndex => EditObj.Index;

    private KVGCategory m_editObj;
  }

  public class KVGModel_VM : ChoiceModel_VM<SalKvgData>
  {
    public override bool Init(SalKvgData editObj)
    {
      bool needInit = base.Init(editObj);
      if (needInit && EditObj.fldCATEGORIES.IsUsed())
      {
        foreach (string category in EditObj.fldCATEGORIES)
          KVGCategories.Add(new KVGCategory_VM(category));
      }
      return needInit;
    }
    public NotifyUICollection<KVGCategory_VM> KVGCategories => m_kvgCategories;

    private NotifyUICollection<KVGCategory_VM> m_kvgCategories = new(false);
  }

  /// <summary>
  /// The ISalDateRange members forward to the wrapped SalPrsAssign, so any date-range helper
  /// working on the view model acts on the record itself.
  /// </summary>
  public class PRSAssign_VM : ChoiceModel_VM<SalPrsAssign>, ISalDateRange
  {
    public AdrLocAssign vrtQST_AdrLocData { get => m_vrtQST_AdrLocData; set => SetPropChanged(ref m_vrtQST_AdrLocData, value); }
    /// <summary>
    /// Reacts only to town-id or region changes in the location object. The town id is copied into
    /// the record only when it differs. The QST model key is set from the region parsed as EAdm1CH,
    /// except when the tax owner is HomeResidence. A region change with an unchanged town id leaves
    /// the record as it is.
    /// </summary>
    void OnQST_AdrLocData_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.IsAnyOf("vrtTOWNID", "fldREGION") && (EditObj != null))
      {
        if (EditObj.fldQST_TOWNID != m_vrtQST_AdrLocData.vrtTOWNID)
        {
          EditObj.fldQST_TOWNID = m_vrtQST_AdrLocData.vrtTOWNID;
          if (EditObj.fldQST_TAXOWNER != ESalQSTTaxCity.HomeResidence)
            EditObj.keyQST_MODEL = m_vrtQST_AdrLocData.fldREGION.ToEnum<EAdm1CH>();
        }
      }
    }

    /// <summary>
    /// Rebuilds the location object from the record's QST town id. The handler is detached first so
    /// that these writes do not flow back into the record through OnQST_AdrLocData_PropertyChanged.
    /// It is attached again at the end.
    /// </summary>
    public void UpdateQSTLocData()
    {
      bool isLocFound = false;
      vrtQST_AdrLocData?.PropChanged.DelHandler(OnQST_AdrLocData_PropertyChanged);
      if ((EditObj != null) && EditObj.fldQST_TOWNID.IsUsed())
      {
        // Lookup by the stored town id; when the id is unused or no city is found, the fields are
        // reset below instead.
        GeoZipData? geoData = GeoDataStorage.FindCityByBfsCH(EditObj.fldQST_TOWNID);
        if (null != geoData)
        {
          vrtQST_AdrLocData.fldCOUNTRY = geoData.Country;
          vrtQST_AdrLocData.fldREGION = geoData.AdmCode1;
          vrtQST_AdrLocData.fldZIP = geoData.ZipCode;
          vrtQST_AdrLocData.fldCITY = geoData.CityName;
          vrtQST_AdrLocData.vrtTOWNID = geoData.AdmCode3;
          isLocFound = true;
        }
      }
      if (!isLocFound)
      {
        // The fallback state is country CH with every other location field empty.
        vrtQST_AdrLocData.fldCOUNTRY = ECountry.CH;
        vrtQST_AdrLocData.fldREGION = string.Empty;
        vrtQST_AdrLocData.fldZIP = string.Empty;
        vrtQST_AdrLocData.fldCITY = string.Empty;
        vrtQST_AdrLocData.vrtTOWNID = string.Empty;
      }
      vrtQST_AdrLocData?.PropChanged.AddHandler(OnQST_AdrLocData_PropertyChanged);
    }

    /// <summary>
    /// Read straight from the record, so EditObj must be set before these are used.
    /// </summary>
    public DateOnly vrtDATE1 => EditObj.vrtDATE1;
    public DateOnly? vrtDATE2 => EditObj.vrtDATE2;

    public void SetDateRange(DateOnly minDate, DateOnly? maxDate) => EditObj.SetDateRange(minDate, maxDate);

    private AdrLocAssign m_vrtQST_AdrLocData = new();
  }

  public class QSTModel_VM : ChoiceModel_VM<SalQstData>
  {
    /// <summary>
    /// Like FAKModel_VM: a record without a customer yields false and gets no sub-numbers.
    /// </summary>
    public override bool Init(SalQstData editObj)
    {
      bool needInit = base.Init(editObj) && editObj.fldCUSTOMER.IsUsed();
      if (needInit && EditObj.fldSUBNUMBERS.IsUsed())
      {
        foreach (string subNumber in EditObj.fldSUBNUMBERS)
          QSTSubNumbers.Add(new SubNumber_VM(subNumber));
      }
      return needInit;
    }
    public NotifyUICollection<SubNumber_VM> QSTSubNumbers => m_qstSubNumbers;

    private NotifyUICollection<SubNumber_VM> m_qstSubNumbers = new(false);
  }

  public class SalPrsEmployment_VM : ViewModelSalPrsEditAssign<SalPrsAssign, PRSAssign_VM>
  {
    public override async Task<bool> InitVMDataAsync()
    {
      // The source flags are set and the person applied only when the base reports that
      // initialization is needed.
      bool _needInit = await base.InitVMDataAsync();
      if (_needInit)
      {
        IsCheckAdrPrsSource = true;
        IsCheckSalPrsSource = true;
        await ApplyPerson();
      }
      return _needInit;
    }
    /// <summary>
    /// Reloads the choice lists only when the person's year differs from m_salYear, which is 0
    /// before any load. For example, the first call for a person with RecVIEW 2024 fetches all six
    /// lists for 2024 and waits for them. It then stores 2024, hooks the change handlers and
    /// refills every choice collection. A later call for the same year only runs ApplyAssigns. With
    /// no person data, only ApplyAssigns runs.
    /// </summary>
    protected override async Task ApplyPerson()
    {
      var prsYear = 0;
      var prsChanged = false;
      if (SalPrsData != null)
      {
        prsYear = SalPrsData.RecVIEW;
        prsChanged = (m_salYear != prsYear);
        if (prsChanged)
        {
          // Handlers are removed from the old lists only if a year was loaded, because before that
          // the fields hold no lists.
          if (m_salYear != 0)
          {
            m_salAhvList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
            m_salUvgList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
            m_salUvzList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
            m_salKvgList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
            m_salBvgList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
            m_salQstList?.ObjChanged.DelHandler(OnChoiceList_ObjChanged);
          }
          m_salAhvList = AppClient.Current.GetCachedObjList(EObjEnum.SalAhvData, prsYear);
          m_salUvgList = AppClient.Current.GetCachedObjList(EObjEnum.SalUvgData, prsYear);
          m_salUvzList = AppClient.Current.GetCachedObjList(EObjEnum.SalUvzData, prsYear);
          m_salKvgList = AppClient.Current.GetCachedObjList(EObjEnum.SalKvgData, prsYear);
          m_salBvgList = AppClient.Current.GetCachedObjList(EObjEnum.SalBvgData, prsYear);
          m_salQstList = AppClient.Current.GetCachedObjList(EObjEnum.SalQstData, prsYear);
          // All six caches must be ready before the year is recorded and the collections are
          // filled, because ApplyChoices reads these lists directly.
          await TaskList.Until(m_salAhvList.CacheReady(), m_salUvgList.CacheReady(), m_salUvzList.CacheReady(), m_salKvgList.CacheReady(), m_salBvgList.CacheReady(), m_salQstList.CacheReady());
          m_salYear = prsYear;
        }
      }
      if (prsChanged)
      {
        // Handlers are attached only for a nonzero year; ApplyChoices(null) then rebuilds all six
        // collections from the cached lists.
        if (m_salYear != 0)
        {
          m_salAhvList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
          m_salUvgList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
          m_salUvzList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
          m_salKvgList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
          m_salBvgList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
          m_salQstList?.ObjChanged.AddHandler(OnChoiceList_ObjChanged);
        }
        ApplyChoices(null);
      }
      // Assignments are reapplied on every call, whether or not the year changed.
      ApplyAssigns(false);
    }
    /// <summary>
    /// With a null list, each collection is filled from its own cached list. With a given list, all
    /// six fill calls receive that one list with isExplicit true, next to each cached list's
    /// ObjEnum. QST choices are keyed by canton; the others are keyed by RecKEY. The cached lists
    /// must already be loaded.
    /// </summary>
    protected override void ApplyChoices(IObjList? objList)
    {
      bool isExplicit = (objList != null);

      DxCollectionHelper.FillObjVMList(AHVModel_List, m_salAhvList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salAhvList, (SalAhvData x) => x.RecKEY);
      DxCollectionHelper.FillObjVMList(BVGModel_List, m_salBvgList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salBvgList, (SalBvgData x) => x.RecKEY);
      DxCollectionHelper.FillObjVMList(UVGModel_List, m_salUvgList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salUvgList, (SalUvgData x) => x.RecKEY);
      DxCollectionHelper.FillObjVMList(UVZModel_List, m_salUvzList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salUvzList, (SalUvzData x) => x.RecKEY);
      DxCollectionHelper.FillObjVMList(KVGModel_List, m_salKvgList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salKvgList, (SalKvgData x) => x.RecKEY);
      DxCollectionHelper.FillObjVMList(QSTModel_List, m_salQstList!.ObjView.ObjEnum, isExplicit, isExplicit ? objList! : m_salQstList, (SalQstData x) => x.fldCANTON);
    }
    /// <summary>
    /// The assignments live in the person's fldPRSASSIGNS; writes are dropped when no person data
    /// is loaded.
    /// </summary>
    protected override SalPrsAssign[]? SourceModels { get => SalPrsData?.fldPRSASSIGNS; set {if (SalPrsData != null) SalPrsData.fldPRSASSIGNS = value; } }
    protected override IObjData? SourcePersist => SalPrsData;
    /// <summary>
    /// Before an assignment becomes current, its date range is recomputed against the whole list.
    /// It then receives the person and the loaded AHV list, and its QST location is refreshed. When
    /// it stops being current, its date range is reset.
    /// </summary>
    protected override void ApplyCurrent_OBJAssign_Edit(PRSAssign_VM? curAssignVM, bool beforeCurrent)
    {
      if (curAssignVM != null)
      {
        if (beforeCurrent)
        {
          SalaryDateHelper.SetDateRange(OBJAssign_List, curAssignVM);
          curAssignVM.EditObj.ApplyPerson(AdrPerson, m_salAhvList);
          curAssignVM.UpdateQSTLocData();
        }
        else
          curAssignVM.EditObj.ResetDateRange();
      }
    }
    /// <summary>
    /// An assignment whose AHV code is None gets defaults. It starts the day after the last
    /// existing assignment's end, so an end on the last day of a month gives a start on the first
    /// of the next. Each model key is set to the first entry of its choice list, or -1 when that
    /// list is empty. The QST key is not set here.
    /// </summary>
    protected override PRSAssign_VM CreateAssignVM(SalPrsAssign objModel)
    {
      AHVModel_VM? ahvData = null;
      UVGModel_VM? uvgData = null;
      UVZModel_VM? uvzData = null;
      KVGModel_VM? kvgData = null;
      BVGModel_VM? bvgData = null;
      if (objModel.fldAHV_CODE == ESalAHVAssign.None)
      {
        if (OBJAssign_List.Count > 0)
        {
          var prevAssignVM = OBJAssign_List.IndexLast();
          // The end date is forced with Value; the new command is enabled only when the last
          // assignment has an end date.
          objModel.fldDATE1 = prevAssignVM.vrtDATE2!.Value.AddDays(1);
        }
        ahvData = AHVModel_List.FirstOrDefault();
        uvgData = UVGModel_List.FirstOrDefault();
        uvzData = UVZModel_List.FirstOrDefault();
        kvgData = KVGModel_List.FirstOrDefault();
        bvgData = BVGModel_List.FirstOrDefault();

        objModel.keyAHV_MODEL = (ahvData != null) ? ahvData.EditObj.RecKEY : -1;
        objModel.keyUVG_MODEL = (uvgData != null) ? uvgData.EditObj.RecKEY : -1;
        objModel.keyUVZ_MODEL = (uvzData != null) ? uvzData.EditObj.RecKEY : -1;
        objModel.keyKVG_MODEL = (kvgData != null) ? kvgData.EditObj.RecKEY : -1;
        objModel.keyBVG_MODEL = (bvgData != null) ? bvgData.EditObj.RecKEY : -1;
      }
      PRSAssign_VM assignVM = new();
      assignVM.Init(objModel);
      SalaryDateHelper.SetDateRange(OBJAssign_List, assignVM);
      // ApplyPerson gets no AHV list here, unlike the call made when an assignment becomes
      // current.
      objModel.ApplyPerson(AdrPerson, null);
      // The new view model starts out not dirty, even after the defaults and person data written
      // above.
      objModel.IsDirty = false;
      return assignVM;
    }

    public NotifyUICollection<AHVModel_VM> AHVModel_List => m_ahvModel_List;
    public NotifyUICollection<BVGModel_VM> BVGModel_List => m_bvgModel_List;
    public NotifyUICollection<UVGModel_VM> UVGModel_List => m_uvgModel_List;
    public NotifyUICollection<UVZModel_VM> UVZModel_List => m_uvzModel_List;
    public NotifyUICollection<KVGModel_VM> KVGModel_List => m_kvgModel_List;
    public NotifyUICollection<QSTModel_VM> QSTModel_List => m_qstModel_List;

    /// <summary>
    /// A new assignment is allowed only with person data and a known birth date whose year lies
    /// before the salary year. Either no assignment may exist yet, or the last one must have an end
    /// date. For example, a person born in the salary year cannot get one.
    /// </summary>
    protected override bool CanItemOBJNewCmd(object? param) => true
                                                             && (SalPrsData != null)
                                                             && (AdrPerson != null)
                                                             && AdrPerson.fldBIRTHDATE.HasValue
                                                             && (AdrPerson.fldBIRTHDATE.Value.Year < IxmeFen.Model.Globals.Salary.SalaryYear)
                                                             && ((OBJAssign_List.Count == 0) || OBJAssign_List.IndexLast().EditObj.fldDATE2.HasValue);
    /// <summary>
    /// Only the last assignment can be deleted, and only while it is the one being edited.
    /// </summary>
    protected override bool CanItemOBJDelCmd(object? param) => true
                                                            && (OBJAssign_Edit != null)
                                                            && (OBJAssign_Edit == OBJAssign_List.IndexLast());

    private NotifyUICollection<AHVModel_VM> m_ahvModel_List = new(false);
    private NotifyUICollection<BVGModel_VM> m_bvgModel_List = new(false);
    private NotifyUICollection<UVGModel_VM> m_uvgModel_List = new(false);
    private NotifyUICollection<UVZModel_VM> m_uvzModel_List = new(false);
    private NotifyUICollection<KVGModel_VM> m_kvgModel_List = new(false);
    private NotifyUICollection<QSTModel_VM> m_qstModel_List = new(false);
    /// <summary>
    /// Holds 0 until ApplyPerson has loaded lists for a year, which is what its comparisons rely
    /// on.
    /// </summary>
    private int m_salYear;
    /// <summary>
    /// Set by ApplyPerson before any choice collection is filled.
    /// </summary>
    private IObjList m_salAhvList = null!;
    private IObjList m_salUvgList = null!;
    private IObjList m_salUvzList = null!;
    private IObjList m_salKvgList = null!;
    private IObjList m_salBvgList = null!;
    private IObjList m_salQstList = null!;
  }

  public class UVGModel_VM : ChoiceModel_VM<SalUvgData>
  {
    /// <summary>
    /// Each work-unit string is parsed once to test IsUsed; unused entries are skipped, and the
    /// view model is built from the same string.
    /// </summary>
    public override bool Init(SalUvgData editObj)
    {
      bool needInit = base.Init(editObj);
      if (needInit && EditObj.fldWORKUNITS.IsUsed())
      {
        foreach (string workUnitGUID in EditObj.fldWORKUNITS)
        {
          UVGWorkUnit workUnit = new(workUnitGUID);
          if (workUnit.IsUsed)
            UVGWorkUnits.Add(new UVGWorkUnit_VM(workUnitGUID));
        }
      }
      return needInit;
    }
    public NotifyUICollection<UVGWorkUnit_VM> UVGWorkUnits => m_UVGWorkUnits;

    private NotifyUICollection<UVGWorkUnit_VM> m_UVGWorkUnits = new(false);
  }
}

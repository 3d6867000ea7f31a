/*
 * Drives a tax-customer grid and its attached edit panel. InitVMDataAsync waits for the cached
 * lists, restores saved grid filters and sort order from CfgAppCustom, attaches the tax list to
 * GridQuery and reselects the last current row. Changes to the address and tax lists flow through
 * the ObjChanged handlers, which refresh the edit panel or select a newly created row. Filter and
 * sort changes are written back to the same configuration. Commands open tax forms, import, export
 * to Excel, batch-archive finished returns and manage the tax licence, and most of them are gated
 * by GridIsEnabled while a long operation runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.License;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;
using IxmeFen.WpfGridCtrl;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using IxmeFen.Xls;

namespace IxmeFen.WuiTaxation
{
    public class TaxationViewVM : DxContentVM
    { //════════════════════════════════════════════════════════════════════════════════════════════════════════════

       /// <summary>
       /// Address list and tax list from the client cache. They are assigned only after the cache
       /// wait in InitVMDataAsync, and ShutVMDataSync removes their change handlers again.
       /// </summary>
       private IObjList                       m_adrPrsList;
       private IObjList                       m_taxPrsList;
       /// <summary>
       /// Address record key that waits to be selected. SelectCreatedRow keeps it between calls
       /// until the matching tax row appears in the tax list, then resets it to 0.
       /// </summary>
       private Int32                          m_adrSelectKey;
       private Boolean                        m_editIsExpanded;
       private Boolean                        m_previewIsActive;
       private TaxPrsData                     m_currentRow;
       private String                         m_currentTaxYear;
       /// <summary>
       /// The state and form-type filters start from the saved configuration; InitVMDataAsync
       /// applies both to the grid before the user filters are restored.
       /// </summary>
       private ETaxFormState                  m_FilterFormState = CfgAppCustom.Current.TaxFilterFormState;
       private EFlgTaxFormType                m_FilterFormType  = CfgAppCustom.Current.TaxFilterFormType;
       /// <summary>
       /// It has no initializer; ApplyUserFilters sets it from the configuration through the
       /// FilterTaxPeriod setter, which also sets the global tax year.
       /// </summary>
       private ETaxFormYear                   m_FilterTaxPeriod;

       //---------------------------------------------------------------------------------------------------------------------------------------

       public VMCommand           FormTaxOpenCmd   { get; private set; }
       public VMCommand           TaxImportCmd     { get; private set; }
       public VMCommand           TaxDueDatesCmd   { get; private set; }
       public VMCommand           TaxArchivesCmd   { get; private set; }
       public VMCommand           XlsExportCmd     { get; private set; }
       public VMCommand           CmdTaxLicense    { get; private set; }

       public IObjList            AdrPrsList       => m_adrPrsList;
       public IObjList            TaxPrsList       => m_taxPrsList;

       /// <summary>
       /// These return null until the edit view model's contact VM exists, because of the
       /// null-conditional chain.
       /// </summary>
       public VMCommand           ContactNewCmd    => EditViewModel?.PrsContactVM?.FormNewCmd;
       public VMCommand           ContactDelCmd    => EditViewModel?.PrsContactVM?.FormClearCmd;

       /// <summary>
       /// This has no null checks, unlike the two properties above, so it assumes
       /// EditViewModel.PrsContactVM is set whenever the change handlers run.
       /// </summary>
       private Guid               CreationGuid     => EditViewModel.PrsContactVM.AdrPrsCreationGuid;

     //---------------------------------------------------------------------------------------------------------------------------------------

       public GridQuery<TaxPrsData>  GridQuery { get; } = new GridQuery<TaxPrsData>(false);
       /// <summary>
       /// The edit panel's view model is created with this instance and lives as long as it does.
       /// Its CanNavigate result gates row changes, closing and EditSelect.
       /// </summary>
       public TaxationEditVM        EditViewModel { get; } = new TaxationEditVM();


       public TaxationViewVM()
       { //=========================================================================================================================
             // Marks the view model for asynchronous initialization, so the data setup runs in
             // InitVMDataAsync and not here.
             IsVMAsyncInit = true;

             FormTaxOpenCmd        = new VMCommand( ExeFormTaxOpenCmd,       CanFormTaxOpenCmd       );
             TaxImportCmd          = new VMCommand( ExeTaxImportCmd,         CanTaxImportCmd         );
             TaxDueDatesCmd        = new VMCommand( ExeTaxDueDatesCmd,       CanTaxDueDatesCmd       );
             TaxArchivesCmd        = new VMCommand( ExeTaxArchivesCmd,       CanTaxArchivesCmd       );
             XlsExportCmd          = new VMCommand( ExeXlsExportCmd,         CanXlsExportCmd         );
             CmdTaxLicense         = new VMCommand( ExeTaxLicense,           CanTaxLicense           );
       }


       public override async Task<Boolean> InitVMDataAsync()
       { //=========================================================================================================================
             // The body runs only when the base class reports that initialization is still needed,
             // so a second call skips it.
             Boolean    needInit = await base.InitVMDataAsync();
             if (needInit)
             {
               //------------
                 EditViewModel.InitVMData();
                 // The edit view model is initialized and given the page before any row can be
                 // selected, because EditSelect and the change handlers use it.
                 EditViewModel.SetPageVM (base.PageVM);
               //------------
                 IObjList  curTaxPrsTyList = AppClient.Current.GetCachedObjList (EObjEnum.TaxPrsTy);
                 IObjList  zhbArQueryGrp   = AppClient.Current.GetCachedObjList (EObjEnum.ZhbArQueryGrp);
                 IObjList  adrPrsList      = AppClient.Current.GetCachedObjList (EObjEnum.AdrPrs);
                 IObjList  taxPrsList      = AppClient.Current.GetCachedObjList (EObjEnum.TaxPrs);
				 IObjList  sysLicList      = AppClient.Current.GetCachedObjList (EObjEnum.SysLic);
                 // All five cached lists must report ready within a 5000 ms limit. If they do not,
                 // an error is shown and the application is shut down, and the assignments below
                 // assume the lists are ready.
                 if ( ! await TaskList.Within (5000, 
                              curTaxPrsTyList.CacheReady(), zhbArQueryGrp.CacheReady(), 
                              adrPrsList.CacheReady(),      taxPrsList.CacheReady(),
                              sysLicList.CacheReady() )   )
                 {
                     DxDialog.ShowError ("err_SrvTimeout");
                     Application.Current.Shutdown();
                     Debugger.Break();
                 }
                 m_adrPrsList = adrPrsList;
                 m_taxPrsList = taxPrsList;
                 // ShutVMDataSync removes these two subscriptions again.
                 m_adrPrsList?.ObjChanged.AddHandler (OnAdrPrsList_ObjChanged);
                 m_taxPrsList?.ObjChanged.AddHandler (OnTaxPrsList_ObjChanged);
               //------------
                 GridQuery.AddSourceFilter
                          <TaxPrsData> ((Object)ERecordFld.ObjDELETE, false, EFilterCriteria.Equal, (Object)false);
				 GridQuery.AddSourceFilter
                          <TaxPrsData> ((Object)ERecordFld.ObjISTEMP, false, EFilterCriteria.Equal, (Object)true);
               //------------
                 ApplyFilterState   (FilterFormState);
                 ApplyFilterFormType(FilterFormType);
                 ApplyUserFilters();

                 GridQuery.AttachData (taxPrsList);
                 // These handlers are attached only after restoring, so adding the saved filters
                 // does not rewrite the configuration while it is still being read.
                 GridQuery.ResultFilter.CollectionChanged += OnGridQueryFilterChanged;
                 GridQuery.ResultOrderBy.CollectionChanged += OnGridQueryOrderByChanged;
                 // A null list also counts as empty: the null-conditional comparison gives false,
                 // so IsTaxEmpty becomes true.
                 IsTaxEmpty = !(m_taxPrsList?.Count > 0);
                 if ( ! IsTaxEmpty)
                 {
                     // Reselects the row whose key EditSelect saved last time. Setting CurrentRow
                     // goes through CheckCurrentRow and then loads that row into the edit panel.
                     CurrentRow = m_taxPrsList.GetObjDataByKey <TaxPrsData> (CfgAppCustom.Current.TaxViewCurrentRow);
                 }
             }
             return needInit;
       }

       public override Boolean ShutVMDataSync()
       { //=========================================================================================================================
            // The unsubscribes mirror InitVMDataAsync, so list and grid events no longer reach
            // this instance once it has shut down.
            Boolean isShut = base.ShutVMDataSync();
            if (isShut)
            {
              //------------
                GridQuery.ResultFilter.CollectionChanged  -= OnGridQueryFilterChanged;
                GridQuery.ResultOrderBy.CollectionChanged -= OnGridQueryOrderByChanged;
                EditViewModel?.ShutVMData (false);
                m_adrPrsList?.ObjChanged.DelHandler (OnAdrPrsList_ObjChanged);
                m_taxPrsList?.ObjChanged.DelHandler (OnTaxPrsList_ObjChanged);
            }
            return isShut;
       }

       public override Task<Boolean> QueryCanClose (Boolean shutDown)
       { //===========================================================
              // Closing uses the same gate as changing the current row: only when the edit view
              // model allows navigation.
              return Task.FromResult (EditViewModel.CanNavigate());
       }

   //═══════════════════════════════════ PERSIST USER FILTERS ════════════════════════════════════════════════════════

       private void OnGridQueryFilterChanged  (Object sender, NotifyCollectionChangedEventArgs e)
       { //=========================================================================================================================
              // Any change to the grid's result filters or sort list rewrites both saved settings
              // strings in full.
              PersistUserFilters();
       }

       private void OnGridQueryOrderByChanged (Object sender, NotifyCollectionChangedEventArgs e)
       { //=========================================================================================================================
              PersistUserFilters();
       }

   //════════════════════════════════ OBJ-CHANGED-EVENTS ══════════════════════════════════════════════════════════════

       private void OnAdrPrsList_ObjChanged (Object sender, ObjChangedArgs e)
       {   AdrPrsData  dataRow;  Boolean  viewUpdNeeded = false;
           // The loop stops at the first relevant tracked row. If the edited person changed, the
           // edit panel is refreshed once after the loop. If the row is the address just created
           // from the contact form, its tax row is selected.
           foreach (ObjTrack  eObj in e.RowEditTrackList)
           {
               dataRow = (AdrPrsData)(Object)eObj.ObjData;
               if (dataRow != null)
               {
                   // A change to the person shown in the edit panel has priority over the creation
                   // check for the same row.
                   if (null != EditViewModel.AdrPerson && dataRow.RecGUID == EditViewModel.AdrPerson.RecGUID)
                   {
                       viewUpdNeeded = true;
                       break;
                   }
                   if (CreationGuid == dataRow.RecGUID)
                   {
                       // Passes the address key directly, so SelectCreatedRow does not need to
                       // look it up by GUID.
                       SelectCreatedRow (dataRow.RecKEY);
                       break;
                   }
               }
           }
           if (viewUpdNeeded)  EditViewModel.UpdateViewModels(false).FireForget();
       }

       private void OnTaxPrsList_ObjChanged (Object sender, ObjChangedArgs e)
       {   TaxPrsData  dataRow;  Boolean  viewUpdNeeded = false;
           // Same pattern as the address handler. Rows with data either refresh the panel or,
           // while a creation GUID is set, trigger selection of the created person's row. Tracked
           // rows without data that are deletions also run SelectCreatedRow with 0.
           foreach (ObjTrack  eObj in e.RowEditTrackList)
           {
               dataRow = (TaxPrsData)(Object)eObj.ObjData;
               if (dataRow != null)
               {
                   if (null != CurrentRow && dataRow.RecGUID == CurrentRow.RecGUID)
                   {
                       viewUpdNeeded = true;
                       break;
                   }
                   if (CreationGuid.IsUsed())
                   {
                       // A key of 0 makes SelectCreatedRow resolve the address from the creation
                       // GUID, or fall back to a key that is still pending.
                       SelectCreatedRow (0);
                       break;
                   }
               }
               else
               if (eObj.ObjChange == EObjChange.Delete)
               {
                   SelectCreatedRow (0);
               }
           }
           if (viewUpdNeeded)  EditViewModel.UpdateViewModels(false).FireForget();
           // Recomputed after every change batch, so the import and due-date commands follow the
           // list becoming empty or filled.
           IsTaxEmpty = !(m_taxPrsList?.Count > 0);
       }

   //═══════════════════════════════════════════ FILTER PROPERTIES ═════════════════════════════════════════════════════

       public Boolean EditIsExpanded
       { //================================================================================================
              get => m_editIsExpanded;
              set => SetPropChanged (ref m_editIsExpanded,   value);
		}
       public Boolean PreviewIsActive
       { //================================================================================================
              get => m_previewIsActive;
              set => SetPropChanged (ref m_previewIsActive,  value);
       }
       public Boolean GridIsEnabled
       { //================================================================================================
              get => m_isGridEnabled;
              set => SetPropChanged (ref m_isGridEnabled,    value);
       }
       /// <summary>
       /// The setter asks CheckCurrentRow first. When the change is accepted, the new row is loaded
       /// into the edit panel with EditSelect, fire-and-forget.
       /// </summary>
       public TaxPrsData  CurrentRow
       { //================================================================================================
              get => m_currentRow;
              set => CheckPropChanged (ref m_currentRow, value, CheckCurrentRow, 
                                             () => EditSelect (value).FireForget());
       }
       private (Boolean, TaxPrsData) CheckCurrentRow (TaxPrsData curVal, TaxPrsData newVal)
       { 
              // The first tuple item allows the change when no row was current yet, or when the
              // edit view model allows navigation. The new value is passed on unchanged.
              return (curVal == null || EditViewModel.CanNavigate(), newVal);
       }
       public String  CurrentTaxYear
       { //=================================================================================================
              get => m_currentTaxYear;
              set => SetPropChanged (ref m_currentTaxYear,  value);
       }
                           
       public ETaxFormState  FilterFormState
       { //=================================================================================================
              get => m_FilterFormState;
              set => SetPropChanged (ref m_FilterFormState, value, () => ApplyFilterState (value));
       }
       /// <summary>
       /// A state value of 0 removes the state filter; any other value adds an equal-to filter on
       /// vrtTAX_STATE. The value is saved to the configuration either way.
       /// </summary>
       private void ApplyFilterState (ETaxFormState filterFormState)
       { 
              if (filterFormState != 0)
              {
                  GridQuery.AddResultFilter <TaxPrsData> (TaxPrsData.EField.vrtTAX_STATE, false, EFilterCriteria.Equal, filterFormState);
              }
              else
              {
                  GridQuery.DelResultFilter <TaxPrsData> (TaxPrsData.EField.vrtTAX_STATE);
              }
              CfgAppCustom.Current.TaxFilterFormState = filterFormState;
       }

       public EFlgTaxFormType  FilterFormType
       { //=================================================================================================
              get => m_FilterFormType;
              set => CheckPropChanged (ref m_FilterFormType, value, 
                                             CheckFilterFormType,
                                             () => ApplyFilterFormType (value)   );
       }
       /// <summary>
       /// A form type of 0 is turned into ANY, so clearing the selection removes the filter and
       /// never filters for 0. The change is always allowed.
       /// </summary>
       private (Boolean, EFlgTaxFormType) CheckFilterFormType (EFlgTaxFormType curVal, EFlgTaxFormType newVal)
       { 
              EFlgTaxFormType val = newVal == 0 ? EFlgTaxFormType.ANY : newVal;
              return (true, val);
       }
       private void ApplyFilterFormType (EFlgTaxFormType filterFormType)
       { 
              if (filterFormType != EFlgTaxFormType.ANY)
              {
                  // Any value other than ANY and LST maps to STE. For example, LST filters
                  // fldFORMTYPE equal to ETaxFormType.LST.
                  ETaxFormType  taxFormType = filterFormType == EFlgTaxFormType.LST ? ETaxFormType.LST : ETaxFormType.STE;
                  GridQuery.AddResultFilter <TaxPrsData> (TaxPrsData.EField.fldFORMTYPE, false, EFilterCriteria.Equal, taxFormType);
              }
              else
              {
                  GridQuery.DelResultFilter <TaxPrsData> (TaxPrsData.EField.fldFORMTYPE);
              }
              CfgAppCustom.Current.TaxFilterFormType  = filterFormType;
       }

       public ETaxFormYear  FilterTaxPeriod
       { //=================================================================================================
              get => m_FilterTaxPeriod;
              set => SetPropChanged (ref m_FilterTaxPeriod, value, () => ApplyFilterTaxPeriod (value));
       }
       /// <summary>
       /// Saves the period, sets the global tax year to its numeric value, then refreshes the
       /// grid's view source. No result filter changes here that would refresh it.
       /// </summary>
       private void ApplyFilterTaxPeriod (ETaxFormYear filterTaxPeriod)
       { 
              CfgAppCustom.Current.TaxFilterTaxPeriod = filterTaxPeriod;
              Globals.Tax.SetTaxYear ((Int32)filterTaxPeriod);
              GridQuery.RefreshViewSource();
       }
       /// <summary>
       /// The grid starts enabled, and the tax list counts as empty until InitVMDataAsync checks
       /// it.
       /// </summary>
       private Boolean           m_isGridEnabled   = true;
       private Boolean           m_isTaxEmpty      = true;
       public Boolean IsTaxEmpty
       { //=================================================================================================
              get => m_isTaxEmpty;
              set => SetPropChanged (ref m_isTaxEmpty, value);
       }

       //══════════════════════════════════════════════════════════════════════════════════════════════
       // Apply saved user filters
       //──────────────────────────────────────────────────────────────────────────────────────────────
       private void ApplyUserFilters()
       {
          //-------------------------------------------------
            String [] taxFilterColumns = CfgAppCustom.Current.TaxFilterColumns?.Split("¦", StringSplitOptions.None);
            // Each saved setting is a list of entries joined by "¦". A missing setting leaves the
            // array null and skips its loop.
            String [] taxOrderByColumns = CfgAppCustom.Current.TaxOrderByColumns?.Split("¦", StringSplitOptions.None);
          //------------
            TaxPrsData.EField  TE = 0;
            String[]  SA = null;
            try 
            { 
                if (taxFilterColumns != null && taxFilterColumns.Length > 0)
                {
                    foreach (String vs in taxFilterColumns)
                    {
                        // A filter entry has four ";"-separated parts: field number, an unused
                        // part, criteria number and value. Any other number of parts is skipped.
                        // For example, "12;0;3;abc" gives field 12, criteria 3 and the text value
                        // "abc".
                        SA = vs?.Split(';');
                        if (SA != null && SA.Length == 4)
                        { 
                              TE = SA[0].ToInteger().ToEnum<TaxPrsData.EField>();
                              // A field number of 0 means no field and is skipped.
                              if (TE != 0)
                              { 
                                  Boolean              match = false;
                                  EFilterCriteria      filterCrit = SA[2].ToInteger().ToEnum<EFilterCriteria>();
                                  Object               filterVal = null;
                                  // Year, canton, form-type and state fields store enum values as
                                  // text, so they are converted back to their enum types. Other
                                  // fields keep the raw text.
                                  if (TE.IsAnyOf (TaxPrsData.EField.fldTAXYEAR, TaxPrsData.EField.fldMINYEAR, TaxPrsData.EField.fldMAXYEAR, TaxPrsData.EField.fldTAXASSIGNS))
                                  { 
                                       filterVal = SA[3].ToEnum<ETaxFormYear>();
                                  }
                                  else
                                  if (TE == TaxPrsData.EField.fldTAXCANTON)
                                  { 
                                       filterVal = SA[3].ToEnum<EAdm1CH>();
                                  }
                                  else
                                  if (TE == TaxPrsData.EField.fldFORMTYPE)
                                  { 
                                       filterVal = SA[3].ToEnum<ETaxFormType>();
                                  }
                                  else
                                  if (TE == TaxPrsData.EField.vrtTAX_STATE)
                                  { 
                                       filterVal = SA[3].ToEnum<ETaxFormState>();
                                  }
                                  else
                                  { 
                                       filterVal = SA[3];
                                  }
                                  // The match flag is always false here, the same value
                                  // PersistUserFilters writes in the second part.
                                  GridQuery.AddResultFilter<TaxPrsData> (TE, match, filterCrit, filterVal);
                              }
                        }
                    }
                }
            }
            catch {}
          //------------
            try 
            { 
                if (taxOrderByColumns != null && taxOrderByColumns.Length > 0)
                {
                    foreach (String vo in taxOrderByColumns)
                    {
                        SA = vo?.Split(';');
                        // A sort entry has two parts, field number and ListSortDirection number.
                        // For example, "12;1" sorts field 12 in descending order.
                        if (SA != null && SA.Length == 2)
                        { 
                              TE = SA[0].ToInteger().ToEnum<TaxPrsData.EField>();
                              if (TE != 0)
                              { 
                                  ListSortDirection tx = SA[1].ToInteger().ToEnum<ListSortDirection>();
                                  GridQuery.AddResultOrderBy<TaxPrsData> (TE, tx);
                              }
                        }
                    }
                }
            }
            catch {}
          //------------
            if (GridQuery.ResultOrderBy.Count == 0)
            {
                GridQuery.AddResultOrderBy<TaxPrsData> (TaxPrsData.EField.vrtADRPRS_NAME, ListSortDirection.Ascending);
            }
            // Setting the property, and not the field, also runs ApplyFilterTaxPeriod, which sets
            // the global tax year and refreshes the grid.
            FilterTaxPeriod = CfgAppCustom.Current.TaxFilterTaxPeriod;
          //-------------------------------------------------
       }

       //══════════════════════════════════════════════════════════════════════════════════════════════
       // Persist user filters
       //──────────────────────────────────────────────────────────────────────────────────────────────
       private void PersistUserFilters()
       {
	       List<String>  fi = new List<String>();
		   List<String>  so = new List<String>();
		   try
		   {
		       foreach (IObjFilter f in GridQuery.ResultFilter)
		       {
	               // State and form-type filters are left out because their setters save them to
	               // their own settings. Filters with an empty value text are not saved either.
	               if (f.FieldEnum.NotAnyOf ((Int32)TaxPrsData.EField.vrtTAX_STATE, (Int32)TaxPrsData.EField.fldFORMTYPE)  &&  f.FilterValue.ToString().IsUsed())
	               {
                       // Writes the same four-part layout that ApplyUserFilters reads, with the
                       // match part fixed at 0.
                       fi.Add($"{f.FieldEnum};0;{(Int32)f.FilterCriteria};{f.FilterValue.ToString()}");
	               }
	           }
		       foreach (IViewColumnInfo s in GridQuery.ResultOrderBy)
		       {
	               // Columns without a sort direction are not saved.
	               if (s.SortDirection != null)
	               {
                       so.Add($"{(Int32)s.Field};{(Int32)s.SortDirection}");
	               }
			   }
		   }
		   catch
		   {
		   }
 	       // Joining runs after the catch, so entries collected before an exception are still
 	       // saved. An empty list saves an empty string.
 	       CfgAppCustom.Current.TaxFilterColumns = String.Join ("¦", fi);
 	       CfgAppCustom.Current.TaxOrderByColumns = String.Join ("¦", so);
       }

   //════════════════════════════════════════════════ METHODES ═════════════════════════════════════════════════════

       private async Task EditSelect (TaxPrsData taxPrsData, Boolean doOpenTaxForm=false)
       {
       
           // The edit panel is expanded before the navigation check, so it stays expanded even
           // when navigation is refused.
           if ( taxPrsData == null )  return;
           
           EditIsExpanded = true;
           if ( ! EditViewModel.CanNavigate() ) return;

		   // The person is looked up through the tax row's keyADRPRS. The row's key is saved only
		   // after SetPerson completes, and InitVMDataAsync restores it on the next start.
		   AdrPrsData    adrPrsData = m_adrPrsList.GetObjDataByKey <AdrPrsData>   (taxPrsData.keyADRPRS);
           await EditViewModel.SetPerson (adrPrsData, taxPrsData, doOpenTaxForm);
		  
           CfgAppCustom.Current.TaxViewCurrentRow = taxPrsData.RecKEY;
       }

       /// <summary>
       /// A positive key sets the pending address key directly. With 0, the key comes from the
       /// creation GUID when one is set; otherwise the pending key from an earlier call is kept. If
       /// that person's tax row is not in the tax list yet, the key stays pending. A later change
       /// to the tax list then retries the selection and clears the key on success.
       /// </summary>
       private void SelectCreatedRow (Int32 adrRecKey)
       {
            if (adrRecKey >  0)
            {
                m_adrSelectKey = adrRecKey;
            }
            else
            if ( CreationGuid.IsUsed() )  
            {
                m_adrSelectKey = (m_adrPrsList.GetObjDataByGuid(CreationGuid) as AdrPrsData)?.RecKEY ?? 0;
            }
            if (m_adrSelectKey > 0) 
            { //----------
                // Finds the tax row through the keyADRPRS index; a null result leaves the
                // selection pending.
                var  taxPrsData = m_taxPrsList.GetObjDataByIndex (TaxPrsData.EField.keyADRPRS, null, m_adrSelectKey) as TaxPrsData;
                if (taxPrsData != null)
                { 
                    m_adrSelectKey = 0;
                    CurrentRow = taxPrsData;
                }
            }
       }
       
       /// <summary>
       /// Two passes. The first collects, for each visible grid row in canton ZH, the years from
       /// 2019 through maxYear whose assignment state is ERLEDIGT, grouped by tax record key. The
       /// second archives each collected year through a temporary TaxationFormVM and reports
       /// progress in a modeless dialog.
       /// </summary>
       private async Task DoArchiveAll (Int32 maxYear)
       {    Int32  itmCount = 0, curCount = 0, errCount = 0;
            ETaxFormYear                                taxYear; 
            DictIntOf <List <ETaxFormYear>>             iTaxYear = new();
            List <ETaxFormYear>                         lstFormYear;
            TaxPrsData                                  taxPrsData;
            AdrPrsData                                  adrPrsData;
            PrsTaxAssign                                taxPrsAssign;
            foreach (var x in GridQuery.ViewSource)
            {
                taxPrsData = x as TaxPrsData;
                if (taxPrsData.fldTAXCANTON == EAdm1CH.ZH)
                {
                    for (Int32 year = 2019; year <= maxYear; year++)
                    {
                        taxYear = (ETaxFormYear) year;
                        taxPrsAssign = taxPrsData.GetPrsTaxAssign (taxYear);
                        if (taxPrsAssign != null &&  taxPrsAssign.fldTAXSTATE == ETaxFormState.ERLEDIGT)
                        {
                            // Creates the year list for a tax record on first use. itmCount counts
                            // every collected year and serves as the progress total.
                            lstFormYear = iTaxYear.GetValue(taxPrsData.RecKEY, () => new List<ETaxFormYear>());
                            lstFormYear.Add (taxYear);
                            itmCount++;
                        }
                    }
                }
            }
            // If nothing qualifies, no dialog is shown and the method returns at once.
            if (iTaxYear.Count > 0)
            { 
                DxDialogVM   dlgVM = new DxDialogVM();
                dlgVM.SetTitle ("Steuererklärungen fertiggestellen (archivieren)", false);
                dlgVM.BtnLeftLabel = "OK";
                dlgVM.IsProgressActive = true;
                DxDialog.ShowDlgModeless(dlgVM);
                foreach (var x in iTaxYear)
                {
                    taxPrsData = m_taxPrsList.GetObjDataByKey <TaxPrsData> (x.Key);
                    adrPrsData = m_adrPrsList.GetObjDataByKey <AdrPrsData> (taxPrsData.keyADRPRS);
                    lstFormYear = x.Value;
                    for (Int32 i = 0; i < lstFormYear.Count; i++)
                    {
                        taxYear = lstFormYear[i];
                        taxPrsAssign = taxPrsData.GetPrsTaxAssign (taxYear);
                        if (taxPrsAssign != null )
                        {
                            // curCount counts attempts, failed ones included, so the progress text
                            // reads "[3 von 10]" on the third of ten years.
                            dlgVM.SetBody ($"[{++curCount} von {itmCount}]: Ste{(Int32)taxYear} ({taxPrsData.vrtADRPRS_KEY})", false);
                            try 
                            {
                                var taxForm = new TaxationFormVM();
                                taxForm.InitVMData(false);
                                // Each year gets its own form view model. The form's load state is
                                // awaited before archiving, and the form is shut afterwards. The
                                // 250 ms pause separates the next year's setup from this one.
                                await taxForm.InitTaxYear (adrPrsData, taxPrsData, taxPrsAssign, taxYear);
                                await taxForm.TaxEditVM.FrmViewVM.AsyncLoad.AwaitState (false);
                                await taxForm.TaxEditVM.ExpViewVM.ArchiveTaxSet();
                                taxForm.ShutVMData(false);
                                await Task.Delay(250);
                            }
                            catch
                            {
                                // A failure skips only this year. It is subtracted in the summary
                                // line, so 10 attempts with 2 errors show "[8 von 10]".
                                errCount++;
                            }
                        }
                    }
                    dlgVM.SetBody ($"[{(curCount-errCount)} von {itmCount}] Steuererklärungen fertiggestellt (archiviert).", false);
                }
                dlgVM.IsProgressActive = false;
                // The method finishes only once the user closes the dialog, so ExeTaxArchivesCmd
                // keeps the grid disabled until then.
                await dlgVM.WaitForClosed();
			}
       }

   //════════════════════════════════════════════ HandleBtnClick ═══════════════════════════════════════════════════
      
       public async Task ExeFormTaxOpenCmd (object param)
       {    // called by op-click from tax row
			// A row passed as parameter takes priority. Without one, the open edit panel opens its
			// selected year; otherwise the stored current row is used.
			TaxPrsData dataItem = param as TaxPrsData;
            if (dataItem != null)
            { 
                // Sets the field directly, not CurrentRow, so the setter's navigation check and
                // its plain EditSelect do not run. The EditSelect below opens the form instead.
                m_currentRow = dataItem; 
                await EditSelect (dataItem, doOpenTaxForm:true); 
            }
            else
            if (EditIsExpanded)
            { //'Approach from edit form
                var  selectedAssign = EditViewModel.PrsDetailVM.TAXAssign_Current;
                if (selectedAssign != null)
                {
                    await EditViewModel.PrsDetailVM.ExeFormTaxOpenCmd (selectedAssign.EditObj.fldTAXYEAR);
                }
            }
            else
            if (m_currentRow != null)
            { 
                await EditSelect (m_currentRow, doOpenTaxForm:true); 
            }
       }
       
       /// <summary>
       /// Besides deciding whether the command is enabled, this sets CurrentTaxYear to the label of
       /// the year that would open, for example "Ste 2023", or clears it.
       /// </summary>
       public Boolean CanFormTaxOpenCmd (object param)
       {
             if (null != CurrentRow)
             {
                 // In the edit panel, the command needs a selected tax assignment; from the grid,
                 // the current row's tax year is used.
                 if (EditIsExpanded)
                 {                      //'Approach from edit form
                     var  selectedAssign = EditViewModel.PrsDetailVM.TAXAssign_Current;
                     if (selectedAssign != null)
                     {
                         CurrentTaxYear = $"Ste {(Int32)selectedAssign.EditObj.fldTAXYEAR}";
                     }
                     else
                     { 
                         CurrentTaxYear = null;
                         return false;
                     }
                 }
                 else
                 if (m_currentRow != null)
                 {                      //'Approach from grid
                     CurrentTaxYear = $"Ste {(Int32)m_currentRow.vrtTAX_YEAR}";
                 }
                 return true;
             }
             CurrentTaxYear = null;
             return false;
       }

       public void ExeTaxDueDatesCmd (object param)
       {
             // The grid stays disabled while the modal due-date dialog is open, which also
             // disables every command that checks GridIsEnabled.
             GridIsEnabled = false;
             (new ZHDueDateDlg()).ShowModal (this);
             GridIsEnabled = true;
       }
            
       public virtual Boolean CanTaxDueDatesCmd (object param)
       {
             // Allowed only for a non-empty list whose filtered period equals the global tax year.
             return GridIsEnabled && !IsTaxEmpty && FilterTaxPeriod == Globals.Tax.TaxYear;
       }
            
       public async Task ExeTaxArchivesCmd (object param)
       {
             // Archiving runs up to the year before the filtered period, for example up to 2023
             // when the period is 2024.
             Int32    maxStId = (Int32)FilterTaxPeriod - 1;
             String   archiveQry = $"Alle angezeigten Steuererklärungen (Filter) mit Status=erledigt bis Ste{maxStId} fertigstellen (archivieren)?";
             if (DxDialog.AskConfirmation(archiveQry))
             {
                 // The edit panel is collapsed and the grid disabled for the whole batch. The grid
                 // is re-enabled after the batch or its exception has been reported.
                 EditIsExpanded = false;
                 GridIsEnabled  = false;
                 try 
                 {    await DoArchiveAll (maxStId);
                 }
                 catch (Exception x)
                 { 
                      DxDialog.ShowException("Fertigstellen/Archivieren", x);
                 }
                 GridIsEnabled = true;
             }
       }
            
       public virtual Boolean  CanTaxArchivesCmd (object param)
       {
			return GridIsEnabled && !IsTaxEmpty;
       }

       public async Task ExeTaxImportCmd (object param)
       {
            // The entered text is not hashed, so the raw UTF-8 bytes are compared against the two
            // fixed texts that choose between the two import paths.
            MsgBoxInput_VM.Params  p = new() {WindowTitle= "Import", ShowPassword=true, HashPassword=false};
            var                    i = (new MsgBoxInput()).ShowModal (p);        
            if ( ! i.Item1 )  return;

            String                 e = ((Byte[])i.Item3).FromUTF8();
            if (e == "112020")
            {
                await ImportSteXT();
			}
			else
            if (e == "delimited")
            {
                await ImportCsvList();
            }
			else
			{
				DxDialog.ShowInformation ("Passwort falsch");
			}
       }

       public virtual Boolean  CanTaxImportCmd (object param)
       { return GridIsEnabled && IsTaxEmpty;
       }

	   /// <summary>
	   /// Lets the user pick a CSV file, then reads it and creates contacts. Each step runs only if
	   /// the previous one succeeded. A modeless log window cannot be closed until the run
	   /// finishes.
	   /// </summary>
	   private async Task ImportCsvList()
	   {
	      var  fileOpenDlg = new DlgFileOpen();
	      fileOpenDlg.RestrictExt (4, ".csv");
	      fileOpenDlg.DefaultExt = "*.csv";
	      fileOpenDlg.DlgFilter = "CSV-Files (*.csv)|*.csv|All files (*.*)|*.*";
		  if (fileOpenDlg.ShowDialog() == true)
		  {
             CsvImpCatalog   steContacts = new CsvImpCatalog (fileOpenDlg.FileName);

             TaxImportDisplayVM  logVM = new TaxImportDisplayVM();
             GridIsEnabled = false;
             Boolean lSucc = true;
             var               lDisp = new TaxImportDisplay() ;
             lDisp.DataContext = logVM;
             lDisp.ShowModeless();
             lDisp.IsPreventClose = true;
		           
             // lSucc starts as true, so the read step always runs. The log is cleaned after each
             // step.
             if ( lSucc ) lSucc = await steContacts.ReadImport (logVM);
             logVM.CleanLog();
             if ( lSucc ) lSucc = await steContacts.CreateContacts(logVM);
             logVM.CleanLog();
             logVM.ShowTraceInfo(new String ('*', 50)); 
             if ( lSucc )
             { 
                 logVM.ShowTraceInfo ("finalize");
                 // On success, the log waits 5 seconds after "finalize" before showing "success".
                 await Task.Delay(5000);
                 logVM.ShowSuccessInfo  ("success");
			 }
			 else
             { 
                 await Task.CompletedTask;
                 logVM.ShowErrorInfo ("stopped");
             }
             // Both paths end here, so closing the log window is allowed again and the grid is
             // re-enabled.
             logVM.AllowClose = true;
             GridIsEnabled    = true;
		  }
  	   }

	   /// <summary>
	   /// Same flow as the CSV import, without a file dialog, and with a catalog step between
	   /// reading and creating contacts.
	   /// </summary>
	   private async Task ImportSteXT()
	   { SteXTCatalog  steContacts = new SteXTCatalog();
         
         TaxImportDisplayVM  logVM = new TaxImportDisplayVM();
         Boolean        lSucc = true;   GridIsEnabled = false;
         var               lDisp = new TaxImportDisplay() ;
         lDisp.DataContext = logVM;
         lDisp.ShowModeless();
         lDisp.IsPreventClose = true;
       //-------
         if ( lSucc ) lSucc = await steContacts.ReadImport(logVM);
         logVM.CleanLog();
         if ( lSucc ) lSucc = await steContacts.CreateCatalog(logVM);
         logVM.CleanLog();
         if ( lSucc ) lSucc = await steContacts.CreateContacts(logVM);
         logVM.CleanLog();
         logVM.ShowTraceInfo(new String('*',50)); 
         if ( lSucc )
         { logVM.ShowTraceInfo ("finalize");
           await Task.Delay(5000);
           logVM.ShowSuccessInfo  ("success");
         }
         else
         { await Task.CompletedTask;
           logVM.ShowErrorInfo ("stopped");
         }
         logVM.AllowClose = true;
         GridIsEnabled    = true;
       }

       /// <summary>
       /// Exports only when the command parameter is the grid control. The address and tax lists
       /// are passed along with it, and the file name is fixed.
       /// </summary>
       public async Task ExeXlsExportCmd (object param)
       {   
           if (param is IGridCtrl gctrl)
           {
               var  exp = new TaxAdrExport (gctrl);
               exp.SetObjData (m_adrPrsList, m_taxPrsList);
               exp.ExportItems(null, "Steuerkunden.xlsx");
           }
           await Task.CompletedTask;
       }

	   public virtual Boolean CanXlsExportCmd (object param)
           { Boolean    canExec = false;
             // Enabled only when the grid is enabled and the parameter is a grid control that has
             // an items source.
             if (GridIsEnabled)
             {
                 if (param is IGridCtrl gctrl)
			     {
			         canExec = gctrl.ItemsSource != null;
			     }
		     }
             return canExec;
       }
       
       /// <summary>
       /// With a Ctrl key held, a hashed password prompt must match the stored bytes. The user can
       /// then enter a licence quantity for the current year, and a licence record is written.
       /// Without Ctrl, the licence summary is shown from the licence and tax lists.
       /// </summary>
       public async Task ExeTaxLicense (object param)
       {
            if (Keyboard.IsKeyDown(Key.LeftCtrl)  ||  Keyboard.IsKeyDown(Key.RightCtrl))
            { 
			    Byte[]                adminHash = Encoding.UTF8.GetBytes("ADMIN_HASH_PLACEHOLDER");
                MsgBoxInput_VM.Params  p = new() {WindowTitle="Lizenz Steuern", InputCaption="Admin Access", ShowPassword=true, HashPassword=true};
                var                    i = (new MsgBoxInput()).ShowModal (p);        
                if ( i.Item1==false  ||  ! adminHash.SequenceEqual ((Byte[])i.Item3))  return;
               
                Int32                  year = Date.CurDateOnly.Year;
                Guid                   store = AppClient.Current.StoreId;

                MsgBoxInput_VM.Params  p2 = new() {WindowTitle="Lizenz Steuern", InputCaption=$"LIC {year} : {store}", ShowInput=true};
                var                    i2 = (new MsgBoxInput()).ShowModal (p2);        
                if ( i2.Item1==false )  return;
                // A missing input gives 0, and nothing is written unless the count is positive.
                Int32                  count = i2.Item2?.ToString().ToInteger() ?? 0;
			    if ( count>0 )
				{
					SysLicData          sld = AppClient.Current.CreateObjItem<SysLicData>();
					sld.fldMODULE       = ELicModule.TAX_ZH;
					sld.fldYEAR         = year;
					sld.fldVALIDDAYS    = 999;
					// The quantity is capped, so an entry of 12000 is stored as 9999.
					sld.fldQUANTITY     = Math.Min (count, 9999);
					sld.fldOPTIONS      = "ZH";
                    sld.InvalidateBags();
					IEntityRequest  req = EntityRequest.Compose()
                                              .AddEntityWrite (sld, false);
					// The write is sent without waiting for a result, and no confirmation is
					// shown.
					req.InvokeForget();
			    }
	        }
            else
            {
				// These lists are fetched from the cache again here rather than using the fields,
				// so the licence info also works for the licence list, which this view model does
				// not keep.
				IObjList  sysLicList = await AppClient.Current.GetCachedObjListAsync (EObjEnum.SysLic);
				IObjList  taxPrsList = await AppClient.Current.GetCachedObjListAsync (EObjEnum.TaxPrs);
                String     licenseInfo = LicenseMgr.Current.GetTaxLicenseInfo (sysLicList, taxPrsList);
		        DxDialog.ShowInformation ("Steuern Lizenz", licenseInfo, new Size(300, 270));
	        }
       }

	   public Boolean CanTaxLicense (object param)
	   { return GridIsEnabled;
       }
   } 
}

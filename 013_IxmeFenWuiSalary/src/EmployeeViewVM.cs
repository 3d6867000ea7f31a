/*
 * Drives the employee list page: a grid built from the cached AdrPrsData list, plus an embedded
 * EmployeeEditVM that edits the selected row. InitVMDataAsync first initialises the editor. It
 * then waits for the person cache, installs fixed source filters, restores the user's filters and
 * sort order from CfgAppCustom, and reselects the last row. Selection goes through CurrentRow,
 * which asks the editor whether leaving the current person is allowed before EditSelect loads the
 * new one. Changes in the person list refresh the editor or select a newly created person, and
 * changes of AdrPrsCurrent or SalaryYear reload the selected row.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.Query;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using Data = IxmeFen.Model;

namespace IxmeFen.WuiSalary
{
///////////////////////////////////////////////////////////////////////////////
    public class EmployeeViewVM : DxContentVM
    {
//      ------
//      OVERLAY VARIABLES
//      ------

        private IObjList?   m_adrPrsList;
        /// <summary>
        /// Key of a newly created person that is still waiting to be selected; it stays set until
        /// the row is found in the list, then is reset to 0.
        /// </summary>
        private Int32       m_adrSelectKey  = 0;
        private Boolean     m_editIsExpanded, m_previewIsActive, m_gridIsEnabled;
        private AdrPrsData? m_currentRow;
        private Boolean     m_isSalEmpty;

//      ------
//      OVERLAY PROPERTIES
//      ------

        public VMCommand YearLessCmd { get; private set; }
        public VMCommand YearMoreCmd { get; private set; }

        public VMCommand XlsExportCmd { get; private set; }

        public GridQuery<Data.AdrPrsData> GridQuery { get; }

        public EmployeeEditVM EditViewModel { get; }

        /// <summary>
        /// Both commands come from the editor's contact tab, so the page buttons act on that tab's
        /// form.
        /// </summary>
        public VMCommand ContactNewCmd { get => EditViewModel?.PrsContactVM?.FormNewCmd!; }

        public VMCommand ContactDelCmd { get => EditViewModel?.PrsContactVM?.FormClearCmd!; }

        /// <summary>
        /// GUID of the record the contact tab is creating; it is compared against incoming list
        /// changes to spot the new row.
        /// </summary>
        private Guid CreationGuid   => EditViewModel.PrsContactVM.AdrPrsCreationGuid;

//      ------
//      IVIEWMODEL INTERFACE
//      ------

        public EmployeeViewVM()
        {
            GridQuery           = new GridQuery<Data.AdrPrsData>(flatResultOnly: false);
            EditViewModel       = new EmployeeEditVM();

            m_gridIsEnabled     = true;
            // Counts as empty until InitVMDataAsync has looked at the person list.
            m_isSalEmpty        = true;

            IsVMAsyncInit       = true;

            // Both stepping the year and deciding whether a step is allowed are delegated to
            // Globals.Salary.
            YearLessCmd         = new((p)=> Globals.Salary.ExeYearLessCmd(p), ( p ) => Globals.Salary.CanYearLessCmd( p ));
            YearMoreCmd         = new((p)=> Globals.Salary.ExeYearMoreCmd(p), ( p ) => Globals.Salary.CanYearMoreCmd( p ));

            XlsExportCmd        = new(ExeXlsExportCmd, CanXlsExportCmd);
        }

        /// <summary>
        /// Called by pageVM (Navigation manager)
        /// </summary>
        public override async Task<Boolean> InitVMDataAsync()
        {
            Boolean e = await base.InitVMDataAsync();

            if( e )
            {
                // The editor is initialised first, so its caches and tabs are ready before the
                // grid restores a row and triggers SetPerson.
                await EditViewModel.InitVMDataAsync();

                EditViewModel.SetPageVM( base.PageVM );

                IObjList adrPrsList = AppClient.Current.GetCachedObjList( EObjEnum.AdrPrsData, 0 );

                // Waits up to 5000 ms for the person cache; on timeout an error dialog is shown
                // and shutdown is requested.
                if( !await TaskList.Within( 5000, adrPrsList.CacheReady() ) )
                {
                    DxDialog.ShowError("err_SrvTimeout");
                    System.Windows.Application.Current.Shutdown();
                    System.Diagnostics.Debugger.Break();
                }

                m_adrPrsList = adrPrsList; // If we get here our cache should be up to speed
                m_adrPrsList?.ObjChanged.AddHandler(OnAdrPrsList_ObjChanged);
                Globals.Salary.ValueChanged.AddHandler(OnGlobalsChanged);

                // Initialize filter, identical with (adr) EmployeeList; an employee is a person with
                // the Salary flag, whatever other scopes (Tax) it has
                GridQuery.AddSourceFilter<AdrPrsData>( ERecordFld.OBJ_ISVOIDED,        false, EFilterCriteria.Equals, false );
                GridQuery.AddSourceFilter<AdrPrsData>( ERecordFld.OBJ_ISSYSOBJ,        false, EFilterCriteria.Equals, true );
                GridQuery.AddSourceFilter<AdrPrsData>( AdrPrsData.EField.vrtISSALARY, false, EFilterCriteria.Equals, true );
                // Requiring EAppPrs.None also keeps out of the grid the employer entry, which the
                // editor looks up by EAppPrs.UniqueSalaryCompany.
                GridQuery.AddSourceFilter<AdrPrsData>( AdrPrsData.EField.fldAPPPRS,    false, EFilterCriteria.Equals, EAppPrs.None );

                // User filters are applied before the CollectionChanged handlers are attached, so
                // restoring them does not immediately write them back to the configuration.
                ApplyUserFilters();
                GridQuery.AttachData(adrPrsList);
                GridQuery.ResultFilter.CollectionChanged += OnGridQueryFilterChanged;
                GridQuery.ResultOrderBy.CollectionChanged += OnGridQueryOrderByChanged;

                // Counts the whole cached person list, not the filtered grid result; a null list
                // also counts as empty.
                IsSalEmpty = !(m_adrPrsList?.Count > 0);

                if( !IsSalEmpty )
                {
                    // Restores the last selected row by its stored key; assigning CurrentRow
                    // starts EditSelect, which loads the editor.
                    CurrentRow = m_adrPrsList.GetObjDataByKey<AdrPrsData>(CfgAppCustom.Current.SalViewCurrentRow);
                }
            }

            return e;
        }

        public override Boolean ShutVMDataSync()
        {
            Boolean e = base.ShutVMDataSync();

            if( e )
            {
                GridQuery.ResultFilter.CollectionChanged -= OnGridQueryFilterChanged;
                GridQuery.ResultOrderBy.CollectionChanged -= OnGridQueryOrderByChanged;

                // The editor is shut down together with the page, matching its start in
                // InitVMDataAsync.
                EditViewModel?.ShutVMData();

                m_adrPrsList?.ObjChanged.DelHandler(OnAdrPrsList_ObjChanged);
                Globals.Salary.ValueChanged.DelHandler(OnGlobalsChanged);
            }

            return e;
        }

        public override Task<Boolean> QueryCanClose(Boolean shutDown)
        {
            // Closing is allowed only when the editor tabs agree; CanNavigate runs synchronously,
            // so an already completed task is returned.
            return Task.FromResult( EditViewModel .CanNavigate() );
        }

//      ------
//      OVERLAY METHODS
//      ------

        private void OnGridQueryFilterChanged( Object? sender, NotifyCollectionChangedEventArgs e )
        {
            // Any change to the result filters or the sort order rewrites both stored strings.
            PersistUserFilters();
        }

        private void OnGridQueryOrderByChanged( Object? sender, NotifyCollectionChangedEventArgs e )
        {
            PersistUserFilters();
        }

        private void OnAdrPrsList_ObjChanged( Object? sender, ObjChangedArgs e)
        {
        AdrPrsData? tAdrPrs;
        Boolean     fAdrDat = false; // Refresh EditVM if something changed

            // Stops at the first changed row that is either the person being edited or the record
            // the contact tab has just created.
            foreach( var t in e.RowEditTrackList )
            {
                tAdrPrs = ( AdrPrsData? ) t.ObjData;

                if( tAdrPrs is not null )
                {
                    if( EditViewModel.AdrPerson is not null   &&
                        tAdrPrs.RecGUID == EditViewModel.AdrPerson.RecGUID )
                    {
                        fAdrDat = true;
                        break;
                    }

                    if( CreationGuid == tAdrPrs.RecGUID ) // Wait for added tracks
                    {
                        SelectCreatedRow( tAdrPrs.RecKEY );
                        break;
                    }
                }
            }

            if( fAdrDat )
            {
                // Refreshes all editor tabs with the current records without awaiting them.
                EditViewModel.UpdateViewModels().FireResult();
            }
        }
        
        private void OnAdrFamList_ObjChanged( Object? sender, ObjChangedArgs e)
        {
        AdrFamData? tAdrFam;
        Boolean     fAdrDat = false; // Refresh EditVM if something changed

            foreach( var t in e.RowEditTrackList )
            {
                tAdrFam = ( AdrFamData? ) t.ObjData;

                if( tAdrFam is not null           &&
                    EditViewModel.FamPerson is not null &&
                    tAdrFam.RecGUID == EditViewModel.FamPerson.RecGUID )
                {
                    fAdrDat = true;
                    break;
                }
            }

            if( fAdrDat )
            {
                EditViewModel.UpdateViewModels().FireForget();
            }
        }
        
        private void OnSalPrsList_ObjChanged( Object? sender, ObjChangedArgs e)
        {
        SalPrsData? tSalPrs;
        Boolean     fSalPrs = false; // Refresh EditVM if something changed

            foreach( var t in e.RowEditTrackList )
            {
                tSalPrs = ( SalPrsData? ) t.ObjData;

                if( tSalPrs is not null                   &&
                    EditViewModel.SalPerson is not null   &&
                    tSalPrs.RecGUID == EditViewModel.SalPerson.RecGUID )
                {
                    fSalPrs = true;
                    break;
                }
            }

            if( fSalPrs )
            {
                EditViewModel.UpdateViewModels().FireForget();
            }
        }
        
        private void OnGlobalsChanged( Object? sender, ValueChangedArgs e )
        {
            // Only changes of AdrPrsCurrent or SalaryYear matter; running EditSelect again on the
            // same row reloads its salary record for the new year through SetPerson.
            if( e.PropertyName.IsAnyOf( "AdrPrsCurrent", "SalaryYear" ) )
            {
                EditSelect( CurrentRow ).FireForget();
            }
        }

//      ------
//      VIEWS BINDABLE PROPERTIES
//      ------

        public Boolean EditIsExpanded
        {
            get => m_editIsExpanded;
            set => SetPropChanged(ref m_editIsExpanded, value);
        }

        public Boolean PreviewIsActive
        {
            get => m_previewIsActive;
            set => SetPropChanged(ref m_previewIsActive, value);
        }

        public Boolean GridIsEnabled
        {
            get => m_gridIsEnabled;
            set => SetPropChanged(ref m_gridIsEnabled, value);
        }

        public AdrPrsData? CurrentRow
        {
            get => m_currentRow;
            // A new value passes through CheckCurrentRow first; once it is accepted, EditSelect
            // runs without being awaited.
            set => CheckPropChanged(ref m_currentRow, value, CheckCurrentRow, ()=> { EditSelect( value ).FireForget(); });
        }

        private ( Boolean, AdrPrsData ) CheckCurrentRow( AdrPrsData? curVal, AdrPrsData newVal )
        {
            // The first item is the permission: it is granted when no row was selected yet, and
            // otherwise only when the editor tabs allow navigation; the value is passed through
            // unchanged.
            return ( ( curVal is null || EditViewModel.CanNavigate() ), newVal );
        }

        public Boolean IsSalEmpty
        {
            get => m_isSalEmpty;
            set => SetPropChanged(ref m_isSalEmpty, value);
        }

//      ------
//      PRIVATE METHODS
//      ------

        private void ApplyUserFilters()
        {
        // Stored entries are separated by '¦'. Each filter entry has four ';'-separated parts
        // (field, a part that is not read, criteria, value), and each sort entry has two (field,
        // direction).
        String[]? tFilterArray = CfgAppCustom.Current.SalFilterColumns?.Split("¦");
        String[]? tOrderByArray= CfgAppCustom.Current.SalOrderByColumns?.Split("¦");
        AdrPrsData.EField   e = 0;
        String[]?           ss = null;

            try /// Do all (valid) filters, faulty filter entry fails subsequent but not previous
            {
                if( tFilterArray is not null && tFilterArray.Length > 0 )
                foreach( var a in tFilterArray )
                {
                    ss = a?.Split(';');

                    if( ss is not null && ss.Length == 4 )
                    {
                        // For the entry "7;0;2;abc" the field is 7, the criteria 2 and the value
                        // the string "abc"; an entry whose field is 0 is skipped.
                        e = ss [0].ToInteger().ToEnum<AdrPrsData.EField>();

                        if( e != 0 )
                        {
                        Boolean         b   = false; // No grayed-out
                        EFilterCriteria c   = ss [2].ToInteger().ToEnum<EFilterCriteria>();
                        Object?         o   = null;

                            o = ss [3];

                            GridQuery.AddResultFilter<AdrPrsData>( e, b, c, o );
                        }
                    }
                }
            }
            catch /// Something wrong in one of the ss arrays, filter aborted
            { }
            
            try     /// Do all (valid) orderBy, faulty orderBy entry fails subsequent but not previous
            {
                if( tOrderByArray is not null && tOrderByArray.Length > 0 )
                foreach( var a in tOrderByArray )
                {
                    ss = a?.Split(';');

                    if( ss is not null && ss.Length == 2 )
                    {
                        e = ss [0].ToInteger().ToEnum<AdrPrsData.EField>();

                        if( e != 0 )
                        {
                        // Directions follow ListSortDirection, so "7;1" sorts field 7 descending
                        // and "7;0" sorts it ascending.
                        ListSortDirection   f = ss [1].ToInteger().ToEnum<ListSortDirection>(); 

                            GridQuery.AddResultOrderBy<AdrPrsData>( e, f );
                        }
                    }
                }
            }
            catch /// Something wrong in one of the ss arrays, filter aborted
            { }
            
            // Without any stored sort order, the grid is sorted ascending by display name.
            if( GridQuery.ResultOrderBy.Count == 0 ) // Set initial orderby
            {
                GridQuery.AddResultOrderBy<AdrPrsData>( AdrPrsData.EField.vrtDISPLAYNAME, ListSortDirection.Ascending );
            }
        }

        private void PersistUserFilters()
        {
        List<String> tFilterList= new List<String>( );
        List<String> tOrderList = new List<String>( );

            try     /// If ResultFilter is changed (internal), do not invalidate *whole* external filter string
            {
                foreach( var filter in GridQuery.ResultFilter )
                {
                    // Filters whose value string is unused are not stored; the second part is
                    // always written as 0, which ApplyUserFilters does not read.
                    if( filter.FilterValue.ToString().IsUsed() )
                    {
                        tFilterList.Add( $"{(Int32)(Object)filter.FieldEnum};0;{(Int32)filter.FilterCriteria};{filter.FilterValue}" );
                    }
                }

                foreach( var order in GridQuery.ResultOrderBy )
                {
                    if( order.SortDirection.HasValue )
                    {
                        // Only columns with a sort direction are kept, written as integers so that
                        // ApplyUserFilters can read them back.
                        tOrderList.Add( $"{(Int32)(Object)order.Field};{(Int32)order.SortDirection.Value}" );
                    }
                }
            }
            catch
            { }

            // Written even after an exception, holding the entries collected up to that point.
            CfgAppCustom.Current.SalFilterColumns          = String.Join( "¦", tFilterList );
            CfgAppCustom.Current.SalOrderByColumns         = String.Join( "¦", tOrderList );
        }

        private async Task EditSelect( AdrPrsData? adrPrsData )
        {
            if( adrPrsData is null )
            {
                return;
            }

            // The edit area is expanded even when the navigation check below refuses.
            EditIsExpanded = true;

            // Asked again here because OnGlobalsChanged calls EditSelect without going through the
            // CurrentRow check.
            if( !EditViewModel.CanNavigate() ) // Abort current to do some else ...
            {
                return;
            }

            if( adrPrsData.vrtISSALARY )
            {
                // Only salary persons are loaded into the editor; for any other row the editor
                // keeps showing the previous person.
                await EditViewModel.SetPerson( adrPrsData ); // Parent selection
            }
    
            // The key is stored for every selected row, so InitVMDataAsync can restore it next
            // time.
            CfgAppCustom.Current.SalViewCurrentRow = adrPrsData.RecKEY;
        }

        private void SelectCreatedRow( Int32 adrRecKey )
        {
            // A positive key is used directly; otherwise the key is looked up through the creation
            // GUID.
            if( adrRecKey > 0 )
            {
                m_adrSelectKey = adrRecKey;
            }
            else if( CreationGuid.IsUsed() ) // Identify by GUID
            {
                m_adrSelectKey = (m_adrPrsList?.GetObjDataByGuid(CreationGuid) as AdrPrsData)?.RecKEY ?? 0;
            }

            // If the row is not in the list yet, the key stays in m_adrSelectKey.
            if( m_adrSelectKey > 0 )
            {
            AdrPrsData? tEntry = m_adrPrsList?.GetObjDataByKey<AdrPrsData>(m_adrSelectKey);

                if( tEntry is not null )
                {
                    m_adrSelectKey  = 0;
                    CurrentRow    = tEntry;
                }
            }
        }

        public async Task ExeXlsExportCmd( Object param )
        {
            // Only a grid control is accepted as the parameter; anything else does nothing.
            if( param is not IGridCtrl tGridCtrl )
            {
                return;
            }
            // Exports the grid's items through EmployeeXlsExport to Mitarbeiter.xlsx; the export
            // runs synchronously and the await only completes the method.
            new EmployeeXlsExport( tGridCtrl ).ExportItems( null, "Mitarbeiter.xlsx" );
            await Task.CompletedTask;
        }

        public virtual Boolean CanXlsExportCmd( Object param )
        {
        Boolean e = false;

            // Export is offered only while the grid is enabled and the parameter is a grid with an
            // ItemsSource.
            if( GridIsEnabled )
            {
            IGridCtrl? g = param as IGridCtrl;

                if( g is not null )
                {
                    e = ( g.ItemsSource is not null );
                }
            }

            return e;
        }
    }
}

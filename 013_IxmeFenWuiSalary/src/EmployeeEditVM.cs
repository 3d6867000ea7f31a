/*
 * Holds the records of the one employee being edited and hands them to fifteen tab view models.
 * InitVMDataAsync waits for four cached object lists (AdrPrsData, AdrFamData, SalPrsData of the
 * salary year, SalSysData) and starts the tabs, and a later SetPerson call supplies the person.
 * SetPerson resolves the family record and the current year's salary record, creating unsaved
 * blank ones when missing, then looks up the employer and the year's SalSysData and pushes them
 * through UpdateViewModels. Change events from the family and salary lists re-resolve the matching
 * record and refresh the tabs, and CanNavigate lets the tabs veto leaving the current person.
 */
#nullable enable
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;

namespace IxmeFen.WuiSalary
{
///////////////////////////////////////////////////////////////////////////////
    public class EmployeeEditVM : ViewModelPage
    {
//      ------
//      OVERLAY VARIABLES
//      ------

        private IObjList  m_adrPrsList = default!;
        /// <summary>
        /// The family and system lists stay fixed after InitVMDataAsync; m_salPrsList is replaced
        /// by SetSalPerson with the list for CurYear, or set to null for a person without the
        /// salary flag.
        /// </summary>
        private IObjList  m_adrFamList = default!;
        private IObjList  m_salPrsList = default!;
        private IObjList  m_salSysList = default!;

//      ------
//      OVERLAY PROPERTIES
//      ------

        public AdrPrsData AdrPerson      { get; private set; } = default!;
        /// <summary>
        /// FamPerson and SalPerson are null when AdrPerson lacks vrtISSALARY; otherwise they may be
        /// new unsaved records built by SetFamPerson or SetSalPerson.
        /// </summary>
        public AdrFamData FamPerson      { get; private set; } = default!;
        public SalPrsData SalPerson      { get; private set; } = default!;

        public AdrPrsData AdrEmployer    { get; private set; } = default!;
        /// <summary>
        /// First SalSysData whose fldYEAR equals CurYear, or null when that year has none; set by
        /// SetPerson and not passed to any tab.
        /// </summary>
        public SalSysData SysSalary      { get; private set; } = default!;

        private Guid  StoreID => AppClient.Current.StoreId;
        /// <summary>
        /// Read on every access, so a changed global salary year takes effect at the next
        /// SetSalPerson or SetPerson call.
        /// </summary>
        private Int32 CurYear => Globals.Salary.SalaryYear;

        /// <summary>
        /// Each tab view model is created once with the editor; TabViewModels and UpdateViewModels
        /// list all fifteen in the same order.
        /// </summary>
        public SalPrsContact_VM   PrsContactVM    { get; } = new();
        public SalPrsDetails_VM   PrsDetailVM     { get; } = new();
        public SalPrsMarital_VM   PrsMaritalVM    { get; } = new();
        public SalPrsChildren_VM  PrsChildrenVM   { get; } = new();
        public SalPrsEmployment_VM EmploymentVM   { get; } = new();
        public SalPrsOccupationVM OccupationVM    { get; } = new();
        public SalPrsAllowance_VM AllowanceVM     { get; } = new();
        public SalPrsPaymentVM    PaymentVM       { get; } = new();
        public SalPrsDocumentVM   DocumentVM      { get; } = new();
        public SalPrsSalaryRate_VM SalaryRateVM   { get; } = new();
        public SalPrsEquipment_VM EquipmentVM     { get; } = new();
        public SalPrsTable_VM     TableVM         { get; } = new();
        public SalPrsCostCenter_VM CostCenterVM   { get; } = new();
        public SalPrsStatementNLA_VM StatementNLAVM{ get; } = new();
        public SalPrsStatementLSE_VM StatementLSEVM{ get; } = new();

//      ------
//      IVIEWMODEL INTERFACE
//      ------

        public EmployeeEditVM()
        {
            IsVMAsyncInit = true;
        }

        public override async Task<Boolean> InitVMDataAsync()
        {
            // The work below runs only when the base class reports true, and that same flag is
            // returned unchanged.
            Boolean e = await base.InitVMDataAsync();

            if( e ) // Skip here if nothing to do; saves a lot of sync slackage
            {
                IObjList adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrsData, 0);
                IObjList adrFamList = AppClient.Current.GetCachedObjList(EObjEnum.AdrFamData, 0);
                // Salary records are cached per year, so this list holds only the year current at
                // start-up; the other lists use view 0.
                IObjList salPrsList = AppClient.Current.GetCachedObjList(EObjEnum.SalPrsData, Globals.Salary.SalaryYear);
                IObjList salSysList = AppClient.Current.GetCachedObjList(EObjEnum.SalSysData, 0);

                // Waits up to 5000 ms for all four caches; on timeout an error dialog is shown and
                // the application is asked to shut down.
                if( !await TaskList.Within( 5000, adrPrsList.CacheReady(),
                                                  adrFamList.CacheReady(),
                                                  salPrsList.CacheReady(),
                                                  salSysList.CacheReady() ) )
                {
                    DxDialog.ShowError("err_SrvTimeout");
                    System.Windows.Application.Current.Shutdown();
                    System.Diagnostics.Debugger.Break();
                }

                m_adrPrsList = adrPrsList; // If we get here our cache should be up to speed
                m_adrFamList = adrFamList;
                m_salPrsList = salPrsList;
                m_salSysList = salSysList;

                // Only the family list is subscribed here; the salary list is subscribed in
                // SetSalPerson, because that list is swapped per year.
                m_adrFamList?.ObjChanged.AddHandler( OnAdrFamListChanged );

                // The tabs are started with the editor (as the contact editor starts its tabs); a
                // tab started after SetPerson shows the person it was given.
                foreach( var tabVM in TabViewModels )
                {
                    tabVM.InitVMData( false );
                }
            }

            return e;
        }

        public override Boolean ShutVMDataSync()
        {
            Boolean e = base.ShutVMDataSync();

            if( e ) // Skip here if nothing to do; saves a lot of sync slackage
            {
                // Both handlers are removed, including the one SetSalPerson attached to whichever
                // salary list is current.
                m_adrFamList?.ObjChanged.DelHandler( OnAdrFamListChanged );
                m_salPrsList?.ObjChanged.DelHandler( OnSalPrsListChanged );

                foreach( var tabVM in TabViewModels )
                {
                    tabVM.ShutVMData( false );
                }
            }

            return e;
        }

        /// <summary>
        /// Builds a new array on each access; its order is the order in which CanNavigate asks the
        /// tabs.
        /// </summary>
        private ViewModelPage[] TabViewModels => [ PrsContactVM, PrsDetailVM, PrsMaritalVM, PrsChildrenVM, EmploymentVM, OccupationVM, AllowanceVM, PaymentVM,
                                                   DocumentVM, SalaryRateVM, EquipmentVM, TableVM, CostCenterVM, StatementNLAVM, StatementLSEVM ];

        /// <summary>
        /// Every tab is asked (each saves or drops its pending edits, as the user answers); the
        /// chain stops at the first one that refuses.
        /// </summary>
        public override Boolean CanNavigate()
        {
            Boolean e = true;

            // Before any person was set there is nothing pending, so navigation is allowed without
            // asking the tabs.
            if( AdrPerson is not null )
            {
                // All stops at the first false, so when the third tab refuses, the remaining
                // twelve are not asked.
                e = TabViewModels.All( tabVM => tabVM.CanNavigate() );
            }

            return e;
        }

//      ------
//      PRIVATE METHODS
//      ------

        private void OnAdrFamListChanged( Object? sender, ObjChangedArgs e )
        {
        AdrFamData? tVal;
        Boolean     fInsert = false;

            // Stops at the first changed row whose RecGUID matches the current FamPerson; other
            // rows are ignored.
            foreach( var t in e.RowEditTrackList )
            {
                tVal = ( AdrFamData? ) t.ObjData;

                if( tVal is not null                 &&
                    FamPerson is not null            &&
                    tVal.RecGUID == FamPerson.RecGUID )
                {
                    fInsert = true;
                    break;
                }
            }

            if( fInsert )
            {
                // SetFamPerson looks the record up again by person key, so the tabs receive the
                // list's current object; the refresh is not awaited.
                SetFamPerson();
                UpdateViewModels().FireForget();
            }
        }

        private void OnSalPrsListChanged( Object? sender, ObjChangedArgs e )
        {
        SalPrsData? tVal;
        Boolean     fInsert = false;

            foreach( var t in e.RowEditTrackList )
            {
                tVal = ( SalPrsData? ) t.ObjData;

                if( tVal is not null                 &&
                    SalPerson is not null            &&
                    tVal.RecGUID == SalPerson.RecGUID )
                {
                    fInsert = true;
                    break;
                }
            }

            if( fInsert )
            {
                // Started without awaiting because the handler is synchronous; it reloads
                // SalPerson before refreshing the tabs.
                ReloadSalPerson().FireForget();
            }
        }

        private async Task ReloadSalPerson()
        {
            // The order matters: UpdateViewModels reads SalPerson, which SetSalPerson replaces.
            await SetSalPerson();
            await UpdateViewModels();
        }

//      ------
//      INTERNAL METHODS
//      ------

        internal async Task SetPerson( AdrPrsData adrPrsData )
        {
            // Assigned first because SetFamPerson and SetSalPerson both read AdrPerson.
            AdrPerson = adrPrsData;

            SetFamPerson();
            await SetSalPerson();

            // The employer record is the one entry flagged EAppPrs.UniqueSalaryCompany; it is null when none
            // exists, and only the LSE statement section receives it.
            AdrEmployer = m_adrPrsList.GetObjDataByIndex(AdrPrsData.EField.fldAPPPRS, null, EAppPrs.UniqueSalaryCompany) as AdrPrsData;

            // Filters the system list in memory; if several entries share the year, the first one
            // is taken.
            SysSalary = m_salSysList.Where<SalSysData>(itm => itm.fldYEAR == CurYear).FirstOrDefault();

            // When the page data is not ready yet, the tabs are not updated here, though all
            // fields are set.
            if( IsVMDataReady )
            {
                await UpdateViewModels();
            }

            // Only AdrPerson is announced, and only after the tabs were updated.
            RaisePropChanged(nameof(AdrPerson));
        }

        internal void SetFamPerson()
        {
        AdrPrsData? adrPrsData = AdrPerson;

            if( adrPrsData.vrtISSALARY )
            {
            // The family record is found by the person's RecKEY stored in keyADRPRS.
            AdrFamData? adrFamData = m_adrFamList.GetObjDataByIndex( AdrFamData.EField.keyADRPRS, null, adrPrsData.RecKEY ) as AdrFamData;

                if( adrFamData is null )
                {
                    // A missing record is replaced by a new unsaved one tied to this store and
                    // person, so a salary person always has a family object.
                    adrFamData = new()
                    {
                        RecSTORE  = StoreID,

                        keyADRPRS = adrPrsData.RecKEY
                    };

                    adrFamData.FinalizeObjInit(); // Make some initial properties ready for UI display
                }

                FamPerson = adrFamData;
            }
            else
            {
                FamPerson = null!;
            }
        }

        internal async Task SetSalPerson()
        {
        AdrPrsData? adrPrsData = AdrPerson;

            if( adrPrsData.vrtISSALARY )
            {
                // Detached from the old list before the field is overwritten and reattached to the
                // new one at the end, so only one salary list reports changes here.
                m_salPrsList?.ObjChanged.DelHandler( OnSalPrsListChanged ); // Replace previous m_salList
                // Fetched again on every call, so the list matches CurYear after a salary-year
                // change.
                m_salPrsList = await AppClient.Current.GetCachedObjListAsync( EObjEnum.SalPrsData, CurYear );

            SalPrsData? salPrsData = m_salPrsList.GetObjDataByIndex( SalPrsData.EField.keyADRPRS, null, adrPrsData.RecKEY ) as SalPrsData;

                if( salPrsData is null )
                {
                    // RecVIEW carries the year, matching the per-year list the record belongs to.
                    salPrsData = new()
                    {
                        RecSTORE  = StoreID,
                        RecVIEW   = CurYear,

                        keyADRPRS = adrPrsData.RecKEY
                    };

                    salPrsData.FinalizeObjInit(); // Make some initial properties ready for UI display
                }

                salPrsData.EvaluatePeriods();
                // Cleared after EvaluatePeriods, so the record starts out not dirty whether or not
                // the evaluation changed it.
                salPrsData.IsDirty = false;

                SalPerson = salPrsData;
                m_salPrsList?.ObjChanged.AddHandler( OnSalPrsListChanged ); // Replace previous m_salList
            }
            else
            {
                // A person without the salary flag keeps no salary list and gets no SalPerson.
                m_salPrsList?.ObjChanged.DelHandler( OnSalPrsListChanged );
                m_salPrsList = null!;

                SalPerson = null!;
            }
        }

        internal Task UpdateViewModels()
        {
            // All fifteen SetPerson calls start here, in order, as arguments, and TaskList.Until
            // combines their tasks; the contact tab gets only AdrPerson, the details tab also
            // SalPerson, and only the LSE statement tab gets the employer.
            return TaskList.Until( PrsContactVM.SetPerson( AdrPerson ),
                                   PrsDetailVM.SetPerson( AdrPerson, SalPerson ),
                                   PrsMaritalVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   PrsChildrenVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   EmploymentVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   OccupationVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   AllowanceVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   PaymentVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   DocumentVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   SalaryRateVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   EquipmentVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   TableVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   CostCenterVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   StatementNLAVM.SetPerson( AdrPerson, SalPerson, FamPerson ),
                                   StatementLSEVM.SetPerson( AdrPerson, SalPerson, FamPerson, AdrEmployer ) );
        }
    }
}

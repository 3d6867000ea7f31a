/*
 * Contact list page. ContactViewVM shows the cached person list in a filtered grid and drives a
 * ContactEditVM for the selected row. Initialisation waits for three caches, subscribes to person
 * list changes and then attaches the list to the grid. Choosing a row goes through CurrentRow,
 * which asks the editor whether it may leave its current person before EditSelect loads the new
 * one. List changes either refresh the editor or select a contact created through the new-contact
 * command.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.XamlMvvm;
using IxmeFen.Query;

using IxmeFen.Defines;
using IxmeFen.Async;
using IxmeFen.Client;

namespace IxmeFen.WuiContact
{
    /// <summary>
    /// ContactView.xaml 的互動邏輯
    /// </summary>
    public partial class ContactView : UserControl
    {
        public ContactView()
        {
            InitializeComponent();
        }
    }

    public class ContactViewVM : DxContentVM
    {
        #region Members and Constructors

        public GridQuery<AdrPrsData> GridQuery { get; } = new GridQuery<AdrPrsData>(false);

        public ContactEditVM EditViewModel { get; } = new ContactEditVM();
        public IxmeFen.Mvvm.VMCommand ContactNewCmd => EditViewModel?.PrsContactVM?.FormNewCmd;
        public IxmeFen.Mvvm.VMCommand ContactDelCmd => EditViewModel?.PrsContactVM?.FormClearCmd;

        IObjList m_adrPrsList;
        /// <summary>
        /// This is the Guid of a contact created via the new-contact command, or Guid.Empty when no
        /// creation is pending.
        /// </summary>
        Guid CreationGuid => EditViewModel.PrsContactVM.AdrPrsCreationGuid;

        public ContactViewVM()
        {
            IsVMAsyncInit = true;
        }

        public override async Task<bool> InitVMDataAsync()
        {
            bool bNeed = await base.InitVMDataAsync();
            if (bNeed == true)
            {
                // The editor is set up before the grid receives any data, that is before any row
                // can be selected.
                EditViewModel.InitVMData();
                EditViewModel.SetPageVM(PageVM);

                var adrPrsList  = AppClient.Current.GetCachedObjList(EObjEnum.AdrPerson);
                var sysOrgList  = AppClient.Current.GetCachedObjList(EObjEnum.SysOrg);
                var adrPrjCdts  = AppClient.Current.GetCachedObjList(EObjEnum.PrsTortezaAssign);

                var tasks = new[] { adrPrsList.CacheReady(), sysOrgList.CacheReady(), adrPrjCdts.CacheReady() };
                // If the three caches are not all ready within the limit of 5000 passed to
                // TaskList.Within, an error is shown and the application is shut down.
                if (await TaskList.Within(5000, tasks) == false)
                {
                    DxDialog.ShowError("err_SrvTimeout");
                    Application.Current.Shutdown();
                    System.Diagnostics.Debugger.Break();
                }

                m_adrPrsList  = adrPrsList;
                m_adrPrsList?.ObjChanged.AddHandler(OnAdrPrsList_ObjChanged);

                GridQuery.AddSourceFilter<AdrPrsData>(ERecordFld.Paused, false, EFilterCriteria.Equal, false);
                GridQuery.AddSourceFilter<AdrPrsData>(ERecordFld.Removed, false, EFilterCriteria.Equal, true);
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.Equal, EAppPrs.None);
                
                // Attaching comes last, so the grid only sees the list once the three source
                // filters are in place.
                GridQuery.AttachData(adrPrsList);
            }
            return bNeed;
        }

        public override bool ShutVMDataSync()
        {
            bool bRes = base.ShutVMDataSync();
            if (bRes == true)
            {
                EditViewModel?.ShutVMData();
                m_adrPrsList?.ObjChanged.DelHandler(OnAdrPrsList_ObjChanged);
            }
            return bRes;
        }

        public override Task<bool> QueryCanClose(bool shutDown)
        {
            return Task.FromResult(EditViewModel.CanNavigate());
        }

        private void OnAdrPrsList_ObjChanged(object sender, ObjChangedArgs e)
        {
            AdrPrsData adrPrs = null;
            bool bUpdt = false;
            // The loop stops at the first change that hits the edited person or the pending
            // created contact. A removal whose tracked data is null retries selecting the created
            // contact by its Guid.
            foreach (ObjTrack objTrack in e.RowEditTrackList)
            {
                adrPrs = (AdrPrsData)objTrack.ObjData;
                if (adrPrs != null)
                {
                    if (EditViewModel.AdrPrsData != null && adrPrs.RecGUID == EditViewModel.AdrPrsData.RecGUID)
                    {
                        bUpdt = true;
                        break;
                    }
                    else if (CreationGuid == adrPrs.RecGUID)
                    {
                        SelectCreatedRow(adrPrs);
                        break;
                    }
                }
                else if (objTrack.ObjChange == EObjChange.Remove)
                {
                    SelectCreatedRow(null);
                }
            }
            // The refresh runs fire-and-forget, at most once per event.
            if (bUpdt)
                EditViewModel.UpdateViewModels().FireForget();
        }
        #endregion //Members and Constructors

        #region Properties        

        // control properties

        private bool m_editIsExpanded;
        public bool EditIsExpanded
        {
            get => m_editIsExpanded;
            set => SetPropChanged(ref m_editIsExpanded, value);
        }

        private bool m_previewIsActive;
        public bool PreviewIsActive
        {
            get => m_previewIsActive;
            set => SetPropChanged(ref m_previewIsActive, value);
        }

        // view properties

        private AdrPrsData m_currentRow;
        public AdrPrsData CurrentRow
        {
            get => m_currentRow;
            // The new row is checked by CheckCurrentRow, and EditSelect is started without being
            // awaited.
            set => CheckPropChanged(ref m_currentRow, value, CheckCurrentRow, () => EditSelect(value).FireForget());
        }

        private ValueTuple<bool, AdrPrsData> CheckCurrentRow(AdrPrsData curVal, AdrPrsData newVal)
        {
            // The first value is true when no row was selected yet or the editor can navigate. For
            // example, with row A shown and EditViewModel.CanNavigate() false, selecting B yields
            // (false, B).
            return new ValueTuple<bool, AdrPrsData>(curVal == null || EditViewModel.CanNavigate(), newVal);
        }

        EAdrScope m_filterAdrScope;
        public EAdrScope FilterAdrScope
        {
            get => m_filterAdrScope;
            set => SetPropChanged(ref m_filterAdrScope, value, ApplyFilterScope);
        }

        private void ApplyFilterScope()
        {
        }

        #endregion //Properties

        #region Operation

        async Task EditSelect(AdrPrsData adrPrsData)
        {
            if (adrPrsData == null)
                return;

            // The editor is expanded before the navigation check, so it opens even when the switch
            // is refused and the old person stays loaded.
            EditIsExpanded = true;
            if (EditViewModel.CanNavigate() == false)
                return;

            // The spouse is looked up in the same person list by the vrtLNKSPOUSE key.
            var spouse = m_adrPrsList.GetObjDataByKey<AdrPrsData>(adrPrsData.vrtLNKSPOUSE);
            await EditViewModel.SetPerson(adrPrsData, spouse, m_adrPrsList);
        }

        private void SelectCreatedRow(AdrPrsData adrPrsData)
        {
            // Setting CurrentRow goes through the same check and EditSelect as a user selection.
            // With null, the created contact is looked up by CreationGuid, and nothing happens
            // when no creation is pending or the record is not in the list.
            if (adrPrsData != null)
                CurrentRow = adrPrsData;
            else if (CreationGuid.IsUsed())
            {                
                if (m_adrPrsList.GetObjDataByGuid(CreationGuid) is AdrPrsData adrData)
                    CurrentRow = adrData;
            }
        }

        #endregion //Operation

    } // class ContactViewVM

} //namespace IxmeFen.WuiContact

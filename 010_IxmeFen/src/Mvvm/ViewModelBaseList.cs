using IxmeFen.Client;
using IxmeFen.List;
using IxmeFen.Objects;
using IxmeFen.XamlMvvm;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// A catalog list with its editor: the records of a cached list (one view of a record type),
    /// optionally narrowed by a filter value (ListFilter, CurrentFilter), the row chosen (CurrentItem),
    /// which the editor (EditViewModel) shows, and the commands new, save, cancel and clear (remove)
    /// that the screen offers (HasForm*Cmd; OnlyAdmin* for new and clear).
    /// </summary>
    public class ViewModelBaseList<TModel, TEditVM, TFilter> : DxContentVM
        where TModel : IObjData, new()
        where TEditVM : ViewModelBaseEdit<TModel>, new()
        where TFilter : new()
    {
        private TFilter m_currentFilter = new TFilter();
        private TModel m_currentItem;
        private Guid m_captureGuid;

        public ViewModelBaseList()
        {
            IsVMAsyncInit = true;
            EditViewModel = new TEditVM();
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);
            FormClearCmd = new VMCommand(ExeFormClearCmd, CanFormClearCmd);
        }

        public TEditVM EditViewModel { get; private set; }
        public NotifyUICollection<TModel> ListModel { get; } = new NotifyUICollection<TModel>(false);
        public IObjList<TModel> ObjList { get; private set; }

        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormSaveCmd { get; private set; }
        public VMCommand FormCancelCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public bool HasFormNewCmd { get; set; }
        public bool HasFormSaveCmd { get; set; }
        public bool HasFormCancelCmd { get; set; }
        public bool HasFormClearCmd { get; set; }
        public bool OnlyAdminCreate { get; set; }
        public bool OnlyAdminRemove { get; set; }

        public TFilter[] ListFilter { get; set; }

        /// <summary>The filter value the list shows; a new one builds the list again.</summary>
        public TFilter CurrentFilter
        {
            get { return m_currentFilter; }
            set { SetPropChanged(ref m_currentFilter, value, BuildList); }
        }

        /// <summary>The row chosen; the editor shows it.</summary>
        public TModel CurrentItem
        {
            get { return m_currentItem; }
            set { SetPropChanged(ref m_currentItem, value, () => EditViewModel.SetEditValue(m_currentItem)); }
        }

        public override async Task<bool> InitVMDataAsync()
        {
            bool needInit = await base.InitVMDataAsync();
            if (needInit)
                await EditViewModel.InitVMDataAsync();
            return needInit;
        }

        public override bool ShutVMDataSync()
        {
            bool isDone = base.ShutVMDataSync();
            if (isDone)
                ObjList?.ObjChanged.DelHandler(OnObjList_ObjChanged);
            return isDone;
        }

        /// <summary>Shows the records of the list of this view (e.g. a year); the list follows the server's changes.</summary>
        public async Task ApplyData(int recView)
        {
            ObjList?.ObjChanged.DelHandler(OnObjList_ObjChanged);
            var objList = (IObjList<TModel>)await AppClient.Current.GetCachedObjListAsync(typeof(TModel).GetObjInfo().ObjEnum, recView);
            await objList.CacheReady();
            ObjList = objList;
            ObjList.ObjChanged.AddHandler(OnObjList_ObjChanged);
            Dispatcher.Invoke(BuildList);
        }

        private void OnObjList_ObjChanged(object sender, ObjChangedArgs e)
        {
            Dispatcher.Invoke(BuildList);
        }

        /// <summary>Fills ListModel from the list: the records not deleted, in the list's order.</summary>
        public virtual void BuildList()
        {
            CaptureRow();
            ListModel.BeginUpdate(false);
            ListModel.Clear();
            if (ObjList != null)
                ListModel.AddList(ObjList.GetObjDataItems<TModel>(true));
            ListModel.EndUpdate();
            RestoreRow();
        }

        /// <summary>Keeps which row is chosen while the list is built again.</summary>
        protected void CaptureRow()
        {
            m_captureGuid = CurrentItem?.RecGUID ?? EditViewModel.EditObj?.RecGUID ?? Guid.Empty;
        }

        /// <summary>Chooses the kept row again (the list's new copy of it), else the first row.</summary>
        protected void RestoreRow()
        {
            TModel found = ListModel.FirstOrDefault(itm => itm.RecGUID == m_captureGuid);
            CurrentItem = found != null ? found : ListModel.FirstOrDefault();
        }

        /// <summary>A new record of the view (param: the view, e.g. the year) in the editor.</summary>
        public virtual void ExeFormNewCmd(object param)
        {
            TModel newObj = AppClient.Current.CreateObjItem<TModel>(Convert.ToInt32(param));
            newObj.FinalizeObjInit();
            newObj.IsDirty = true;
            m_currentItem = default;
            RaisePropChanged(nameof(CurrentItem));
            EditViewModel.SetEditValue(newObj);
        }

        public virtual bool CanFormNewCmd(object param)
        {
            return HasFormNewCmd && (!OnlyAdminCreate || EditViewModel.IsAdmLogin);
        }

        public virtual void ExeFormSaveCmd(object param)
        {
            EditViewModel.SaveModel();
        }

        public virtual bool CanFormSaveCmd(object param)
        {
            return HasFormSaveCmd && EditViewModel.IsChanged;
        }

        /// <summary>Drops the edits; a new record that was never saved leaves the editor for the chosen row.</summary>
        public virtual void ExeFormCancelCmd(object param)
        {
            EditViewModel.CancelModel();
            if (EditViewModel.EditObj is { RecKEY: 0 })
                EditViewModel.SetEditValue(CurrentItem);
        }

        public virtual bool CanFormCancelCmd(object param)
        {
            return HasFormCancelCmd && EditViewModel.IsDirty;
        }

        /// <summary>Removes the record in the editor.</summary>
        public virtual void ExeFormClearCmd(object param)
        {
            EditViewModel.DeleteModel();
        }

        public virtual bool CanFormClearCmd(object param)
        {
            return HasFormClearCmd && EditViewModel.EditObj is { RecKEY: not 0 } && (!OnlyAdminRemove || EditViewModel.IsAdmLogin);
        }
    }

    /// <summary>A catalog list that loads its records itself: the view 0 of its record type.</summary>
    public class ViewModelObjList<TModel, TEditVM, TFilter> : ViewModelBaseList<TModel, TEditVM, TFilter>
        where TModel : IObjData, new()
        where TEditVM : ViewModelObjEdit<TModel>, new()
        where TFilter : new()
    {
        public override async Task<bool> InitVMDataAsync()
        {
            bool needInit = await base.InitVMDataAsync();
            if (needInit)
                await ApplyData(0);
            return needInit;
        }
    }
}

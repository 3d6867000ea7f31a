/*
 * A window model for editing the ordered list of salary financing entries attached to one salary
 * row (EditObj), which can also copy that list from another row picked in a browser list. EditObj
 * keeps the entries as three parallel arrays (modes, lookup keys, financing record keys), and
 * applySalFinData expands them into FINModel_List using cached lookup lists that InitVMDataAsync
 * loads and awaits. The commands add, remove and reorder entries through their OrderNo values.
 * PersistSalFinData then writes the used entries back into an entity request in OrderNo order.
 */
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace IxmeFen.WuiSalary
{
    public class SalRowFinBrowser_VM : VMChildWnd
    {
        public VMCommand BrowserChooseCmd { get; private set; }
        public VMCommand BrowserCancelCmd { get; private set; }

        public VMCommand FormNewCmd { get; private set; }
        public VMCommand FormClearCmd { get; private set; }
        public VMCommand RowPrevCmd { get; private set; }
        public VMCommand RowNextCmd { get; private set; }

        #region Models
        /// <summary>
        /// Cached rows for the current salary year; the browser list is built from them, and their
        /// change event keeps that list current.
        /// </summary>
        private IObjList<SalRowData> ObjList { get; set; }
        private IObjList m_salDptList;
        private IObjList m_salGrpList;
        private IObjList m_salUntList;
        private IObjList m_adrPrsList;
        private IObjList m_salFinList;

        public NotifyUICollection<SalDptData> DPTModel_List { get { return m_dptModel_List ?? (m_dptModel_List = new NotifyUICollection<SalDptData>()); } }
        public NotifyUICollection<SalGrpData> GRPModel_List { get { return m_grpModel_List ?? (m_grpModel_List = new NotifyUICollection<SalGrpData>()); } }
        public NotifyUICollection<SalUntData> UNTModel_List { get { return m_untModel_List ?? (m_untModel_List = new NotifyUICollection<SalUntData>()); } }
        public NotifyUICollection<AdrPrsData> PRSModel_List { get { return m_prsModel_List ?? (m_prsModel_List = new NotifyUICollection<AdrPrsData>()); } }
        public NotifyUICollection<SalRowData> ListModel { get { return m_listModel ?? (m_listModel = new NotifyUICollection<SalRowData>()); } }
        public NotifyUICollection<SalFinEditVM> FINModel_List { get { return m_finModel_List ?? (m_finModel_List = new NotifyUICollection<SalFinEditVM>()); } }

        private bool m_lockUpdate;
        private SalRowData m_editObj;
        private IxmeFen.List.NotifyUICollection<SalRowData> m_listModel;
        /// <summary>
        /// Typed as object; CloseResult copies financing arrays only when it holds a SalRowData,
        /// otherwise it just closes.
        /// </summary>
        private object m_currentRow;
        private bool m_isSalRowSelection;
        private IxmeFen.List.NotifyUICollection<SalDptData> m_dptModel_List;
        private IxmeFen.List.NotifyUICollection<SalGrpData> m_grpModel_List;
        private IxmeFen.List.NotifyUICollection<SalUntData> m_untModel_List;
        private IxmeFen.List.NotifyUICollection<AdrPrsData> m_prsModel_List;
        private IxmeFen.List.NotifyUICollection<SalFinEditVM> m_finModel_List;
        private SalFinEditVM m_finModel_Selected;

        /// <summary>
        /// Assigning a new row at once rebuilds all entry and lookup lists for it.
        /// </summary>
        public SalRowData EditObj
        {
            get { return m_editObj; }
            set
            {
                SetPropChanged(ref m_editObj, value);
                applySalFinData(fullRefresh: true, revertChanges: false);
            }
        }

        public object CurrentRow
        {
            get { return m_currentRow; }
            set { SetPropChanged(ref m_currentRow, value); }
        }

        /// <summary>
        /// Turning selection on fills ListModel; turning it off clears CurrentRow, so ValidResult
        /// and BrowserChooseCmd stay false until a row is picked again.
        /// </summary>
        public bool IsSalRowSelection
        {
            get { return m_isSalRowSelection; }
            set
            {
                SetPropChanged(ref m_isSalRowSelection, value);
                if (m_isSalRowSelection) { buildList(); } else { CurrentRow = null; }
            }
        }

        public SalFinEditVM FINModel_Selected
        {
            get { return m_finModel_Selected; }
            set { SetPropChanged(ref m_finModel_Selected, value); }
        }
        #endregion
        #region ctor
        public SalRowFinBrowser_VM() : base()
        {
            IsVMAsyncInit = true;

            BrowserChooseCmd = new VMCommand(p => { CloseResult(); }, p => ValidResult());
            BrowserCancelCmd = new VMCommand(p => { CloseCancel(); });

            HasShortClose = false;
            FormNewCmd = new VMCommand(ExeFormNewCmd, CanFormNewCmd);
            FormClearCmd = new VMCommand(ExeFormClearCmd, CanFormClearCmd);
            RowPrevCmd = new VMCommand(ExeRowPrevCmd, CanRowPrevCmd);
            RowNextCmd = new VMCommand(ExeRowNextCmd, CanRowNextCmd);
        }
        #endregion
        #region Overrides
        /// <summary>
        /// The base result tells whether this instance still needs setup; when it does not, no
        /// lists are fetched and no handler is added.
        /// </summary>
        public override async Task<bool> InitVMDataAsync()
        {
            var _needInit = await base.InitVMDataAsync();

            if (_needInit)
            {
                // Row and financing lists are fetched for the salary year, the four lookup lists
                // with 0 as the second argument.
                ObjList = (IObjList<SalRowData>)AppClient.Current.GetCachedObjList(EObjEnum.vrtSalRow, Globals.Salary.SalaryYear);
                m_salFinList = AppClient.Current.GetCachedObjList(EObjEnum.vrtSalFin, Globals.Salary.SalaryYear);
                m_salDptList = AppClient.Current.GetCachedObjList(EObjEnum.SalDptData, 0);
                m_salGrpList = AppClient.Current.GetCachedObjList(EObjEnum.SalGrpData, 0);
                m_salUntList = AppClient.Current.GetCachedObjList(EObjEnum.SalUntData, 0);
                m_adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrsData, 0);

                // All six caches must be ready before applySalFinData, because it reads each
                // lookup list and resolves keys in them.
                await TaskList.Until(ObjList.CacheReady(), m_salFinList.CacheReady(), m_salDptList.CacheReady(), m_salGrpList.CacheReady(), m_salUntList.CacheReady(), m_adrPrsList.CacheReady());

                ObjList?.ObjChanged.AddHandler(OnObjList_ObjChanged);
                applySalFinData(fullRefresh: true, revertChanges: false);
            }

            return _needInit;
        }

        public override bool ShutVMDataSync()
        {
            var _needShut = base.ShutVMDataSync();

            if (_needShut)
            {
                // Removes the handler added in InitVMDataAsync, so later list changes no longer
                // rebuild this window's list.
                ObjList?.ObjChanged.DelHandler(OnObjList_ObjChanged);
            }

            return _needShut;
        }

        public override bool ValidResult()
        {
            return this.CurrentRow != null;
        }

        public override bool CloseResult()
        {
            if (ValidResult())
            {
                this.IsDialogResult = true;
                this.ResultData = null;

                // Copies all three arrays from the picked row so they stay parallel.
                if (this.CurrentRow is SalRowData)
                {
                    // The flag makes any applySalFinData call during the three assignments return
                    // early; the entry list is then rebuilt once, by UpdateModel, after all three
                    // arrays match.
                    m_lockUpdate = true;
                    EditObj.arrFINMODE = ((SalRowData)CurrentRow).arrFINMODE;
                    EditObj.arrFINKEYS = ((SalRowData)CurrentRow).arrFINKEYS;
                    EditObj.arrSALFINS = ((SalRowData)CurrentRow).arrSALFINS;
                    m_lockUpdate = false;

                    UpdateModel();
                }

                this.IsSalRowSelection = false;
                this.CloseAction();
            }
            return this.IsDialogResult;
        }

        public override bool CloseCancel()
        {
            this.CloseAction();
            return true;
        }
        #endregion
        #region Event handlers

        private void OnObjList_ObjChanged(object sender, ObjChangedArgs e)
        {
            buildList();
        }
        #endregion
        #region Helper functions
        /// <summary>
        /// Lists non-deleted rows in ascending RecKEY order, only while the selection mode is on;
        /// otherwise ListModel is left as it was.
        /// </summary>
        private void buildList()
        {
            if (this.IsSalRowSelection)
            {
                ListModel.BeginUpdate(); ListModel.Clear();

                if (ObjList != null)
                {
                    foreach (var itm in ObjList.Where(itm => !itm.RecDEL).OrderBy(itm => itm.RecKEY))
                    {
                        ListModel.Add(itm);
                    }
                }

                ListModel.EndUpdate();
            }
        }

        /// <summary>
        /// Both flags are passed in by callers; the body shown uses neither, and every call
        /// rebuilds all lists from scratch.
        /// </summary>
        private void applySalFinData(bool fullRefresh, bool revertChanges)
        {
            if (EditObj == null || m_lockUpdate) { return; }

            // Each list is wrapped in BeginUpdate/EndUpdate, so it signals a single change instead
            // of one per cleared or added item.
            this.FINModel_List.BeginUpdate(); this.DPTModel_List.BeginUpdate(); this.GRPModel_List.BeginUpdate(); this.UNTModel_List.BeginUpdate(); this.PRSModel_List.BeginUpdate();
            this.FINModel_List.Clear(); this.DPTModel_List.Clear(); this.GRPModel_List.Clear(); this.UNTModel_List.Clear(); this.PRSModel_List.Clear();

            this.DPTModel_List.FillObjList(m_salDptList.ObjView.ObjEnum, false, m_salDptList, x => x.vrtNAME, null);
            this.GRPModel_List.FillObjList(m_salGrpList.ObjView.ObjEnum, false, m_salGrpList, x => x.vrtNAME, null);
            this.UNTModel_List.FillObjList(m_salUntList.ObjView.ObjEnum, false, m_salUntList, x => x.vrtNAME, null);
            // Only people whose scope flags include Salary are offered for employee entries.
            this.PRSModel_List.FillObjList(m_adrPrsList.ObjView.ObjEnum, false, m_adrPrsList, x => x.vrtDISPLAYNAME, x => x.fldSCOPE.IsAnyFlagOf(EAdrScope.Salary));

            // The arrays are used only when all three are non-null and share one length above
            // zero. Example: lengths 3, 3, 2 fall to the else branch, and the row is shown with
            // one new Company entry.
            if (EditObj.arrFINMODE?.Length is var cnt1 && cnt1 > 0 && EditObj.arrFINKEYS?.Length == cnt1 && EditObj.arrSALFINS?.Length == cnt1)
            {
                for (int i = 0; i < cnt1; i++)
                {
                    // Position i of each array describes entry i: its mode, the key of the
                    // department, group, unit or person it targets, and the key of its financing
                    // record.
                    var mode = EditObj.arrFINMODE[i].ToEnum<ESalFinMode>();
                    var key = EditObj.arrFINKEYS[i];
                    // An entry whose financing record is not in the cache is skipped, so
                    // FINModel_List can end up shorter than the arrays.
                    if (m_salFinList.GetObjDataByKey<SalFinData>(EditObj.arrSALFINS[i]) is SalFinData _data)
                    {
                        var vm = new SalFinEditVM(); vm.Init(mode, _data, i);
                        // Company mode has no case here, so such an entry gets no lookup object.
                        switch (mode)
                        {
                            case ESalFinMode.Department: vm.curSalDptData = m_salDptList.GetObjDataByKey<SalDptData>(key); break;
                            case ESalFinMode.Group: vm.curSalGrpData = m_salGrpList.GetObjDataByKey<SalGrpData>(key); break;
                            case ESalFinMode.Unit: vm.curSalUntData = m_salUntList.GetObjDataByKey<SalUntData>(key); break;
                            case ESalFinMode.Employee: vm.curAdrPrsData = m_adrPrsList.GetObjDataByKey<AdrPrsData>(key); break;
                        }
                        this.FINModel_List.Add(vm);
                    }
                    else { Debugger.Break(); }
                }
            }
            else
            {
                // The fallback entry is a newly created financing record for the salary year,
                // given Company mode and position 0.
                var _salFinData = AppClient.Current.CreateObjItem<SalFinData>(Globals.Salary.SalaryYear); _salFinData.FinalizeObjInit();
                var vm = new SalFinEditVM(); vm.Init(ESalFinMode.Company, _salFinData, 0);
                this.FINModel_List.Add(vm);
            }

            this.DPTModel_List.EndUpdate(); this.GRPModel_List.EndUpdate(); this.UNTModel_List.EndUpdate(); this.PRSModel_List.EndUpdate(); this.FINModel_List.EndUpdate();

            // The entry is preselected only when it is the sole entry; with more entries the
            // selection is left alone.
            if (this.FINModel_List.Count == 1) { this.FINModel_Selected = this.FINModel_List[0]; }
        }

        /// <summary>
        /// Moves the selected entry one place by scaling every OrderNo by 10, shifting the selected
        /// one by curOffset and then renumbering 0..n-1 in sorted order. Example: orders 0,1,2,3
        /// with 2 selected and offset -15 become 0,10,5,30, sort as 0,5,10,30, and renumber so the
        /// selected entry gets 1. With +15 it becomes 35 and lands after 30.
        /// </summary>
        private void updateSortOrder(int curOffset)
        {
            if (curOffset != 0 && FINModel_Selected != null)
            {
                foreach (var itm in FINModel_List)
                {
                    itm.OrderNo *= 10;
                    if (itm == FINModel_Selected)
                    {
                        itm.OrderNo += curOffset;
                    }
                }
            }

            // Only OrderNo changes here; the items keep their places in FINModel_List, and callers
            // must sort by OrderNo to see the new order.
            var orderedList = new List<SalFinEditVM>(FINModel_List.OrderBy(itm => itm.OrderNo).ToList());
            for (int i = 0; i < orderedList.Count; i++) { orderedList[i].OrderNo = i; }
        }
        #endregion

        /// <summary>
        /// Writes nothing when there is no row or when no entry is in use; otherwise it also
        /// removes dropped entries from FINModel_List and clears the dirty flag on the ones it
        /// keeps.
        /// </summary>
        public void PersistSalFinData(Messaging.IEntityRequest entityRequest)
        {
            if (EditObj == null) { return; }

            var eoSALROW = new EObjView(EObjEnum.vrtSalRow, Globals.Salary.SalaryYear);
            var eoSALFIN = new EObjView(EObjEnum.vrtSalFin, Globals.Salary.SalaryYear);
            var _recguid = EditObj.RecGUID;
            var cnt = FINModel_List.Count;

            var finKeys = new List<int>();
            var finModes = new List<int>();
            var salFins = new List<SalFinData>();
            var dropList = new List<SalFinEditVM>();

            string firstCompare = null; SalFinEditVM vmItm = null;
            // The first entry is the reference: a later entry with the same compare value
            // duplicates it and is dropped, as is any later entry that is not in use. The first
            // entry itself is never dropped here.
            if (FINModel_List.Count > 0) { firstCompare = FINModel_List[0].EditObj.vrtSINGLETON_COMPARE; }

            for (int i = 1; i < cnt; i++)
            {
                vmItm = FINModel_List[i];
                if (vmItm.EditObj.vrtSINGLETON_COMPARE == firstCompare)
                {
                    dropList.Add(vmItm);
                }
                else if (!vmItm.EditObj.IsUsed)
                {
                    dropList.Add(vmItm);
                }
            }

            cnt = dropList.Count;
            for (int i = 0; i < cnt; i++) { FINModel_List.Remove(dropList[i]); }

            // Removals happen first, so the arrays are built in OrderNo order from what remains;
            // unused entries left over, such as an unused first entry, are skipped below.
            var vmList = new List<SalFinEditVM>(FINModel_List.OrderBy(itm => itm.OrderNo).ToList());

            for (int i = 0; i < vmList.Count; i++)
            {
                vmItm = vmList[i];
                if (vmItm.EditObj.IsUsed)
                {
                    finKeys.Add(vmItm.vrtRECKEY);
                    finModes.Add((int)vmItm.SalFinMode);
                    vmItm.EditObj.IsDirty = false;
                    vmItm.EditObj.InvalidateBags();
                    salFins.Add(vmItm.EditObj);
                }
            }

            if (finKeys.Count > 0)
            {
                // The result order lists financing records before the row, and the singleton array
                // call links those records to the row through their arrOWNERS and the row's
                // arrSALFINS.
                entityRequest.AddResultOrder(eoSALFIN, eoSALROW);

                // Modes and keys are added at the same index for each used entry, so the written
                // arrays stay parallel with the financing records.
                entityRequest.AddIntegerArray(eoSALROW, _recguid, (int)SalRowData.EField.arrFINMODE, finModes.ToArray());
                entityRequest.AddIntegerArray(eoSALROW, _recguid, (int)SalRowData.EField.arrFINKEYS, finKeys.ToArray());

                entityRequest.AddSingletonArray(eoSALFIN, salFins.ToArray(), eoSALROW, _recguid, (int)SalFinData.EField.arrOWNERS, (int)SalRowData.EField.arrSALFINS);
            }
        }

        public void UpdateModel()
        {
            applySalFinData(fullRefresh: false, revertChanges: false);
        }

        public void CancelModel()
        {
            applySalFinData(fullRefresh: false, revertChanges: true);
        }

        /// <summary>
        /// True when any entry is dirty.
        /// </summary>
        public bool IsDirty { get { return FINModel_List.Where(itm => itm.IsDirty).FirstOrDefault() is not null; } }

        /// <summary>
        /// True only when some entry is dirty and no entry reports an error.
        /// </summary>
        public bool IsChanged { get { return IsDirty && FINModel_List.Where(itm => itm.IsError).FirstOrDefault() is null; } }

        public virtual void ExeFormNewCmd(object param)
        {
            var _salFinData = AppClient.Current.CreateObjItem<SalFinData>(Globals.Salary.SalaryYear); _salFinData.FinalizeObjInit();

            // A new entry follows the selected entry's mode, with Department used when nothing is
            // selected and in place of Company.
            var vmMode = FINModel_Selected?.SalFinMode ?? ESalFinMode.Department; vmMode = vmMode == ESalFinMode.Company ? ESalFinMode.Department : vmMode;
            // The current count is passed as the third argument, the same position index that
            // applySalFinData passes for each entry.
            var vm = new SalFinEditVM(); vm.Init(vmMode, _salFinData, this.FINModel_List.Count);

            this.FINModel_List.Add(vm); this.FINModel_Selected = vm;
        }
        public virtual bool CanFormNewCmd(object param)
        {
            return true;
        }

        public virtual void ExeFormClearCmd(object param)
        {
            this.FINModel_List.Remove(FINModel_Selected); this.FINModel_Selected = null;

            updateSortOrder(0);
        }
        /// <summary>
        /// The entry at OrderNo 0 cannot be removed, so at least one entry is always kept.
        /// </summary>
        public virtual bool CanFormClearCmd(object param)
        {
            return FINModel_Selected is not null && FINModel_Selected.OrderNo > 0;
        }

        public virtual void ExeRowPrevCmd(object param)
        {
            updateSortOrder(-15);
        }
        /// <summary>
        /// Needs more than two entries; entries at OrderNo 0 and 1 cannot move up, so the first
        /// entry keeps its place.
        /// </summary>
        public virtual bool CanRowPrevCmd(object param)
        {
            return FINModel_List.Count > 2 && FINModel_Selected is not null && FINModel_Selected.OrderNo > 1;
        }

        public virtual void ExeRowNextCmd(object param)
        {
            updateSortOrder(+15);
        }
        /// <summary>
        /// The first entry and the last entry cannot move down; together with the previous rule,
        /// position 0 stays fixed.
        /// </summary>
        public virtual bool CanRowNextCmd(object param)
        {
            return FINModel_List.Count > 2 && FINModel_Selected is not null && FINModel_Selected.OrderNo > 0 && FINModel_Selected.OrderNo < FINModel_List.Count - 1;
        }
    }
}

/*
 * Edits the headquarters address list of two person records taken from the cached AdrPrsData list,
 * the main record (fldAPPPRS 81) and an optional deputy record (fldAPPPRS 82). ApplyPerson clones
 * both records, and ApplyAssigns turns the main record's fldLOCASSIGNS into one SalLocEdit_VM per
 * entry: the headquarters first, then the branches. Property-change handlers on the records and on
 * each entry refresh the save command's state. Save and cancel are enabled by dirty or changed
 * flags, or by a change in the entry count since the last load or save. SaveModel writes the
 * entries back in list order and sends one write request for both records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiSalary
{
    /// <summary>
    ///     Address-editor for headquarter `AddressPerson-MAIN` and branches.
    /// </summary>
    public class SalAdrEdit_VM : ViewModelPage
    {
        public SalAdrEdit_VM() {
            // The constructor only wires up commands; the records are loaded later, in
            // InitVMDataAsync.
            IsVMAsyncInit = true;

            FormSaveCmd = new VMCommand(ExeFormSaveCmd, CanFormSaveCmd);
            FormCancelCmd = new VMCommand(ExeFormCancelCmd, CanFormCancelCmd);

            BranchNewCmd = new VMCommand(ExeBranchNewCmd, CanBranchNewCmd);
            BranchDelCmd = new VMCommand(ExeBranchDelCmd, CanBranchDelCmd);
        }

        #region ViewModel asynchronous Data Management

        /// <summary>
        /// Loads the cached list only when the base reports that initialisation is needed, and
        /// passes that flag on unchanged.
        /// </summary>
        public override async Task<bool> InitVMDataAsync() {
            bool needInit = await base.InitVMDataAsync();

            if (needInit) {
                m_adrPrsList = await AppClient.Current.GetCachedObjListAsync(EObjEnum.AdrPrsData);
                ApplyPerson();
            }

            return needInit;
        }

        /// <summary>
        /// Registered only while the main record is missing. It detaches itself and re-runs
        /// ApplyPerson on the UI dispatcher. If the record is still absent, ApplyPerson attaches it
        /// again.
        /// </summary>
        void OnObjListChanged(object? sender, ObjChangedArgs e) {
            m_adrPrsList?.ObjChanged.DelHandler(OnObjListChanged);

            UIHelper.GetDispatcher().Invoke(()
                => {
                    ApplyPerson();
                    return;
                }
            );
        }

        void OnSalObjMain_PropertyChanged(object? sender, PropertyChangedEventArgs e) {
            // Refreshes the save state on any property change except fldLOCASSIGNS, which
            // SaveModel assigns directly.
            if ("fldLOCASSIGNS" != e.PropertyName) {
                FormSaveCmd?.FireCanExecuteChanged();
                FormSaveCmd?.FireCanExecuteChanged();
            }
        }

        void OnSalObjDpty_PropertyChanged(object? sender, PropertyChangedEventArgs e) {
            if ("fldLOCASSIGNS" != e.PropertyName) {
                FormSaveCmd?.FireCanExecuteChanged();
                FormSaveCmd?.FireCanExecuteChanged();
            }
        }

        /// <summary>
        /// Attached to every entry's EditObj, so edits in any headquarters or branch form
        /// re-evaluate the save command.
        /// </summary>
        void OnAdrLocAssign_PropertyChanged(object? sender, PropertyChangedEventArgs e) {
            FormSaveCmd?.FireCanExecuteChanged();
            FormSaveCmd?.FireCanExecuteChanged();
        }

        #endregion
        #region ViewModel Management

        /// <summary>
        /// Settles pending edits by saving or reverting before leaving the page; navigation itself
        /// is never blocked.
        /// </summary>
        public override bool CanNavigate() {
            SetEditValid();
            return true;
        }

        /// <summary>
        /// Handlers are removed before the records are replaced, so the old clones stop refreshing
        /// the command. The clones are edited, and the cached list entries stay untouched until a
        /// save.
        /// </summary>
        void ApplyPerson() {
            EditObjMain?.PropChanged.DelHandler(OnSalObjMain_PropertyChanged);
            EditObjDpty?.PropChanged.DelHandler(OnSalObjMain_PropertyChanged);

            // FirstOrDefault gives null when no entry matches, and NullOrClone keeps that null.
            EditObjMain = (m_adrPrsList!.Where(itm => 81 == (int)(itm as AdrPrsData)!.fldAPPPRS).FirstOrDefault() as AdrPrsData).NullOrClone();
            EditObjDpty = (m_adrPrsList!.Where(itm => 82 == (int)(itm as AdrPrsData)!.fldAPPPRS).FirstOrDefault() as AdrPrsData).NullOrClone();

            if (null != EditObjMain) {
                ApplyAssigns(false);
            } else {
                // With no main record there is nothing to edit yet, so the page waits for the
                // cached list to change.
                m_adrPrsList?.ObjChanged.AddHandler(OnObjListChanged);
            }

            if (null != EditObjMain) {
                // Cleared so that a freshly loaded record does not count as a pending edit for the
                // cancel command.
                EditObjMain.IsDirty = false;
                EditObjMain.PropChanged.AddHandler(OnSalObjMain_PropertyChanged);
            }

            if (null != EditObjDpty) {
                EditObjDpty.IsDirty = false;
                EditObjDpty.PropChanged.AddHandler(OnSalObjMain_PropertyChanged);
            }

            IsMissing = null == EditObjMain!;
        }

        /// <summary>
        /// Rebuilds the entry list from the current main record. With no main record the list stays
        /// empty and CurrentViewModel becomes null.
        /// </summary>
        void ApplyAssigns(bool revertChanges) {
            EditViewModels.BeginUpdate();

            foreach(SalLocEdit_VM alev in EditViewModels) {
                alev.EditObj.PropChanged.DelHandler(OnAdrLocAssign_PropertyChanged);
            }

            EditViewModels.Clear();

            if (null != EditObjMain) {
                if (0 < EditObjMain.fldLOCASSIGNS?.Length) {
                    // Entry 0 of fldLOCASSIGNS is always the headquarters. An empty array gets a
                    // fresh assignment with the country preset to DE.
                    vrtADRLOC_MAIN = EditObjMain.fldLOCASSIGNS[0];
                } else {
                    vrtADRLOC_MAIN = new AdrLocAssign { fldCOUNTRY = ECountry.DE };
                    vrtADRLOC_MAIN.FinalizeObjInit();
                }

                if (0 < EditObjDpty?.fldLOCASSIGNS?.Length) {
                    vrtADRLOC_DPTY = EditObjDpty.fldLOCASSIGNS[0];
                } else if (null != EditObjDpty) {
                    vrtADRLOC_DPTY = new AdrLocAssign { fldCOUNTRY = ECountry.DE };
                    vrtADRLOC_DPTY.FinalizeObjInit();
                }
                SalLocEdit_VM editOffice = new(vrtADRLOC_MAIN, "txt_Headquarter");
                editOffice.InitVMData();
                EditViewModels.Add(editOffice);

                // Entries from index 1 on become branch editors. For example, three assignments
                // give the headquarters plus two branches.
                if (1 < EditObjMain.fldLOCASSIGNS?.Length) {
                    for (int i = 1; i < EditObjMain.fldLOCASSIGNS.Length; i++) {
                        AdrLocAssign adrLocMain = EditObjMain.fldLOCASSIGNS[i];
                        adrLocMain.FinalizeObjInit();
                        SalLocEdit_VM editBranch = new(adrLocMain, "txt_Branch");
                        editBranch.InitVMData();
                        EditViewModels.Add(editBranch);
                    }
                }
            }

            foreach(SalLocEdit_VM alev in EditViewModels) {
                alev.EditObj.PropChanged.AddHandler(OnAdrLocAssign_PropertyChanged);
            }

            EditViewModels.EndUpdate();

            // Remembers the entry count, so that adding or deleting a branch later shows up as a
            // difference in the command checks.
            m_adrLocCount = EditViewModels.Count;

            CurrentViewModel = m_editViewModels.IsUsed() ? m_editViewModels[0] : null;
        }

        #endregion
        #region ViewModel Properties

        IObjList? m_adrPrsList;
        int m_adrLocCount;
        bool m_isMissing;
        public bool IsMissing {
            get => m_isMissing; 
            set => 
                SetPropChanged(ref m_isMissing, value);
        }

        AdrPrsData? m_editObjMain;
        public AdrPrsData? EditObjMain { 
            get => m_editObjMain!; 
            set => 
                SetPropChanged(ref m_editObjMain, value!);
        }

        AdrPrsData? m_editObjDpty;
        public AdrPrsData? EditObjDpty {
            get => m_editObjDpty!;
            set {
                SetPropChanged(ref m_editObjDpty, value!);
                RaisePropChanged(nameof(vrtDEPUTY_ACTIV));
            }
        }

        /// <summary>
        /// If there are dirty flags but no real change, it reverts silently. If there is a real
        /// change, the user chooses between saving and reverting.
        /// </summary>
        public void SetEditValid() {
            if (CanFormCancelCmd(null)) { // Is any change made so far
                if (!CanFormSaveCmd(null)) {
                    RevertChanges();
                } else { // Ask for confirmation
                    if (DxDialog.AskConfirmation("txt_AskSaveChanges")) {
                        SaveModel();
                    } else {
                        RevertChanges();
                    }
                }
            }
        }

        /// <summary>
        /// The entries go back in list order. Index 0 stays the headquarters because the delete
        /// command never removes the first entry.
        /// </summary>
        public void SaveModel() {
            List<AdrLocAssign> asgnList = new();

            foreach (SalLocEdit_VM alev in EditViewModels) {
                alev.EditObj.IsDirty = false;
                alev.EditObj.InvalidateBags();
                asgnList.Add(alev.EditObj);
            }
            EditObjMain!.fldLOCASSIGNS = asgnList.ToArray();

            EditObjMain.IsDirty = false;
            EditObjMain.InvalidateBags();

            // A page without a deputy record writes the headquarters alone.
            if (null != EditObjDpty) {
                vrtADRLOC_DPTY.IsDirty = false;
                vrtADRLOC_DPTY.InvalidateBags();
                // The deputy record always stores exactly one assignment, its own headquarters.
                EditObjDpty.fldLOCASSIGNS = new AdrLocAssign[] { vrtADRLOC_DPTY };

                EditObjDpty.IsDirty = false;
                EditObjDpty.InvalidateBags();
            }

            // Both records go into one request. The request is invoked without waiting for its
            // result.
            IEntityRequest request = EntityRequest.Compose().AddEntityWrite(EditObjMain);
            if (null != EditObjDpty)
                request.AddEntityWrite(EditObjDpty);
            request.InvokeForget();

            // Resets the baseline count, so that added or removed branches no longer count as
            // unsaved.
            m_adrLocCount = EditViewModels.Count;
        }

        /// <summary>
        /// Restores both records and rebuilds the entries from the restored main record.
        /// </summary>
        public void RevertChanges() {
            EditObjMain!.RevertChanges();
            EditObjDpty?.RevertChanges();
            ApplyAssigns(true);
        }

        public bool vrtDEPUTY_ACTIV {
            // Reads false when there is no deputy record. The setter does nothing in that case.
            get => EditObjDpty is not null && EditObjDpty.RecACTIV;
            set {
                if (EditObjDpty is not null) {
                    EditObjDpty.RecACTIV = value; 
                    EditObjDpty.RecINFO_Update();
                    RaisePropChanged(nameof(vrtDEPUTY_ACTIV));
                }
            }
        }

        AdrLocAssign m_vrtADRLOC_MAIN;
        public AdrLocAssign vrtADRLOC_MAIN {
            get => m_vrtADRLOC_MAIN;
            set => 
                SetPropChanged(ref m_vrtADRLOC_MAIN, value);
        }

        AdrLocAssign m_vrtADRLOC_DPTY;
        public AdrLocAssign vrtADRLOC_DPTY {
            get => m_vrtADRLOC_DPTY;
            set =>
                SetPropChanged(ref m_vrtADRLOC_DPTY, value);
        }

        readonly NotifyUICollection<SalLocEdit_VM> m_editViewModels = new(false);
        public NotifyUICollection<SalLocEdit_VM> EditViewModels => m_editViewModels;

        SalLocEdit_VM? m_currentViewModel;
        public SalLocEdit_VM? CurrentViewModel {
            get => m_currentViewModel;
            set => SetPropChanged(ref m_currentViewModel, value);
        }

        #endregion
        #region Command Execution and States

        /// <summary>
        /// The Exe and Can pairs below back the commands built in the constructor.
        /// </summary>
        public VMCommand FormSaveCmd { get; private set; }
        void ExeFormSaveCmd(object? param) {
            SaveModel();
        }
        bool CanFormSaveCmd(object? param) {
            // Entry 0 edits vrtADRLOC_MAIN, which is checked directly above. So the loop starts at
            // the first branch. For example, four entries loaded and one added gives 5 ≠ 4, which
            // enables saving.
            bool anyChange = m_adrLocCount != EditViewModels.Count;
            anyChange = anyChange || (EditObjMain?.IsChanged ?? false);
            anyChange = anyChange || (EditObjDpty?.IsChanged ?? false);
            anyChange = anyChange || (vrtADRLOC_MAIN?.IsChanged ?? false);
            anyChange = anyChange || (vrtADRLOC_DPTY?.IsChanged ?? false);

            for (int i = 1; i < EditViewModels.Count; i++) {
                anyChange = anyChange || (EditViewModels[i]?.EditObj.IsChanged ?? false);
            }

            return anyChange;
        }

        public VMCommand FormCancelCmd { get; private set; }
        private void ExeFormCancelCmd(object? param) {
            RevertChanges();
        }
        private bool CanFormCancelCmd(object? param) {
            // Mirrors the save check but uses IsDirty instead of IsChanged, so cancel can be
            // enabled while save is not.
            bool anyChange = m_adrLocCount != EditViewModels.Count;
            anyChange = anyChange || (EditObjMain?.IsDirty ?? false);
            anyChange = anyChange || (EditObjDpty?.IsDirty ?? false);

            anyChange = anyChange || (vrtADRLOC_MAIN?.IsDirty ?? false);
            anyChange = anyChange || (vrtADRLOC_DPTY?.IsDirty ?? false);

            for (int i = 1; i < EditViewModels.Count; i++) {
                anyChange = anyChange || (EditViewModels[i].EditObj?.IsDirty ?? false);
            }

            return anyChange;
        }

        public VMCommand BranchNewCmd { get; private set; }
        void ExeBranchNewCmd(object? param) {

            // A new branch starts with the country preset to DE. It is appended, selected, and
            // watched for edits. Its addition alone raises the entry count above the stored
            // baseline.
            AdrLocAssign branch = new AdrLocAssign { fldCOUNTRY = ECountry.DE };
            branch.FinalizeObjInit();

            SalLocEdit_VM editBranch = new(branch, "txt_Branch");
            editBranch.InitVMData();

            m_editViewModels.Add(editBranch);
            CurrentViewModel = editBranch;

            CurrentViewModel.EditObj?.PropChanged.AddHandler(OnAdrLocAssign_PropertyChanged);
        }
        bool CanBranchNewCmd(object? param) {
            // Branches follow the headquarters entry, so none is added while its record is missing.
            return null != EditObjMain;
        }

        public VMCommand BranchDelCmd { get; private set; }
        /// <summary>
        /// Detaches the handler before removing the entry, then selects the headquarters entry.
        /// </summary>
        void ExeBranchDelCmd(object? param) {
            CurrentViewModel!.EditObj?.PropChanged.DelHandler(OnAdrLocAssign_PropertyChanged);

            EditViewModels.Remove(CurrentViewModel!);
            CurrentViewModel = EditViewModels[0];
        }
        bool CanBranchDelCmd(object? param) {
            return null != CurrentViewModel 
                // Disable delete if it's the first entry
                && CurrentViewModel != EditViewModels[0];
        }

        #endregion
    }
} // namespace IxmeFen.WuiSalary

/*
 * View model for a tax year's user document list, held in TaxData.TaxUsrList as TaxUsrItem
 * entries. InitTaxYear binds it to a TaxEditVM and sets the AsyncInit signal that ApplyDocuments
 * waits on before it fills the list. When the current item's SysDocData is changed, the item is
 * re-evaluated, an annex update is queued on the form view, and the item is queued on a timer.
 * That timer, an explicit call or the tax-year shutdown then writes the changed items in one
 * entity request, which is skipped in simulation. Dropped files and the insert command open the
 * document wizard, and removal clears the document flag after the user confirms.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Implements IFileDragDropTarget so that dropped files reach OnFileDrop and open the document
    /// wizard.
    /// </summary>
    public class UsrViewVM : ViewModelPage, IFileDragDropTarget
    {
        private TaxEditVM m_taxEditVM;
        private TaxUsrItem m_taxUsrCurrent;
        private object m_lockUsrStore = new object();

        #region Constructors

        public UsrViewVM()
        {
            UsrItemInsertCmd = new VMCommand(ExeUsrItemInsertCmd, CanUsrItemInsertCmd);
            UsrItemRemoveCmd = new VMCommand(ExeUsrItemRemoveCmd, CanUsrItemRemoveCmd);
            PageKeyRoutingCmd = new VMCommand(ExePageKeyRoutingCmd);

            // The AsyncInit signal starts as false; InitTaxYear sets it to true once a TaxEditVM
            // is attached.
            AsyncInit.SignalStart(false);
        }
        public override bool InitVMDataSync()
        {
            return base.InitVMDataSync();
        }
        public override bool ShutVMDataSync()
        {
            bool isShut = base.ShutVMDataSync();
            if (isShut)
                ShutTaxYear();
            return isShut;
        }

        public void InitTaxYear(TaxEditVM taxEditVM)
        {
            m_taxEditVM = taxEditVM;
            // Signalled only after m_taxEditVM is assigned, so code waiting on AsyncInit can reach
            // TaxData.
            AsyncInit.SignalState(true);
        }
        public void ShutTaxYear()
        {
            // Shutdown passes every list item, not only the current one; TaxUsrPersistNow skips
            // the items that have not changed.
            TaxUsrPersistAll();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets the TaxData.
        /// </summary>
        public TaxData TaxData => m_taxEditVM?.TaxData;

        /// <summary>
        /// Gets the TaxPrsData.
        /// </summary>
        TaxPrsData TaxPrsData => m_taxEditVM?.TaxPrsData;

        /// <summary>
        /// Gets the FrmViewVM.
        /// </summary>
        public FrmViewVM FrmViewVM => m_taxEditVM?.FrmViewVM;

        /// <summary>
        /// Sets the current item.
        /// </summary>
        public TaxUsrItem TaxUsrCurrent
        {
            get => m_taxUsrCurrent;
            set
            {
                // Detaches the handler from the outgoing item first, so only the current item's
                // edits reach OnTaxUsr_PropertyChanged.
                m_taxUsrCurrent?.EditObj?.PropChanged.DelHandler(OnTaxUsr_PropertyChanged);

                // If the selection is cleared while the previous item is still in the list, that
                // item is selected again after 100 ms and the element that had keyboard focus is
                // focused again after 200 ms.
                if (value == null && m_taxUsrCurrent != null &&
                    TaxData.TaxUsrList.Contains(m_taxUsrCurrent))
                {
                    TaxUsrItem _curItem = m_taxUsrCurrent;
                    System.Windows.UIElement _curControl = System.Windows.Input.Keyboard.FocusedElement as System.Windows.UIElement;
                    Task.Delay(100).ContinueWith(t => TaxUsrCurrent = _curItem);
                    if (_curControl != null)
                        Task.Delay(200).ContinueWith(t => _curControl.DxSetFocus());
                }
                SetPropChanged(ref m_taxUsrCurrent, value);
                // The handler is attached only after the new value is stored and announced, and
                // only when the item has an EditObj.
                m_taxUsrCurrent?.EditObj?.PropChanged.AddHandler(OnTaxUsr_PropertyChanged);
            }
        }
        void OnTaxUsr_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            SysDocData usrData = TaxUsrCurrent?.EditObj;
            // Acts only when the SysDocData reports IsChanged. The annex timer is keyed by the
            // record's Guid string, and the item itself is queued so the timer later hands it to
            // TaxUsrPersistNow.
            if (usrData?.IsChanged == true)
            {
                TaxUsrCurrent.EvalData();
                TaxUsrCurrent.EvalAnnex();
                FrmViewVM?.TimerAnnexUpdate.Collect(usrData.RecGUID.ToString());
                TimerUsrUpdate.Collect(TaxUsrCurrent);
            }
        }

        internal async Task ApplyDocuments(IObjList objList, bool isUpdate)
        {
            // Waits on the AsyncInit signal before touching TaxData, which stays null until
            // InitTaxYear assigns the TaxEditVM.
            await AsyncInit.AwaitState(false);
            DxCollectionHelper.FillObjVMList<SysDocData, TaxUsrItem, ITaxTreeItem, string>(TaxData.TaxUsrList, EObjEnum.SysDocData, isUpdate, objList);
        }

        #endregion
        #region Store methods

        /// <summary>
        /// Created lazily on first use with 5000 and TaxUsrPersistNow as its callback, so queued
        /// items reach TaxUsrPersistNow as a list.
        /// </summary>
        internal Async.TimerQueueHelper<TaxUsrItem> TimerUsrUpdate
        => m_timerUsrUpdate ?? (m_timerUsrUpdate = new Async.TimerQueueHelper<TaxUsrItem>(5000, TaxUsrPersistNow));
        private Async.TimerQueueHelper<TaxUsrItem> m_timerUsrUpdate;

        public void TaxUsrPersistCurrent() => TaxUsrPersistNow(new System.Collections.Generic.List<TaxUsrItem>() { TaxUsrCurrent });
        public void TaxUsrPersistAll() => TaxUsrPersistNow(TaxData.TaxUsrList.Cast<TaxUsrItem>().ToList());

        private void TaxUsrPersistNow(System.Collections.Generic.List<TaxUsrItem> callbackData)
        {
            // Stops the pending timer, if one has been created, before writing directly.
            m_timerUsrUpdate?.Stop();

            // In simulation mode nothing is written and the items' change flags are left as they
            // are.
            if (!TaxData.IsSimulation)
            {
                int ucount = 0;
                var entWrite = EntityRequest.Compose();
                var queryId = TaxData.UsrDataQueryId;
                foreach (var item in callbackData)
                {
                    // Each changed item gets the tax year stamped, IsDirty cleared and its bags
                    // invalidated before its write is added under the user-data query id. Example:
                    // three items with one changed give ucount 1 and one request; with none
                    // changed ucount stays 0 and no request is sent.
                    if (item.EditObj.IsChanged)
                    {
                        ucount++;
                        item.EditObj.fldYEAR = TaxData.TaxYear;
                        item.EditObj.IsDirty = false;
                        item.EditObj.InvalidateBags();
                        entWrite.AddEntityWrite(item.EditObj, true, queryId);
                    }
                }
                if (ucount > 0)
                    entWrite.InvokeForget();
            }
        }

        #endregion
        #region OnFileDrop

        /// <summary>
        /// OnFileDrop event handler.
        /// </summary>
        public void OnFileDrop(string[] filePaths)
        {
            NewDocument(filePaths);
        }

        #endregion
        #region Execute Commands

        /// <summary>
        /// Gets a Command for UsrItem insertion.
        /// </summary>
        public VMCommand UsrItemInsertCmd { get; private set; }
        private void ExeUsrItemInsertCmd(object param)
        {
            NewDocument(null);
        }
        private bool CanUsrItemInsertCmd(object param)
        {
            return !TaxData.IsSimulation;
        }

        /// <summary>
        /// Gets a Command for UsrItem removal.
        /// </summary>
        public VMCommand UsrItemRemoveCmd { get; private set; }
        private void ExeUsrItemRemoveCmd(object param)
        {
            if (param is TaxUsrItem taxUsrItem && taxUsrItem?.EditObj is SysDocData sysDocData)
            {
                if (XamlControls.DxDialog.AskConfirmation("txt_AskDeleteDoc"))
                {
                    // Clears only the Document bit, and the record is marked deleted only when no
                    // file flag remains. Example: Document alone becomes None, so RecDEL is true;
                    // Document plus another flag keeps the other flag, so RecDEL stays false.
                    sysDocData.fldDOCFILE &= ~ESysDocFile.Document;
                    sysDocData.RecDEL = sysDocData.fldDOCFILE == ESysDocFile.None;
                    EntityRequest.Compose().AddEntityWrite(sysDocData, false).InvokeForget();
                }
            }
        }
        private bool CanUsrItemRemoveCmd(object param)
        {
            return !TaxData.IsSimulation && param is TaxUsrItem;
        }

        /// <summary>
        /// Gets a Command for Key routing.
        /// </summary>
        public VMCommand PageKeyRoutingCmd { get; private set; }
        private void ExePageKeyRoutingCmd(object param)
        {
            bool extUp = (System.Windows.Input.Key)param == System.Windows.Input.Key.PageUp;
            bool extDn = (System.Windows.Input.Key)param == System.Windows.Input.Key.PageDown;

            // Only PageUp and PageDown change the selection; any other key does nothing.
            if (extUp | extDn)
            {
                // extDn gives GetMoveItem the direction, with DocGroup and DisplayName passed as
                // name arrays. A result that is not a TaxUsrItem leaves the selection unchanged.
                if (TaxData.TaxUsrList.GetMoveItem(TaxUsrCurrent, extDn, new[] { "DocGroup" }, new[] { "DisplayName" }) is TaxUsrItem selTarget)
                {
                    TaxUsrCurrent = selTarget;
                }
            }
        }

        #endregion
        #region New Document/Annex

        /// <summary>
        /// The dropped paths, or null from the insert command, become the wizard's NewFileList. The
        /// modal wizard is handed to the UI dispatcher through InvokeForgetOnInput rather than
        /// shown inline.
        /// </summary>
        private void NewDocument(params string[] fileNames)
        {
            TaxDocumentWizardVM dlgVM = new TaxDocumentWizardVM();
            dlgVM.TaxData = TaxData;
            dlgVM.NewFileList = fileNames;
            dlgVM.IsCreationView = true;

            IxmeFen.WpfFunc.UIHelper.GetDispatcher().InvokeForgetOnInput(() =>
                ((DxChildWnd)new TaxDocumentWizard()).ShowModal(dlgVM));
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections;
using IxmeFen.List;
using IxmeFen.Async;
using IxmeFen.Compression;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.TaxDefines;
using IxmeFen.XamlControls;
using IxmeFen.WpfControls;
using IxmeFen.Client;

using IxmeFen.Config;
using IxmeFen.Client.Display;

namespace IxmeFen.WpfTax
{
    /// <summary>
    /// Collects data for tax macro execution.
    /// </summary>
    public class TaxData
    {
        private TaxValorAccess m_taxValorAccess;

        private DictIntOf<ITaxCell> m_dictFocus;
        private DictTxtOf<IEnumItem[]> m_dictTaxEnums;

        private TimerQueueHelper<Boolean> m_timerTaxDataPersist;
        private TimerQueueHelper<Boolean> m_timerTaxPersonPersist;

        private TaxValorEditVM m_valorVM;

        // effective tax form data information
        public AdrPrsData AdrPrsData { get; private set; }

        // source tax form data information
        public TaxPrsData TaxPrsData { get; private set; }

        // person tax assign
        public PrsTaxAssign PrsTaxAssign { get; private set; }

        // tax form edition year
        public ETaxFormYear TaxFormYear { get; private set; }

        // tax assessment year
        public Int32 TaxYear { get; private set; }

        // is forwarded from previous year taxation
        public Boolean IsForwarded { get; private set; }

        // is current tax form edition year
        public Boolean IsCurrentYear { get; private set; }

        // is passed tax form edition year
        public Boolean IsPassedYear { get; private set; }

        // tax key DAT access type for macro execution callback
        public Type TaxKeyDatType { get; private set; }

        // tax key FRM access type for macro execution callback
        public Type TaxKeyFrmType { get; private set; }

        // tax key PRS access type for macro execution callback
        public Type TaxKeyPrsType { get; private set; }

        // tax key TBL access type for macro execution callback
        public Type TaxKeyTblType { get; private set; }

        // current tax form during shutdown callback
        public Object CurrentTaxForm { get; set; }

        // pre-load tax tree items checking callback
        public Func<ITaxTreeItem[]> OnFormCheckForwarded { get; set; }

        // post-load tax data forwarded callback
        public Action OnFormDataForwarded { get; set; }

        // post-load tax cell data forwarded callback
        public Action OnCellDataForwarded { get; set; }

        // post-load tax data callback
        public Func<Byte[], Task> OnFormDataLoaded { get; set; }

        // pre-save tax tree data callback
        public Func<Byte[]> OnFormTreePersist { get; set; }

        // tax data state update callback
        public Action<ETaxDataState> OnFormDataState { get; set; }

        // tax data changed callback
        public Action<Object> OnFormDataChanged { get; set; }

        // tax data force close callback
        public Action OnFormForceClose { get; set; }

        // task item creation callback
        public Func<ITaxCell, DependencyObject, ITaxTaskItem> OnTaskItemCreate { get; set; }

        // task item changed callback
        public Action<ITaxTaskItem, Int32, Boolean> OnTaskItemChanged { get; set; }

        // tax form enabled
        public Boolean IsFrmDisplay { get; private set; }

        // tax pdf enabled
        public Boolean IsPdfDisplay { get; private set; }

        // tax pdf display data
        public PdfImageDisplay PdfDisplayPages { get; private set; }

        // tax program export control
        public CfgTaxExportView TaxExportInfo { get; private set; }

        // tax data dbt query id
        public Guid UsrDataQueryId { get; set; }

        // indicate data ready state
        public Boolean IsLoaded { get; private set; }

        // indicate structurally ready state
        public Boolean IsReady { get; private set; }

        // indicate destruction state
        public Boolean IsClosed { get; private set; }

        // indicate processing state
        public Boolean IsLocked { get; private set; }

        // indicate program import
        public Boolean IsImporting { get; set; }

        // indicate simulation state
        public Boolean IsSimulation { get; set; }

        // input state
        public Boolean HasInput { get; private set; }

        // output state
        public Boolean HasOutput { get; private set; }

        // output document allows boxed font changes
        public Boolean AllowBoxedFonts { get; set; }

        // output document allows header data changes
        public Boolean IsHFAdrVisible { get; set; } = true;

        // output document allows header data changes
        public Boolean IsHFPrsBirthVisible { get; set; } = true;

        // output document allows header data changes
        public Boolean IsHFPrsMaritalVisible { get; set; } = true;

        // output document allows header data changes
        public Boolean IsHFPrsReligionVisible { get; set; } = true;

        // administration compatibility option
        public Boolean IsAccountLeadIban { get; set; }

        // agent compatibility option
        public Boolean IsTaxNoCopyRGP { get; set; }

        // agent compatibility option
        public Boolean IsTaxNoFwdManual { get; set; }

        // person text template access
        public String TxtPersonP1 { get; set; }

        // person text template access
        public String TxtPersonP2 { get; set; }

        // document text template access
        public String TxtTaxTimeCalc { get; set; }

        /// <summary>
        /// current data source.
        /// </summary>
        public TaxFrmData TaxFrmData { get; set; }

        /// <summary>
        /// current tax form cell tree.
        /// </summary>
        public DictIntOf<ITaxTreeItem> DictTaxFrm { get; private set; } = new DictIntOf<ITaxTreeItem>();

        /// <summary>
        /// current tax form list.
        /// </summary>
        public NotifyUICollection<ITaxTreeItem> TaxFrmList { get; private set; } = new NotifyUICollection<ITaxTreeItem>(false);

        /// <summary>
        /// current tax pdf form list.
        /// </summary>
        public NotifyUICollection<ITaxTreeItem> PdfFrmList { get; private set; } = new NotifyUICollection<ITaxTreeItem>(false);

        /// <summary>
        /// current tax document list.
        /// </summary>
        public NotifyUICollection<ITaxTreeItem> TaxDocList { get; private set; } = new NotifyUICollection<ITaxTreeItem>(false);

        /// <summary>
        /// current tax user list.
        /// </summary>
        public NotifyUICollection<ITaxTreeItem> TaxUsrList { get; private set; } = new NotifyUICollection<ITaxTreeItem>(false);

        /// <summary>
        /// current task items
        /// </summary>
        public NotifyUICollection<ITaxTaskItem> TaxTskList { get; private set; } = new NotifyUICollection<ITaxTaskItem>(false);

        /// <summary>
        /// current annex items
        /// </summary>
        public NotifyUICollection<ITaxAnnexItem> TaxAnnexList { get; private set; } = new NotifyUICollection<ITaxAnnexItem>(false);

        /// <summary>
        /// current user annex items
        /// </summary>
        public List<Int32> UsrAnnexList { get; set; }

        /// <summary>
        /// view model data edition
        /// </summary>
        public PrsDict Prs { get; private set; }

        /// <summary>
        /// view model data edition
        /// </summary>
        public FrmDict Frm { get; private set; }

        /// <summary>
        /// view model data edition
        /// </summary>
        public TblDict Tbl { get; private set; }

        /// <summary>
        /// view model data edition
        /// </summary>
        public AdrDict Adr { get; private set; }

        /// <summary>
        /// view model data valor extensions
        /// </summary>
        public TaxValorEditVM ValorVM { get { return m_valorVM ?? (m_valorVM = new TaxValorEditVM(this)); } }

        /// <summary>
        /// tax data valor entity extension
        /// </summary>
        public TaxValorAccess TaxValorAccess { get { return m_taxValorAccess ?? (m_taxValorAccess = TaxValorStorage.Current.GetAccess(TaxYear)); } }

        /// <summary>
        /// last selected cell in input.
        /// </summary>
        public ITaxCell CurrentTaxCell { get; private set; }

        /// <summary>
        /// last selected cell input element.
        /// </summary>
        public IInputElement CurrentTaxInput { get; private set; }

        /// <summary>
        /// extension to Line CHN PGY
        /// </summary>
        public TLine_CHN_PGY CurrentPerson { get; set; }

        /// <summary>
        /// extension to Line CHN INC
        /// </summary>
        public TLine_CHN_INC CurrentIncome { get; set; }

        /// <summary>
        /// extension to Line CHN EST
        /// </summary>
        public TLine_CHN_EST CurrentEstate { get; set; }

        /// <summary>
        /// delegate to filter valid country list enumeration
        /// </summary>
        public Func<IEnumItem, Boolean> CountryFilter { get { return x => x.ItemKey < (Int32)ECountry.None; } }

        /// <summary>
        /// get tax suspend state.
        /// </summary>
        public Boolean IsSuspended { get { return IsClosed || IsImporting || !IsLoaded; } }

        /// <summary>
        /// get tax access state.
        /// </summary>
        public Boolean IsAccessible { get { return IsReady && !IsClosed; } }

        /// <summary>
        /// get tax interim result state.
        /// </summary>
        public Boolean IsInterim { get { return PrsTaxAssign?.fldTAXISINTERIM ?? false; } }

        // get edition national state
        public Boolean IsFrmNat { get { return TaxFormType == ETaxFormType.IsNat; } }

        // get edition state
        public Boolean IsFrmLeg { get { return TaxFormType == ETaxFormType.IsLeg; } }

        /// <summary>
        /// get edition canton.
        /// </summary>
        public EAdm1CH TaxCanton { get { return TaxPrsData?.fldTAXCANTON ?? 0; } }

        /// <summary>
        /// get tax form type.
        /// </summary>
        public ETaxFormType TaxFormType { get { return TaxPrsData?.fldFORMTYPE ?? 0; } }

        // locking members
        private Object m_taxDataLock = new object();
        private Object m_dbtDataLock = new object();
        private Object m_taxTaskLock = new object();

        /// <summary>
        /// CST.
        /// </summary>
        /// <param name="adrPrsData"></param>
        /// <param name="taxPrsData"></param>
        /// <param name="prsTaxAssign"></param>
        /// <param name="taxFormYear"></param>
        public TaxData(AdrPrsData adrPrsData, TaxPrsData taxPrsData, PrsTaxAssign prsTaxAssign, ETaxFormYear taxFormYear)
        {
            AdrPrsData = adrPrsData;
            TaxPrsData = taxPrsData;
            PrsTaxAssign = prsTaxAssign;

            TaxFormYear = taxFormYear;
            // The form edition year also serves as the numeric assessment year, which selects
            // valor access and forwarding.
            TaxYear = (Int32)taxFormYear;

            IsCurrentYear = taxPrsData.fldTAXYEAR == taxFormYear;
            // A person whose recorded tax year is later than this edition is editing a past year.
            IsPassedYear = ((Int32)taxPrsData.fldTAXYEAR) > ((Int32)taxFormYear);

            IsFrmDisplay = prsTaxAssign.fldTAXSTATE != ETaxFormState.TAXPDFEDIT;
            IsPdfDisplay = prsTaxAssign.fldTAXSTATE == ETaxFormState.TAXPDFEDIT;

            // The key access types are chosen by canton, form type and year; the array is read in
            // the order DAT, FRM, PRS, TBL.
            Type[] keyTypes = TaxTypes.GetTaxTypes(TaxCanton, TaxFormType, taxFormYear);

            TaxKeyDatType = keyTypes[0];
            TaxKeyFrmType = keyTypes[1];
            TaxKeyPrsType = keyTypes[2];
            TaxKeyTblType = keyTypes[3];

            m_dictFocus = new DictIntOf<ITaxCell>();
            m_dictTaxEnums = new DictTxtOf<IEnumItem[]>();

            TaxExportInfo = new CfgTaxExportView(CfgTaxCustom.Current.ExportInfo);

            Prs = new PrsDict(this);
            Frm = new FrmDict(this);
            Tbl = new TblDict(this);
            Adr = new AdrDict(this);
        }

        /// <summary>
        /// dispose instance.
        /// </summary>
        public void ShutDown()
        {
            m_valorVM?.ShutDown(); m_valorVM = null;
        }

        /// <summary>
        /// set data dirty to enqueue persistency.
        /// </summary>
        public void SetDataDirty(object taxForm = null, Boolean setInput = true, Boolean setOutput = false)
        {
            // Changes made during loading, while locked, or in simulation neither mark
            // input/output nor schedule a save.
            if(IsReady && !IsLocked && !IsSimulation)
            {
                // Flags only accumulate; they are read by SavePersonValues to stamp the input and
                // output dates.
                HasInput |= setInput;
                HasOutput |= setOutput;

                // Created lazily on the first change; each further change restarts the six second
                // delay, so saving happens only after editing pauses.
                if(m_timerTaxDataPersist == null) m_timerTaxDataPersist = new TimerQueueHelper<Boolean>(6000, InvokePersistData);
                m_timerTaxDataPersist.Restart(true, 0);
                OnFormDataChanged?.Invoke(taxForm);
            }
        }

        /// <summary>
        /// set person dirty to enqueue persistency.
        /// </summary>
        public void SetPersonDirty()
        {
            if(!IsSimulation)
            {
                // Person data uses its own three second delay, independent of the form data timer.
                if(m_timerTaxPersonPersist == null) m_timerTaxPersonPersist = new TimerQueueHelper<Boolean>(3000, InvokePersistPerson);
                m_timerTaxPersonPersist.Restart(true, 0);
            }
        }

        /// <summary>
        /// reset output defaults.
        /// </summary>
        public void SetOutputDefaults()
        {
            AllowBoxedFonts = false;
            IsHFAdrVisible = true;
            IsHFPrsBirthVisible = true;
            IsHFPrsMaritalVisible = true;
            IsHFPrsReligionVisible = true;
        }

        /// <summary>
        /// enqueued persistency.
        /// </summary>
        /// <param name="callbackData"></param>
        private void InvokePersistData(List<Boolean> callbackData)
        {
            m_timerTaxDataPersist?.Stop();
            // Saving runs off the timer thread and is not awaited; errors surface through
            // SaveFormValues' own dialog and forced close.
            Task.Run(() => { SaveFormValues(null); }).FireForget();
        }

        /// <summary>
        /// enqueued persistency.
        /// </summary>
        /// <param name="callbackData"></param>
        private void InvokePersistPerson(List<Boolean> callbackData)
        {
            m_timerTaxPersonPersist?.Stop();
            Task.Run(() => { SavePersonValues(false); }).FireForget();
        }

        /// <summary>
        /// load tax form data from magnetic.
        /// </summary>
        /// <param name="taxFrmData"></param>
        /// <param name="sysUsrList"></param>
        public async Task LoadFormValues(TaxFrmData taxFrmData, IObjList sysUsrList)
        {
            m_timerTaxDataPersist?.Stop();

            ETaxFormYear dataYear = taxFrmData?.fldFRMYEAR ?? TaxFormYear;
            Byte[] frmData = taxFrmData?.fldFRMDATA;
            Byte[] frmTree = taxFrmData?.fldFRMTREE;
            Byte[] tskList = taxFrmData?.fldTSKLIST;
            Byte[] pdfData = taxFrmData?.fldPDFDATA;
            Byte[] pdfImage = null;
            Boolean dataWarning = false; String strWarning = null;

            Dispatcher disp = Application.Current?.Dispatcher;

            // An archived PDF state without stored PDF bytes falls back to form editing and marks
            // the assignment as needing to be opened again.
            if(IsPdfDisplay && pdfData == null)
            {
                IsFrmDisplay = true;
                IsPdfDisplay = false;
                PrsTaxAssign.fldTAXSTATE = ETaxFormState.NEEDSOPEN;
            }

            // IsReady stays false for the whole load so SetDataDirty, TrackCellFocus and the task
            // methods ignore edits made while values are being replaced.
            IsReady = false;

            CheckTaxLock();

            // A five second wait on the data lock; if it times out nothing is loaded and the user
            // gets an internal lock error followed by a forced close.
            if(Monitor.TryEnter(m_taxDataLock, 5000))
            {
                IsLocked = true;
                try
                {
                TaxFrmData = taxFrmData;

                // Data stored for exactly the previous assessment year is treated as a carry-over;
                // e.g. TaxYear 2024 with stored fldFRMYEAR 2023 sets IsForwarded, while equal
                // years load as plain data.
                if(TaxYear == ((Int32)dataYear) + 1)
                {
                    IsForwarded = true;

                    Int32 keyRef = TaxPrsData.keyFORMREF;
                    SysUsrData sysUsrCompat = sysUsrList.GetObjDataByKey<SysUsrData>(keyRef);
                    if(sysUsrCompat != null)
                    {
                        IsTaxNoCopyRGP = sysUsrCompat.fldTAXCFG_NOPROVCOPY;
                        IsTaxNoFwdManual = sysUsrCompat.fldTAXCFG_NOFWDMANUAL;
                    }
                    else
                    {
                        // When the person's form reference has no user entry, the compatibility
                        // options fall back to the logged-in user's settings; this lookup is
                        // dereferenced without a null check, so that user must be present in
                        // sysUsrList.
                        SysUsrData sysUsrDefaults = sysUsrList.GetObjDataByKey<SysUsrData>(AppClient.Current.WsClient.KeyUser);
                        IsTaxNoCopyRGP = sysUsrDefaults.fldTAXCFG_NOPROVCOPY;
                        IsTaxNoFwdManual = sysUsrDefaults.fldTAXCFG_NOFWDMANUAL;
                    }
                }

                if(IsFrmDisplay && frmData != null)
                {
                    try
                    {
                        IList[] entData = BtonFactory.ReadPackage<IList[]>(frmData);

                        // Values are emptied before loading and emptied again after with the other
                        // flag, so entries absent from the stored package do not survive from a
                        // previous load.
                        Prs.EmptyValues(true, false);
                        Frm.EmptyValues(true, false);
                        Tbl.EmptyValues(true, false);

                        Prs.LoadValues(entData[0] as Byte[]);
                        Frm.LoadValues(entData[1] as Byte[]);
                        Tbl.LoadValues(entData[2] as Byte[]);

                        Prs.EmptyValues(false, true);
                        Frm.EmptyValues(false, true);
                        Tbl.EmptyValues(false, true);

                        ITaxTreeItem[] lstFrmForwards = null;

                        // Order matters: default forwards first, then the dialog for custom
                        // forwards, then cell forwards into the tree; validations are recalculated
                        // only after IsLoaded is set, and bindings after that.
                        if(IsForwarded)
                        {
                            // apply default forwards
                            Frm.ApplyDataForwarded();

                            // check form tree for custom forwards to inform
                            lstFrmForwards = OnFormCheckForwarded?.Invoke();
                            if(lstFrmForwards?.Length > 0)
                                disp?.Invoke(() => { return new DlgForwardOptions().ShowModal(new TaxFrmForwards(lstFrmForwards)); });

                            // apply cell forwards to form tree
                            OnFormDataForwarded();
                        }

                        IsLoaded = true;

                        // recalculate validations
                        Prs.RecalcValues(); Tbl.RecalcValues(); Frm.RecalcValues();

                        // recalculate bindings
                        if(IsForwarded) OnCellDataForwarded();
                    }
                    catch(Exception extFrmLoad)
                    {
                        dataWarning = true;
                        // Any read or replay failure is reported here; the flow still
                        // reaches the lock exit below, and dataWarning makes the caller path reset
                        // IsLoaded and force the form closed.
                        strWarning = "Steuererklärung kann nicht geladen werden.\n\nMeldung - " + extFrmLoad.Message + "\nBitte den Support kontaktieren.";
                        if(Debugger.IsAttached) Debugger.Break();
                    }
                }

                if(IsPdfDisplay && pdfData != null)
                {
                    pdfImage = LZFCompression.Decompress(pdfData).Data;
                }
                }
                finally
                {
                Monitor.Exit(m_taxDataLock);

                IsLocked = false;
                }
            }

            else
            {
                // lock failure
                dataWarning = true;
                strWarning = "Steuererklärung kann nicht geladen werden.\n\nMeldung - internal lock\nBitte dem Support melden.";
            }

            if(dataWarning)
            {
                IsLoaded = false;

                DxDialog.ShowError(strWarning);
                OnFormForceClose();
            }

            else
            {
                if(IsPdfDisplay && pdfImage != null)
                    disp?.Invoke(() => { return PdfDisplayPages = new PdfImageDisplay(pdfImage); });

                // IsForwarded is reset once loading succeeds so later saves and loads treat the
                // data as the current year's own.
                IsForwarded = false;
                IsLoaded = true;

                IsReady = true;

                if(IsFrmDisplay)
                {
                    // Load tax form tree
                    await OnFormDataLoaded?.Invoke(frmTree);

                    TaxFrmList.NotifyReset();

                    // Load task manager
                    TaskListLoaded(tskList);
                }
            }
        }

        /// <summary>
        /// clear tax form data from memory.
        /// </summary>
        public void ClearFormValues(Boolean isLocked)
        {
            // Clearing waits up to five seconds; on timeout nothing is cleared and the closed
            // state is not set.
            if(Monitor.TryEnter(m_taxDataLock, 5000))
            {
                // Passing true closes and locks the instance so later saves, focus tracking and
                // dirty marks are ignored.
                IsClosed = isLocked;
                IsLocked = isLocked;

                Prs.EmptyValues(false, false);
                Frm.EmptyValues(false, false);
                Tbl.EmptyValues(false, false);

                m_dictFocus.Clear();
                m_dictTaxEnums.Clear();

                Monitor.Exit(m_taxDataLock);
            }
        }

        /// <summary>
        /// save tax form data to magnetic.
        /// </summary>
        public void SaveFormValues(byte[] pdfData = null)
        {
            Boolean dataWarning = false;
            String strWarning = null;

            m_timerTaxDataPersist?.Stop();

            // Closed instances and simulations never persist; this also makes delayed timer saves
            // harmless after ClearFormValues(true).
            if(!IsClosed && !IsSimulation)
            {
                CheckTaxLock();

                if(Monitor.TryEnter(m_taxDataLock, 5000))
                {
                    IsLocked = true;

                    Byte[] frmData = TaxFrmData?.fldFRMDATA;
                    Byte[] frmTree = TaxFrmData?.fldFRMTREE;
                    Byte[] tskList = TaxFrmData?.fldTSKLIST;
                    Byte[] pdfImag = TaxFrmData?.fldPDFDATA;

                    // A non-empty pdfData switches the save to archive mode: the PDF is compressed
                    // and stored, and form, tree and task bytes keep their previously loaded
                    // values. Null or empty pdfData serialises the editable form instead.
                    Boolean pdfPersist = ((pdfData?.Length) ?? 0) > 0;
                    try
                    {
                        if(pdfPersist)
                        {
                            pdfImag = LZFCompression.Compress(pdfData).Data;
                        }

                        else
                        {
                            pdfImag = null;

                            frmData = BtonFactory.WriteArrayPackage(new List<Byte[]>(3) { Prs.SaveValues(), Frm.SaveValues(), Tbl.SaveValues() });

                            // Tree and task data are only written alongside form data; when the
                            // form package is null all three are saved as null.
                            if(frmData != null)
                            {
                                frmTree = OnFormTreePersist?.Invoke();
                                tskList = TaskListPersist();
                            }
                            else
                            {
                                frmTree = null;
                                tskList = null;
                            }
                        }

                        // The write is skipped once the assignment is in the archived PDF state,
                        // so a PDF-only record is not overwritten by form data.
                        if(IsFrmDisplay && PrsTaxAssign.fldTAXSTATE != ETaxFormState.TAXPDFEDIT)
                        {
                            // trigger event to reload form data async
                            EntityRequest.Compose().AddEntityWrite(new TaxFrmData()
                            {
                                RecSTORE = TaxPrsData.RecSTORE,
                                RecKEY = TaxPrsData.RecKEY,
                                RecVIEW = TaxYear,

                                fldFRMYEAR = TaxFormYear,

                                fldFRMDATA = frmData,
                                fldFRMTREE = frmTree,
                                fldTSKLIST = tskList,
                                fldPDFDATA = pdfImag,
                            }, true, true).InvokeForget();
                        }

                        OnFormDataState?.Invoke(pdfPersist ? ETaxDataState.PdfPersistBagsOnly : ETaxDataState.PlainPersistBags);
                    }
                    catch(Exception extFrmSave)
                    {
                        dataWarning = true;
                        strWarning = "Steuererklärung kann nicht gespeichert werden.\n\nMeldung - " + extFrmSave.Message + "\nBitte den Support kontaktieren.";
                        if(Debugger.IsAttached) Debugger.Break();
                    }

                    Monitor.Exit(m_taxDataLock);

                    IsLocked = false;
                }

                else
                {
                    // lock failure
                    dataWarning = true;
                    strWarning = "Steuererklärung kann nicht gespeichert werden.\n\nMeldung - internal lock\nBitte dem Support melden.";
                }

                if(dataWarning)
                {
                    IsLoaded = false;
                    DxDialog.ShowError(strWarning);
                    OnFormForceClose();
                }
            }
        }

        /// <summary>
        /// save tax person data to magnetic.
        /// </summary>
        public void SavePersonValues(Boolean setArchived = false)
        {
            if(!IsSimulation)
            {
                if(setArchived) PrsTaxAssign.fldTAXSTATE = ETaxFormState.TAXPDFEDIT;
                // Input and output dates are stamped with today's date without time, only when
                // edits of that kind occurred.
                if(HasInput) PrsTaxAssign.fldFRM_INPUT = DateTime.Now.Date;
                if(HasOutput) PrsTaxAssign.fldFRM_OUTPUT = DateTime.Now.Date;

                if(PrsTaxAssign.IsDirty)
                {
                    PrsTaxAssign.InvalidateBags();

                    // indirect update of assigned person
                    EObjView objView = TaxPrsData.ObjView;
                    Guid recGuid = TaxPrsData.RecGUID;
                    Int32 oldView = (Int32)EAdmView.None;
                    Int32 newView = (Int32)EAdmView.Mark;

                    // The assignment is written with a view change from None to Mark on the owning
                    // person's record.
                    EntityRequest.Compose().AddAssignUpdate(PrsTaxAssign, objView, recGuid, oldView, newView).InvokeForget();
                }

                if(TaxPrsData.IsDirty)
                {
                    TaxPrsData.InvalidateBags();

                    // direct update of tax person
                    EntityRequest.Compose().AddEntityWrite(TaxPrsData, false).InvokeForget();
                }
            }
        }

        // check and wait existing lock states
        public void CheckTaxLock()
        {
            // Waits up to 2.5 seconds for a running load or save to release the data lock, then
            // continues whether or not it was obtained.
            if(IsSuspended || IsLocked)
            {
                if(IsLocked && Monitor.TryEnter(m_taxDataLock, 2500))
                    Monitor.Exit(m_taxDataLock);
            }
        }

        // enter database lock
        public Boolean EnterDbtLock()
        {
            // Callers must call ExitDbtLock only after this returned true; Monitor.Exit throws
            // when the lock is not held by the thread.
            if(Monitor.TryEnter(m_dbtDataLock, 2500))
                return true;

            return false;
        }

        // exit database lock
        public void ExitDbtLock()
        {
            Monitor.Exit(m_dbtDataLock);
        }

        /// <summary>
        /// init cell focus in tax edition.
        /// </summary>
        /// <param name="taxForm"></param>
        /// <param name="taxCell"></param>
        public void InitCellFocus(object taxForm, ITaxCell taxCell)
        {
            if(taxCell != null)
                m_dictFocus.MapValue((Int32)taxForm, taxCell);
        }

        /// <summary>
        /// save cell focus in tax edition.
        /// </summary>
        /// <param name="taxCell"></param>
        public void TrackCellFocus(ITaxCell taxCell)
        {
            if(IsReady && !IsLocked && taxCell != null)
            {
                // CurrentTaxForm must hold a boxed Int32 here; negative values mean no form and
                // are not tracked.
                Int32 taxForm = (Int32)CurrentTaxForm;
                if(taxForm > -1)
                {
                    m_dictFocus.MapValue(taxForm, taxCell);

                    // set tracked cell and input state
                    CurrentTaxCell = taxCell;
                    CurrentTaxInput = Keyboard.FocusedElement;
                }
            }
        }

        /// <summary>
        /// recall cell focus in tax edition.
        /// </summary>
        /// <param name="taxForm"></param>
        public ITaxCell RecallCellFocus(object taxForm)
        {
            return m_dictFocus.GetValue((Int32)taxForm);
        }

        #region TaskManager

        /// <summary>
        /// toggle task item control edition.
        /// </summary>
        /// <param name="taxCell"></param>
        /// <param name="newState"></param>
        /// <returns></returns>
        public Boolean ToggleTaskItem(ITaxCell taxCell, Boolean newState, DependencyObject hostControl)
        {
            // The result starts as the opposite of the requested state, so a refused or failed
            // toggle reports the previous state.
            Boolean tskItem = !newState;

            CheckTaxLock();

            if(IsReady && !IsSimulation && taxCell != null)
            {
                if(newState)
                {
                    // add task item
                    ITaxTaskItem taskItem = OnTaskItemCreate.Invoke(taxCell, hostControl);
                    if(taskItem != null)
                    {
                        // An added item counts as active only if it resolves a cell result.
                        tskItem = taskItem.GetCellResult() != null;

                        TaxTskList.Add(taskItem);

                        OnTaskItemChanged.Invoke(taskItem, TaxTskList.Count, true);
                    }
                }

                else
                {
                    // remove task item
                    tskItem = newState;

                    ITaxTaskItem taskItem = SearchTaskItem(taxCell);
                    if(taskItem != null)
                    {
                        // The item's change handler is detached before removal so it no longer
                        // calls back into this instance.
                        taskItem.OnTaskItemChanged = null;

                        TaxTskList.Remove(taskItem);

                        OnTaskItemChanged.Invoke(null, TaxTskList.Count, true);
                    }
                }
            }

            return tskItem;
        }

        /// <summary>
        /// search task item by tax cell.
        /// </summary>
        /// <param name="taxCell"></param>
        /// <returns></returns>
        private ITaxTaskItem SearchTaskItem(ITaxCell taxCell)
        {
            ITaxTaskItem taskItem = null;

            if(IsReady && !IsLocked && !IsSimulation && taxCell != null)
            {
                // Items are matched by the second key CreateKeys builds for the cell.
                String keyString = TaxTaskItem.CreateKeys(taxCell).Item2;

                taskItem = TaxTskList.Where(x => x.KeyString == keyString).FirstOrDefault();
            }

            return taskItem;
        }

        /// <summary>
        /// select task item by tax cell.
        /// </summary>
        /// <param name="taxCell"></param>
        public void SelectTaskItem(ITaxCell taxCell)
        {
            ITaxTaskItem taskItem = SearchTaskItem(taxCell);

            if(taskItem != null)
                OnTaskItemChanged.Invoke(taskItem, TaxTskList.Count, false);
        }

        /// <summary>
        /// remove task item 
        /// </summary>
        /// <param name="taxTaskItem"></param>
        public void RemoveTaskItem(ITaxTaskItem taxTaskItem)
        {
            // Listeners are notified only when the item was actually in the list.
            if(TaxTskList.Remove(taxTaskItem))
                OnTaskItemChanged.Invoke(null, TaxTskList.Count, true);
        }

        /// <summary>
        /// initialize task item list.
        /// </summary>
        /// <param name="taskData"></param>
        private void TaskListLoaded(Byte[] taskData)
        {
            if(taskData != null)
            {
                IList[] taskChks = BtonFactory.ReadPackage<IList[]>(taskData);

                lock(m_taxTaskLock)
                {
                    // reset delegates
                    for(int p = 0, c = TaxTskList.Count; p < c; p++)
                        TaxTskList[p].OnTaskItemChanged = null;

                    TaxTskList.BeginUpdate(false);
                    TaxTskList.Clear();

                    for(int p = 0, c = taskChks.Length; p < c; p++)
                    {
                        var taskChk = new TaxTaskItem(this, taskChks[p] as Byte[]);
                        TaxTskList.Add(taskChk);
                    }

                    TaxTskList.EndUpdate();
                }
            }

            // Listeners are notified even when no task data was stored, with the current count.
            OnTaskItemChanged.Invoke(null, TaxTskList.Count, false);
        }

        /// <summary>
        /// export task item list.
        /// </summary>
        /// <returns></returns>
        private Byte[] TaskListPersist()
        {
            Byte[] taskData = null;

            // No tasks gives null task data rather than an empty package.
            Int32 p = TaxTskList.Count;
            if(p > 0)
            {
                Byte[] taskChk = null;
                List<Byte[]> taskChks = new List<Byte[]>(p);

                lock(m_taxTaskLock)
                {
                    foreach(var taskChk2 in TaxTskList)
                    {
                        taskChk = taskChk2?.GetRawTaskData();
                        if(taskChk != null)
                            taskChks.Add(taskChk);
                    }
                }

                taskData = BtonFactory.WriteArrayPackage(taskChks, EBtonValue.Object, EBtonZip.None, EBtonSegment.None);
            }

            return taskData;
        }

        #endregion

        /// <summary>
        /// get static enum with resolved names from tax
        /// </summary>
        /// <param name="ignoreZero"></param>
        /// <returns></returns>
        public IEnumerable<EnumItem> GetTaxEnum<TValue>(Boolean ignoreZero, Boolean useLocalization, Boolean isSorted, Func<IEnumItem, Boolean> _filterFunc)
        {
            IEnumerable<EnumItem> enumList = null;

            // get list
            Type _enumType = typeof(TValue);
            String _enumName = null;
            // Cache keys use the short type name only for types in IxmeFen.Defines; other types
            // use the full name to avoid collisions, and both include ignoreZero and
            // useLocalization.
            if(_enumType.Namespace == "IxmeFen.Defines") _enumName = $"{_enumType.Name}|{ignoreZero}|{useLocalization}";
            else _enumName = $"{_enumType.FullName}|{ignoreZero}|{useLocalization}";

            enumList =
                m_dictTaxEnums.GetValue(_enumName, () =>
                {
                    IEnumItem[] enumItems = EnumItem.ExtractItems(_enumType, ignoreZero, useLocalization, false);
                    return enumItems;
                }) as IEnumerable<EnumItem>;

            // filter list
            if(_filterFunc != null)
                enumList = enumList.Where(itm => _filterFunc(itm)).ToArray();

            // sort list
            if(ignoreZero && enumList != null)
            {
                // With ignoreZero the key 0 item is also removed here, on top of what extraction
                // already excludes.
                if(isSorted)
                    return enumList.Where(itm => itm.ItemKey != 0).OrderBy(itm => itm.ItemName);
                else
                    return enumList.Where(itm => itm.ItemKey != 0);
            }

            else
            {
                if(isSorted)
                    return enumList.OrderBy(itm => itm.ItemName);
                else
                    return enumList;
            }
        }
    }
}

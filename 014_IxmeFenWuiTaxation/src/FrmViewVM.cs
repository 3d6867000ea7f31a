/*
 * Drives the tax form editor page: it binds to a TaxEditVM, builds that year's list of TaxFrmItem
 * forms, and routes the load, forward, persist, state and close callbacks from TaxData back to
 * those forms. InitTaxYear must run first, because almost every member reads TaxData through the
 * bound TaxEditVM; ApplyTaxFrmData awaits AsyncInit before loading values, and ShutTaxYear
 * detaches handlers, saves and tears the forms down. Form layouts are read from encrypted,
 * compressed files, split into named BAML pages, cached per form code and turned into WPF elements
 * on demand. Person and tax-detail records are mirrored both ways into the Prs columns.
 * CreateXml0119 assembles and serializes an XML message from the forms' own contributions, and the
 * commands handle a one-step back history, cell toggles, cell and area jumps and page-key
 * navigation.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Baml2006;
using System.Xaml;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using Microsoft.Win32;
using IxmeFen.Protected;
using IxmeFen.Async;
using IxmeFen.Model;
using IxmeFen.Value;
using IxmeFen.Defines;
using IxmeFen.Client;
using IxmeFen.TaxDefines;
using IxmeFen.Objects;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Serializer;
using IxmeFen.WpfTax;
using IxmeFen.WpfFunc;
using IxmeFen.WpfControls;
using IxmeFen.ImgBitmap;
using IxmeFen.Config;
using IxmeFen.GeoData;
using IxmeFen.Compression;
using IxmeFen.Encryption;
using IxmeFen.XamlControls;
using IxmeFen.eZH;

namespace IxmeFen.WuiTaxation
{
    public partial class FrmViewVM : ViewModelPage, ITxFrmStore
    {
        #region Commands
        /// <summary>
        /// Each command is created once in the constructor with its execute handler and, where
        /// given, a can-execute test; the setters stay private, so bindings never see a command
        /// replaced.
        /// </summary>
        public VMCommand TaxFrmHelpCmd { get; private set; }
        public VMCommand TaxFormBackCmd { get; private set; }
        public VMCommand TskItemToggleCmd { get; private set; }
        public VMCommand TaxValZeroToggleCmd { get; private set; }
        public VMCommand TaxValFwdToggleCmd { get; private set; }
        public VMCommand TaxFormClearCmd { get; private set; }
        public VMCommand TaxFormLinkCmd { get; private set; }
        public VMCommand TaxFormJumpCmd { get; private set; }
        public VMCommand PageKeyRoutingCmd { get; private set; }
        #endregion Commands
        #region Members
        /// <summary>
        /// Owner bound by InitTaxYear; TaxData, TaxPrsData and DocViewVM are all read through it,
        /// so they are null until that call.
        /// </summary>
        private TaxEditVM m_taxEditVM;
        /// <summary>
        /// Created on the first OnFormDataChanged with a 400 ms interval and InvokeDisplayData as
        /// callback; each later change calls Restart on it, and the callback stops it again.
        /// </summary>
        private TimerQueueHelper<bool> m_timerFrmUpdate;
        /// <summary>
        /// Shared by UpdateAnnexList and RefreshAnnexList, so the timer callback and direct
        /// refreshes never rebuild the annex list at the same time; the nested lock in the timer
        /// path is allowed because C# locks are re-entrant.
        /// </summary>
        private object m_frmLock = new();
        /// <summary>
        /// First three characters of the form type name, used as the suffix of every layout file
        /// name built in GetTaxSource.
        /// </summary>
        private string m_sourceFileName;
        /// <summary>
        /// Print-layer layout cache: form code to a dictionary of page name to raw BAML bytes,
        /// filled lazily per form code in GetTaxSource.
        /// </summary>
        private Dict<ETaxFormCode, DictTxtOf<byte[]>> m_dictForms = new(false);
        /// <summary>
        /// Same shape as m_dictForms but for the edit layer, read by GetTaxEdit from the ".edit"
        /// files.
        /// </summary>
        private Dict<ETaxFormCode, DictTxtOf<byte[]>> m_dictEdits = new(false);
        /// <summary>
        /// Last vertical scroll offset per form, keyed by the form's integer code; written when a
        /// form is left and read when it becomes current again.
        /// </summary>
        private DictIntOf<double> m_dictScroll = new();
        /// <summary>
        /// Filled on first read of ListInputFilterPredicate, so every binding receives the same
        /// predicate instance.
        /// </summary>
        private Predicate<object> m_listInputPredicate;
        /// <summary>
        /// Cached object lists fetched in InitVMDataSync; the deputy list, header lookups and IBAN
        /// flag read from them.
        /// </summary>
        private IObjList m_adrPrsList, m_sysOrgList, m_sysUsrList;
        /// <summary>
        /// True only while OnTaxDetail_PropertyChanged writes detail values into the Prs columns;
        /// UpdateDetailNatValues and UpdateDetailLegValues skip their write-back while it is set,
        /// so the two directions do not feed each other.
        /// </summary>
        private bool m_isDetailSync;
        private TimerQueueHelper<string> m_timerAnnexUpdate;
        private TaskWaitHelper<bool> m_asyncLoad;
        private ETaxDataState m_taxFrmDataState;
        /// <summary>
        /// Form shown before the current one; the back command returns to it and is enabled only
        /// while it is set.
        /// </summary>
        private TaxFrmItem m_taxFrmPrvInput;
        private TaxFrmItem m_taxFrmCurInput;
        private double m_taxFrmVOffset;
        private EFrmDisplay m_curFormView;
        private bool m_taxFrmSinglePrs;
        private bool m_isShowTaxTime;
        private bool m_isAnnexListValid;
        /// <summary>
        /// Value with no meaning of its own; InvokeDisplayData sets it to a new random number so
        /// bindings on it get a change notice.
        /// </summary>
        private int m_taxFrmTreeStamp;
        #endregion Members
        #region Construction
        /// <summary>
        /// Wires each command to its handlers; the back command also gets F6 through ShortCtrlKey.
        /// </summary>
        public FrmViewVM()
        {
            TaxFrmHelpCmd = new VMCommand(ExeTaxFrmHelpCmd);
            TaxFormBackCmd = new VMCommand(ExeTaxFormBackCmd, CanTaxFormBackCmd) { ShortCtrlKey = Key.F6 };
            TskItemToggleCmd = new VMCommand(ExeTskItemToggleCmd, CanTskItemToggleCmd);
            TaxValZeroToggleCmd = new VMCommand(ExeTaxValZeroToggleCmd, CanTaxValZeroToggleCmd);
            TaxValFwdToggleCmd = new VMCommand(ExeTaxValFwdToggleCmd, CanTaxValFwdToggleCmd);
            TaxFormClearCmd = new VMCommand(ExeTaxFormClearCmd, CanTaxFormClearCmd);
            TaxFormLinkCmd = new VMCommand(ExeTaxFormLinkCmd);
            TaxFormJumpCmd = new VMCommand(ExeTaxFormJumpCmd);
            PageKeyRoutingCmd = new VMCommand(ExePageKeyRoutingCmd);

            // Both waiters start in the false state; InitTaxYear signals AsyncInit true at its end
            // and ApplyTaxFrmData signals AsyncLoad true once TaxData reports loaded.
            AsyncInit.SignalStart(false);
            AsyncLoad.SignalStart(false);
        }
        #endregion Construction
        #region Initialisation
        /// <summary>
        /// Runs the base setup first and then fetches the three cached lists, returning the base
        /// result unchanged.
        /// </summary>
        public override bool InitVMDataSync()
        {
            var baseResult = base.InitVMDataSync();
            // otherlists
            m_adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrs);
            m_sysOrgList = AppClient.Current.GetCachedObjList(EObjEnum.SysOrg);
            m_sysUsrList = AppClient.Current.GetCachedObjList(EObjEnum.SysUsrData);
            return baseResult;
        }
        /// <summary>
        /// The tax year is torn down only when the base shutdown reports success.
        /// </summary>
        public override bool ShutVMDataSync()
        {
            var baseResult = base.ShutVMDataSync();
            if (baseResult)
            {
                ShutTaxYear();
            }
            return baseResult;
        }
        #endregion Initialisation
        #region Public Properties
        public TaskWaitHelper<bool> AsyncLoad => m_asyncLoad ?? (m_asyncLoad = new TaskWaitHelper<bool>());
        /// <summary>
        /// Built in InitTaxYear from the organisation list: each entry uses the record key as both
        /// id and value and the address person name as its text.
        /// </summary>
        public List<IEnumItem> DeputyList { get; private set; }
        /// <summary>
        /// Name of the last stage CreateXml0119 reached, from "start" to "finish"; if the export
        /// throws, it still shows which stage was running.
        /// </summary>
        public string ProgressXml0119 { get; private set; }
        #endregion Public Properties
        #region Public Properties from TaxData
        public TaxData TaxData            => m_taxEditVM?.TaxData;
        TaxPrsData TaxPrsData             => m_taxEditVM?.TaxPrsData;
        public PrsTaxAssign PrsTaxAssign  => TaxData?.PrsTaxAssign;

        public DocViewVM DocViewVM        => m_taxEditVM?.DocViewVM;
        /// <summary>
        /// Without a bound TaxData the page reports form display, not PDF display.
        /// </summary>
        public bool IsFrmDisplay          => TaxData?.IsFrmDisplay ?? true;
        public bool IsPdfDisplay          => TaxData?.IsPdfDisplay ?? false;
        public ImageDisplay PdfDisplayPages => TaxData?.PdfDisplayPages;
        public EAdm1CH TaxCanton          => TaxData?.TaxCanton ?? default;
        public ETaxFormType TaxFormType   => TaxData?.TaxFormType ?? default;
       
        /// <summary>
        /// Only forms with more than one page show the selector; with no current form the lifted
        /// comparison null &gt; 1 is false.
        /// </summary>
        public bool IsPageSelector        => TaxFrmCurInput?.FrmPageCount > 1;
        public bool TaxFrmIsPortrait      => TaxFrmCurInput?.IsPortrait ?? true;
        public ETaxFrmDisplay TaxFrmDisplay             => TaxFrmCurInput?.TaxFrmDisplay ?? default; 

        /// <summary>
        /// Created once and cached, so the list view's filter keeps the same delegate across reads.
        /// </summary>
        public Predicate<object> ListInputFilterPredicate => m_listInputPredicate ?? (m_listInputPredicate = new Predicate<object>(ListInputFilterCallback));
        public CfgTaxExportView TaxExportInfo   => TaxData?.TaxExportInfo;
        /// <summary>
        /// True when the focused tax cell belongs to the form on screen; the three cell toggle
        /// commands use it as their can-execute test.
        /// </summary>
        public bool IsValidTaxCell              => TaxData.CurrentTaxCell?.TaxForm == TaxFrmCurInput?.TaxForm;
        #endregion Public Properties from TaxData
        #region Internal Properties from TaxData
        /// <summary>
        /// Created on first use with a 500 ms interval; strings collected through it arrive as one
        /// list in UpdateAnnexList.
        /// </summary>
        internal TimerQueueHelper<string> TimerAnnexUpdate => m_timerAnnexUpdate ?? (m_timerAnnexUpdate = new TimerQueueHelper<string>(500, UpdateAnnexList));
        #endregion Internal Properties from TaxData
        #region Life Cycle
        /// <summary>
        /// Binds this page to a tax year. Callbacks are hooked before any form exists, forms are
        /// built, registered in DictTaxFrm and TaxFrmList, the first becomes current, and AsyncInit
        /// is signalled last, which releases ApplyTaxFrmData. Every member that reads TaxData
        /// depends on this call having run.
        /// </summary>
        public void InitTaxYear(TaxEditVM taxEditVM)
        {
            m_taxEditVM = taxEditVM;
            var taxCanton = TaxData.TaxCanton;
            var taxFormType = TaxData.TaxFormType;
            var taxFormYear = TaxData.TaxFormYear;
            // The form type name's first three letters name the layout files; for example the type
            // Natural gives "Nat".
            var assemblyMap = taxFormType.ToString();
            var assemblyMap3 = assemblyMap.Left(3);
            m_sourceFileName = assemblyMap3;

            // From here TaxData drives this page through these delegates: form checks, data and
            // cell forwarding, loads, tree persistence, state changes, edits and forced close all
            // land in the handlers below.
            TaxData.OnFormCheckForwarded = OnFormCheckForwarded;
            TaxData.OnFormDataForwarded = OnFormDataForwarded;
            TaxData.OnCellDataForwarded = OnCellDataForwarded;
            TaxData.OnFormDataLoaded = OnFormDataLoaded;
            TaxData.OnFormTreePersist = OnFormTreePersist;
            TaxData.OnFormDataState = OnFormDataState;
            TaxData.OnFormDataChanged = OnFormDataChanged;
            TaxData.OnFormForceClose = OnFormForceClose;
            // Natural forms get person labels by year: later tax years the neutral "Person 1/2"
            // wording, earlier ones the older spouse wording.
            if (taxFormType == ETaxFormType.Natural)
            {
                if (TaxData.TaxYear > 2019)
                {
                    TaxData.TxtPersonP1 = "Person 1";
                    TaxData.TxtPersonP2 = "Person 2";
                }
                else
                {
                    TaxData.TxtPersonP1 = "Ehemann/Einzelpers./P1";
                    TaxData.TxtPersonP2 = "Ehefrau/P2";
                }
            }
            // Form lists come per year from FormListZHN or FormListZHL, and only for canton _26
            // with a Natural or Legal type; every other case yields null.
            var taxFormList = taxCanton == EAdm1CH._26 ?
                              (taxFormType == ETaxFormType.Natural ? FormListZHN.GetTaxForms(taxFormYear) :
                               taxFormType == ETaxFormType.Legal ? FormListZHL.GetTaxForms(taxFormYear) : null) :
                              (TaxFrmTreeList)null;

            // Raised here because TaxCanton and TaxFormType read through the newly bound TaxData.
            RaisePropChanged(nameof(TaxCanton));
            RaisePropChanged(nameof(TaxFormType));

            // Deputy
            DeputyList = new List<IEnumItem>();
            foreach (var item in m_sysOrgList.GetObjDataItems<SysOrgData>(true))
            {
                DeputyList.Add(new EnumItem(item.RecKEY, item.RecKEY, item.vrtADRPRS_NAME));
            }

            // init forms
            foreach (TaxFrmItem item in taxFormList)
            {
                item.Initialize(m_taxEditVM);
                item.Setup();
            }
            // Both collections are emptied before refilling, so re-binding a year does not
            // register forms twice.
            TaxData.DictTaxFrm.Clear();
            TaxData.TaxFrmList.Clear();
            foreach (TaxFrmItem item in taxFormList)
            {
                item.Init();
                item.InitLabels();  
                item.InitFocus();
                // DictTaxFrm is keyed by the form's integer code; GetTaxFrmItem, LoadTreeValues
                // and RecalcIctLines all look forms up this way.
                TaxData.DictTaxFrm.MapValue((int)item.TaxForm, item);
                TaxData.TaxFrmList.Add(item);
            }

            // start
            TaxFrmCurInput = TaxData.TaxFrmList.FirstOrDefault() as TaxFrmItem;

            // list pdf to show
            TaxData.PdfFrmList.BeginUpdate();
            TaxData.PdfFrmList.Add(new TaxTreeItem(ETaxViewType.Printer) { DocGroup = "Steuererklärung", DisplayName = "Alle Formulare", IsFormPermanent = true } );
            TaxData.PdfFrmList.EndUpdate();

            // events
            TaxData.AdrPrsData.PropertyChanged += OnAdrPerson_PropertyChanged;
            TaxData.TaxPrsData.PropertyChanged += OnTaxDetail_PropertyChanged;
            TaxData.PrsTaxAssign.PropertyChanged += OnTaxDetail_PropertyChanged;

            // Signals the end of setup; ApplyTaxFrmData awaits AsyncInit before it touches the
            // forms.
            AsyncInit.SignalState(true);
        }
        /// <summary>
        /// Reverses InitTaxYear: stops the display timer, detaches the three handlers, saves if
        /// needed, shuts down and removes every form, clears the values and marks the state End.
        /// </summary>
        public void ShutTaxYear()
        {
            m_timerFrmUpdate?.Stop();
            TaxData.AdrPrsData.PropertyChanged -= OnAdrPerson_PropertyChanged;
            TaxData.TaxPrsData.PropertyChanged -= OnTaxDetail_PropertyChanged;
            TaxData.PrsTaxAssign.PropertyChanged -= OnTaxDetail_PropertyChanged;

            // Values are saved only for a loaded form display whose state is not already End;
            // since this method ends by setting End, a second call does not save again.
            if (TaxData.IsFrmDisplay && TaxData.IsLoaded && TaxFrmDataState != ETaxDataState.End)
            {
                TaxData.SaveFormValues();
                TaxData.SavePersonValues();
            }

            foreach (TaxFrmItem item in TaxData.TaxFrmList)
            {
                item.ShutDown();
            }
            TaxData.TaxFrmList.Clear();
            TaxData.ClearFormValues(true); // in case still loading
            TaxFrmDataState = ETaxDataState.End;
        }

        /// <summary>
        /// Evaluates every form and collects those that ask about forwarding and hold data; TaxData
        /// receives them as an array, empty when none qualify.
        /// </summary>
        ITaxTreeItem[] OnFormCheckForwarded()
        {
            var list = new List<ITaxTreeItem>();
            var items = TaxData.DictTaxFrm.ValueList;
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i] is TaxFrmItem frmItem)
                {
                    frmItem.EvalData();
                    if (frmItem.IsAskDataForward && frmItem.HasData)
                    {
                        list.Add(frmItem);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// Each form applies its share of the forwarded data; any item in DictTaxFrm that is not a
        /// TaxFrmItem fails the foreach cast.
        /// </summary>
        void OnFormDataForwarded()
        {
            foreach (TaxFrmItem item in TaxData.DictTaxFrm.ValueList)
            {
                item.ApplyDataForwarded();
            }
        }
        /// <summary>
        /// Forwarding single cells only needs the lines of the DatICT form recalculated.
        /// </summary>
        void OnCellDataForwarded()
        {
            RecalcIctLines();
        }
        /// <summary>
        /// Order matters here: every form finishes its own OnDataLoaded first, then tree state is
        /// restored, persons are locked and filled, the header block is replayed, a full change
        /// pass runs, the view is chosen and the state becomes Init.
        /// </summary>
        async Task OnFormDataLoaded(byte[] treeData)
        {
            var waiter = new TaskList();
            foreach (TaxFrmItem frm in TaxData.DictTaxFrm.ValueList)
            {
                waiter.Add(frm.OnDataLoaded());
            }
            await waiter.Until();
            LoadTreeValues(treeData);
            LockPersonValues();
            if (TaxFormType == ETaxFormType.Natural)
            {
                ApplyPersonNatValues();
            }
            else
            {
                ApplyPersonLegValues();
            }
            // RecCHANGED is one of the names OnTaxDetail_PropertyChanged treats as a header
            // change, so this call fills the header columns as well as the detail columns.
            OnTaxDetail_PropertyChanged(null, new PropertyChangedEventArgs(nameof(PrsTaxAssign.RecCHANGED)));
            // A null form makes OnFormDataChanged relabel and evaluate every form and start the
            // display timer.
            OnFormDataChanged(null);
            // Data that arrived with the load opens the list view; otherwise the tree view is
            // shown.
            CurFormView = TaxData.Frm.IsDataOnLoad ? EFrmDisplay.List : EFrmDisplay.Tree;
            TaxFrmDataState = ETaxDataState.Init;
        }
        /// <summary>
        /// Called by TaxData when it persists; returns null when no form has tree data.
        /// </summary>
        byte[] OnFormTreePersist()
        {
            return SaveTreeValues();
        }
        void OnFormDataState(ETaxDataState newState)
        {
            TaxFrmDataState = newState;
        }
        /// <summary>
        /// Ignored while TaxData is suspended. Otherwise the display timer is started or restarted,
        /// then the given form is evaluated, or for null every form is relabeled and evaluated; the
        /// annex refresh and the Modified state follow only once TaxData is ready.
        /// </summary>
        void OnFormDataChanged(object taxForm)
        {
            if (TaxData.IsSuspended)
            {
                return;
            }
            if (m_timerFrmUpdate == null)
            {
                m_timerFrmUpdate = new TimerQueueHelper<bool>(400, InvokeDisplayData);
            }
            m_timerFrmUpdate.Restart(true);

            if (taxForm != null)
            {
                GetTaxFrmItem(taxForm)?.EvalData();
            }
            else
            {
                foreach (TaxFrmItem frmItem in TaxData.DictTaxFrm.ValueList)
                {
                    frmItem.TreeLabel();
                    frmItem.EvalData();
                }
            }
            if (TaxData.IsReady)
            {
                RefreshAnnexList(false);
                TaxFrmDataState = ETaxDataState.Modified;
            }
        }
        /// <summary>
        /// The close is queued on the dispatcher instead of run inline, so it does not execute
        /// inside the TaxData callback that asked for it.
        /// </summary>
        void OnFormForceClose()
        {
            UIHelper.GetDispatcher().InvokeForgetOnContextIdle(() =>
            {
                m_taxEditVM.CloseTaxYear();
            });
        }
        /// <summary>
        /// Display timer callback: stops the timer, evaluates every form once, then sets
        /// TaxFrmTreeStamp to a random value from 1 to 999 to notify bindings.
        /// </summary>
        void InvokeDisplayData(List<bool> callbackData)
        {
            m_timerFrmUpdate.Stop();
            foreach (TaxFrmItem frmItem in TaxData.DictTaxFrm.ValueList)
            {
                frmItem.EvalData();
            }
            TaxFrmTreeStamp = new Random().Next(1, 1000);
        }
        #endregion Life Cycle
        #region UI Properties
        /// <summary>
        /// Changed only through the private setter, by the load, change and shutdown paths and by
        /// TaxData through OnFormDataState.
        /// </summary>
        public ETaxDataState TaxFrmDataState
        {
            get => m_taxFrmDataState;
            private set => SetPropChanged(ref m_taxFrmDataState, value);
        }
        public TaxFrmItem TaxFrmCurInput
        {
            get => m_taxFrmCurInput;
            set
            {
                // Captured before SetPropChanged overwrites the field; nothing below runs when the
                // same form is assigned again.
                var prvInput = m_taxFrmCurInput;
                if (SetPropChanged(ref m_taxFrmCurInput, value))
                {
                    // The form left is kept for the back command and keeps its scroll position;
                    // the return's current form and the dependent properties follow.
                    m_taxFrmPrvInput = prvInput;
                    if (prvInput != null)
                        TrackScrollPos(prvInput.TaxForm, TaxFrmVOffset);
                    TaxFrmVOffset = value != null ? RecallScrollPos(value.TaxForm) : 0;
                    TaxData.CurrentTaxForm = value?.TaxForm;
                    RaisePropChanged(nameof(IsPageSelector));
                    RaisePropChanged(nameof(TaxFrmIsPortrait));
                    RaisePropChanged(nameof(TaxFrmDisplay));
                    RaisePropChanged(nameof(IsValidTaxCell));
                }
            }
        }
        public double TaxFrmVOffset
        {
            get => m_taxFrmVOffset;
            set => SetPropChanged(ref m_taxFrmVOffset, value);
        }
        /// <summary>
        /// Changing the view resets TaxFrmList, because the list filter reads CurFormView and must
        /// run again.
        /// </summary>
        public EFrmDisplay CurFormView
        {
            get => m_curFormView;
            set => SetPropChanged(ref m_curFormView, value, () => TaxData.TaxFrmList.NotifyReset(), nameof(CurFormView));
        }
        /// <summary>
        /// Same reset as CurFormView, since the filter also hides partner forms while this is true.
        /// </summary>
        public bool TaxFrmSinglePrs
        {
            get => m_taxFrmSinglePrs;
            set => SetPropChanged(ref m_taxFrmSinglePrs, value, () => TaxData.TaxFrmList.NotifyReset(), nameof(TaxFrmSinglePrs));
        }
        public bool IsShowTaxTime
        {
            get => m_isShowTaxTime;
            set => SetPropChanged(ref m_isShowTaxTime, value);
        }
        public bool IsAnnexListValid
        {
            get => m_isAnnexListValid;
            set => SetPropChanged(ref m_isAnnexListValid, value);
        }
        /// <summary>
        /// Keeps a form that is editable, not a partner form while single-person mode is on, and
        /// either the tree view is showing or it has data, is a data form or sits in the "Daten" or
        /// "Hauptformular" group. The current form is kept whatever the other tests say; for
        /// example in list view a partner form with data is hidden when TaxFrmSinglePrs is true.
        /// </summary>
        bool ListInputFilterCallback(object taxTreeItem)
        {
            var isTreeDisplay = CurFormView == EFrmDisplay.Tree;
            return
            (
                taxTreeItem is ITaxTreeItem item &&
                !item.IsFormNoEdit &&
                (!TaxFrmSinglePrs || !item.IsFormPartner) &&
                (isTreeDisplay || item.HasData || item.IsFrmData || item.DocGroup.IsAnyOf("Daten", "Hauptformular"))
            ) ||
            TaxFrmCurInput == taxTreeItem;
        }

        public int TaxFrmTreeStamp 
        {
            get => m_taxFrmTreeStamp;
            set => SetPropChanged(ref m_taxFrmTreeStamp, value);
        }
        #endregion UI Properties
        #region Data Management
        /// <summary>
        /// Loads the year's form values once AsyncInit allows it, but not for a closed or simulated
        /// year. AsyncLoad is signalled whenever TaxData reports loaded, even when this call
        /// skipped loading.
        /// </summary>
        internal async Task ApplyTaxFrmData(IObjData objData)
        {
            await AsyncInit.AwaitState(false);
            if (!TaxData.IsClosed && !TaxData.IsSimulation)
            {
                TaxFrmDataState = ETaxDataState.DataInit;
                var newData = (TaxFrmData)objData;
                // Captured before loading, so it reflects a form display that was not yet ready
                // when the data arrived.
                var isPristine = TaxData.IsFrmDisplay && !TaxData.IsReady;
                if (newData != null)
                {
                    // A record is loaded only when its key matches the current person and its view
                    // value matches the tax year.
                    if (TaxPrsData.RecKEY == newData.RecKEY &&
                        TaxData.TaxYear == newData.RecVIEW)
                    {
                        await TaxData.LoadFormValues(newData, m_sysUsrList);
                    }
                    else
                    {
                        // A record for another person or year is not loaded; this branch only
                        // breaks into an attached debugger.
                        System.Diagnostics.Debugger.Break();
                    }
                }
                else if (isPristine)
                {
                    await TaxData.LoadFormValues(newData, m_sysUsrList);
                }
                // Form defaults are set only for a display that was pristine before this call, so
                // defaults never overwrite data that was already shown.
                if (TaxData.IsLoaded && isPristine)
                {
                    foreach (TaxFrmItem frmItem in TaxData.DictTaxFrm.ValueList)
                    {
                        frmItem.InitFrmDefaults();
                    }
                }
                if (IsPdfDisplay)
                {
                    // Raised on the UI dispatcher, as this method continues after awaits.
                    UIHelper.GetDispatcher().Invoke(new Action(() => { RaisePropChanged(nameof(PdfDisplayPages)); }));
                }
                TaxFrmDataState = ETaxDataState.Init;
            }
            if (TaxData.IsLoaded)
            {
                AsyncLoad.SignalState(true);
            }
        }

        /// <summary>
        /// Casts the form code to int for the lookup; a missing entry or one that is not a
        /// TaxFrmItem gives null.
        /// </summary>
        TaxFrmItem GetTaxFrmItem(object taxForm)
        {
            return TaxData.DictTaxFrm.GetValue((int)taxForm) as TaxFrmItem;
        }
        internal TResult GetTaxFrmItem<TResult>(object taxForm) where TResult : TaxFrmItem
        {
            return GetTaxFrmItem(taxForm) as TResult;
        }

        /// <summary>
        /// Only natural forms have the DatICT form; for legal forms this does nothing.
        /// </summary>
        internal void RecalcIctLines()
        {
            if (TaxData.IsFrmNat)
            {
                (TaxData.DictTaxFrm.GetValue((int)EFrmZHN.DatICT) as VM_ZHN_ICT).ExeRecalcLinesCmd(null);
            }
        }

        /// <summary>
        /// Timer callback with the strings collected since the last run. Any entry longer than four
        /// characters asks for a full data update; for example ["reset"] has length 5, so
        /// updateData becomes true. A null or empty list gives a plain validity refresh.
        /// </summary>
        void UpdateAnnexList(List<string> callbackData)
        {
            m_timerAnnexUpdate?.Stop();
            lock (m_frmLock)
            {
                var updateData = false;
                for (var idx = 0; idx < callbackData?.Count; idx++)
                {
                    updateData = callbackData[idx].Length > 4;
                    if (updateData) { break; }
                }
                RefreshAnnexList(updateData);
            }
        }
        /// <summary>
        /// Builds the annex list on first use, hooks TaxUsrList once and, on an update, gathers
        /// every user item's annex numbers into UsrAnnexList before re-evaluating each annex item.
        /// IsAnnexListValid ends true only if every item is valid, and also for an empty list.
        /// </summary>
        void RefreshAnnexList(bool updateData)
        {
            if (TaxData.IsFrmLeg || TaxData.TaxYear < 2021)
            {
                return; // only since TY 2021
            }
            lock (m_frmLock)
            {
                var itemList = TaxData.TaxAnnexList;
                if (itemList.Count == 0)
                {
                    BuildTaxAnnexList();
                }

                // UsrAnnexList is null only before the first update, so the CollectionChanged hook
                // is attached once and that first pass always does a full update; later changes to
                // the user list feed "reset" into the annex timer.
                if (TaxData.UsrAnnexList == null)
                {
                    updateData = true;
                    TaxData.TaxUsrList.CollectionChanged += (object s, NotifyCollectionChangedEventArgs e) =>
                    {
                        TimerAnnexUpdate.Collect("reset");
                    };
                }
                if (updateData)
                {
                    var usrAnnexList = new List<int>();
                    foreach (TaxUsrItem item in TaxData.TaxUsrList)
                    {
                        usrAnnexList.AddRange(item.GetAnnexData());
                    }
                    TaxData.UsrAnnexList = usrAnnexList;

                    for (int idx = 0; idx < itemList.Count; idx++)
                    {
                        itemList[idx].EvalData();
                    }
                }

                // Starts true and is ANDed with each item, so a single invalid item makes the
                // whole list invalid.
                var isAnnexListValid = true;
                for (int idx = 0; idx < itemList.Count; idx++)
                {
                    isAnnexListValid = isAnnexListValid && itemList[idx].IsValid;
                }
                IsAnnexListValid = isAnnexListValid;
            }
        }

        /// <summary>
        /// The form code is cast to int; a later visit to the same form overwrites the stored
        /// offset.
        /// </summary>
        void TrackScrollPos(object taxForm, double scrollPos)
        {
            m_dictScroll.MapValue((int)taxForm, scrollPos);
        }
        double RecallScrollPos(object taxForm)
        {
            return m_dictScroll.GetValue((int)taxForm);
        }

        #endregion Data Management
        #region Common Form Methods
        /// <summary>
        /// Print layer of a page from the ".form" files.
        /// </summary>
        public FrameworkElement GetTaxForm(bool retainFixedPage, TaxFrmPage frmPage)
        {
            return GetTaxSource(ref m_dictForms, retainFixedPage, frmPage);
        }
        /// <summary>
        /// Edit layer of a page from the ".edit" files; editEnabled is passed on but GetTaxSource
        /// uses it for nothing shown here.
        /// </summary>
        public FrameworkElement GetTaxEdit(bool retainFixedPage, TaxFrmPage frmPage, bool editEnabled)
        {
            return GetTaxSource(ref m_dictEdits, retainFixedPage, frmPage, true, editEnabled);
        }
        /// <summary>
        /// Looks up the page's BAML bytes in the given cache, loading the whole layout file for the
        /// form code on the first miss, and turns them into a FixedPage. Pages whose name starts
        /// with "dat" in any case are unwrapped to their first Grid unless retainFixedPage is set;
        /// edit layers get a transparent background. Returns null when the file has no page of that
        /// name.
        /// </summary>
        private FrameworkElement GetTaxSource(ref Dict<ETaxFormCode, DictTxtOf<byte[]>> refDict, bool retainFixedPage, TaxFrmPage frmPage, bool isEditLayer = false, bool isEditEnabled = false)
        {
            FrameworkElement source = null;
            FixedPage fixedPage = null;
            // The form code depends on the year, so the file name and cache key differ between tax
            // years of the same form.
            var formCode = frmPage.TaxFrmItem.GetYearCode(frmPage.FormName);
            // Canton text, form code text and the type suffix with ".edit" or ".form"; for example
            // canton text C, code text F and suffix Nat give "CFNat.edit".
            var sourceName = $"{TaxData.TaxCanton}{formCode.ToString()}{m_sourceFileName}.{(isEditLayer ? "edit" : "form")}";
            // The factory runs only on a cache miss for this form code; it loads every page of the
            // file at once, and later pages are served from the cache.
            var xamlData = refDict.GetValue(formCode, () =>
            {
                var formList = new DictTxtOf<byte[]>();
                LoadBinForms(sourceName, ref formList);
                return formList;
            }).GetValue(frmPage.FormName);
            if (xamlData == null)
            {
                source = null;
            }
            else
            {
                Console.WriteLine((isEditLayer ? "GetTaxEdit" : "GetTaxForm") + " " + frmPage.FormName);
                fixedPage = GetFormContent(xamlData) as FixedPage;

                if (!retainFixedPage && frmPage.FormName.StartsWith("dat", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A data page's FixedPage is expected to hold a Grid as its first child; it
                    // gets an extra auto-width column.
                    var grid = fixedPage.Children[0] as Grid;
                    grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Auto) });
                    if (isEditLayer)
                    {
                        grid.Background = Brushes.Transparent;
                    }
                    fixedPage.Children.RemoveAt(0); // takes ownership
                    for (int idx = 0; idx < grid.Children.Count; idx++)
                    {
                        (grid.Children[0] as Canvas).Width = double.NaN; //Auto
                    }
                    source = grid;
                }
                else
                {
                    if (isEditLayer)
                    {
                        fixedPage.Background = Brushes.Transparent;
                    }
                    source = fixedPage;
                }
            }
            return source;
        }

        /// <summary>
        /// Reads the whole layout file, decrypts it with ZipFileKey and decompresses it, then reads
        /// a count, one semicolon-separated string of page names and that many byte arrays, mapping
        /// names to arrays by position. For example count 2 and names "a;b" map "a" to the first
        /// array and "b" to the second.
        /// </summary>
        void LoadBinForms(string formName, ref DictTxtOf<byte[]> formList)
        {
            Console.WriteLine("LoadBinForms {0}", formName);
            // File base
            byte[] taxFile = null;
            // The path combines the program data location, the Tax\TaxForm subfolder and the file
            // name; a null name becomes an empty one.
            var path4Any = IxmeFenFolder.EnsureDatFile(ECfgLocation.Program, "Tax\\TaxForm", formName ?? "");

            using (FileStream fIn = new FileStream(path4Any, FileMode.Open, FileAccess.Read))
            {
                taxFile = new byte[fIn.Length];
                fIn.Read(taxFile, 0, taxFile.Length);
                fIn.Close();
            }
            var decrypted = TEAEncryption.Decrypt(taxFile, ProtectedKeys.ZipFileKey);
            var unzipped = LZFCompression.Decompress(decrypted, true).Data;

            // forms
            try
            {
                var br = BinaryFactory.GetReader(unzipped);
                ushort count = br.ReadUInt16();
                var formString = br.ReadUTF8();
                var forms = formString.Split(';');
                for (int idx = 0; idx < count; idx++)
                {
                    formList.MapValue(forms[idx], br.ReadBinArray());
                }
            }
            catch 
            { }
        }

        /// <summary>
        /// Reads a BAML stream node by node into a XamlObjectWriter and returns the root object it
        /// built. Any failure surfaces as an InvalidDataException with the text "GetFormContent".
        /// </summary>
        public object GetFormContent(byte[] formData)
        {
            object result = null;
            using (var stream = new MemoryStream(formData))
            {
                try
                {
                    Baml2006Reader reader = new Baml2006Reader(stream);
                    XamlObjectWriter writer = new XamlObjectWriter(reader.SchemaContext);
                    while (reader.Read())
                        writer.WriteNode(reader);
                    result = writer.Result;
                }
                catch
                {
                    throw new InvalidDataException("GetFormContent");
                }
            }
            return result;
        }
        /// <summary>
        /// Switches to frmItem, or to the form that owns taxCell when frmItem is null, then
        /// requests focus for the cell. A real form change waits 250 ms before switching; with no
        /// target form at all the code only breaks into an attached debugger.
        /// </summary>
        async Task ChangeTaxFrm(ITaxCell taxCell, TaxFrmItem frmItem)
        {
            var oldFrmItem = TaxFrmCurInput;
            var newFrmItem = frmItem ?? (taxCell != null ? GetTaxFrmItem(taxCell.TaxForm) : null);
            if (newFrmItem != null)
            {
                if (oldFrmItem != newFrmItem)
                {
                    await Task.Delay(250);
                    TaxFrmCurInput = newFrmItem;
                }
                if (taxCell != null)
                {
                    // The focus request runs through the dispatcher and is awaited, so callers
                    // continue only after it ran.
                    await UIHelper.GetDispatcher().InvokeResultOnInput(() =>
                    {
                        taxCell.RequestCellFocus();
                    });
                }
            }
            else
            {
                System.Diagnostics.Debugger.Break();
            }
        }
        /// <summary>
        /// Reads a package of two parallel lists, form codes and raw tree bytes, as SaveTreeValues
        /// writes them; entries whose code has no matching form are skipped, and null data leaves
        /// every form untouched.
        /// </summary>
        private void LoadTreeValues(byte[] treeData)
        {
            if (treeData != null)
            {
                var result = BtonFactory.ReadPackage<IList[]>(treeData, EBtonOutput.Object, null);
                var formList = result[0];
                var viewList = result[1];
                var count = formList.Count;
                for (var idx = 0; idx < count; idx++)
                {
                    if (TaxData.DictTaxFrm.GetValue((int)formList[idx]) is TaxFrmItem frmItem)
                    {
                        frmItem.SetRawTreeData(viewList[idx] as Byte[]);
                    }
                }
            }
        }
        /// <summary>
        /// Collects the raw tree bytes of every form that has any, with the form's integer code at
        /// the same index; for example forms A with bytes, B with none and C with bytes give codes
        /// [A, C]. Returns null when no form has tree data.
        /// </summary>
        private byte[] SaveTreeValues()
        {
            var itemCount = TaxData.DictTaxFrm.Count;
            byte[] treeFrm = null;
            byte[] treeKey = null;
            var formList = new List<int>(itemCount);
            var viewList = new List<byte[]>(itemCount);
            foreach (var item in TaxData.DictTaxFrm.ValueList)
            {
                if (item is TaxFrmItem frmItem)
                {
                    treeFrm = frmItem?.GetRawTreeData();
                    if (treeFrm != null)
                    {
                        formList.Add((int)frmItem.TaxForm);
                        viewList.Add(treeFrm);
                    }
                }
            }
            if (formList.Count > 0)
            {
                treeKey = BtonFactory.WriteDictPackage((IList)formList, (IList)viewList, EBtonValue.Array, EBtonZip.None, EBtonSegment.None, EBtonValue.Int32);
            }
            return treeKey;
        }

        /// <summary>
        /// Mirrors the person and tax-detail records into the Prs columns and the export info. It
        /// does nothing before TaxData is loaded, and reads e.PropertyName, so callers must pass
        /// arguments; OnFormDataLoaded passes RecCHANGED to fill the header block.
        /// </summary>
        internal void OnTaxDetail_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!TaxData.IsLoaded)
            {
                return;
            }
            m_isDetailSync = true;
            var col = TaxData.Prs;
            var adrPerson = TaxData.AdrPrsData;
            var taxPerson = TaxData.TaxPrsData;
            var taxDetail = TaxData.PrsTaxAssign;
            // The header block is refreshed only for RecCHANGED, fldISTAXREF or keyFORMORG
            // changes, and filled only when the person is also marked as tax reference.
            var pnlDetailIsHeader = e.PropertyName.IsAnyOf("RecCHANGED", nameof(TaxPrsData.fldISTAXREF), nameof(TaxPrsData.keyFORMORG));
            var pnlDetailIsTaxRef = taxPerson.fldISTAXREF;
            var pnlDetailFormOrg = taxPerson.keyFORMORG;
            var pnlDetailFormRef = taxPerson.keyFORMREF;
            var pnlDetailFormJob = taxPerson.keyFORMJOB;
            var forRef = m_sysUsrList.GetObjDataByKey<SysUsrData>(pnlDetailFormRef);
            var forJob = m_sysUsrList.GetObjDataByKey<SysUsrData>(pnlDetailFormJob);
            var purYear = TaxData.TaxYear;
            var purPre = adrPerson?.GetAdrMsgAssign(taxPerson.keyMSGASSIGN)?.fldADDRESS;
            var purFrm = forRef?.fldTAXREFMAIL;
            var purCnl = forJob?.fldTAXREFMAIL;
            TaxExportInfo.SetInputVals(TaxPrsData, purYear, purPre, purFrm, purCnl);
            // Slots: 0 company name, 1 reference name, 2 street, 3 building, 4 ZIP, 5 city, 6
            // mail, 7 phone, 8 identifier. The header columns below read them by these indexes,
            // and unfilled slots stay null.
            var framLog = new String[9];
            if (pnlDetailIsHeader && pnlDetailIsTaxRef)
            {
                var formOrg = m_sysOrgList.GetObjDataByKey<SysOrgData>(pnlDetailFormOrg);
                if (formOrg != null)
                {
                    var formAdr = m_adrPrsList.GetObjDataByKey<AdrPrsData>(formOrg.keyADRPRS);
                    if (formAdr != null)
                    {
                        framLog[0] = formAdr.vrtDISPLAYNAME;
                        framLog[8] = formAdr.fldCHUID;

                        if (formAdr.fldCHUID.IsUsed())
                        {
                            // A nine-character company identifier is grouped in threes with a zero
                            // suffix; for example "123456789" becomes "123.456.789-000". Any other
                            // length is kept as it is.
                            var strUid = framLog[8] = formAdr.fldCHUID;
                            if (strUid.Length == 9)
                            {
                                framLog[8] = $"{strUid.Substring(0, 3)}.{strUid.Substring(3, 3)}.{strUid.Substring(6, 3)}-000";
                            }
                        }
                        var formLoc = formAdr.GetAdrLocAssign(-1);
                        if (formLoc != null)
                        {
                            framLog[2] = formLoc.fldSTREET;
                            framLog[3] = formLoc.fldBUILDING;
                            framLog[4] = formLoc.fldZIP;
                            framLog[5] = formLoc.fldCITY;
                        }

                    }
                }
                if (forRef != null)
                {
                    framLog[1] = forRef.fldTAXREFNAME;
                    framLog[6] = forRef.fldTAXREFMAIL;
                    framLog[7] = forRef.fldTAXREFPHONE;

                    // Written after the company identifier, so a used reference identifier
                    // replaces slot 8; twelve characters are grouped, for example "123456789012"
                    // becomes "123.456.789-012".
                    if (forRef.fldTAXREF_THID.IsUsed())
                    {
                        var strTel2 = framLog[8] = forRef.fldTAXREF_THID;
                        if (strTel2.Length == 12)
                        {
                            framLog[8] = $"{strTel2.Substring(0, 3)}.{strTel2.Substring(3, 3)}.{strTel2.Substring(6, 3)}-{strTel2.Substring(9, 3)}";
                        }
                    }
                }
            }

            // The BFS number is looked up only while it is zero, from year, ZIP, city and canton
            // of the tax address. A found number clears the detail's dirty flag and marks the
            // person dirty on TaxData instead.
            if (taxDetail.fldTAXBFS == 0)
            {
                var taxLocale = adrPerson.GetAdrLocAssign(taxPerson.keyLOCASSIGN);
                if (taxLocale != null)
                {
                    taxDetail.fldTAXBFS = CsvImpCatalog.GetTaxBfs(purYear, taxLocale.fldZIP.ToInteger(), taxLocale.fldCITY, taxPerson.fldTAXCANTON.ToString());
                    if (taxDetail.fldTAXBFS > 0)
                    {
                        taxDetail.IsDirty = false;
                        TaxData.SetPersonDirty();
                    }
                }
            }
            // The lead-IBAN flag comes from the reference user when one is set, otherwise from the
            // current user.
            if (forRef != null)
            {
                TaxData.IsAccountLeadIban = forRef.fldTAXCFG_LEADIBAN;
            }
            else
            {
                var sysUsr = m_sysUsrList.GetObjDataByKey<SysUsrData>(AppClient.Current.WsClient.KeyUser);
                TaxData.IsAccountLeadIban = sysUsr.fldTAXCFG_LEADIBAN;
            }
            // Natural and legal forms use different column sets: natural adds secondary BFS,
            // administration number and PIN, legal adds the federal number. In both, the header
            // columns are written only for a header change.
            if (TaxFormType == ETaxFormType.Natural)
            {
                col[EPrsZHN.IsHeader].P0Col.SetObjVal(pnlDetailIsHeader);
                col[EPrsZHN.FormOrgKey].P0Col.SetObjVal(pnlDetailFormOrg);
                col[EPrsZHN.SecondaryTax].P0Col.SetObjVal(taxPerson.fldISSECONDARY);
                col[EPrsZHN.InterimTax].P0Col.SetObjVal(taxDetail.fldTAXISINTERIM);
                col[EPrsZHN.TaxBfs].P0Col.SetObjVal(taxDetail.fldTAXBFS);
                col[EPrsZHN.TaxBfsSec].P0Col.SetObjVal(taxDetail.fldTAXBFS_SEC);
                col[EPrsZHN.TaxAdmNo].P0Col.SetObjVal(taxDetail.fldTAXADM_NO);
                col[EPrsZHN.TaxAdmPin].P0Col.SetObjVal(taxDetail.fldTAXADM_PIN);
                if (pnlDetailIsHeader)
                {
                    col[EPrsZHN.CompNameHead].P0Col.SetObjVal(framLog[0]);
                    col[EPrsZHN.RefName].P0Col.SetObjVal(framLog[1]);
                    col[EPrsZHN.CompLocStreet].P0Col.SetObjVal(framLog[2]);
                    col[EPrsZHN.CompLocBuild].P0Col.SetObjVal(framLog[3]);
                    col[EPrsZHN.CompLocZip].P0Col.SetObjVal(framLog[4]);
                    col[EPrsZHN.CompLocCity].P0Col.SetObjVal(framLog[5]);
                    col[EPrsZHN.RefMail].P0Col.SetObjVal(framLog[6]);
                    col[EPrsZHN.RefPhone].P0Col.SetObjVal(framLog[7]);
                    col[EPrsZHN.CompRidTid].P0Col.SetObjVal(framLog[8]);
                }
            }
            else
            {
                col[EPrsZHL.IsHeader].P0Col.SetObjVal(pnlDetailIsHeader);
                col[EPrsZHL.FormOrgKey].P0Col.SetObjVal(pnlDetailFormOrg);
                col[EPrsZHL.SecondaryTax].P0Col.SetObjVal(taxPerson.fldISSECONDARY);
                col[EPrsZHL.InterimTax].P0Col.SetObjVal(taxDetail.fldTAXISINTERIM);
                col[EPrsZHL.TaxBfs].P0Col.SetObjVal(taxDetail.fldTAXBFS);
                col[EPrsZHL.TaxFedNo].P0Col.SetObjVal(taxDetail.fldTAXFED_NO);
                if (pnlDetailIsHeader)
                {
                    col[EPrsZHL.CompNameHead].P0Col.SetObjVal(framLog[0]);
                    col[EPrsZHL.RefName].P0Col.SetObjVal(framLog[1]);
                    col[EPrsZHL.CompLocStreet].P0Col.SetObjVal(framLog[2]);
                    col[EPrsZHL.CompLocBuild].P0Col.SetObjVal(framLog[3]);
                    col[EPrsZHL.CompLocZip].P0Col.SetObjVal(framLog[4]);
                    col[EPrsZHL.CompLocCity].P0Col.SetObjVal(framLog[5]);
                    col[EPrsZHL.RefMail].P0Col.SetObjVal(framLog[6]);
                    col[EPrsZHL.RefPhone].P0Col.SetObjVal(framLog[7]);
                    col[EPrsZHL.CompRidTid].P0Col.SetObjVal(framLog[8]);
                }
            }
            // The tax address is refreshed before the sync flag is cleared, so write-backs
            // triggered meanwhile are still skipped.
            TaxData.Adr.UpdateTaxAdr();
            m_isDetailSync = false;
        }
        /// <summary>
        /// For a passed year both P1 and P2 flags are set true through InitValue when they are not
        /// already true; otherwise nothing changes.
        /// </summary>
        void LockPersonValues()
        {
            var prsTax = TaxData.Prs;
            if (TaxData.IsPassedYear)
            {
                if (TaxFormType == ETaxFormType.Natural)
                {
                    if (!prsTax[EPrsZHN.P1].P0Col.BooleanVal)
                    {
                        prsTax[EPrsZHN.P1].P0Col.InitValue(ValBool.True);
                    }
                    if (!prsTax[EPrsZHN.P2].P0Col.BooleanVal)
                    {
                        prsTax[EPrsZHN.P2].P0Col.InitValue(ValBool.True);
                    }
                }
                else
                {
                    if (!prsTax[EPrsZHL.P1].P0Col.BooleanVal)
                    {
                        prsTax[EPrsZHL.P1].P0Col.InitValue(ValBool.True);
                    }
                    if (!prsTax[EPrsZHL.P2].P0Col.BooleanVal)
                    {
                        prsTax[EPrsZHL.P2].P0Col.InitValue(ValBool.True);
                    }
                }
            }
        }
        /// <summary>
        /// Reuses the address handler, which never reads its sender or arguments.
        /// </summary>
        internal void ApplyPersonNatValues()
        {
            OnAdrPerson_PropertyChanged(null, null);
        }
        /// <summary>
        /// Copies the address record into the natural person columns. The P1 name block is written
        /// while the P1 flag is off or the P1 last name is empty, the residence while the P2 flag
        /// is off or the city is empty, so filled entries survive later address changes once the
        /// flags are set.
        /// </summary>
        void OnAdrPerson_PropertyChanged(object sender, PropertyChangedEventArgs eArgs)
        {
            var prsTax = TaxData.Prs;
            var adrPrs = TaxData.AdrPrsData;
            var tawPrs = TaxData.TaxPrsData;
            if (!prsTax[EPrsZHN.P1].P0Col.BooleanVal || // single or p1
                prsTax[EPrsZHN.P1Last].P1Col.IsEmpty)
            {
                var f_name = $"{adrPrs.fldFIRSTNAME} {adrPrs.fldMIDNAME}".Trim();
                prsTax[EPrsZHN.P1Prefix].P1Col.SetTextVal(adrPrs.fldNAMEPREFIX);
                prsTax[EPrsZHN.P1First].P1Col.SetTextVal(f_name);
                prsTax[EPrsZHN.P1Last].P1Col.SetTextVal(adrPrs.fldLASTNAME);

                if (adrPrs.fldBIRTHDATE != null)
                {
                    prsTax[EPrsZHN.P1Bdate].P1Col.SetObjVal(adrPrs.fldBIRTHDATE.Value);
                }

                var strSocV13 = adrPrs.fldCHSSN?.TrimToDigitString();
                if (strSocV13?.Length == 13)
                {
                    strSocV13 = $"{strSocV13.Substring(0,3)}.{strSocV13.Substring(3, 4)}.{strSocV13.Substring(7, 4)}.{strSocV13.Substring(11, 2)}";
                }
                prsTax[EPrsZHN.P1SocSec].P1Col.SetTextVal(strSocV13);

                // When the IsSinglePrs column is true, the partner name and birth date go into
                // P2Col, taken from the fld spouse fields if the spouse first name is used and
                // from the vrt fields otherwise.
                if (prsTax[EPrsZHN.IsSinglePrs].P0Col.BooleanVal)
                {
                    String fldInlPrefix, txtInlFirst, fldInlLast;
                    if (adrPrs.fldSPOUSE_FIRSTNAME.IsUsed())
                    {
                        fldInlPrefix = adrPrs.fldSPOUSE_NAMEPREFIX;
                        txtInlFirst = (adrPrs.fldSPOUSE_FIRSTNAME + " " + adrPrs.fldSPOUSE_MIDNAME).Trim();
                        fldInlLast = adrPrs.fldSPOUSE_LASTNAME;
                    }
                    else
                    {
                        fldInlPrefix = adrPrs.vrtSPOUSE_NAMEPREFIX;
                        txtInlFirst = (adrPrs.vrtSPOUSE_FIRSTNAME + " " + adrPrs.vrtSPOUSE_MIDNAME).Trim();
                        fldInlLast = adrPrs.vrtSPOUSE_LASTNAME;
                    }
                    prsTax[EPrsZHN.P1Prefix].P2Col.SetTextVal(fldInlPrefix);
                    prsTax[EPrsZHN.P1First].P2Col.SetTextVal(txtInlFirst);
                    prsTax[EPrsZHN.P1Last].P2Col.SetTextVal(fldInlLast);
                    if (adrPrs.fldSPOUSE_BIRTHDATE != null)
                    {
                        prsTax[EPrsZHN.P1Bdate].P2Col.SetObjVal(adrPrs.fldSPOUSE_BIRTHDATE.Value);
                    }
                    else if (adrPrs.vrtSPOUSE_BIRTHDATE != null)
                    {
                        prsTax[EPrsZHN.P1Bdate].P2Col.SetObjVal(adrPrs.vrtSPOUSE_BIRTHDATE.Value);
                    }
                }
            }
            if (!prsTax[EPrsZHN.P2].P0Col.BooleanVal || // single
                prsTax[EPrsZHN.TaxResidCity].P0Col.IsEmpty)
            {
                var taxLocale = adrPrs.GetAdrLocAssign(tawPrs.keyLOCASSIGN);
                if (taxLocale != null)
                {
                    prsTax[EPrsZHN.TaxResidCtry].P0Col.SetObjVal(taxLocale.fldCOUNTRY);
                    prsTax[EPrsZHN.TaxResidRegion].P0Col.SetTextVal(taxLocale.fldREGION);
                    prsTax[EPrsZHN.TaxResidZip].P0Col.SetTextVal(taxLocale.fldZIP);
                    prsTax[EPrsZHN.TaxResidCity].P0Col.SetTextVal(taxLocale.fldCITY);
                    prsTax[EPrsZHN.TaxResidStreet].P0Col.SetTextVal(taxLocale.fldSTREET);
                    prsTax[EPrsZHN.TaxResidBuild].P0Col.SetTextVal(taxLocale.fldBUILDING);
                    prsTax[EPrsZHN.TaxResidPost].P0Col.SetTextVal(taxLocale.fldPOSTBOX);
                }
            }
            // When the IsSinglePrs column is false, a P2 birth date with content is cleared.
            if (!prsTax[EPrsZHN.IsSinglePrs].P0Col.BooleanVal && // single
                 prsTax[EPrsZHN.P2Bdate].P2Col.IsContent)
            {
                prsTax[EPrsZHN.P2Bdate].P2Col.ClearValue();
            }
        }
        /// <summary>
        /// Legal counterpart of the address copy: the legal name and a formatted identifier are
        /// written while the P1 flag is off or the name is empty. A nine-character identifier like
        /// "123456789" becomes "CHE-123.456.789"; any other length writes null.
        /// </summary>
        internal void ApplyPersonLegValues()
        {
            var prsTax = TaxData.Prs;
            var adrPrs = TaxData.AdrPrsData;
            var tawPrs = TaxData.TaxPrsData;
            if (!prsTax[EPrsZHL.P1].P0Col.BooleanVal || // single or p1
                prsTax[EPrsZHL.P1Name].P0Col.IsEmpty)
            {
                string strXID = null;
                if (adrPrs.fldCHUID?.Length == 9)
                {
                    var strUidV9 = adrPrs.fldCHUID;
                    strXID = $"CHE-{strUidV9.Substring(0, 3)}.{strUidV9.Substring(3, 3)}.{strUidV9.Substring(6, 3)}";
                }
                prsTax[EPrsZHL.P1Name].P0Col.SetTextVal(adrPrs.fldLEGALNAME);
                prsTax[EPrsZHL.CompLocXid].P0Col.SetTextVal(strXID);
            }
            if (!prsTax[EPrsZHL.P2].P0Col.BooleanVal || // single
                prsTax[EPrsZHL.TaxResidCity].P0Col.IsEmpty)
            {
                var taxLocale = adrPrs.GetAdrLocAssign(tawPrs.keyLOCASSIGN);
                if (taxLocale != null)
                {
                    prsTax[EPrsZHL.TaxResidCtry].P0Col.SetObjVal(taxLocale.fldCOUNTRY);
                    prsTax[EPrsZHL.TaxResidRegion].P0Col.SetTextVal(taxLocale.fldREGION);
                    prsTax[EPrsZHL.TaxResidZip].P0Col.SetTextVal(taxLocale.fldZIP);
                    prsTax[EPrsZHL.TaxResidCity].P0Col.SetTextVal(taxLocale.fldCITY);
                    prsTax[EPrsZHL.TaxResidStreet].P0Col.SetTextVal(taxLocale.fldSTREET);
                    prsTax[EPrsZHL.TaxResidBuild].P0Col.SetTextVal(taxLocale.fldBUILDING);
                    prsTax[EPrsZHL.TaxResidPost].P0Col.SetTextVal(taxLocale.fldPOSTBOX);
                }
            }
        }
        /// <summary>
        /// Hands the current address variables to the export info.
        /// </summary>
        internal void UpdateExportInfo()
        {
            TaxExportInfo.SetInputAdr(TaxData.Adr.GetAdrVars());
        }
        /// <summary>
        /// Writes the columns back only when the person record is already dirty, choosing the legal
        /// or natural column set.
        /// </summary>
        internal void UpdatePersonValues()
        {
            if (TaxData.TaxPrsData.IsDirty)
            {
                if (TaxData.IsFrmLeg)
                {
                    UpdateDetailLegValues();
                }
                else
                {
                    UpdateDetailNatValues();
                }
            }
        }
        /// <summary>
        /// Reverse of the natural part of OnTaxDetail_PropertyChanged: copies the detail columns
        /// into the person and tax-detail records, unless TaxData is not accessible or that handler
        /// is running.
        /// </summary>
        internal void UpdateDetailNatValues()
        {
            if (TaxData.IsAccessible && !m_isDetailSync)
            {
                var col = TaxData.Prs;
                // Compared before the assignment below; true when the interim column differs from
                // the stored flag, for example stored false and column true, which triggers the
                // DatICT recalculation.
                var curTaxIsInterim = PrsTaxAssign.fldTAXISINTERIM != col[EPrsZHN.InterimTax].P0Col.BooleanVal;
                TaxPrsData.fldISTAXREF = col[EPrsZHN.IsHeader].P0Col.BooleanVal;
                TaxPrsData.keyFORMORG = col[EPrsZHN.FormOrgKey].P0Col.Int32Val;
                TaxPrsData.fldISSECONDARY = col[EPrsZHN.SecondaryTax].P0Col.BooleanVal;
                PrsTaxAssign.fldTAXISINTERIM = col[EPrsZHN.InterimTax].P0Col.BooleanVal;
                PrsTaxAssign.fldTAXBFS = col[EPrsZHN.TaxBfs].P0Col.Int32Val;
                PrsTaxAssign.fldTAXBFS_SEC = (byte)col[EPrsZHN.TaxBfsSec].P0Col.Int32Val;
                PrsTaxAssign.fldTAXADM_NO = col[EPrsZHN.TaxAdmNo].P0Col.StringVal;
                PrsTaxAssign.fldTAXADM_PIN = col[EPrsZHN.TaxAdmPin].P0Col.StringVal;
                // TaxData is marked only when either record reports a change.
                if (TaxPrsData.IsDirty || PrsTaxAssign.IsDirty)
                {
                    TaxData.SetPersonDirty();
                }
                if (curTaxIsInterim)
                {
                    RecalcIctLines();
                }
            }
        }
        /// <summary>
        /// Legal counterpart with its own column set and no interim recalculation.
        /// </summary>
        internal void UpdateDetailLegValues()
        {
            if (TaxData.IsAccessible && !m_isDetailSync)
            {
                var col = TaxData.Prs;
                TaxPrsData.fldISTAXREF = col[EPrsZHL.IsHeader].P0Col.BooleanVal;
                TaxPrsData.keyFORMORG = col[EPrsZHL.FormOrgKey].P0Col.Int32Val;
                TaxPrsData.fldISSECONDARY = col[EPrsZHL.SecondaryTax].P0Col.BooleanVal;
                PrsTaxAssign.fldTAXISINTERIM = col[EPrsZHL.InterimTax].P0Col.BooleanVal;
                PrsTaxAssign.fldTAXBFS = col[EPrsZHL.TaxBfs].P0Col.Int32Val;
                PrsTaxAssign.fldTAXFED_NO = col[EPrsZHL.TaxFedNo].P0Col.StringVal;
                if (TaxPrsData.IsDirty || PrsTaxAssign.IsDirty)
                {
                    TaxData.SetPersonDirty();
                }
            }
        }
        #endregion Data Management
        #region GenXml
        /// <summary>
        /// Builds the message DOM: header with period, hidden data, approval receipt and system
        /// info, then main form and content filled by each form's GetXml0119 in a fixed order, then
        /// serializes it. Returns the XML text and the forms' notes joined by newlines.
        /// </summary>
        public string[] CreateXml0119()
        {
            ProgressXml0119 = "start";
            var taxData = TaxData;
            var taxYear = (Int32)TaxData.TaxYear;
            var taxPerson = TaxData.Prs;
            var timeStart = taxPerson[EPrsZHN.InterimTax].P0Col;
            var timeStop = taxPerson[EPrsZHN.InterimUntil].P0Col;
            var singlePrs = taxPerson[EPrsZHN.IsSinglePrs].P0Col.BooleanVal;
            var fInfoP1 = taxData.Frm[EDatZHN.T02InfoP1].Default;
            var fTotlOC = taxData.Frm[EDatZHN.T04TotOthInc].Default;
            var fDetlOC = taxData.Frm[EDatZHN.T33DetlOthInc].Default;
            var fTaxIncOX = fDetlOC.Itm[EFrm_ZHN_RGD.TaxIncOX];
            var fIncQB = fDetlOC.Itm[EFrm_ZHN_RGD.Inc_QB];
            var fTaxQb = fDetlOC.Itm[EFrm_ZHN_RGD.TaxInc_QB];
            var fTaxQBAsset = fDetlOC.Itm[EFrm_ZHN_RGD.TaxInc_QBAsset];
            var fLowQbAsset = fDetlOC.Itm[EFrm_ZHN_RGD.LowInc_QBAsset];
            // serialisation stuff
            string xmlStrg0119 = null;
            // application
            String strProd = null;
            System.DateTime datProd = default;
            var strProd1 = "Windows 64bit";

            // Version and creation time of the main window's assembly and the OS product name from
            // the registry; any failure keeps the defaults, a null version, the default date and
            // "Windows 64bit".
            try
            {
                var anyProd = Application.Current.MainWindow.GetType().Assembly;
                datProd = File.GetCreationTime(anyProd.Location);
                strProd = anyProd.GetName().Version.ToString();
                strProd1 = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "ProductName", "").ToString();
            }
            catch { }
            var notesXml0119 = new List<String>();
            // Message DOM hirarchy
            var xmlMessage = new message() { minorVersion = "0" };
            var xmlHeader = xmlMessage.header = new headerType();
            var xmlContent = xmlMessage.content = new contentType();
            var xmlMainF = xmlContent.mainForm = new mainFormType();
            var xmlHeadEx = new headerExtensionType();
            var xmlContEx = new contentExtensionType();

            // Header
            ProgressXml0119 = "header";
            {
                xmlHeader.transactionDate = System.DateTime.Now;
                xmlHeader.transactionDateSpecified = true;
                xmlHeader.canton = cantonAbbreviationType2._26;
                xmlHeader.cantonSpecified = true;
                xmlHeader.source = headerTypeSource._01;
                xmlHeader.sourceDescription = "DoubleCount";
                xmlHeader.taxPeriod = taxYear.ToString();

                // For interim taxation the period runs from the tax time start to the InterimUntil
                // cell. Otherwise, or where a date is empty, the calendar year's bound is used.
                if (timeStart.BooleanVal)
                {
                    xmlHeader.periodFrom = taxPerson[EPrsZHN.TaxTimeFrom].P0Col.GetXmlDateTime();
                    xmlHeader.periodTo = timeStop.GetXmlDateTime();
                }
                xmlHeader.periodFrom = xmlHeader.periodFrom == default ? new System.DateTime(taxYear, 1, 1) : xmlHeader.periodFrom;
                xmlHeader.periodTo = xmlHeader.periodTo == default ? new System.DateTime(taxYear, 12, 31) : xmlHeader.periodTo;
                xmlHeader.periodFromSpecified = true;
                xmlHeader.periodToSpecified = true;

                // Header XML
                var xmlHidden = xmlHeadEx.hiddenData = new hiddenDataType();
                xmlHidden.differenceInPropertyRevenueP1 = fTotlOC.Itm[EFrm_ZHN_HFA.WA_EigenP1].SCol.GetXmlIntString();
                xmlHidden.differenceInPropertyRevenueP2 = fTotlOC.Itm[EFrm_ZHN_HFA.WA_EigenP2].SCol.GetXmlIntString();

                // P1 counts as self-employed when either self-employment column is used; the "no"
                // flag is set only when neither has content.
                xmlHidden.selfEmploymentP1 = fInfoP1.Itm[EFrm_ZHN_HFE.P1InkSelbstP1].CCol.IsUsed || fInfoP1.Itm[EFrm_ZHN_HFE.P1WfhSelbstP1].CCol.IsUsed;
                xmlHidden.selfEmploymentP1Specified = true;
                xmlHidden.noSelfEmploymentP1 = !fInfoP1.Itm[EFrm_ZHN_HFE.P1InkSelbstP1].CCol.IsContent && !fInfoP1.Itm[EFrm_ZHN_HFE.P1WfhSelbstP1].CCol.IsContent;
                xmlHidden.noSelfEmploymentP1Specified = true;
                xmlHidden.selfEmploymentP2 = fInfoP1.Itm[EFrm_ZHN_HFE.P2InkSelbstP1].CCol.IsUsed || fInfoP1.Itm[EFrm_ZHN_HFE.P2WfhSelbstP1].CCol.IsUsed;
                // These Specified flags follow the XmlSerializer pattern, so the P2 and
                // cooperation values are written only when the IsSinglePrs column is true.
                xmlHidden.selfEmploymentP2Specified = singlePrs;
                xmlHidden.noSelfEmploymentP2 = !fInfoP1.Itm[EFrm_ZHN_HFE.P2InkSelbstP1].CCol.IsContent && !fInfoP1.Itm[EFrm_ZHN_HFE.P2WfhSelbstP1].CCol.IsContent;
                xmlHidden.noSelfEmploymentP2Specified = singlePrs;
                xmlHidden.relevantCooperation = fTotlOC.Itm[EFrm_ZHN_HFA.GenossNeben].CCol.BooleanVal;
                xmlHidden.relevantCooperationSpecified = singlePrs;

                // Amounts come from items of the detail income form; taxable income and
                // rate-determining income go through taxAmountType, the rest as integer strings.
                var approvalReceipt = xmlHeadEx.approvalReceipt = new approvalReceiptType();
                approvalReceipt.roundedTaxableIncome = taxAmountType.Create(fTaxIncOX, false);
                approvalReceipt.roundedRatedeterminingIncome = taxAmountType.Create(fIncQB, false);
                approvalReceipt.roundedTaxableQualifiedInvestments = fTaxQb.SCol.GetXmlIntString();
                approvalReceipt.roundedTaxableAsset = fLowQbAsset.SCol.GetXmlIntString();
                approvalReceipt.roundedRatedeterminingAsset = fTaxQBAsset.SCol.GetXmlIntString();
                var xmlSystem = new systemType();
                xmlSystem.system = xmlHeader.sourceDescription;
                xmlSystem.version = strProd;
                xmlSystem.operatingSystem = strProd1;
                xmlSystem.date = datProd;
                xmlSystem.dateSpecified = true;
                xmlHeadEx.sourceSystem = new systemType[] { xmlSystem };
                xmlHeadEx.clientPasswordProtection = false;
                xmlHeadEx.clientPasswordProtectionSpecified = true;

                // The header extension is serialized into the header through XmlHelper; the
                // content extension gets the same treatment only after every form wrote into it.
                xmlHeader.cantonExtension = XmlHelper.GetZHExtension(xmlHeadEx);
            }
            // Content
            ProgressXml0119 = "content 0";
            // Natural
            {
                ProgressXml0119 = "content 1a";
                // Each form adds to mainForm, the notes and, for some, the content extension, in
                // this order; later steps read what earlier ones wrote, such as childData below.
                GetTaxFrmItem<VM_ZHN_PRS>(EFrmZHN.DatPRS).GetXml0119(ref notesXml0119, ref xmlMainF);

                ProgressXml0119 = "content 1b";
                GetTaxFrmItem<VM_ZHN_PGY>(EFrmZHN.DatPGY).GetXml0119(ref notesXml0119, ref xmlMainF);

                ProgressXml0119 = "content 2";
                GetTaxFrmItem<VM_ZHN_HFE>(EFrmZHN.SteHFE).GetXml0119(ref notesXml0119, ref xmlMainF);
                GetTaxFrmItem<VM_ZHN_HFA>(EFrmZHN.SteHFA).GetXml0119(ref notesXml0119, ref xmlMainF);
                GetTaxFrmItem<VM_ZHN_HFV>(EFrmZHN.SteHFV).GetXml0119(ref notesXml0119, ref xmlMainF, ref xmlContEx);
                GetTaxFrmItem<VM_ZHN_EST>(EFrmZHN.DatEST).GetXml0119(ref notesXml0119, ref xmlMainF, ref xmlContEx);

                ProgressXml0119 = "content 3";
                xmlMessage.content.listOfSecurities = GetTaxFrmItem<VM_ZHN_ICT>(EFrmZHN.DatICT).GetXml0119(ref notesXml0119, ref xmlMainF, ref xmlContEx);
                xmlMessage.content.listOfLiabilities = GetTaxFrmItem<VM_ZHN_DBT>(EFrmZHN.DatDBT).GetXml0119(ref notesXml0119);

                xmlMessage.content.qualifiedInvestmentsPrivate = GetTaxFrmItem<VM_ZHN_QBP>(EFrmZHN.SteQBP).GetXml0119(ref notesXml0119);

                ProgressXml0119 = "content 4";
                var qbbP1 = GetTaxFrmItem<VM_ZHN_QBB>(EFrmZHN.SteQBB1).GetXml0119(ref notesXml0119);
                var qbbP2 = GetTaxFrmItem<VM_ZHN_QBB>(EFrmZHN.SteQBB2).GetXml0119(ref notesXml0119);
                // At most one of the two QBB forms may contribute; both together abort the export
                // with ProgressXml0119 left at "content 4".
                if (qbbP1 != null && qbbP2 != null)
                {
                    throw new NotSupportedException("QBB P1+P2");
                }
                if (qbbP1 != null)
                {
                    xmlMessage.content.qualifiedInvestmentsBusiness = qbbP1;
                }
                if (qbbP2 != null)
                {
                    xmlMessage.content.qualifiedInvestmentsBusiness = qbbP2;
                }

                ProgressXml0119 = "content 5";
                var jobExpenseP1 = GetTaxFrmItem<VM_ZHN_HBA1>(EFrmZHN.SteHBA1).GetXml0119(ref notesXml0119);
                var jobExpenseP2 = GetTaxFrmItem<VM_ZHN_HBA2>(EFrmZHN.SteHBA2).GetXml0119(ref notesXml0119);
                // The job expenses block exists only if either partner form returned data; a
                // missing partner stays null inside it.
                if (jobExpenseP1 != null || jobExpenseP2 != null)
                {
                    xmlContent.jobExpenses = new jobExpensesFormType();
                    xmlContent.jobExpenses.jobExpensePartner1 = jobExpenseP1;
                    xmlContent.jobExpenses.jobExpensePartner2 = jobExpenseP2;
                }

                ProgressXml0119 = "content 6";
                // Read after the person forms have filled mainForm, and passed to the insurance
                // form.
                var childData = xmlContent.mainForm.childData != null;
                xmlMessage.content.jobOrientedFurtherEducationCost = GetTaxFrmItem<VM_ZHN_WBK>(EFrmZHN.SteWBK).GetXml0119(ref notesXml0119);
                xmlMessage.content.insurancePremiums = GetTaxFrmItem<VM_ZHN_HVP>(EFrmZHN.SteHVP).GetXml0119(ref notesXml0119, childData);

                xmlMessage.content.diseaseAndAccidentExpenses = GetTaxFrmItem<VM_ZHN_HKK>(EFrmZHN.SteHKK).GetXml0119(ref notesXml0119);
                xmlMessage.content.handicapExpenses = GetTaxFrmItem<VM_ZHN_HKB>(EFrmZHN.SteHKB).GetXml0119(ref notesXml0119);

                ProgressXml0119 = "content 7";
                xmlContent.cantonExtension = XmlHelper.GetZHExtension(xmlContEx);
            }

            ProgressXml0119 = "serialize";
            // The message is written with XmlHelper's writer settings and namespaces into a UTF-8
            // string writer.
            var serializer = new XmlSerializer(typeof(message));

            var zhXml0119 = xmlStrg0119; String zhNotes;
            using (var wr = new Utf8StringWriter())
            {
                using (var xw = XmlWriter.Create(wr, XmlHelper.GetXmlWriterSettings()))
                {
                    serializer.Serialize(xw, xmlMessage, XmlHelper.GetZHNamespaces());
                    zhXml0119 = wr.ToString();
                }
            }
            zhNotes = String.Join(Environment.NewLine, notesXml0119);
            ProgressXml0119 = "finish";

            return new String[] { zhXml0119, zhNotes };
        }
        #endregion GenXml
        #region Commands
        /// <summary>
        /// Opens the help PDF named from canton, type prefix and year, for example canton text C,
        /// Natural and year Y give "C_NatY_HA.pdf". The "_UJ" file is preferred for an interim year
        /// when it exists; a missing file or any error opens nothing.
        /// </summary>
        void ExeTaxFrmHelpCmd(object param)
        {
            var taxCanton = TaxData.TaxCanton;
            var taxFormType = TaxData.TaxFormType;
            var taxYear = TaxData.TaxYear;
            var filehead = $"{taxCanton}_{taxFormType.ToString().Left(3)}{taxYear}";
            var fileFull = filehead + "_HA.pdf";
            var fileInte = filehead + "_UJ.pdf";
            var fileAny = Path.Combine(IxmeFenFolder.GetFolder(ECfgLocation.Shared, EAppFolder.Tax), "Tax\\TaxHelp");
            var pathInte = Path.Combine(fileAny, fileInte);
            try
            {
                if (!TaxData.IsInterim || !File.Exists(pathInte))
                {
                    pathInte = Path.Combine(fileAny, fileFull);
                }
                if (File.Exists(pathInte))
                {
                    Process.Start(new ProcessStartInfo(pathInte) { UseShellExecute = true } );
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Because the current-form setter records the form it leaves, pressing back twice returns
        /// to where it started.
        /// </summary>
        void ExeTaxFormBackCmd(object param)
        {
            TaxFrmCurInput = m_taxFrmPrvInput;
        }
        bool CanTaxFormBackCmd(object param)
        {
            return m_taxFrmPrvInput != null;
        }
        /// <summary>
        /// Toggles the task mark of the current cell, passing the current input element.
        /// </summary>
        void ExeTskItemToggleCmd(object param)
        {
            TaxData.CurrentTaxCell?.ToggleTaskItem(TaxData.CurrentTaxInput as DependencyObject);
        }
        bool CanTskItemToggleCmd(object param)
        {
            return IsValidTaxCell;
        }
        void ExeTaxValZeroToggleCmd(object param)
        {
            TaxData.CurrentTaxCell?.ToggleMarkZero();
        }
        bool CanTaxValZeroToggleCmd(object param)
        {
            return IsValidTaxCell;
        }
        void ExeTaxValFwdToggleCmd(object param)
        {
            TaxData.CurrentTaxCell?.ToggleForward();
        }
        bool CanTaxValFwdToggleCmd(object param)
        {
            return IsValidTaxCell;
        }
        /// <summary>
        /// Asks for confirmation naming the current form, then clears it and resets its focus.
        /// </summary>
        void ExeTaxFormClearCmd(object param)
        {
            if (DxDialog.AskConfirmation("Inhalt löschen?" + "\n" + $"Formular {TaxFrmCurInput.DisplayName}"))
            {
                TaxFrmCurInput.RunClear();
                TaxFrmCurInput.InitFocus();
            }
        }
        /// <summary>
        /// False when no form is current or the form cannot be cleared.
        /// </summary>
        bool CanTaxFormClearCmd(object param)
        {
            return TaxFrmCurInput?.CanClear ?? false;
        }
        /// <summary>
        /// Open popups are closed first; parameters that are not a tax cell are ignored.
        /// </summary>
        async Task ExeTaxFormLinkCmd(object param)
        {
            UIHelper.CloseAllPopus();
            if (param is ITaxCell taxCell)
            {
                await ChangeTaxFrm(taxCell, null);
            }
        }

        /// <summary>
        /// The target form is jump.FrmTree or else the current form; the target cell comes from a
        /// task item's result or from the form data path. Any area key above -1 forces area mode,
        /// for example AreaRow 3, AreaCol -1 and AreaTab null give keys {3, -1, -1}. Without area
        /// keys the jump is a plain form change with cell focus.
        /// </summary>
        internal async Task ExeTaxFormJumpCmd(object param)
        {
            UIHelper.CloseAllPopus();
            if (param is ITxJump jump)
            {
                ITaxCell targetCell = null;
                TaxFrmItem targetFrmItem = null;
                var targetFormCode = jump.FrmTree ?? TaxFrmCurInput.TaxForm;
                var areaRow = jump.AreaRow;
                var areaCol = jump.AreaCol;
                var areaTab = jump.AreaTab == null ? -1 : (int)jump.AreaTab;
                var forceArea = areaRow > -1 || areaCol > -1 || areaTab > -1;
                var dispatcher = UIHelper.GetDispatcher();
                if (param is ITaxTaskItem taskItem)
                {
                    targetCell = taskItem.GetCellResult();
                }
                else if (jump.FrmData != null && jump.FrmItm != null)
                {
                    targetCell = TaxData.Frm[jump.FrmData].View[jump.FrmView].Itm[Convert.ToInt32(jump.FrmItm)][jump.FrmCol];
                }
                if (targetFormCode != null)
                {
                    targetFrmItem = GetTaxFrmItem(targetFormCode);
                }
                if (forceArea)
                {
                    if (targetFrmItem != null)
                    {
                        await ChangeTaxFrm(null, targetFrmItem);
                    }
                    var jmpKeys = new int[] { areaRow, areaCol, areaTab };
                    // SetJumpInfo acts on TaxFrmCurInput, which is the target form after the
                    // change above or the unchanged current form when no target form was found.
                    await dispatcher.InvokeResultOnNormal(() => // Screen might not be rendered
                    {
                        TaxFrmCurInput.SetJumpInfo(jmpKeys);
                    });
                    if (targetCell != null)
                    {
                        await dispatcher.InvokeResultOnInput(() =>
                        {
                            targetCell.RequestCellFocus();
                        });
                    }
                }
                else if (targetFrmItem != null)
                {
                    await ChangeTaxFrm(targetCell, targetFrmItem);
                }
                else
                {
                    System.Diagnostics.Debugger.Break();
                }
            }
        }

        /// <summary>
        /// PageUp moves to the previous form and PageDown to the next, using the DocGroup and
        /// SubGroup keys and the list filter predicate; other keys do nothing, and no move leaves
        /// the current form as it is.
        /// </summary>
        void ExePageKeyRoutingCmd(object param) // to next form w key input
        {
            var targetForm = (Key)param;
            var fromTop = targetForm == Key.PageUp;
            var fromBottom = targetForm == Key.PageDown;
            var hasTabRouting = fromTop || fromBottom;
            if (hasTabRouting)
            {
                var prevForm = TaxData.TaxFrmList.GetMoveItem(TaxFrmCurInput, fromBottom, new[] { "DocGroup", "SubGroup" }, null, ListInputFilterPredicate) as TaxFrmItem;
                if (prevForm != null)
                {
                    TaxFrmCurInput = prevForm;
                }
            }
        }
        #endregion Commands
    }
}

/*
 * Backs the tax-year output page: it holds the print, export and mail selections, the display
 * options that are written back to CfgTaxCustom.Current, and the commands that run output.
 * InitTaxYear must supply the TaxEditVM first, because TaxData and the Frm, Doc and Usr view
 * models are all read through it. Output commands set IsOutputProcessing, which stamps
 * FrmOutputStamp. They then call PrintTaxSet or ExportTaxSet once per ticked variant; each call
 * updates OutputUIDisplay as progress text and restores TaxData output defaults, and the command
 * finally marks the data dirty. The OutputChecked flags of the tree items, set through
 * MarkOutputListItems, decide which forms, documents and annexes go into a run. The XML check and
 * send commands build their content through FrmViewVM and report problems via XmlErrors.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using IxmeFen.Defines;
using IxmeFen.ImgBitmap;
using IxmeFen.Config;
using IxmeFen.Mvvm;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using IxmeFen.WpfTax;
using System.Windows.Controls;
using System.Windows;
using System;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    // Steuerjahr (Anlagebeilage Steuererklärung oder Formulare mit Anlagen)
    public class ExpViewVM : ViewModelPage
    {
        /// <summary>
        /// Single source of TaxData and the sibling view models exposed below; it stays null until
        /// InitTaxYear runs, so the null-propagating getters return null or their defaults until
        /// then.
        /// </summary>
        private TaxEditVM m_taxEditVM   = null;

        /// <summary>
        /// ExeTaxFormPreviewCmd clears the other three when it sets one of these, so a preview
        /// chosen through that command leaves only one of the four fields set.
        /// </summary>
        private TaxTreeItem m_taxFrmCurOutput;
        private TaxTreeItem m_taxPdfCurOutput;
        private TaxTreeItem m_taxDocCurOutput;
        private TaxUsrItem  m_taxUsrCurOutput;

        public VMCommand TaxOutputSetCmd     { get; private set; }
        public VMCommand TaxOutputOrgCmd     { get; private set; }
        public VMCommand TaxOutputDMSCmd     { get; private set; }
        public VMCommand CmdXmlOutputCheck   { get; private set; }
        public VMCommand CmdXmlOutputSend    { get; private set; }
        public VMCommand TaxOutputFileCmd    { get; private set; }
        public VMCommand TaxOutputMailCmd    { get; private set; }
        public VMCommand ToggleOutputSetCmd  { get; private set; }
        public VMCommand DlgTaxOutputConfigCmd { get; private set; }
        public VMCommand DlgTaxExportConfigCmd { get; private set; }
        public VMCommand TaxFormPreviewCmd     { get; private set; }
        public VMCommand OutputIncludeAllCmd   { get; private set; }
        public VMCommand OutputExcludeAllCmd   { get; private set; }

        /// <summary>
        /// Each command pairs an execute method with a can-execute check; only the output-set, XML
        /// check and XML send commands have real conditions, and the others are always enabled.
        /// </summary>
        public ExpViewVM() : base()
        {
            TaxOutputSetCmd         = new VMCommand(ExeTaxOutputSetCmd,     CanTaxOutputSetCmd);
            TaxOutputOrgCmd         = new VMCommand(ExeTaxOutputOrgCmd,     (p) => { return true; });
            TaxOutputDMSCmd         = new VMCommand(ExeTaxOutputDMSCmd,     (p) => { return true; });
            CmdXmlOutputCheck       = new VMCommand(ExeXmlOutputCheck,      CanXmlOutputCheck);
            CmdXmlOutputSend        = new VMCommand(ExeXmlOutputSend,       CanXmlOutputSend);
            TaxOutputFileCmd        = new VMCommand(ExeTaxOutputFileCmd,    (p) => { return true; });
            TaxOutputMailCmd        = new VMCommand(ExeTaxOutputMailCmd,    (p) => { return true; });
            ToggleOutputSetCmd      = new VMCommand(ExeToggleOutputSetCmd,  (p) => { return true; });
            DlgTaxOutputConfigCmd   = new VMCommand(ExeDlgTaxOutputConfigCmd, (p) => { return true; });
            DlgTaxExportConfigCmd   = new VMCommand(ExeDlgTaxExportConfigCmd, (p) => { return true; });
            TaxFormPreviewCmd       = new VMCommand(ExeTaxFormPreviewCmd,   (p) => { return true; });
            OutputIncludeAllCmd     = new VMCommand(ExeOutputIncludeAllCmd, (p) => { return true; });
            OutputExcludeAllCmd     = new VMCommand(ExeOutputExcludeAllCmd, (p) => { return true; });
        }

        public override bool InitVMDataSync()
        {
            return base.InitVMDataSync();
        }

        /// <summary>
        /// Tax-year teardown runs only when the base reports true; a false result leaves the year
        /// state attached and is passed on to the caller.
        /// </summary>
        public override bool ShutVMDataSync()
        {
            bool isSaved = base.ShutVMDataSync();

            if (isSaved)
            {
                ShutTaxYear();
            }

            return isSaved;
        }

        /// <summary>
        /// Stores the reference and nothing else; it raises no change notifications for the
        /// properties that derive from it.
        /// </summary>
        public void InitTaxYear(TaxEditVM taxEditVM)
        {
            m_taxEditVM = taxEditVM;
        }

        public void ShutTaxYear()
        {
        }
        
        // Anzeigeansicht TaxView
        public TaxData TaxData
        {
            get { return m_taxEditVM?.TaxData; }
        }
        public TaxEditVM TaxEditVM
        {
            get { return m_taxEditVM; }
        }
        public DocViewVM DocViewVM
        {
            get { return m_taxEditVM?.DocViewVM; }
        }
        public FrmViewVM FrmViewVM
        {
            get { return m_taxEditVM?.FrmViewVM; }
        }
        public UsrViewVM UsrViewVM
        {
            get { return m_taxEditVM?.UsrViewVM; }
        }

        // Anzeige PDF explizite Property
        public bool IsFrmDisplay
        {
            // Without TaxData the page falls back to form display: this getter yields true and
            // IsPdfDisplay yields false.
            get { return TaxData?.IsFrmDisplay ?? true; }
        }
        public bool IsPdfDisplay
        {
            get { return TaxData?.IsPdfDisplay ?? false; }
        }
        public ImageDisplay PdfDisplayPages
        {
            // This getter and the three below read through m_taxEditVM without null propagation,
            // so they need InitTaxYear to have run.
            get { return m_taxEditVM.FrmViewVM.PdfDisplayPages; }
        }
        public bool IsAnnexListValid
        {
            get { return m_taxEditVM.FrmViewVM.IsAnnexListValid; }
        }
        public VMCommand UsrItemInsertCmd
        {
            get { return m_taxEditVM.UsrViewVM.UsrItemInsertCmd; }
        }
        public VMCommand UsrItemRemoveCmd
        {
            get { return m_taxEditVM.UsrViewVM.UsrItemRemoveCmd; }
        }

        // Kantone / Dokumenttypen aus TaxData
        public EAdm1CH TaxCanton
        {
            // Missing TaxData yields the enum's default value here and in TaxFormType.
            get { return TaxData?.TaxCanton ?? default(EAdm1CH); }
        }
        public ETaxFormType TaxFormType
        {
            get { return TaxData?.TaxFormType ?? default(ETaxFormType); }
        }

        /// <summary>
        /// Null without TaxData; ExportTaxSet and ExeDlgTaxExportConfigCmd call members on it
        /// directly.
        /// </summary>
        public CfgTaxExportView TaxExportInfo
        {
            get { return TaxData?.TaxExportInfo; }
        }

        // Prints/Exports Outputview
        private EDocOutput m_outputView = EDocOutput.Current;
        
        // Flags hatten früher dynamische Grundeinstellung
        private bool m_isPrintOriginal = false;
        private bool m_isPrintInternal = false;
        private bool m_isPrintExternal = false;
        private bool m_isExportOriginal = false;
        private bool m_isExportInternal = false;
        private bool m_isExportExternal = false;
        /// <summary>
        /// Holds the result of UpdateExportProps: true only when exactly one of the three export
        /// variants is ticked; it gates IsFileDialog and IsExportDisplay.
        /// </summary>
        private bool m_isOneExportOutput = false;

        // Anzeige PDF explizite Property
        public bool IsAnyPrintOutput
        {
            // These aggregates feed CanTaxOutputSetCmd; UpdateExportProps re-announces
            // IsAnyExportOutput after each export change.
            get { return IsPrintOriginal || IsPrintExternal || IsPrintInternal; }
        }
        public bool IsAnyExportOutput
        {
            get { return IsExportOriginal || IsExportExternal || IsExportInternal; }
        }

        // Anzeigeausgabe
        private bool m_isMailInternal = false;
        /// <summary>
        /// Together with m_isMailOriginal below, which starts true, mail defaults to the original
        /// variant only, with the internal and external variants opt-in.
        /// </summary>
        private bool m_isMailExternal = false;

        // Anzeigeausgabe
        private bool m_isMailOriginal = true;
        
        // Anzeigeausgabe
        private bool m_isOutputDraft    = CfgTaxCustom.Current.IsOutputDraft;
        /// <summary>
        /// These options start from CfgTaxCustom.Current when the view model is built, and each
        /// setter writes its new value back there, so a change is also stored in the shared config.
        /// </summary>
        private bool m_isOutputAddress  = CfgTaxCustom.Current.IsOutputAddress;
        private bool m_isOutputPrsBirth = CfgTaxCustom.Current.IsOutputPrsBirth;
        private bool m_isOutputPrsMarital = CfgTaxCustom.Current.IsOutputPrsMarital;
        private bool m_isOutputPrsReligion = CfgTaxCustom.Current.IsOutputPrsReligion;
        private bool m_isOutputSign = CfgTaxCustom.Current.IsOutputSign;
        private bool m_isOutputStamp = CfgTaxCustom.Current.IsOutputStamp;
        /// <summary>
        /// Null means FrmOutputDate falls back to Date.CurDateOnly.
        /// </summary>
        private DateOnly? m_frmOutputDate;
        /// <summary>
        /// Overwritten with the current time each time IsOutputProcessing becomes true.
        /// </summary>
        private string    m_frmOutputStamp;

        // Anzeige ZHSend
        private string[] m_xmlErrors;

        // Dokumentoutput
        private bool m_isOutputProcessing = false;

        // Dokumentoutput
        private string m_outputUIDisplay = null;

        // Anzeigeausgabe
        private bool m_isFileDialog    = CfgTaxCustom.Current.IsFileDialog;
        /// <summary>
        /// Raw config values; the export getters AND them with IsOneExportOutput.
        /// </summary>
        private bool m_isExportDisplay = CfgTaxCustom.Current.IsExportDisplay;
        private bool m_isMailDialog    = CfgTaxCustom.Current.IsMailDialog;

        // Anzeigeausgabe
        public EDocOutput OutputView
        {
            // PDF display forces Document whatever is stored, so MarkOutputListItems never sees
            // Annexes while a PDF is shown; the stored value returns once IsPdfDisplay is false.
            get { return IsPdfDisplay ? EDocOutput.Document : m_outputView; }
            set { SetPropChanged(ref m_outputView, value); }
        }
        public TaxTreeItem TaxFrmCurOutput
        {
            get { return m_taxFrmCurOutput; }
            set { SetPropChanged(ref m_taxFrmCurOutput, value); }
        }
        public TaxTreeItem TaxPdfCurOutput
        {
            get { return m_taxPdfCurOutput; }
            set { SetPropChanged(ref m_taxPdfCurOutput, value); }
        }
        public TaxTreeItem TaxDocCurOutput
        {
            get { return m_taxDocCurOutput; }
            set { SetPropChanged(ref m_taxDocCurOutput, value); }
        }
        public TaxUsrItem TaxUsrCurOutput
        {
            get { return m_taxUsrCurOutput; }
            set
            {
                // The handler is removed from the old item's edit object before the swap and added
                // to the new one after, so only the current annex item's edits drive
                // re-evaluation.
                m_taxUsrCurOutput?.EditObj?.PropChanged.DelHandler(OnTaxUsr_PropertyChanged);
                SetPropChanged(ref m_taxUsrCurOutput, value);
                m_taxUsrCurOutput?.EditObj?.PropChanged.AddHandler(OnTaxUsr_PropertyChanged);
            }
        }

        private void OnTaxUsr_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Acts only when the edit object reports IsChanged: it re-evaluates the item's data
            // and annex, then queues the record GUID string on the annex timer and the item on the
            // user timer, rather than refreshing those views at once.
            var usr4EditObj = m_taxUsrCurOutput?.EditObj;
            if (usr4EditObj?.IsChanged == true)
            {
                TaxUsrCurOutput.EvalData();
                TaxUsrCurOutput.EvalAnnex();
                FrmViewVM?.TimerAnnexUpdate.Collect(usr4EditObj.RecGUID.ToString());
                UsrViewVM?.TimerUsrUpdate.Collect(TaxUsrCurOutput);
            }
        }

        // Anzeigeausgabe
        public bool IsPrintOriginal
        {
            get { return m_isPrintOriginal; }
            set { SetPropChanged(ref m_isPrintOriginal, value); }
        }
        public bool IsPrintInternal
        {
            get { return m_isPrintInternal; }
            set { SetPropChanged(ref m_isPrintInternal, value); }
        }
        public bool IsPrintExternal
        {
            get { return m_isPrintExternal; }
            set { SetPropChanged(ref m_isPrintExternal, value); }
        }

        // Anzeigeausgabe
        public bool IsExportOriginal
        {
            get { return m_isExportOriginal; }
            // The export setters run UpdateExportProps after the change, so IsOneExportOutput and
            // the dependent dialog flags follow the three export boxes.
            set { SetPropChanged(ref m_isExportOriginal, value, () => { UpdateExportProps(); }); }
        }
        public bool IsExportInternal
        {
            get { return m_isExportInternal; }
            set { SetPropChanged(ref m_isExportInternal, value, () => { UpdateExportProps(); }); }
        }
        public bool IsExportExternal
        {
            get { return m_isExportExternal; }
            set { SetPropChanged(ref m_isExportExternal, value, () => { UpdateExportProps(); }); }
        }

        // Anzeigeausgabe
        private void UpdateExportProps()
        {
            // Example: with Original and Copy ticked the count is 2, so IsOneExportOutput is false
            // and IsFileDialog and IsExportDisplay read false even when their config values are
            // true; unticking Copy gives 1 and they show their stored values again.
            IsOneExportOutput  = (new bool[] { IsExportOriginal, IsExportExternal, IsExportInternal }).Count(x => x) == 1;
            RaisePropChanged(nameof(IsAnyExportOutput));
            // Raised explicitly because these getters depend on IsOneExportOutput as well as on
            // their own fields.
            RaisePropChanged(nameof(IsFileDialog));
            RaisePropChanged(nameof(IsExportDisplay));
        }
        public bool IsOneExportOutput
        {
            get { return m_isOneExportOutput; }
            set { SetPropChanged(ref m_isOneExportOutput, value); }
        }
        public bool IsMailOriginal
        {
            get { return m_isMailOriginal; }
            set { SetPropChanged(ref m_isMailOriginal, value); }
        }
        public bool IsMailInternal
        {
            get { return m_isMailInternal; }
            set { SetPropChanged(ref m_isMailInternal, value); }
        }
        public bool IsMailExternal
        {
            get { return m_isMailExternal; }
            set { SetPropChanged(ref m_isMailExternal, value); }
        }

        // Anzeigeausgabe
        public bool IsOutputDraft
        {
            // While a PDF is displayed, all seven output-option getters read false and the stored
            // values stay untouched; the setters still write through to the config.
            get { return !IsPdfDisplay && m_isOutputDraft; }
            set { SetPropChanged(ref m_isOutputDraft, value, () => CfgTaxCustom.Current.IsOutputDraft = value); }
        }
        public bool IsOutputAddress
        {
            get { return !IsPdfDisplay && m_isOutputAddress; }
            set { SetPropChanged(ref m_isOutputAddress, value, () => CfgTaxCustom.Current.IsOutputAddress = value); }
        }
        public bool IsOutputPrsBirth
        {
            get { return !IsPdfDisplay && m_isOutputPrsBirth; }
            set { SetPropChanged(ref m_isOutputPrsBirth, value, () => CfgTaxCustom.Current.IsOutputPrsBirth = value); }
        }
        public bool IsOutputPrsMarital
        {
            get { return !IsPdfDisplay && m_isOutputPrsMarital; }
            set { SetPropChanged(ref m_isOutputPrsMarital, value, () => CfgTaxCustom.Current.IsOutputPrsMarital = value); }
        }
        public bool IsOutputPrsReligion
        {
            get { return !IsPdfDisplay && m_isOutputPrsReligion; }
            set { SetPropChanged(ref m_isOutputPrsReligion, value, () => CfgTaxCustom.Current.IsOutputPrsReligion = value); }
        }
        public bool IsOutputSign
        {
            get { return !IsPdfDisplay && m_isOutputSign; }
            // Also raises FrmOutputDate because that getter depends on this flag.
            set { SetPropChanged(ref m_isOutputSign, value, () => { CfgTaxCustom.Current.IsOutputSign = value; RaisePropChanged(nameof(FrmOutputDate)); }); }
        }
        public bool IsOutputStamp
        {
            get { return !IsPdfDisplay && m_isOutputStamp; }
            set { SetPropChanged(ref m_isOutputStamp, value, () => CfgTaxCustom.Current.IsOutputStamp = value); }
        }
        public DateOnly? FrmOutputDate
        {
            // Signing off yields default(DateOnly), which is a value and not null; signing on with
            // no date set yields Date.CurDateOnly, evaluated on each read.
            get { return (IsOutputSign ? (m_frmOutputDate ?? Date.CurDateOnly) : default(DateOnly)); }
            set { SetPropChanged(ref m_frmOutputDate, value); }
        }
        public string FrmOutputStamp
        {
            get { return (IsOutputStamp ? m_frmOutputStamp : null); }
            set { SetPropChanged(ref m_frmOutputStamp, value); }
        }

        /// <summary>
        /// Called after each IsOutputProcessing change. Starting a run stamps the local date and
        /// time in the current culture's short formats, joined by a space. Ending a run clears the
        /// progress text but keeps the stamp.
        /// </summary>
        private void SetOutputStamp(bool isProcessing)
        {
            if (isProcessing)
            {
                var now = System.DateTime.Now;
                FrmOutputStamp = now.ToShortDateString() + " " + now.ToShortTimeString();
            }
            else
            {
                OutputUIDisplay = null;
            }
        }

        // Anzeige ZHSend
        public string[] XmlErrors
        {
            get { return m_xmlErrors; }
            set { SetPropChanged(ref m_xmlErrors, value); }
        }

        // Fortschrittsstatus Ausgabe
        public bool IsOutputProcessing
        {
            get { return m_isOutputProcessing; }
            // The output commands set this true before their work and false afterwards, so the
            // stamp is renewed on every run.
            set { SetPropChanged(ref m_isOutputProcessing, value, () => SetOutputStamp(value)); }
        }
        public string OutputUIDisplay
        {
            get { return m_outputUIDisplay; }
            // Each progress text change is followed by InvokeEmptyOnDataBind on the dispatcher
            // from UIHelper, which is why PrintTaxSet and ExportTaxSet set the text just before
            // each long step.
            set { SetPropChanged(ref m_outputUIDisplay, value, () => UIHelper.GetDispatcher().InvokeEmptyOnDataBind()); }
        }

        // Anzeigeausgabe
        public bool IsFileDialog
        {
            get { return m_isFileDialog && IsOneExportOutput; }
            set { SetPropChanged(ref m_isFileDialog, value, () => CfgTaxCustom.Current.IsFileDialog = value); }
        }
        public bool IsExportDisplay
        {
            get { return m_isExportDisplay && IsOneExportOutput; }
            set { SetPropChanged(ref m_isExportDisplay, value, () => CfgTaxCustom.Current.IsExportDisplay = value); }
        }
        public bool IsMailDialog
        {
            get { return m_isMailDialog; }
            set { SetPropChanged(ref m_isMailDialog, value, () => CfgTaxCustom.Current.IsMailDialog = value); }
        }

        private bool ListOutputFilterCallback(object treeItem)
        {
            // Null items and items that are not ITaxTreeItem are filtered out.
            return (treeItem as ITaxTreeItem)?.OutputListed ?? false;
        }
        private Predicate<object> m_listOutputFilterPredicate = null;
        public Predicate<object> ListOutputFilterPredicate
        {
            // Created once and cached, so every read returns the same delegate instance;
            // ListAnnexFilterPredicate below works the same way.
            get { return m_listOutputFilterPredicate ?? (m_listOutputFilterPredicate = ListOutputFilterCallback); }
        }
        private bool ListAnnexFilterCallback(object listItem)
        {
            // Null items and items that are not ITaxAnnexItem are filtered out.
            return (listItem as ITaxAnnexItem)?.AnnexListed ?? false;
        }
        private Predicate<object> m_listAnnexFilterPredicate = null;
        public Predicate<object> ListAnnexFilterPredicate
        {
            get { return m_listAnnexFilterPredicate ?? (m_listAnnexFilterPredicate = ListAnnexFilterCallback); }
        }
        /// <summary>
        /// MainForm prints only the permanent items of the main-form group. Any other configuration
        /// prints ticked forms with that configuration, then ticked documents as Document, then
        /// ticked annexes as External. Each group sits in its own try, so a failure in one group is
        /// swallowed and the next group still runs.
        /// </summary>
        private async System.Threading.Tasks.Task PrintTaxSet(ETaxPrintInfo frmPrintCfg)
        {
            // One list, sized for the form list, is reused and cleared before each group.
            System.Collections.Generic.List<ITaxTreeItem> outputList = new System.Collections.Generic.List<ITaxTreeItem>(TaxData.TaxFrmList.Count);

            if (frmPrintCfg == ETaxPrintInfo.MainForm)
            {
                // Only the main-form path sets AllowBoxedFonts.
                TaxData.AllowBoxedFonts = true;
                try
                {
                    outputList.Clear();
                    outputList.AddRange(TaxData.TaxFrmList.Where(x => x.DocGroup == "Hauptformular" && x.IsFormPermanent));
                    // An empty group skips both the print call and its progress text.
                    if (outputList.Count > 0)
                    {
                        OutputUIDisplay = "Aufbereitung Hauptformular";
                        await TaxFormXpsHelper.PrintFile(m_taxEditVM, outputList, frmPrintCfg);
                    }
                }
                catch { }
            }
            else // normale Anlagebeilagen
            {
                try
                {
                    outputList.Clear();
                    outputList.AddRange(TaxData.TaxFrmList.Where(x => x.OutputChecked));
                    if (outputList.Count > 0)
                    {
                        OutputUIDisplay = "Aufbereitung Formulare";
                        await TaxFormXpsHelper.PrintFile(m_taxEditVM, outputList, frmPrintCfg);
                    }
                }
                catch { }

                try
                {
                    outputList.Clear();
                    outputList.AddRange(TaxData.TaxDocList.Where(x => x.OutputChecked));
                    if (outputList.Count > 0)
                    {
                        OutputUIDisplay = "Aufbereitung Dokumente";
                        await TaxFormXpsHelper.PrintFile(m_taxEditVM, outputList, ETaxPrintInfo.Document);
                    }
                }
                catch { }

                try
                {
                    outputList.Clear();
                    outputList.AddRange(TaxData.TaxUsrList.Where(x => x.OutputChecked));
                    if (outputList.Count > 0)
                    {
                        OutputUIDisplay = "Aufbereitung Beilagen";
                        await TaxFormXpsHelper.PrintFile(m_taxEditVM, outputList, ETaxPrintInfo.External);
                    }
                }
                catch { }
            }

            OutputUIDisplay = null;
            // Runs after every path, including when all groups were empty or failed.
            TaxData.SetOutputDefaults();
        }
        /// <summary>
        /// Picks a print name, writes it into the export config as the input document, and calls
        /// TaxFormPdfHelper.ExportFile. It passes the result through only when it holds something
        /// usable; otherwise it returns four nulls, which callers test through pdfFile or pdfName.
        /// </summary>
        private async System.Threading.Tasks.Task<(byte[] pdfFile, string[] pdfName, int[] resultCodes, string[] resultSizes)> ExportTaxSet(ETaxPrintInfo frmPrintCfg, bool showDialog = false, bool showResult = false, bool isArchive = false, bool isAnnexUsr = false, bool noProtect = false)
        {
            // PDF display wins and gives "Archiv". Otherwise Copy gives "Kopie", Filing gives
            // "Ablage", and any other configuration, MainForm and Dms included, gives "Original".
            // The test reads FrmViewVM.IsPdfDisplay, not this class's property.
            string printName = FrmViewVM.IsPdfDisplay ? "Archiv" : frmPrintCfg == ETaxPrintInfo.Copy ? "Kopie" : frmPrintCfg == ETaxPrintInfo.Filing ? "Ablage" : "Original";

            // Exportnamen austauschen Kopie/Ablage
            var cfgExportView = TaxExportInfo;
            cfgExportView.SetInputDoc(printName);

            OutputUIDisplay = "Aufbereitung " + printName;
            (byte[] pdfFile, string[] pdfName, int[] resultCodes, string[] resultSizes) result = await TaxFormPdfHelper.ExportFile(m_taxEditVM, isArchive, isAnnexUsr, noProtect, cfgExportView, showDialog, showResult, frmPrintCfg);
            
            bool hasResult = false;
            
            // For archive or annex runs, usable means a non-empty pdfFile. Otherwise at least one
            // name in pdfName must satisfy IsUsed, so a null pdfName gives no result even when
            // pdfFile holds bytes.
            if (result.pdfFile != null || result.pdfName != null || result.resultCodes != null || result.resultSizes != null)
            {
                if (isArchive || isAnnexUsr)
                {
                    // A null pdfFile makes the lifted comparison false.
                    hasResult = result.pdfFile?.Length > 0;
                }
                else if (result.pdfName != null)
                {
                    for (int i = 0; i < result.pdfName.Length; ++i)
                    {
                        if (result.pdfName[i].IsUsed())
                        {
                            hasResult = true;
                            break;
                        }
                    }
                }
            }

            OutputUIDisplay = null;
            TaxData.SetOutputDefaults();

            return hasResult ? result : (null, null, null, null);
        }

        // Anzeige Aktionen (Archiv)
        public async System.Threading.Tasks.Task ArchiveTaxSet()
        {
            // Archives with the Original configuration, with no dialogs and in archive mode;
            // person values are saved whether or not the export returned anything.
            var printInfo   = ETaxPrintInfo.Original;
            var showDialog  = false;
            var showResult  = false;
            var isArchive   = true;
            var isAnnexUsr  = false;
            var noProtect   = false;

            var result = await ExportTaxSet(printInfo, showDialog, showResult, isArchive, isAnnexUsr, noProtect);
            // In archive mode ExportTaxSet passes a result through only when pdfFile is non-empty,
            // so a non-null file here has content.
            if (result.pdfFile != null)
            {
                // Wert übernehmen, wenn vorhanden
                TaxData.SaveFormValues(result.pdfFile);
            }

            TaxData.SavePersonValues(true);
        }
        /// <summary>
        /// Applies the same saving steps as ArchiveTaxSet to PDF bytes supplied by the caller; null
        /// content still saves person values.
        /// </summary>
        public void ImportPdfSet(byte[] pdfContent)
        {
            if (pdfContent != null)
            {
                TaxData.SaveFormValues(pdfContent);
            }

            TaxData.SavePersonValues(true);
        }

        // Anzeige Aktionen (Output)
        private async System.Threading.Tasks.Task ExeTaxOutputSetCmd(object param)
        {
            // Prints run first in the order Original, Copy, Filing, then exports in the same
            // order; the External flag maps to Copy and the Internal flag to Filing, and each call
            // completes before the next starts.
            IsOutputProcessing = true;

            if (IsPrintOriginal)
            {
                await PrintTaxSet(ETaxPrintInfo.Original);
            }
            if (IsPrintExternal)
            {
                await PrintTaxSet(ETaxPrintInfo.Copy);
            }
            if (IsPrintInternal)
            {
                await PrintTaxSet(ETaxPrintInfo.Filing);
            }

            // Dialog and display apply only when exactly one export variant is ticked, so an
            // export of several variants never opens the file dialog or shows its results.
            bool isFileDialog = (IsOneExportOutput && IsFileDialog);
            bool isExportDisplay = (IsOneExportOutput && IsExportDisplay);

            if (IsExportOriginal)
            {
                await ExportTaxSet(ETaxPrintInfo.Original, isFileDialog, isExportDisplay);
            }
            if (IsExportExternal)
            {
                await ExportTaxSet(ETaxPrintInfo.Copy, isFileDialog, isExportDisplay);
            }
            if (IsExportInternal)
            {
                await ExportTaxSet(ETaxPrintInfo.Filing, isFileDialog, isExportDisplay);
            }
            IsOutputProcessing = false;
            // Called after every run, whatever was output.
            TaxData.SetDataDirty(null, false, true);
        }
        private bool CanTaxOutputSetCmd(object param)
        {
            return IsAnyPrintOutput || IsAnyExportOutput;
        }
        private async System.Threading.Tasks.Task ExeTaxOutputOrgCmd(object param)
        {
            IsOutputProcessing = true;
            // MainForm takes the main-form path of PrintTaxSet; the DMS command below uses the
            // ticked-item path with Dms as the form configuration.
            await PrintTaxSet(ETaxPrintInfo.MainForm);
            IsOutputProcessing = false;
            TaxData.SetDataDirty(null, false, true);
        }
        private async System.Threading.Tasks.Task ExeTaxOutputDMSCmd(object param)
        {
            IsOutputProcessing = true;
            await PrintTaxSet(ETaxPrintInfo.Dms);
            IsOutputProcessing = false;
            TaxData.SetDataDirty(null, false, true);
        }
        /// <summary>
        /// Builds the XML through CreateXml0119, whose second element carries the error text, and
        /// prepends messages for a missing PIN code or PID number. Blank text is replaced by a
        /// no-errors line, the text is split into lines for XmlErrors, and ShowXmlErrors learns
        /// whether the command ran without a parameter. Exceptions open a dialog that names the
        /// current ProgressXml0119 step.
        /// </summary>
        private void ExeXmlOutputCheck(object param)
        {
            // SteuerId
            string steNumber = TaxData.Prs[EPrsZHN.PidKey].P0Col?.StringVal;
            string steAccess = TaxData.Prs[EPrsZHN.PinCode].P0Col?.StringVal;

            IsOutputProcessing = true;
            try
            {
                XmlErrors = null;

                // Inhalte erweitern
                var taxXml = FrmViewVM.CreateXml0119();

                if (steAccess.IsBlank())
                {
                    taxXml[1] = "- [Personalien] PIN-Code (Zugangscode) fehlt\r\n" + taxXml[1];
                }
                if (steNumber.IsBlank())
                {
                    // Because each message is prepended, the PID message ends up above the PIN
                    // message when both are missing.
                    taxXml[1] = "- [Personalien] PID-Nummer fehlt\r\n" + taxXml[1];
                }

                if (taxXml[1].IsBlank())
                {
                    taxXml[1] = "> keine Fehler gefunden";
                }
                // The split uses Environment.NewLine, while the prepended messages use "\r\n";
                // these match on Windows, where WPF runs.
                XmlErrors = taxXml[1]?.Split(Environment.NewLine, StringSplitOptions.None);
                m_taxEditVM.ShowXmlErrors(param == null);
            }
            catch (System.Exception e)
            {
                DxDialog.ShowException("Fehler bei Aufbereitung (" + FrmViewVM.ProgressXml0119 + ")", e);
            }

            // Reached after success and after a handled exception alike.
            IsOutputProcessing = false;
        }
        private bool CanXmlOutputCheck(object param)
        {
            // Enabled when TaxData.IsFrmNat holds, the tax year is after 2020, and the data is
            // neither interim nor simulation; null TaxData disables it.
            return ((TaxData?.IsFrmNat ?? false) && TaxData.TaxYear > 2020 && !TaxData.IsInterim && !TaxData.IsSimulation);
        }

        /// <summary>
        /// Passes the listed forms, PDFs and documents to MarkOutputListItems with false and every
        /// annex item with true, subject to that method's rules. It then exports Original in annex
        /// mode without protection and validates afterwards, so the PDF package is built even when
        /// errors then stop the send.
        /// </summary>
        private async System.Threading.Tasks.Task ExeXmlOutputSend(object param)
        {
            bool showDialog = false;
            bool showResult = false;

            string steNumber = TaxData.Prs[EPrsZHN.PidKey].P0Col?.StringVal;
            string steAccess = TaxData.Prs[EPrsZHN.PinCode].P0Col?.StringVal;

            IsOutputProcessing = true;

            // Beilagen alle markieren
            MarkOutputListItems(TaxData.TaxFrmList.Where(x => x.OutputListed), false);
            MarkOutputListItems(TaxData.PdfFrmList.Where(x => x.OutputListed), false);
            MarkOutputListItems(TaxData.TaxDocList.Where(x => x.OutputListed), false);
            MarkOutputListItems(TaxData.TaxUsrList.ToArray(), true);

            var result = await ExportTaxSet(ETaxPrintInfo.Original, showDialog, showResult, false, true, true);
            var taxPdfPackage = result.pdfFile;
            var pdfListCode = result.resultCodes;
            var pdfListInfo = result.resultSizes;

            try
            {
                // Inhalte erweitern
                var taxXml = FrmViewVM.CreateXml0119();

                if (steAccess.IsBlank())
                {
                    taxXml[1] = "- [Personalien] PIN-Code (Zugangscode) fehlt\r\n" + taxXml[1];
                }
                if (steNumber.IsBlank())
                {
                    taxXml[1] = "- [Personalien] PID-Nummer fehlt\r\n" + taxXml[1];
                }

                // Unlike the check command, any error text stops the send: the errors are shown
                // and the send dialog never opens.
                if (taxXml[1].IsUsed())
                {
                    XmlErrors = taxXml[1]?.Split(Environment.NewLine, StringSplitOptions.None);
                    m_taxEditVM.ShowXmlErrors(true);
                    IsOutputProcessing = false;
                    // The finally block still runs on this return, so the annex flags are cleared
                    // on every path through the try.
                    return;
                }
                var taxSendDlg = new ZHSendStaDlg();
                // The dialog receives the XML from the first element plus the PDF package and the
                // per-file codes and sizes from the export.
                taxSendDlg.ShowModal(m_taxEditVM, taxXml[0], taxPdfPackage, pdfListCode, pdfListInfo);
                TaxData.SetDataDirty(null, false, true);
            }
            catch (System.Exception e)
            {
                DxDialog.ShowException("Fehler bei Aufbereitung", e);
            }
            finally
            {
                MarkOutputListItems(TaxData.TaxUsrList.ToArray(), false);
            }

            IsOutputProcessing = false;
        }
        private bool CanXmlOutputSend(object param)
        {
            // Same conditions as the check command plus IsAnnexListValid; here TaxData is read
            // without null propagation.
            return (TaxData.IsFrmNat && TaxData.TaxYear > 2020 && !TaxData.IsInterim && !TaxData.IsSimulation && IsAnnexListValid);
        }
        /// <summary>
        /// Always asks for a file and exports Original, whatever the export boxes say; display
        /// follows IsExportDisplay, which is false unless exactly one export variant is ticked.
        /// </summary>
        private async System.Threading.Tasks.Task ExeTaxOutputFileCmd(object param)
        {
            bool showDialog = true;

            IsOutputProcessing = true;
            await ExportTaxSet(ETaxPrintInfo.Original, showDialog, IsExportDisplay);
            IsOutputProcessing = false;
            TaxData.SetDataDirty(null, false, true);
        }
        private async System.Threading.Tasks.Task ExeTaxOutputMailCmd(object param)
        {
            var pdfNames = new List<string>();
            bool showDialog = false;

            IsOutputProcessing = true;
            // The three mail variants run in this order; the files of every ticked variant are
            // collected for the mail dialog.
            if (IsMailOriginal)
            {
                // An empty export result has a null pdfName, which becomes an empty array so
                // AddRange still works; display again depends on the export boxes, not on the mail
                // flags.
                pdfNames.AddRange((await ExportTaxSet(ETaxPrintInfo.Original, showDialog, IsExportDisplay)).pdfName ?? []);
            }
            if (IsMailExternal)
            {
                pdfNames.AddRange((await ExportTaxSet(ETaxPrintInfo.Copy, showDialog, IsExportDisplay)).pdfName ?? []);
            }
            if (IsMailInternal)
            {
                pdfNames.AddRange((await ExportTaxSet(ETaxPrintInfo.Filing, showDialog, IsExportDisplay)).pdfName ?? []);
            }

            // Shows the no-data message when no variant gave a used file name. Otherwise the mail
            // dialog opens with the names.
            string[] usedNames = pdfNames.Where(name => name.IsUsed()).ToArray();
            if (usedNames.Length == 0)
            {
                DxDialog.ShowInformation("err_NoData");
            }
            else
            {
                var mailDialog = new ExpMailBrowser();
                mailDialog.ShowModal(DocViewVM, true, usedNames);
                FrmViewVM.UpdatePersonValues(); // Mailempfänger ggf. aktualisieren
            }

            // Runs after both the no-data message and the mail dialog.
            TaxData.SetDataDirty(null, false, true);
            IsOutputProcessing = false;
        }

        // Anzeige Aktionen (All)
        private void ExeToggleOutputSetCmd(object param)
        {
            // "pdf" toggles the export flags; any other parameter, null included, toggles the
            // print flags. Only the variants shown by config count: if all of them are ticked, all
            // are cleared, otherwise all are ticked. Example: with ShowExternal on and
            // ShowInternal off, Original ticked and Copy not gives true & false = false, so both
            // become ticked and Internal stays as it was.
            if (param?.ToString() == "pdf")
            {
                bool flagIsCheck = IsExportOriginal;
                if (CfgTaxCustom.Current.ShowExternal)  flagIsCheck &= IsExportExternal;
                if (CfgTaxCustom.Current.ShowInternal)  flagIsCheck &= IsExportInternal;

                IsExportOriginal = !flagIsCheck;
                if (CfgTaxCustom.Current.ShowExternal)  IsExportExternal = !flagIsCheck;
                if (CfgTaxCustom.Current.ShowInternal)  IsExportInternal = !flagIsCheck;
            }
            else
            {
                bool flagIsCheck = IsPrintOriginal;
                if (CfgTaxCustom.Current.ShowExternal)  flagIsCheck &= IsPrintExternal;
                if (CfgTaxCustom.Current.ShowInternal)  flagIsCheck &= IsPrintInternal;

                IsPrintOriginal = !flagIsCheck;
                if (CfgTaxCustom.Current.ShowExternal)  IsPrintExternal = !flagIsCheck;
                if (CfgTaxCustom.Current.ShowInternal)  IsPrintInternal = !flagIsCheck;
            }
        }
        private void ExeDlgTaxOutputConfigCmd(object param)
        {
            var cfgBrowser = new TaxOutputConfigBrowser();
            cfgBrowser.ShowModal();
        }
        private void ExeDlgTaxExportConfigCmd(object param)
        {
            var cfgBrowser = new TaxExportConfigBrowser();
            cfgBrowser.ShowModal();
            // Runs after the modal dialog closes, whatever the user did in it.
            TaxExportInfo.CheckDefaults(false);
        }
        private void ExeTaxFormPreviewCmd(object param)
        {
            var eleFocus = Keyboard.FocusedElement;
            if (param is TaxTreeItem treeItem)
            {
                // Parameters that are not TaxTreeItem, and other view types, leave the selection
                // unchanged. For Usr the other three are cleared even when the item is hidden, and
                // TaxUsrCurOutput then keeps its previous value; the as-cast gives null if the
                // item is not a TaxUsrItem.
                switch (treeItem.TaxViewInput)
                {
                default:
                    return;
                case ETaxViewType.Frm:
                    TaxPdfCurOutput = null;
                    TaxDocCurOutput = null;
                    TaxUsrCurOutput = null;
                    TaxFrmCurOutput = treeItem;
                    return;
                case ETaxViewType.Pdf:
                    TaxFrmCurOutput = null;
                    TaxDocCurOutput = null;
                    TaxUsrCurOutput = null;
                    TaxPdfCurOutput = treeItem;
                    return;
                case ETaxViewType.Doc:
                    TaxPdfCurOutput = null;
                    TaxFrmCurOutput = null;
                    TaxUsrCurOutput = null;
                    TaxDocCurOutput = treeItem;
                    return;
                case ETaxViewType.Usr:
                    TaxFrmCurOutput = null;
                    TaxPdfCurOutput = null;
                    TaxDocCurOutput = null;
                    if (treeItem.IsTreeItemVisible)
                    {
                        TaxUsrCurOutput = treeItem as TaxUsrItem;
                    }
                    return;
                }
            }
        }
        private void ExeOutputIncludeAllCmd(object param)
        {
            MarkOutputList(param, true);
        }
        private void ExeOutputExcludeAllCmd(object param)
        {
            MarkOutputList(param, false);
        }
        /// <summary>
        /// A CollectionViewSource parameter limits marking to the items in its current view, each
        /// of which must be a TaxTreeItem. Without one, forms, PDFs and documents are marked only
        /// where OutputListed, and annexes all.
        /// </summary>
        private void MarkOutputList(object param, bool isChecked)
        {
            if (param is CollectionViewSource viewSource)
            {
                MarkOutputListItems(viewSource.View.Cast<TaxTreeItem>(), isChecked);
                return;
            }
            MarkOutputListItems(TaxData.TaxFrmList.Where(x => x.OutputListed), isChecked);
            MarkOutputListItems(TaxData.PdfFrmList.Where(x => x.OutputListed), isChecked);
            MarkOutputListItems(TaxData.TaxDocList.Where(x => x.OutputListed), isChecked);
            MarkOutputListItems(TaxData.TaxUsrList.ToArray(), isChecked);
        }
        /// <summary>
        /// In the Annexes view every item is set, and ticked only when isChecked and it HasAnnex.
        /// In other views only items with form data or the Pdf view type change; all others keep
        /// their flag.
        /// </summary>
        private void MarkOutputListItems(System.Collections.Generic.IEnumerable<ITaxTreeItem> itemList, bool isChecked)
        {
            foreach (var treeItem in itemList)
            {
                if (OutputView == EDocOutput.Annexes)
                {
                    // Example: "include all" in the Annexes view unticks an item that has no
                    // annex.
                    treeItem.OutputChecked = (isChecked && treeItem.HasAnnex);
                }
                else if (treeItem.IsFrmData || treeItem.TaxViewInput == ETaxViewType.Pdf)
                {
                    if (OutputView == EDocOutput.Annexes)
                    {
                        treeItem.OutputChecked = (isChecked && treeItem.HasAnnex);
                    }
                    else
                    {
                        treeItem.OutputChecked = isChecked;
                    }
                }
            }
        }
    }
}

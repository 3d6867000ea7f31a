/*
 * Defines an abstract base for tax form view items, a view model for each form page, and a list
 * that registers form items under their groups. The constructor splits each item into one or more
 * TaxFrmPage entries that point back at the item, and SetPrintForms can later replace them with
 * one page per print form. Initialize must supply the TaxEditVM before any accessor that reaches
 * TaxData, address or person data is read, because each one goes through it. Output type, year,
 * date and print flags are packed into a byte array for tree storage and unpacked again on load.
 * Page selection is kept in step between an enum property and an integer index.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Serializer;
using IxmeFen.WpfTax;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiTaxation;

/// <summary>
/// Abstract Base Class for all TaxForm Viewitems
/// </summary>
public abstract class TaxFrmItem : TaxTreeItem, ITxFrmItem {
    #region Properties*TaxForm

    /// <summary>
    /// Set only by Initialize, so it is null between construction and that call, and every accessor
    /// built on it fails until then.
    /// </summary>
    public TaxEditVM TaxEditVM { get; private set; }
    public ETaxFrmDisplay TaxFrmDisplay { get; private set; }
    public object TaxForm { get; private set; }

    public int TableIndex { get; internal set; }
    public int TableRow { get; internal set; }

    public int PageIndex { get; internal set; }
    public string[] FormLabels { get; internal set; }
    public object[] FormJumps { get; internal set; }
    public string FormTitle { get; internal set; }
    /// <summary>
    /// Allocated with one null slot per page by the multi-page constructor path and by
    /// SetPrintForms; a single-page item leaves it null.
    /// </summary>
    public string[] FormTitles { get; internal set; }
    public int FormNumber { get; internal set; }
    public string FtrOcrCode { get; internal set; }
    public bool IsDocBackground { get; set; } = false;
    /// <summary>
    /// When false, ApplyDataForwarded clears the item's data instead of keeping it.
    /// </summary>
    public bool FormIsDataForward { get; set; } = true;

    /// <summary>
    /// Set by SetPageForms during construction and again by SetPrintForms, and it drives
    /// IsMultiPage and the IsShowPage flags.
    /// </summary>
    public int FrmPageCount { get; internal set; } = 1;
    public TaxFrmPage[] FrmPages { get; private set; }

    /// <summary>
    /// Remains null until SetPrintForms is called.
    /// </summary>
    public TaxFrmItem[] PrintFormSet { get; private set; }
    public bool PrintMainForm {
        get; set;
    } = true;
    public bool PrintA3 {
        get; set;
    } = false;
    public bool PrintDuplex {
        get; set;
    } = true;
    public System.Printing.PageOrientation PrintOrientation {
        get; set;
    } = System.Printing.PageOrientation.Portrait;

    #endregion

    #region Constructors

    /// <summary>
    /// The form object also serves as the page-name source, giving one page with start number 0.
    /// </summary>
    public TaxFrmItem(ETaxFrmDisplay taxFrmDisplay, object taxForm)
        : this( taxFrmDisplay, taxForm, taxForm, 1, 0) { }

    public TaxFrmItem(ETaxFrmDisplay taxFrmDisplay, object taxForm, object taxBack)
        : this( taxFrmDisplay, taxForm, taxBack, 1, 0) { }

    /// <summary>
    /// frmPageStartNo is used only when frmPageCount is greater than one, to number the page names.
    /// </summary>
    public TaxFrmItem(ETaxFrmDisplay taxFrmDisplay, object taxForm, object taxBack, int frmPageCount, int frmPageStartNo)
        : base(ETaxViewType.View) {

        TaxFrmDisplay = taxFrmDisplay;
        TaxForm = taxForm;

        // Runs before Initialize, so building the pages must not touch TaxEditVM; the pages create
        // their visual elements only later, on demand.
        this.SetPageForms(taxBack, frmPageCount, frmPageStartNo);
    }

    internal void Initialize(TaxEditVM taxEditVM) {
        TaxEditVM = taxEditVM;
    }
    #endregion

    #region Virtual Setup, Clear, EvalTest-Methods

    // override for special labels
    // call by viewvm.SetupCurrentFrmView
    public virtual void InitLabels() { }

    // override for special year-codes
    // call by TaxData.SetDataMode
    public virtual ETaxFormCode GetYearCode(string formName) {
        // Returns NULL for every form name unless a subclass maps names to year codes.
        return ETaxFormCode.NULL;
    }

    /// <summary>
    /// A null cell does nothing; otherwise TaxData sets the initial focus on this item's form.
    /// </summary>
    internal void SetInitCell(ITaxCell taxCell = null) {
        if (taxCell != null) {
            TaxData.InitCellFocus(TaxForm, taxCell);
        }
    }

    /// <summary>
    /// Each argument may be a TblView, a TblView array, a FrmView or a FrmView array, and other
    /// types are ignored. A null params array counts as empty. All tables are cleared in a first
    /// pass and all form views in a second, so tables are emptied before form views whatever the
    /// argument order.
    /// </summary>
    internal void FrmClear(params object[] dataViews) {
        // clear values
        foreach (var item in dataViews ?? Array.Empty<object>()) {
            if(item is TblView tblView) {
                tblView.ClearValues();
            }
            else if(item is TblView[] tblSet) {
                for (int i = 0; i < tblSet.Length; i++) {
                    tblSet[i].ClearValues();
                }
            }
        }
        foreach (var item in dataViews ?? Array.Empty<object>()) {
            if(item is FrmView frmView) {
                frmView.ClearValues();
            }
            else if(item is FrmView[] frmSet) {
                for (int i = 0; i < frmSet.Length; i++) {
                    frmSet[i].ClearValues();
                }
            }
        }
        // clear print-flags
        SetPrintFlags(false, false);
    }

    /// <summary>
    /// The base returns a completed task, so awaiting it on items without an override finishes at
    /// once.
    /// </summary>
    public virtual Task OnDataLoaded() {
        return Task.CompletedTask;
    }
    public string[] GetOcrCodes() {
        // The codes come from the tax year, canton, interim flag, this form and its page count.
        return TaxConstants.GetFrmOcr(TaxData.TaxYear, TaxData.TaxCanton, TaxForm, FrmPageCount, TaxData.IsInterim);
    }
    #endregion

    #region Virtual/Abstract Setup, Init, Clear-Methods

    // base: Build Trees and other initial setup-stuff at startup
    public abstract void Setup();
    // base: Fill data, if any, must setup dirty-flag
    public abstract void Init();

    public virtual void ShutDown() { }

    // spec: reset defined focus-position in edit-mode on Data.Init
    public abstract void InitFocus();

    // base: Clear data values, if any, must reset dirty-flag
    public abstract void RunClear();
    // spec: return true if CanClear permitted dependent on some condition
    public abstract bool CanClear { get; }

    public abstract void EvalData();
    #endregion
    #region Serialize Methods

    // Store TreeData

    public override byte[] GetRawTreeData() {
        // Nothing is stored for an item of output type UMU with no output date and neither print
        // flag set.
        if(!IsPrintEmpty && !IsPrintSkip &&
                OutputType == Defines.EDocOutput.UMU &&
                OutputDate is null) {
            return null;
        }
        // Layout: byte 0 is the output type and byte 1 the form year minus 2000 (2021 gives 21).
        // Bytes 2 to 9 hold the date stamp, byte 10 the print-empty flag and byte 11 the skip
        // flag.
        List<byte> rawData = new List<byte>(11) {
            (byte)OutputType,
            (byte)(OutputFormYear - 2000),
        };
        if(OutputDate != null)
            rawData.AddRange(BtonWriter.GetBinaryDateStamp((DateTime)OutputDate));
        else rawData.AddRange(new byte[8]);
        rawData.Add((byte)(IsPrintEmpty ? 1 : 0));
        rawData.Add((byte)(IsPrintSkip ? 1 : 0));
        return rawData.ToArray();
    }

    public override void SetRawTreeData(byte[] rawData) {
        // A null array, or one of ten bytes or fewer, leaves all state unchanged.
        if(rawData != null && rawData.Length > 9) {
            OutputType = EnumExt.ToEnum<Defines.EDocOutput>(rawData[0]);
            // Reverses the offset, so a stored 21 becomes 2021.
            OutputFormYear = EnumExt.ToEnum<Defines.ETaxFormYear>(rawData[1] + 2000);
            DateTime curDate = BtonReader.GetBinaryDateStamp(rawData.Extract(2, 8));
            // A decoded DateTime.MinValue means no date was stored and becomes null.
            OutputDate = (curDate == DateTime.MinValue ? null : curDate);
            // The flags are read only from a full twelve-byte array; a shorter array keeps the
            // current flags.
            if(rawData.Length > 11) {
                SetPrintFlags(rawData[10] == 1, rawData[11] == 1);
            }
        }
    }

    /// <summary>
    /// The base item has no jump targets, and SetJumpInfo below ignores any it is given.
    /// </summary>
    public override int[] GetJumpInfo(ITblLine curLine) {
        return null;
    }

    public override void SetJumpInfo(int[] jumpKeys) {
    }

    #endregion

    #region Public Helper Methods

    /// <summary>
    /// Reading both properties of the first page forces their lazy creation and caching, so the
    /// elements exist before the input view needs them. A false argument does nothing.
    /// </summary>
    public void EnsureLoaded(bool isInput) {
        if(isInput) {
            var frmVM = FrmPages[0].InputTaxForm;
            var tblVM = FrmPages[0].InputTaxEdit;
        }
    }
    /// <summary>
    /// Each new page gets this item as parent and a print form as its item, and is named by that
    /// form's TaxForm text. An empty argument gives zero pages, so IsShowPage1 becomes false.
    /// </summary>
    public void SetPrintForms(params TaxFrmItem[] printFormSet) {
        PrintFormSet = printFormSet;
        FrmPageCount = printFormSet.Length;
        List<TaxFrmPage> viewPages = new List<TaxFrmPage>(FrmPageCount);
        for(int i = 0; i < FrmPageCount; i++) {
            viewPages.Add(new TaxFrmPage(this, printFormSet[i],
                printFormSet[i].TaxForm.ToString()));
        }
        FormTitles = new string[printFormSet.Length];
        FrmPages = viewPages.ToArray();
    }

    /// <summary>
    /// A single page is named by taxBack's text. For several pages, each name is the result of
    /// Left(-1) on that text followed by the start number plus the page index, so three pages
    /// starting at 1 end in 1, 2 and 3. The pages get no parent, because the item is itself their
    /// form.
    /// </summary>
    private void SetPageForms(object taxBack, int frmPageCount, int frmPageStartNo) {
        FrmPageCount = frmPageCount;
        List<TaxFrmPage> viewPages = new List<TaxFrmPage>(FrmPageCount);
        if(FrmPageCount == 1) {
            viewPages.Add(new TaxFrmPage(null, this, taxBack.ToString()));
        }
        else {
            string strTaxBack = taxBack.ToString().Left(-1);
            string frmName = null;
            for(int i = 0; i < FrmPageCount; i++) {
                frmName = $"{strTaxBack}{frmPageStartNo + i}";
                viewPages.Add(new TaxFrmPage(null, this, frmName));
            }
            FormTitles = new string[frmPageCount];
        }
        FrmPages = viewPages.ToArray();
    }
    #endregion

    #region TaxFrmItem*Backup-Methods (Form-ViewModel)

    // save any additional stuff before extern release on page-forwarding
    public virtual void ApplyDataForwarded() {
        // Runs when pages are forwarded; with forwarding off, the data is cleared through
        // RunClear.
        if(FormIsDataForward == false) {
            RunClear();
        }
    }
    #endregion
    #region TaxFrmItem*TreeLabel-Methods (TreeViewModel.IResolveTblItems)

    public virtual void TreeLabel() { }

    #endregion
    #region TaxFrmItem*Resolve-Methods (DataForm.IResolveEdtItems)

    public virtual object ResolveTblData(string tblData) {
        // Each resolve method throws NotSupportedException unless overridden, so callers may use
        // them only on items that supply their own version.
        throw new NotSupportedException("ResolveTblData");
    }

    public virtual int ResolveTblView(object tblData) {
        throw new NotSupportedException("ResolveTblView");
    }

    public virtual int ResolveTblPage(object tblData, int tblView) {
        throw new NotSupportedException("ResolveTblPage");
    }

    public virtual object ResolveFrmData(string frmData) {
        throw new NotSupportedException("ResolveFrmData");
    }

    public virtual int ResolveFrmView(object frmData) {
        throw new NotSupportedException("ResolveFrmView");
    }

    public virtual object ResolveFrmItm(object frmData, int frmView, string frmItm) {
        throw new NotSupportedException("ResolveFrmItm");
    }

    public virtual object ResolvePrsItm(string prsItm) {
        throw new NotSupportedException("ResolvePrsItm");
    }

    public virtual EPrsCol ResolvePrsCol(object prsItm) {
        throw new NotSupportedException("ResolvePrsCol");
    }

    #endregion
    #region TaxFrmItem*InitFrmDefaults-Methods(*FormPage-ViewModel)

    // init Property-Defaults for @designer
    public virtual void InitFrmDefaults() {
    }

    // init Data for display on load (call from FormPage)
    public virtual void EnterFrmDisplay() {
        // Makes bindings re-read the address dictionary when the form is shown.
        RaisePropChanged("AdrItem");
    }

    // clear all events on release (call from FormPage)
    public virtual void ExitFrmDisplay() {
    }
    #endregion
    #region TaxFrmItem*Utility-Properties and Methods

    // EvalZero: true in edit-mode if eval is zero (print option)
    public bool IsPrintAnyway {
        get => IsPrintEmpty;
        // Setting this clears the skip flag, so the two print options exclude each other, and then
        // marks the data dirty.
        set {
            SetPrintFlags(value, false);
            TaxData.SetDataDirty(null, true, false);
        }
    }
    // EvalNull: true in edit-mode if eval is null (print option)
    public bool IsPrintIgnore {
        get => IsPrintSkip;
        // Setting this clears the print-empty flag, so the two options exclude each other, and
        // then marks the data dirty.
        set {
            SetPrintFlags(false, value);
            TaxData.SetDataDirty(null, true, false);
        }
    }

    protected override void EvalIsFrmData(bool hasDataChanged) {
        base.EvalIsFrmData(hasDataChanged);
        // The base evaluation may change both flags, so both option bindings are refreshed.
        RaisePropChanged("IsPrintAnyway");
        RaisePropChanged("IsPrintIgnore");
    }
    #endregion
    #region TaxFrmItem*Property Accessors extern - to use in XAML

    /// <summary>
    /// These accessors and everything built on them need Initialize to have run.
    /// </summary>
    public FrmViewVM FrmViewVM => TaxEditVM.FrmViewVM;
    public DocViewVM DocViewVM => TaxEditVM.DocViewVM;
    public ExpViewVM ExpViewVM => TaxEditVM.ExpViewVM;

    public TaxData TaxData => TaxEditVM.TaxData;

    public int FormYear => (int)TaxData.TaxFormYear;

    public AdrDict AdrItem => TaxEditVM.TaxData.Adr;
    public PrsDict PrsItem => TaxEditVM.TaxData.Prs;

    public string TxtPersonP1 => TaxData.TxtPersonP1;
    public string TxtPersonP2 => TaxData.TxtPersonP2;

    /// <summary>
    /// The person a per-person form belongs to, as the return names P1 and P2.
    /// </summary>
    public string PersonDisplay => IsFormPartner ? TxtPersonP2 : TxtPersonP1;

    /// <summary>
    /// With FormYear 2021 these give "2020", "2019" and "2018", and TaxYearAlt gives "bzw.
    /// 2020/2021".
    /// </summary>
    public string TaxYearPrv1 => $"{FormYear - 1}";
    public string TaxYearPrv2 => $"{FormYear - 2}";
    public string TaxYearPrv3 => $"{FormYear - 3}";

    public string TaxYearNxt => $"{FormYear + 1}";

    public string TaxYearAlt => $"bzw. {FormYear-1}/{FormYear}";

    public string FtrStamp => ExpViewVM.FrmOutputStamp;
    public string FtrVersion => $"double:count v{Model.Globals.Tax.CalYear}.{Config.CfgGlobal.Current.AppVersion}";

    public string FtrCreator => PrsItem[EPrsZHN.IhrZeichen].P0Col.StringVal;

    public string FtrAdrNo => AdrItem.GetAdrNo();
    public string FtrAdrName => AdrItem.GetAdrName();
    public string FtrAdrTown => AdrItem.GetAdrTown();
    public string FrmSignLine => AdrItem.GetPrsSign(ExpViewVM.FrmOutputDate);
    public string FrmSignDate => AdrItem.GetFrmDate(ExpViewVM.FrmOutputDate);

    public bool IsFormInterim => TaxData.IsInterim;

    /// <summary>
    /// Returns null unless the return is interim and the year is after 2000. For example, 5 March
    /// 2021 becomes "05 03 21".
    /// </summary>
    string FormatTaxTime(DateOnly dteValue) {
        string strRetn = null;
        if(IsFormInterim && dteValue.Year > 2000) {
            strRetn = $"{dteValue.Day:00} {dteValue.Month:00} {dteValue.Year-2000:00}";
        }
        return strRetn;
    }
    public string TaxTimeFrom => FormatTaxTime( PrsItem[EPrsZHN.SteuerzeitVonDatum].P0Col.DateOnlyVal);
    public string TaxTimeTo => FormatTaxTime(PrsItem[EPrsZHN.SteuerzeitBisDatum].P0Col.DateOnlyVal);

    /// <summary>
    /// Needs both dates after 2000 on an interim return, otherwise returns null. "00" is followed
    /// by each date as ddMMyy, so 1 January 2021 to 30 June 2021 gives "00010121300621".
    /// </summary>
    string FormatTaxTimeOcr() {
        string strRetn = null;
        if(IsFormInterim) {
            DateOnly dteFrom = PrsItem[EPrsZHN.SteuerzeitVonDatum].P0Col.DateOnlyVal;
            DateOnly dteTo = PrsItem[EPrsZHN.SteuerzeitBisDatum].P0Col.DateOnlyVal;
            if(dteFrom.Year > 2000 && dteTo.Year > 2000) {
                strRetn = $"00{dteFrom.Day:00}{dteFrom.Month:00}{dteFrom.Year - 2000:00}" +
                          $"{dteTo.Day:00}{dteTo.Month:00}{dteTo.Year - 2000:00}";
            }
        }
        return strRetn;
    }
    public string TaxTimeOCR => FormatTaxTimeOcr();

    /// <summary>
    /// The edit section starts expanded and the filter section collapsed.
    /// </summary>
    bool m_editIsExpanded = true;
    bool m_filterIsExpanded = false;

    public bool EditIsExpanded {
        get => m_editIsExpanded;
        set { SetPropChanged(ref m_editIsExpanded, value); }
    }
    public bool FilterIsExpanded {
        get => m_filterIsExpanded;
        set { SetPropChanged(ref m_filterIsExpanded, value); }
    }

    ETaxViewPage m_formCurPage = default;
    int m_formSelPage = 0, m_formScrollToggle = 0;

    public ETaxViewPage FormCurPage {
        get => m_formCurPage;
        // Setting a new page updates the index, which sets this property again with the same value
        // and stops there; afterwards FormScrollToggle is incremented. Setting FormSelPage
        // directly finds the index already equal here, so it never increments the toggle.
        set {
            if(SetPropChanged(ref m_formCurPage, value) && m_formSelPage != (int)m_formCurPage) {
                FormSelPage = (int)m_formCurPage;
                FormScrollToggle++;
            }
        }
    }
    public int FormSelPage {
        get => m_formSelPage;
        set {
            // A changed index is pushed back into FormCurPage, and a change notification is raised
            // on every set, changed or not.
            if(SetPropChanged(ref m_formSelPage, value)) {
                FormCurPage = m_formSelPage.ToEnum<ETaxViewPage>();
            }
            RaisePropChanged();
        }
    }
    /// <summary>
    /// Only the change of value matters, so a binding can react to each page move made through
    /// FormCurPage.
    /// </summary>
    public int FormScrollToggle {
        get => m_formScrollToggle;
        set { SetPropChanged(ref m_formScrollToggle, value); }
    }
    #endregion

    #region TaxFrmItem*Pages Properties
    public bool IsMultiPage => FrmPageCount > 1;

    /// <summary>
    /// With FrmPageCount 3, pages 1 to 3 show and page 4 is hidden; pages beyond four have no flag.
    /// </summary>
    public bool IsShowPage1 => FrmPageCount > 0;
    public bool IsShowPage2 => FrmPageCount > 1;
    public bool IsShowPage3 => FrmPageCount > 2;
    public bool IsShowPage4 => FrmPageCount > 3;
    #endregion
    #region TaxFrmItem*Year-Properties

    /// <summary>
    /// Each flag compares the numeric form year: IsTax matches one year, IsFwd that year or later,
    /// and IsPre any earlier year.
    /// </summary>
    public bool IsTax2019 => ((int)TaxData.TaxFormYear == 2019);
    public bool IsTax2020 => ((int)TaxData.TaxFormYear == 2020);
    public bool IsTax2021 => ((int)TaxData.TaxFormYear == 2021);
    public bool IsTax2022 => ((int)TaxData.TaxFormYear == 2022);

    public bool IsFwd2020 => ((int)TaxData.TaxFormYear > 2019);
    public bool IsFwd2021 => ((int)TaxData.TaxFormYear > 2020);
    public bool IsFwd2022 => ((int)TaxData.TaxFormYear > 2021);
    public bool IsPre2020 => ((int)TaxData.TaxFormYear < 2020);
    public bool IsPre2021 => ((int)TaxData.TaxFormYear < 2021);
    public bool IsPre2022 => ((int)TaxData.TaxFormYear < 2022);
    #endregion

    #region TaxFrmItem*Helper-Properties

    public bool IsHFAdrVisible => TaxData.IsHFAdrVisible;

    /// <summary>
    /// These flags invert TaxData's visibility flags.
    /// </summary>
    public bool NoHFPrsBirth => !TaxData.IsHFPrsBirthVisible;

    public bool NoHFPrsMarital => !TaxData.IsHFPrsMaritalVisible;

    public bool NoHFPrsReligion => !TaxData.IsHFPrsReligionVisible;
    #endregion
}

/// <summary>
/// Form Viewmodel for Taxation
/// </summary>
public class TaxFrmPage : PropNotify {
    #region Properties

    public TaxFrmItem TaxFrmParent { get; private set; }
    public TaxFrmItem TaxFrmItem { get; private set; }
    public string FormName { get; private set; }
    System.Windows.FrameworkElement m_inputTaxForm = null;
    System.Windows.FrameworkElement m_inputTaxEdit = null;
    #endregion

    #region Concstructors

    /// <summary>
    /// The parent is null for pages built by the item's constructor and is set for pages built by
    /// SetPrintForms.
    /// </summary>
    public TaxFrmPage(TaxFrmItem taxFrmParent, TaxFrmItem taxFrmItem, string formName) {
        TaxFrmParent = taxFrmParent;
        TaxFrmItem = taxFrmItem;
        FormName = formName;
    }
    #endregion

    #region FxFrmPage DataTable

    public bool IsDocBackground => TaxFrmItem?.IsDocBackground ?? false;

    /// <summary>
    /// The input elements are asked from FrmViewVM once and then cached; a null result is not
    /// cached, so the next read asks again.
    /// </summary>
    public System.Windows.FrameworkElement InputTaxForm => m_inputTaxForm ?? 
        (m_inputTaxForm = TaxFrmItem?.FrmViewVM?.GetTaxForm(false, this));

    public System.Windows.FrameworkElement InputTaxEdit => m_inputTaxEdit ?? 
        (m_inputTaxEdit = TaxFrmItem?.FrmViewVM?.GetTaxEdit(false, this, true));

    /// <summary>
    /// The print elements are not cached and are requested from FrmViewVM on every read. The edit
    /// element passes false as its third argument where the input edit passes true.
    /// </summary>
    public System.Windows.FrameworkElement PrintTaxForm => TaxFrmItem?.FrmViewVM?.GetTaxForm(false, this);

    public System.Windows.FrameworkElement PrintTaxEdit => TaxFrmItem?.FrmViewVM?.GetTaxEdit(false, this, false);
    #endregion
}

public class TaxFrmTreeList : List<TaxFrmItem> {

    /// <summary>
    /// FormTitle is displayName from its third character on, so a displayName shorter than two
    /// characters makes Substring throw ArgumentOutOfRangeException.
    /// </summary>
    internal void AddItem(TaxFrmItem _taxFrmItem, string docGroup, string subGroup, string displayName) {
        _taxFrmItem.DocGroup = docGroup;
        _taxFrmItem.SubGroup = subGroup;
        _taxFrmItem.DisplayName = displayName;
        _taxFrmItem.FormTitle = displayName.Substring(2); //FormNo;FormTitle
        Add(_taxFrmItem);
    }
}

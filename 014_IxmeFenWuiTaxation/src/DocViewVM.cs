/*
 * Drives the document page of a tax edit screen. InitTaxYear builds the letter list for the
 * current form type and year. ApplyDocTemplate and ApplyDocPerson load stored XAML into every list
 * item. Edits flow back through OnXamlContentChanged: outside design mode they are queued for
 * SaveXamlPerson, and in design mode they only mark the template dirty until DocPersistTemplateCmd
 * writes it. The toolbar commands print, export to PDF, mail, create or remove letters and insert
 * merge fields. All of them act on TaxDocCurrent. InitTaxYear must run before any other member,
 * since almost all of them read TaxData through m_taxEditVM.
 */
namespace IxmeFen.WuiTaxation;

using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using IxmeFen.Mvvm;
using IxmeFen.Defines;
using IxmeFen.Config;
using IxmeFen.Model;
using IxmeFen.WpfTax;
using IxmeFen.Objects;
using IxmeFen.XamlControls;
using IxmeFen.WpfOutput;
using IxmeFen.Messaging;
using System.IO.Packaging;
using System;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Documents.Serialization;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using IxmeFen.Async;
using IxmeFen.Localizer;
using IxmeFen.Client;
using PdfSharp.Pdf;
using PdfSharp.Xps;
using PdfSharp.Xps.Rendering;
using IxmeFen.Designer;
using System.Windows.Input;
using IxmeFen.List;
using System.Collections.Generic;

public class DocViewVM : ViewModelPage, IDxMergeAccessor
{
  #region [ Variables ]

  /// <summary>
  /// Set only by InitTaxYear. TaxData, TaxPrsData and TaxTskList read through it, so they return
  /// null until InitTaxYear has run.
  /// </summary>
  private TaxEditVM m_taxEditVM;
  /// <summary>
  /// Held while either Apply method loads XAML into the list, so the two loads cannot interleave
  /// their toggling of m_suspendDocUpdate.
  /// </summary>
  private readonly object m_lockDocStore = new();
  private ETaxFormType m_taxFormType;
  private ETaxFormYear m_taxFormYear;
  private IObjList m_lngList;
  /// <summary>
  /// Default page margin in WPF units. SetPageMargins replaces the left and right values from the
  /// organisation record and keeps the top and bottom values as shown here.
  /// </summary>
  private Thickness m_docMargin = new(75.59055118110237, 56.69291338582678, 37.795275590551185, 56.69291338582678);
  /// <summary>
  /// Created on the first edit outside design mode, with SaveXamlPerson as its callback. The load
  /// and save methods stop it before they run.
  /// </summary>
  private TimerQueueHelper<ITaxTreeItem> m_timerDocUpdate;
  /// <summary>
  /// True only while an Apply method is loading XAML. During that time OnXamlContentChanged neither
  /// marks the template dirty nor queues a save, so loading content is not treated as an edit.
  /// </summary>
  private bool m_suspendDocUpdate;
  private MergeField_VM m_docMergeFieldVM;
  /// <summary>
  /// Shared template record used in design mode. It is keyed by the negated form organisation key.
  /// </summary>
  private TaxDocData m_docTemplate;
  /// <summary>
  /// Per-person record holding the filled-in letters. It is keyed by the person's RecKEY and
  /// cleared by ShutTaxYear.
  /// </summary>
  private TaxDocData m_docPerson;
  private TaxDocItem m_taxDocCurrent;
  private double m_tabIndent;
  private bool m_docPageIsDesign;
  private bool m_docPageSrcXaml = true;
  private bool m_docPageSrcText;
  private bool m_docTemplateIsDirty;
  private bool m_docIsSpellCheck;
  private EDocDesignFld m_mergeFldCurrent;
  /// <summary>
  /// Three arrays of page drawing items, one per paperwork field of the organisation. They are
  /// built lazily by GetDocPageDrawings and reset to null by ShutTaxYear.
  /// </summary>
  private DesignItem_VM[][] m_docPageDrawingItems;

  public VMCommand DocPrintDirectCmd { get; private set; }
  public VMCommand DocPrintDialogCmd { get; private set; }
  public VMCommand DocExportPdfCmd { get; private set; }
  public VMCommand DocMailToCmd { get; private set; }
  public VMCommand DocCreateLetterCmd { get; private set; }
  public VMCommand DocRemoveLetterCmd { get; private set; }
  public VMCommand DocPersistTemplateCmd { get; private set; }
  public VMCommand DocFieldInsertCmd { get; private set; }
  public VMCommand DocTextInsertCmd { get; private set; }
  public VMCommand PageKeyRoutingCmd { get; private set; }
  #endregion [ Variables ]

  #region [ Constructor ]

  public DocViewVM()
  {
    DocPrintDirectCmd = new VMCommand(ExeDocPrintDirectCmd, CanDocPrintDirectCmd);
    DocPrintDialogCmd = new VMCommand(ExeDocPrintDialogCmd, CanDocPrintDialogCmd);
    DocExportPdfCmd = new VMCommand(ExeDocExportPdfCmd, CanDocExportPdfCmd);
    DocMailToCmd = new VMCommand(ExeDocMailToCmd, CanDocMailToCmd);
    DocCreateLetterCmd = new VMCommand(ExeDocCreateLetterCmd, CanDocCreateLetterCmd);
    DocRemoveLetterCmd = new VMCommand(ExeDocRemoveLetterCmd, CanDocRemoveLetterCmd);
    DocPersistTemplateCmd = new VMCommand(ExeDocPersistTemplateCmd, CanDocPersistTemplateCmd);
    DocFieldInsertCmd = new VMCommand(ExeDocFieldInsertCmd, CanDocFieldInsertCmd);
    DocTextInsertCmd = new VMCommand(ExeDocTextInsertCmd, CanDocTextInsertCmd);
    // PageUp/PageDown routing is always enabled. The handler itself ignores any other key.
    PageKeyRoutingCmd = new VMCommand(ExePageKeyRoutingCmd, p => true);

    AsyncInit.SignalStart(false);
  }
  #endregion [ Constructor ]

  #region [ Base overrides ]
  /// <summary>
  /// Init synchronous all objects on a VM page
  /// </summary>
  public override bool InitVMDataSync()
  {
    bool isInited = base.InitVMDataSync();
    if (isInited)
    {
      // Caches the language list so captions can be rebuilt with it. The handler refreshes
      // captions when relevant language rows change.
      m_lngList = AppClient.Current.GetCachedObjList(EObjEnum.SysLngData);
      m_lngList?.ObjChanged.AddHandler(OnLngList_ObjChanged);
    }

    return isInited;
  }

  public override bool ShutVMDataSync()
  {
    bool shutDown = base.ShutVMDataSync();
    if (shutDown)
      ShutTaxYear();

    return shutDown;
  }

  /// <summary>
  /// Ignores checkHandler and always rebuilds the captions of every document item.
  /// </summary>
  public override void UpdateCaption(bool checkHandler)
  {
    UpdateTaxDocCaptions();
  }
  #endregion [ Base overrides ]

  #region [ Init/Shut VM for current TaxYear ]

  /// <summary>
  /// Must be paired with ShutTaxYear, because it subscribes to person property changes that only
  /// ShutTaxYear removes. Without that pairing a second call would add duplicate handlers.
  /// </summary>
  public void InitTaxYear(TaxEditVM taxEditVM)
  {
    m_taxEditVM = taxEditVM;
    var cfgTax = TaxData;
    var tax = cfgTax.TaxFormType;
    var tyr = cfgTax.TaxFormYear;

    m_taxFormType = tax;
    m_taxFormYear = tyr;
    var taxDocs = new List<TaxDocItem>();
    var taxDocGrp = ETaxDocGroup.eUndefined;

    // eNAT gets 21 items in three groups (9 actual, 9 amending, 3 other). eLEG gets the 9
    // actual-estate items only. Any other form type leaves the list empty, so TaxDocCurrent
    // becomes null.
    if (tax == ETaxFormType.eNAT)
    {
      taxDocGrp = ETaxDocGroup.eEstateActual;
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED20));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED20A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED30));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED36));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED37));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED37A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED41));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED41A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED200));

      taxDocGrp = ETaxDocGroup.eAmendingClaim;
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED30cc));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED37cc));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED200cc));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED200Merkblatt));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED21AP));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED23AP));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED31AP));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED37AP));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED39AP));

      taxDocGrp = ETaxDocGroup.eOtherInformation;
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED1));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED2));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocNat.eED3));
    }
    else if (tax == ETaxFormType.eLEG)
    {
      taxDocGrp = ETaxDocGroup.eEstateActual;
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED20));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED20A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED30));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED36));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED37));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED37A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED41));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED41A));
      taxDocs.Add(new TaxDocItem(tax, taxDocGrp, ETaxDocLeg.eED200));
    }

    // Brackets the clear and refill with BeginUpdate/EndUpdate so listeners see one batched change
    // instead of one per item.
    TaxData.TaxDocList.BeginUpdate(false);
    TaxData.TaxDocList.Clear();

    foreach (var tdi in taxDocs)
    {
      // Routes each item's content changes to OnXamlContentChanged. This is how edits reach the
      // save timer or the template dirty flag.
      tdi.UpdateAction = OnXamlContentChanged;
      tdi.SetCurrentDocYear(tyr);
      TaxData.TaxDocList.Add(tdi);
    }

    TaxData.TaxDocList.EndUpdate();

    // Signalled only after TaxDocList is filled. Both Apply methods await AsyncInit before loading
    // XAML into the list.
    AsyncInit.SignalState(true);

    DocMergeFieldVM.SetPerson();
    UpdateTaxDocCaptions();
    // The first list item becomes current. Through the setter this also hands it to the merge
    // field VM.
    TaxDocCurrent = TaxData.TaxDocList.FirstOrDefault() as TaxDocItem;
    TaxData.TaxPrsData.PropertyChanged += OnTaxDetail_PropertyChanged;
    TaxData.PrsTaxAssign.PropertyChanged += OnTaxDetail_PropertyChanged;
  }

  public void ShutTaxYear()
  {
    TaxData.TaxPrsData.PropertyChanged -= OnTaxDetail_PropertyChanged;
    TaxData.PrsTaxAssign.PropertyChanged -= OnTaxDetail_PropertyChanged;

    // Flushes every item's person XAML before the record is dropped, so pending edits still in the
    // save timer are written here.
    SaveXamlPerson(TaxData.TaxDocList.ToList());
    // Detaches the content provider from the drawing items before they are discarded.
    SetPageItemContents(null);
    m_docPageDrawingItems = null;

    m_docPerson = null;
  }

  private void OnLngList_ObjChanged(object sender, ObjChangedArgs e)
  {
    bool isLngUpdated = false;

    // Stops at the first changed language row whose key is the group caption key or the document
    // type key for the current form type. Unrelated language edits cause no caption rebuild.
    foreach (var objTrack in e.RowEditTrackList)
    {
      if (objTrack.ObjData is SysLngData sysAreaData)
      {
        if (sysAreaData.fldKEY == TaxDocItem.cGRPTYPENAME)
        {
          isLngUpdated = true;
          break;
        }
        if (sysAreaData.fldKEY == (m_taxFormType == ETaxFormType.eNAT ? TaxDocItem.cDOCTYPENAME_NAT : TaxDocItem.cDOCTYPENAME_LEG))
        {
          isLngUpdated = true;
          break;
        }
      }
    }

    if (isLngUpdated)
      UpdateTaxDocCaptions();
  }

  private void UpdateTaxDocCaptions()
  {
    var eLNGKEY = ResText.Current.LngKey;

    // Passes the cached language list by reference, so SetCaptions may replace the instance held
    // in m_lngList.
    foreach (TaxDocItem item in TaxData.TaxDocList)
      item.SetCaptions(ref m_lngList, eLNGKEY);

    TaxData.TaxDocList.NotifyReset();
  }

  internal void OnTaxDetail_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    // Property changes that arrive before TaxData is loaded are ignored.
    if (!TaxData.IsLoaded)
      return;

    DocMergeFieldVM.SetPerson();

    // Only margin and tab indent changes reload the page geometry from the organisation record.
    // Every other person property only refreshes the merge person.
    if (e.PropertyName.IsAnyOf("fldDOCMARGIN_L", "fldDOCMARGIN_R", "fldDOCTABINDENT"))
      SetPageMargins(null, null);
  }

  #endregion [ Init/Shut VM for current TaxYear ]

  #region [ Properties ]

  public TaxEditVM TaxEditVM => m_taxEditVM;
  public TaxData TaxData => m_taxEditVM?.TaxData;
  private TaxPrsData TaxPrsData => m_taxEditVM?.TaxPrsData;
  public NotifyUICollection<ITaxTaskItem> TaxTskList => m_taxEditVM?.TaxData.TaxTskList;
  public CfgTaxExportView TaxExportInfo => TaxData?.TaxExportInfo;
  public TaxDocItem TaxDocCurrent
  {
    get => m_taxDocCurrent;
    set
    {
      // Leaves design mode before switching. The DocPageIsDesign setter runs while m_taxDocCurrent
      // still holds the outgoing item, so SetDesignMode(false) reaches that item and not the new
      // one.
      if (m_taxDocCurrent is not null)
      {
        if (DocPageIsDesign)
          DocPageIsDesign = false;
      }

      TaxDocItem forLookup = value;

      if (SetPropChanged(ref m_taxDocCurrent, forLookup))
      {
        // Only on an actual change is the new item handed to the merge field VM and TaxDocHasData
        // re-raised.
        DocMergeFieldVM.SetDocument(forLookup);
        RaisePropChanged(nameof(TaxDocHasData));
      }
    }
  }
  public bool TaxDocIsPortrait => TaxDocCurrent?.IsPortrait ?? true;
  /// <summary>
  /// False in design mode even when the current item holds form data, so the create and remove
  /// letter commands are disabled while designing.
  /// </summary>
  public bool TaxDocHasData => !DocPageIsDesign && (TaxDocCurrent?.IsFrmData ?? false);
  /// <summary>
  /// Created lazily on first access from m_taxEditVM. Reading it before InitTaxYear therefore
  /// builds it with a null edit VM.
  /// </summary>
  public MergeField_VM DocMergeFieldVM { get => m_docMergeFieldVM ?? (m_docMergeFieldVM = new MergeField_VM(m_taxEditVM)); }
  public Thickness DocMargin
  {
    get => m_docMargin;
    set => SetPropChanged(ref m_docMargin, value);
  }
  public double TabIndent
  {
    get => m_tabIndent;
    set => SetPropChanged(ref m_tabIndent, value);
  }
  public bool DocPageIsDesign
  {
    get => m_docPageIsDesign;
    set
    {
      bool visDesign = value;

      if (TaxDocCurrent is not null)
      {
        // Person XAML of the current item is saved before it is switched into design mode, so no
        // letter edits are pending when the template is shown.
        if (visDesign)
          SaveXamlPerson([TaxDocCurrent]);

        TaxDocCurrent.SetDesignMode(visDesign);
      }

      SetPropChanged(ref m_docPageIsDesign, visDesign);

      // Leaving design mode resets the text source view. Through DocPageSrcText's callback this
      // also sets DocPageSrcXaml back.
      if (!m_docPageIsDesign)
        DocPageSrcText = false;

      RaisePropChanged(nameof(TaxDocHasData));
    }
  }
  public bool DocPageSrcXaml
  {
    get => m_docPageSrcXaml;
    set => SetPropChanged(ref m_docPageSrcXaml, value);
  }
  public bool DocPageSrcText
  {
    get => m_docPageSrcText;
    // Keeps the two source flags opposite: setting the text view on turns the XAML view off, and
    // the reverse.
    set => SetPropChanged(ref m_docPageSrcText, value, () => DocPageSrcXaml = !value);
  }
  public bool DocTemplateIsDirty
  {
    get => m_docTemplateIsDirty;
    set => SetPropChanged(ref m_docTemplateIsDirty, value);
  }
  public bool DocIsSpellCheck
  {
    get => m_docIsSpellCheck;
    set => SetPropChanged(ref m_docIsSpellCheck, value);
  }
  public EDocDesignFld MergeFldCurrent
  {
    get => m_mergeFldCurrent;
    set => SetPropChanged(ref m_mergeFldCurrent, value);
  }
  /// <summary>
  /// Each drawing property reads one of the three arrays and triggers the lazy build on first
  /// access.
  /// </summary>
  public DesignItem_VM[] DocPageDrawing1 => GetDocPageDrawings(0);
  public DesignItem_VM[] DocPageDrawing2 => GetDocPageDrawings(1);
  public DesignItem_VM[] DocPageDrawing3 => GetDocPageDrawings(2);
  public EFrmDisplay CurFormView => EFrmDisplay.eForm;
  public IDxMergeProvider GetDxMergeProvider { get => DocMergeFieldVM; }

  #endregion [ Properties ]
  #region [ Xaml persistency ]

  internal async Task ApplyDocTemplate(IObjData objData)
  {
    await AsyncInit.AwaitState(false);

    // A null record means no template is stored yet. A blank one is created with RecKEY set to the
    // negated form organisation key, e.g. organisation 12 gives -12.
    m_docTemplate = (TaxDocData)objData;

    if (m_docTemplate is null)
    {
      m_docTemplate = new TaxDocData
      {
        RecSTORE = AppClient.Current.StoreId,
        RecKEY = TaxPrsData.keyFORMORG * -1,
      };

      // The new blank record is marked clean so it is not written back unless an edit changes it.
      m_docTemplate.IsDirty = false;
      m_docTemplate.FinalizeObjInit();
    }

    lock (m_lockDocStore)
    {
      m_suspendDocUpdate = true;
      // Works on a copy of the list, so the loop is not affected by changes to TaxDocList while
      // loading.
      LoadXamlTemplate(TaxData.TaxDocList.ToList());
      m_suspendDocUpdate = false;
    }
  }

  internal async Task ApplyDocPerson(IObjData objData)
  {
    await AsyncInit.AwaitState(false);

    m_docPerson = (TaxDocData)objData;

    if (m_docPerson is null)
    {
      // When no person record exists, a blank one keyed by the person's RecKEY is created and
      // marked clean.
      m_docPerson = new TaxDocData
      {
        RecSTORE = AppClient.Current.StoreId,
        RecKEY = TaxPrsData.RecKEY,
      };

      m_docPerson.IsDirty = false;
      m_docPerson.FinalizeObjInit();
    }

    lock (m_lockDocStore)
    {
      m_suspendDocUpdate = true;
      LoadXamlPerson(TaxData.TaxDocList.ToList());
      m_suspendDocUpdate = false;
    }
  }

  public void OnXamlContentChanged(object taxDocItem)
  {
    if (taxDocItem is TaxDocItem)
    {
      if (!m_suspendDocUpdate)
      {
        // In design mode an edit only sets the dirty flag, and the template is written solely by
        // DocPersistTemplateCmd. Outside design mode the item is queued for SaveXamlPerson.
        if (DocPageIsDesign)
          DocTemplateIsDirty = true;
        else
        {
          m_timerDocUpdate ??= new TimerQueueHelper<ITaxTreeItem>(5000, SaveXamlPerson);
          m_timerDocUpdate.Collect(taxDocItem as TaxDocItem);
        }
      }

      // Runs even while updates are suspended, so command enablement such as mail or save follows
      // the new content.
      CommandManager.InvalidateRequerySuggested();
    }
  }

  private void LoadXamlTemplate(List<ITaxTreeItem> callbackData)
  {
    // Stops any queued person save before loading, so stale queued items are not written over
    // freshly loaded content.
    m_timerDocUpdate?.Stop();

    if (m_docTemplate is not null)
    {
      foreach (TaxDocItem xamlData in callbackData)
        xamlData.LoadXamlTemplate(m_docTemplate);
    }

    RaisePropChanged(nameof(TaxDocHasData));
  }

  private void SaveXamlTemplate(TaxDocItem templateData)
  {
    // Nothing is saved or raised in simulation mode.
    if (!TaxData.IsSimulation)
    {
      if (DocPageIsDesign)
      {
        if (m_docTemplate is not null)
        {
          templateData?.SaveXamlTemplate(m_docTemplate);

          // The template is written only when it changed and the form organisation key is
          // positive. For other keys the edit stays in memory, yet the dirty flag below is still
          // cleared.
          if (m_docTemplate.IsChanged && TaxPrsData.keyFORMORG > 0)
          {
            m_docTemplate.IsDirty = false;
            m_docTemplate.InvalidateBags();
            EntityRequest.Compose().AddEntityWrite(m_docTemplate).InvokeForget();
          }
        }
        DocTemplateIsDirty = false;
      }

      RaisePropChanged(nameof(TaxDocHasData));
    }
  }

  private void LoadXamlPerson(List<ITaxTreeItem> callbackData)
  {
    m_timerDocUpdate?.Stop();

    if (m_docPerson is not null)
    {
      foreach (TaxDocItem xamlData in callbackData)
        xamlData.LoadXamlPerson(m_docPerson);

    }

    RaisePropChanged(nameof(TaxDocHasData));
  }

  private void SaveXamlPerson(List<ITaxTreeItem> callbackData)
  {
    // The timer is stopped first, so a direct call such as from ShutTaxYear or the design switch
    // also cancels the queued batch.
    m_timerDocUpdate?.Stop();

    if (!TaxData.IsSimulation && m_docPerson is not null)
    {
      // Null entries are skipped. Each remaining item copies its content into the shared person
      // record.
      foreach (TaxDocItem xamlData in callbackData)
        xamlData?.SaveXamlPerson(m_docPerson);

      // One write request covers all items, and it is issued only if some item actually changed
      // the record.
      if (m_docPerson.IsChanged)
      {
        m_docPerson.IsDirty = false;
        m_docPerson.InvalidateBags();
        EntityRequest.Compose().AddEntityWrite(m_docPerson).InvokeForget();
      }
    }
  }
  #endregion [ Xaml persistency ]

  #region [ Page item content ]

  public async Task DocPaperOutput(bool isPrintDirect, bool isPrintDialog, bool isExportPdf)
  {
    // Returns without output, and without stamping the output date, when the current item has no
    // XAML content.
    if (!TaxDocCurrent.DocXamlContent.IsUsed())
      return;

    if (isPrintDirect)
    {
      // Direct printing goes through TaxFormXpsHelper with a one-item list instead of building a
      // page here.
      var pendingList = new List<ITaxTreeItem>() { TaxDocCurrent };

      try
      {
        await TaxFormXpsHelper.PrintFile(this.TaxEditVM, pendingList, ETaxPrintInfo.eReports);
      }
      catch
      {
      }
    }
    else
    {
      // Prepare output document page ||
      string docData = DxRichText.PrepareDocOutput(TaxDocCurrent.DocXamlContent);
      // Builds the fixed page from the prepared rich text, the current margins and the first two
      // drawing arrays. The third array is not passed here.
      FixedDocument docPage = RtfOutput.GetPrintDocPage(this, DocMargin,
        docData, DocPageDrawing1, DocPageDrawing2, 100.0, /*useStatic: */true);

      if (isPrintDialog)
      {
        TaxDocCurrent.OutputType = EDocOutput.ePaper;
        PrintDialog printDlg = new();
        printDlg.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
        printDlg.PrintTicket = printDlg.PrintQueue.DefaultPrintTicket;
        // Uses the default queue and its default ticket, forced to portrait, as the starting point
        // for the dialog.
        printDlg.PrintTicket.PageOrientation = PageOrientation.Portrait;

        if (printDlg.ShowDialog() == true)
        {
          try
          {
            XpsDocumentWriter xpsWriter = PrintQueue.CreateXpsDocumentWriter(printDlg.PrintQueue);
            xpsWriter.Write(docPage, printDlg.PrintTicket);
          }
          catch
          {
          }
        }
      }
      if (isExportPdf)
      {
        var expFileResult = TaxFormPdfHelper.GetFileName(TaxExportInfo.ExpPathResult, TaxDocCurrent.DisplayName);

        // A blank file name from the helper ends the call without writing a file and without
        // stamping the output date.
        if (expFileResult.IsBlank())
          return;

        TaxDocCurrent.OutputType = EDocOutput.ePDF;

        using (var memStream = new MemoryStream())
        {
          // The XPS is rendered into memory. It is registered in PackageStore under a unique pack
          // URI because XpsDocument resolves its package through that URI, and the Guid keeps
          // concurrent exports apart.
          Package xpsPackage = Package.Open(memStream, FileMode.Create);
          var xpsUri = $"pack://{("docItemXps" + Guid.NewGuid().ToString())}.xps";
          PackageStore.AddPackage(new Uri(xpsUri), xpsPackage);
          XpsDocument xpsDocument = new(xpsPackage, CompressionOption.NotCompressed, xpsUri);

          XpsDocumentWriter xpsWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
          var docSequence = new FixedDocumentSequence();

          var docReference = new DocumentReference();
          docReference.BeginInit();
          docReference.SetDocument(docPage);
          docReference.EndInit();

          ((IAddChild)docSequence).AddChild(docReference);
          xpsWriter.Write(docSequence);

          // The XPS document and package are closed and unregistered before memStream is read, so
          // the written parts are complete when PdfSharp opens them.
          xpsDocument.Close();
          PackageStore.RemovePackage(new Uri(xpsUri));
          xpsPackage.Close();

          PdfDocument documentTarget = new();
          documentTarget.Options.CompressContentStreams = true;
          PdfRenderer pdfRenderer = new();

          // Every page of every fixed document in the XPS becomes one PDF page, rendered by the
          // same renderer.
          foreach (PdfSharp.Xps.XpsModel.FixedDocument docPageFixed in PdfSharp.Xps.XpsModel.XpsDocument.Open(memStream).Documents)
          {
            foreach (PdfSharp.Xps.XpsModel.FixedPage page in docPageFixed.Pages)
            {
              PdfPage pdfPage = pdfRenderer.CreatePage(documentTarget, page);
              pdfRenderer.RenderPage(pdfPage, page);
            }
          }

          documentTarget.Save(expFileResult);
          TaxFormPdfHelper.LaunchExportPdf(expFileResult);
        }
      }
    }

    // Stamps the output time and form year after any output path that did not return early.
    TaxDocCurrent.OutputDate = System.DateTime.Now;
    TaxDocCurrent.OutputFormYear = m_taxFormYear;
  }

  private DesignItem_VM[] GetDocPageDrawings(int idx)
  {
    // Built at most once. If no organisation record matches, the array stays null, every later
    // access retries, and null is returned for every index.
    if (m_docPageDrawingItems is null)
    {
      IObjList sysOrgList = AppClient.Current.GetCachedObjList(EObjEnum.eSysOrgList);
      sysOrgList.CacheReady().FireResult();

      var sysOrg = sysOrgList?.GetObjDataByKey<SysOrgData>(TaxPrsData.keyFORMORG);

      if (sysOrg is not null)
      {
        var drawings1 = DesignItemHelper.DeserializeDrawingItems(sysOrg.fldPAPERWORK1);
        var drawings2 = DesignItemHelper.DeserializeDrawingItems(sysOrg.fldPAPERWORK2);
        var drawings3 = DesignItemHelper.DeserializeDrawingItems(sysOrg.fldPAPERWORK3);
        m_docPageDrawingItems = [drawings1, drawings2, drawings3];
      }

      // Attaches the merge field provider and loads margins at the same moment the drawings are
      // first built.
      SetPageItemContents(DocMergeFieldVM.ProvideFldContent);
      SetPageMargins(sysOrgList, sysOrg);
    }

    // Callers pass 0 to 2, one index per paperwork field.
    return m_docPageDrawingItems?[idx];
  }

  /// <summary>
  /// Sets one provider on every drawing item. Passing null detaches them, and a null outer or inner
  /// array is skipped through the null-conditional length.
  /// </summary>
  private void SetPageItemContents(Func<EDocDesignFld, string, string> funcProvide)
  {
    for (int ii = 0; ii < m_docPageDrawingItems?.Length; ii++)
    {
      for (int jj = 0; jj < m_docPageDrawingItems[ii]?.Length; jj++)
        m_docPageDrawingItems[ii][jj].GetPageItemContent = funcProvide;
    }
  }

  internal void UpdatePageItemContents()
  {
    for (int ii = 0; ii < m_docPageDrawingItems?.Length; ii++)
    {
      for (int jj = 0; jj < m_docPageDrawingItems[ii]?.Length; jj++)
        m_docPageDrawingItems[ii][jj].UpdateDisplay();
    }
  }
  #endregion [ Page item content ]

  #region [ Print & Exports ]

  /// <summary>
  /// Builds one line per open task, each prefixed with a dash and tab. Entries are separated by a
  /// blank line, and the last one ends with a single newline. For example, tasks A and B without
  /// comments give "-\tA" plus two newlines, then "-\tB" plus one newline.
  /// </summary>
  public string GetMissingListText(bool inclComment)
  {
    string missingList = null;
    int lastIndex = TaxTskList.Count - 1;
    string newLine = null;

    ITaxTaskItem taxItem = null;

    for (int ii = 0; ii < TaxTskList.Count; ii++)
    {
      taxItem = TaxTskList[ii];
      newLine = ii < lastIndex ? Environment.NewLine + Environment.NewLine : Environment.NewLine;

      // With comments included, a task that has a comment gets a second tab-indented line holding
      // that comment.
      if (inclComment && taxItem.Comment.IsUsed())
      {
        missingList += $"-\t{taxItem.DisplayName}{Environment.NewLine}\t{taxItem.Comment}{newLine}";

      }
      else
        missingList += "-\t" + taxItem.DisplayName + newLine;
    }

    // An empty task list yields "-" and never null.
    if (missingList.IsBlank())
      missingList = "-";

    return missingList;
  }

  private void SetPageMargins(IObjList sysOrgList, SysOrgData sysOrg)

  {
    // Either argument may be null, and the missing one is looked up from the cached organisation
    // list by the form organisation key.
    if (sysOrgList is null)
    {
      sysOrgList = AppClient.Current.GetCachedObjList(EObjEnum.eSysOrgList);
      sysOrgList.CacheReady().FireResult();
    }
    if (sysOrg is null)
      sysOrg = sysOrgList?.GetObjDataByKey<SysOrgData>(TaxPrsData.keyFORMORG);

    if (sysOrg is not null)
    {
      double margin_l = sysOrg.fldDOCMARGIN_L.ToDouble();
      double margin_r = sysOrg.fldDOCMARGIN_R.ToDouble();

      // Converts the stored left and right values with the factor 96/25.4, millimetres to WPF's
      // 96-per-inch units; e.g. a stored 25.4 becomes 96. Top and bottom keep the fixed default.
      DocMargin = new Thickness(margin_l * 96.0 / 25.4, 56.69291338582678, margin_r * 96.0 / 25.4, 56.69291338582678);
      TabIndent = sysOrg.fldDOCTABINDENT.ToDouble();
    }
  }
  #endregion [ Print & Exports ]

  #region [ Toolbar and Command operations ]
  #region [ DocPrintDirectCmd/CanDocPrintDirectCmd ]

  /// <summary>
  /// The three output commands share DocPaperOutput and each sets exactly one mode flag.
  /// </summary>
  private async Task ExeDocPrintDirectCmd(object param)
  {
    await DocPaperOutput(true, false, false);
  }

  private bool CanDocPrintDirectCmd(object param)
  {
    return TaxDocCurrent is not null;
  }
  #endregion [ DocPrintDirectCmd/CanDocPrintDirectCmd ]
  #region [ DocPrintDialogCmd/CanDocPrintDialogCmd ]

  private async Task ExeDocPrintDialogCmd(object param)
  {
    await DocPaperOutput(false, true, false);
  }

  private bool CanDocPrintDialogCmd(object param)
  {
    return TaxDocCurrent is not null;
  }
  #endregion [ DocPrintDialogCmd/CanDocPrintDialogCmd ]
  #region [ DocExportPdfCmd/CanDocExportPdfCmd ]

  private async Task ExeDocExportPdfCmd(object param)
  {
    await DocPaperOutput(false, false, true);
  }

  private bool CanDocExportPdfCmd(object param)
  {
    return TaxDocCurrent is not null;
  }
  #endregion [ DocExportPdfCmd/CanDocExportPdfCmd ]
  #region [ DocMailToCmd/CanDocMailToCmd ]

  private void ExeDocMailToCmd(object param)
  {
    new DocMailBrowser().ShowModal(this, false);
  }

  private bool CanDocMailToCmd(object param)
  {
    var taxdoc = TaxDocCurrent;

    if (taxdoc is null)
      return false;

    // Mailing needs an item with XAML content, the same condition DocPaperOutput checks.
    return taxdoc.DocXamlContent.IsUsed();
  }
  #endregion [ DocMailToCmd/CanDocMailToCmd ]
  #region [ DocCreateLetterCmd/CanDocCreateLetterCmd ]

  private void ExeDocCreateLetterCmd(object param)
  {
    // Fills the current item from its template, then re-binds the merge fields so the new content
    // shows person data.
    TaxDocCurrent?.ApplyXamlTemplate();

    DocMergeFieldVM.SetDocument(TaxDocCurrent);
    RaisePropChanged(nameof(TaxDocHasData));
  }

  private bool CanDocCreateLetterCmd(object param)
  {
    // Creating a letter is allowed only outside design mode, when the item holds no form data yet
    // and not in simulation.
    return !DocPageIsDesign && !TaxDocHasData && !TaxData.IsSimulation;
  }
  #endregion [ DocCreateLetterCmd/CanDocCreateLetterCmd ]
  #region [ DocRemoveLetterCmd/CanDocRemoveLetterCmd ]

  private void ExeDocRemoveLetterCmd(object param)
  {
    // Clears the item's letter content against the person record.
    TaxDocCurrent?.ClearXamlPerson(m_docPerson);
    RaisePropChanged(nameof(TaxDocHasData));
  }

  private bool CanDocRemoveLetterCmd(object param)
  {
    return !DocPageIsDesign && TaxDocHasData;
  }
  #endregion [ DocRemoveLetterCmd/CanDocRemoveLetterCmd ]
  #region [ DocPersistTemplateCmd/CanDocPersistTemplateCmd ]

  private void ExeDocPersistTemplateCmd(object param)
  {
    SaveXamlTemplate(TaxDocCurrent);
  }

  private bool CanDocPersistTemplateCmd(object param)
  {
    // Persisting requires design mode, a current item and a pending template edit.
    return DocPageIsDesign && TaxDocCurrent is not null && DocTemplateIsDirty;
  }
  #endregion [ DocPersistTemplateCmd/CanDocPersistTemplateCmd ]
  #region [ DocFieldInsertCmd/CanDocFieldInsertCmd ]

  private void ExeDocFieldInsertCmd(object param)
  {
    if (param is DxRichToolbar rtb)
    {
      // Queued on the editor's Dispatcher. Any selected text is first replaced by nothing, so the
      // merge field goes in at the caret instead of beside the selection.
      rtb.DxRichText.Dispatcher.InvokeForgetOnInput(() =>
      {
        if (rtb.DxRichText.TextSelection.IsUsed())
          rtb.DxRichText.InsertTextAtSelection(string.Empty);

        new DxMergeDataField(null, rtb.DxRichText.CaretPosition).SetDocDesignFld(rtb.DxRichText, MergeFldCurrent);
      });
    }
  }

  private bool CanDocFieldInsertCmd(object param)
  {
    // Needs a selected merge field other than eNoFld and an editor with a selection object.
    if (param is DxRichToolbar rtb && (MergeFldCurrent != EDocDesignFld.eNoFld))
      return rtb?.DxRichText?.TextSelection is not null;

    return false;
  }
  #endregion [ DocFieldInsertCmd/CanDocFieldInsertCmd ]
  #region [ DocTextInsertCmd/CanDocTextInsertCmd ]

  private void ExeDocTextInsertCmd(object param)
  {
    if (param is DxRichToolbar rtb)
    {
      // Inserts the task list with comments at the editor's selection.
      var missingList = GetMissingListText(true);
      rtb.DxRichText.InsertTextAtSelection(missingList);
    }
  }

  private bool CanDocTextInsertCmd(object param)
  {
    if (param is DxRichToolbar rtb && TaxTskList.IsUsed())
      return rtb?.DxRichText?.TextSelection is not null;

    return false;
  }
  #endregion [ DocTextInsertCmd/CanDocTextInsertCmd ]
  #region [ ExePageKeyRoutingCmd ]

  private void ExePageKeyRoutingCmd(object param)
  {
    // The parameter is cast to Key, so any other parameter type fails here. Keys other than PageUp
    // and PageDown do nothing.
    bool isKeyUp = (Key)param == Key.PageUp;
    bool isKeyDn = (Key)param == Key.PageDown;

    if (isKeyUp || isKeyDn)
    {
      // PageDown moves forward and PageUp backward, with DocGroup passed to GetMoveItem as the
      // grouping property. A result that is not a TaxDocItem leaves the current item unchanged.
      var nextMoveItem = TaxData.TaxDocList.GetMoveItem(TaxDocCurrent, isKeyDn, new[] { nameof(ITaxTreeItem.DocGroup) }, null);

      if (nextMoveItem is TaxDocItem taxDocItem)
        TaxDocCurrent = taxDocItem;
    }
  }
  #endregion [ ExePageKeyRoutingCmd ]
  #endregion [ Toolbar and Command operations ]
}

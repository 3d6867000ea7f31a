/*
 * Exports the checked items of a tax case to PDF files or, in archive runs, to PDF bytes in
 * memory. ExportFile sorts the items into four lists: stored original PDF forms, tax forms,
 * document templates and user annexes. It then resolves one target path per list, either from the
 * preset export paths or from a save dialog. Stored PDF data goes straight to disk through
 * ExportDirect, and each other list goes to ExportFileSet. ExportFileSet renders every item into
 * an XPS FixedDocument, chains them in one FixedDocumentSequence, stamps output date, year and
 * type on each item, and converts the sequence to PDF.
 */
using System;
using System.Collections.Generic;

using IxmeFen;
using IxmeFen.Config;
using IxmeFen.Compression;
using IxmeFen.WpfOutput;

using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using PdfSharp.Pdf;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Markup;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using Microsoft.Win32;

namespace IxmeFen.WuiTaxation
{
public class TaxFormPdfHelper
{
    /// <summary>
    /// Result tuple: in an archive run it holds the PDF bytes, plus annex page numbers and titles
    /// for annexes. Otherwise the bytes are null and the path array holds the form, document and
    /// annex paths; each slot is null when its list had no items.
    /// </summary>
    public static async Task<(Byte[] rawData, String[] outPaths, Int32[] doneAnnexes, String[] doneTitles)>
        ExportFile(TaxEditVM taxEditVM, Boolean isArchiveFrm, Boolean isAnnexUsr, Boolean noProtect, 
                   CfgTaxExportView exportInfo, Boolean isExportDialog, Boolean isExportDisplay,
                   ETaxPrintInfo frmPrintCfg)
    {
    TaxData taxData       = taxEditVM.TaxData;
    Boolean cfgFrmArchive = isArchiveFrm;
    Boolean cfgUsrArchive = isAnnexUsr;
    // cfgIsRegular is true only when neither archive flag is set, so archive runs never open a
    // viewer and never use the stored PDF form list.
    Boolean cfgIsRegular  = !cfgFrmArchive && !cfgUsrArchive;
    Boolean cfgFrmDisplay = cfgIsRegular  &&  isExportDisplay;
    Boolean hasPdfData    = cfgIsRegular  &&  taxData.IsPdfDisplay;
    String[] exportPaths  = exportInfo.ExpPaths;
    //
    // Auslesen der bestätigten Formulare, der beigelegten PDF's und der Beilagen
    if (exportPaths?.Length != 3) return (null, null, null, null);
    //
    List<ITaxTreeItem>   outputFrm = new List<ITaxTreeItem>();
    List<ITaxTreeItem>   outputPdf = new List<ITaxTreeItem>();
    List<ITaxTreeItem>   outputDoc = new List<ITaxTreeItem>();
    List<ITaxTreeItem>   outputUsr = new List<ITaxTreeItem>();
    //
    if (hasPdfData) outputPdf.AddRange(taxData.PdfFrmList.Where(x=>  x.OutputChecked));
    else outputFrm.AddRange(taxData.TaxFrmList.Where(x=> x.OutputChecked || cfgFrmArchive && x.OutputListed));
                   // Documents and annexes are collected whether or not the stored PDF list was
                   // chosen above. In every list only OutputChecked items count, except tax forms
                   // in form archive mode, where OutputListed items count too.
                   outputDoc.AddRange(taxData.TaxDocList.Where(x=>  x.OutputChecked));
                   outputUsr.AddRange(taxData.TaxUsrList.Where(x=>  x.OutputChecked));
    //
    // Wahlweiser Start der PDF-Generierung ...
    String infoFormPath  = isExportDialog ? null : exportPaths[0];
    // In dialog mode all presets are dropped, so each non-empty list asks for a file through
    // GetFileName; a cancelled dialog returns null and that list is skipped.
    String infoDocPath   = isExportDialog ? null : exportPaths[1];
    String infoAnnexPath = isExportDialog ? null : exportPaths[2];
    //
    if (outputPdf.Count > 0)
       {
       if (infoFormPath == null) infoFormPath = GetFileName(exportInfo.ExpPathResult, exportInfo.FrmNameResult);
       if (infoFormPath.IsUsed())
            {
            // ExportDirect writes the stored bytes unchanged, and the viewer opens only when the
            // write succeeded.
            Boolean isExport = ExportDirect(taxEditVM, infoFormPath);
            if (cfgFrmDisplay && isExport) LaunchExportPdf(infoFormPath);
            }
       }
    if (outputFrm.Count > 0)
        {
        // In form archive mode no dialog is shown and the path may stay null; the archive flag
        // alone passes the guard and the set is rendered to memory.
        if (cfgIsRegular && infoFormPath == null) infoFormPath = GetFileName(exportInfo.ExpPathResult, exportInfo.FrmNameResult);
        if (cfgFrmArchive || infoFormPath.IsUsed())
            {
            (Boolean isPdfOutput, Byte[] newRawData, _, _) = await ExportFileSet(taxEditVM, outputFrm, frmPrintCfg, infoFormPath, cfgFrmArchive, noProtect);
            // Display and archive are exclusive because cfgFrmDisplay requires cfgIsRegular; a
            // form archive run returns here with its bytes, so documents and annexes of the same
            // call are not exported.
            if (cfgFrmDisplay && isPdfOutput) LaunchExportPdf(infoFormPath);
            else if (cfgFrmArchive) return (newRawData, null, null, null);
            }
        }
    else infoFormPath = null;
    //
    if (outputDoc.Count > 0)
        {
        // The document path falls back to the dialog whenever no preset exists, without the
        // cfgIsRegular condition used for forms and annexes.
        if (infoDocPath == null) infoDocPath = GetFileName(exportInfo.ExpPathResult, exportInfo.DocNameResult);
        if (infoDocPath.IsUsed())
            {
            (Boolean isPdfOutput, _, _, _) = await ExportFileSet(taxEditVM, outputDoc, ETaxPrintInfo.None, infoDocPath, cfgFrmArchive, noProtect);
            if (cfgFrmDisplay && isPdfOutput) LaunchExportPdf(infoDocPath);
            }
        }
    else infoDocPath = null;
    //
    if (outputUsr.Count > 0)
        {
        // Annexes render with the UsrCover print settings; in annex archive mode the bytes come
        // back together with the page numbers and titles gathered by ExportFileSet.
        if (cfgIsRegular && infoAnnexPath == null) infoAnnexPath = GetFileName(exportInfo.ExpPathResult, exportInfo.UsrNameResult);
        if (cfgUsrArchive || infoAnnexPath.IsUsed())
            {
            (Boolean isPdfOutput, Byte[] newRawData, Int32[] docAnnexes, String[] docTitles) = 
                await ExportFileSet(taxEditVM, outputUsr, ETaxPrintInfo.UsrCover, infoAnnexPath, cfgUsrArchive, noProtect);
            if (cfgFrmDisplay && isPdfOutput) LaunchExportPdf(infoAnnexPath);
            else if (cfgUsrArchive) return (newRawData, null, docAnnexes, docTitles);
            }
        }
    else infoAnnexPath = null;
    //
    return (null, new String[]{infoFormPath, infoDocPath, infoAnnexPath}, null, null);
    }

/// <summary>
/// Renders printItems into one PDF. Every item that yields pages adds one outline list to
/// frmOutlines, and isPdfOutput is true only when at least one did.
/// </summary>
private static async Task<(Boolean isPdfOutput, Byte[] newRawData, Int32[] docAnnexes, String[] docTitles)>
    ExportFileSet(TaxEditVM taxEditVM, List<ITaxTreeItem> printItems, ETaxPrintInfo frmPrintCfg, 
                  String exportPath, Boolean isArchive, Boolean noProtect)
   {
   Byte[]  rawData = null;
   // Archive output gets neither the configured watermark nor the draft stamp; the draft stamp is
   // added only in direct print when the export view marks output as draft.
   Boolean isDirectPrint = !isArchive;
   Boolean hasPdfData = false;
   Int32   frmPrintScale = 98;
   // PrintInfo is indexed by the numeric value of frmPrintCfg, so every ETaxPrintInfo member
   // passed in needs an entry at that position.
   CfgTaxPrintInfo frmPrintInfo = CfgTaxCustom.Current.PrintInfo[(Int32)frmPrintCfg];
   WatermarkInfo   waterMark    = isArchive ? null : new WatermarkInfo(frmPrintInfo);
   WatermarkInfo   draftInfo    = isDirectPrint && taxEditVM.ExpViewVM.IsOutputDraft ? new WatermarkInfo(true, "Entwurf", 0, -434.6, 56.7, 21, 
                                        System.Windows.Media.Brushes.DarkRed, true) : null;
   // 
   // Aufbereitung einer XPS-Sequenz für die PDF-Generierung
   FixedDocumentSequence fixedDocSeq = new FixedDocumentSequence();
   // Each rendered document is wrapped in a DocumentReference and added to the sequence through
   // this IAddChild view.
   IAddChild fixedDocHost = fixedDocSeq;
   //
   // Formatierungs-Blöcke der einzelnen Dokumente
   List<List<OutlineInfo>> frmOutlines  = new List<List<OutlineInfo>>();
   List<OutlineInfo>       imgOutlines  = new List<OutlineInfo>();
   List<Int32> docAnnexes = new List<Int32>();
   List<String>   docTitles  = new List<String>();
   // Becomes false as soon as any archived annex lacks page protocol data or has a page count that
   // does not match; both annex arrays are then returned as null for the whole set.
   Boolean     isAnnexValid = true;
   //
   foreach (ITaxTreeItem itm in printItems) if (itm is TaxUsrItem) (itm as TaxUsrItem).EnsureDocSource();
   // GroupBy keeps groups in the order of their first item, so items sharing a DocGroup end up
   // next to each other in the PDF.
   var byGroups = printItems.GroupBy(itm=> itm.DocGroup);
   foreach (var group in byGroups)
       {
       foreach (ITaxTreeItem treeItem in group)
           {
           FixedDocument  xpsDocItm  = new FixedDocument();
           List<OutlineInfo> infoFolder = new List<OutlineInfo>();
           OutlineInfo infoItm  = null;
           String      XSubGroup = null;
           PageContent pageContent = null;
           DocumentReference docSequ = null;
           if (treeItem is TaxFrmItem)
              { // XPS-Generierung für Steuerformulare
              TaxFrmItem frmItem  = (TaxFrmItem) treeItem;
              // A form with a PrintFormSet prints every member of that set instead of itself.
              TaxFrmItem[] printFrmItems = frmItem.PrintFormSet ?? new TaxFrmItem[] { frmItem };
              foreach (TaxFrmItem printItm in printFrmItems)
                  {
                  var ocrCodes = printItm.GetOcrCodes();
                  for (Int32 i=0; i< printItm.FrmPageCount; i++)
                      {
                      // The OCR code of page i is set on the form before that page renders, so
                      // ocrCodes needs at least FrmPageCount entries. Example: a three-page form
                      // gets outline titles "Title - 1" to "Title - 3", while a single page keeps
                      // the plain title.
                      printItm.FtrOcrCode = ocrCodes[i];
                      XSubGroup = printItm.FrmPageCount > 1 ? $"{printItm.FormTitle} - {i+1}" : printItm.FormTitle;
                      infoItm = new OutlineInfo(true, printItm.DocGroup, printItm.SubGroup, XSubGroup);
                      infoFolder.Add(infoItm);
                      pageContent = new PageContent();
                      pageContent.BeginInit();
                      pageContent.Child = await TaxFormXpsHelper.GetPrintFrmPage(taxEditVM, printItm.FrmPages[i], printItm, 
                                                                        frmPrintScale, i == 0, waterMark, draftInfo, frmPrintInfo.PrintInfo);
                      pageContent.EndInit();
                      xpsDocItm.Pages.Add(pageContent);
                      }
                  }
              // A form set without pages adds nothing to the sequence or the outlines.
              if (infoFolder.Count > 0)
                 {
                 docSequ = new DocumentReference();
                 docSequ.BeginInit();
                 docSequ.SetDocument(xpsDocItm); 
                 docSequ.EndInit();
                 fixedDocHost.AddChild(docSequ);
                 frmOutlines.Add(infoFolder);
                 }
              }
           else if (treeItem is TaxDocItem)
              { // XPS-Generierung für Dokumentvorlagen
              TaxDocItem docItem = (TaxDocItem) treeItem;
              infoItm = new OutlineInfo(true, docItem.DocGroup, docItem.SubGroup, docItem.DisplayName);
              String xamlDoc = DxRichText.PrepareDocOutput(docItem.DocXamlContent);
              xpsDocItm = RtfOutput.GetPrintDocPage(taxEditVM.DocViewVM, taxEditVM.DocViewVM.DocMargin, xamlDoc, 
                                                    taxEditVM.DocViewVM.DocPageDrawing1, taxEditVM.DocViewVM.DocPageDrawing2,
                                                    100, true, waterMark);
              // A null rendering skips the template, though its output fields are still stamped
              // below.
              if (xpsDocItm != null)
                 {
                 docSequ = new DocumentReference();
                 docSequ.BeginInit();
                 docSequ.SetDocument(xpsDocItm); 
                 docSequ.EndInit();
                 fixedDocHost.AddChild(docSequ);
                 infoFolder.Add(infoItm);
                 frmOutlines.Add(infoFolder);
                 }
              }
           else if (treeItem is TaxUsrItem)
              { // XPS-Generierung für Beilagen
              TaxUsrItem   userItem = treeItem as TaxUsrItem;
              await userItem.CacheReady;
              // Annexes without a DocGroup are listed under "Allgemein" below "Beilagen". Each
              // annex outline also goes into imgOutlines, which SaveToPdfA receives.
              String XGroup = userItem.DocGroup.IsUsed() ? userItem.DocGroup : "Allgemein";
              infoItm = new OutlineInfo(true, "Beilagen", XGroup, userItem.DisplayName);
              SysDocData docData = userItem.EditObj;
              xpsDocItm = DocOutput.GetPrintDocPages(docData, 100, true, infoItm, false);
              if (xpsDocItm != null)
                 {
                 if (isArchive)
                    {
                    Int32 docLength = xpsDocItm.Pages?.Count ?? 0;
                    var (numAnnex, numTitle) = docData.GetAnnexPages();
                    // Example: 4 rendered pages with 4 protocol page numbers are appended, while 4
                    // pages with 3 numbers mark the annex data invalid.
                    if (docLength > 0 && (numAnnex != null || numTitle != null))
                        {
                        if (docLength == numAnnex.Length)
                            {
                            docAnnexes.AddRange(numAnnex);
                            docTitles .AddRange(numTitle);
                            }
                        else isAnnexValid = false; // Protokolldaten auf falsche Seiteanzahl
                        }
                    else isAnnexValid = false; // Protokolldaten nicht vorhanden
                    }
                    docSequ = new DocumentReference();
                 docSequ.BeginInit();
                 docSequ.SetDocument(xpsDocItm); 
                 docSequ.EndInit();
                 fixedDocHost.AddChild(docSequ);
                 infoFolder.Add(infoItm);
                 frmOutlines.Add(infoFolder);
                 imgOutlines.Add(infoItm);
                 }
              }
           // Output date, form year and PDF type are stamped on every item of the list, including
           // items that produced no pages.
           treeItem.OutputDate     = DateTime.Now;
           treeItem.OutputFormYear = taxEditVM.TaxData.TaxFormYear;
           treeItem.OutputType     = EDocOutput.PDF;
           pageContent = null;
           }
       }
   //
   Boolean isPdfOutput = frmOutlines.Count > 0;
   if (isPdfOutput)
      {
      using (MemoryStream prtXpsStream = new MemoryStream())
         {
         // The sequence is written as XPS into memory, converted to PDF together with the outline
         // lists, and saved; the bytes returned by SaveToPdfA are what archive callers receive.
         XpsOutput.CreateXpsDocument(fixedDocSeq, prtXpsStream, false);
         PdfDocument pdfDoc = XpsConvert.CreatePdfDocument(prtXpsStream, frmOutlines);
         rawData = PdfOutput.SaveToPdfA(pdfDoc, exportPath, hasPdfData && !isArchive, imgOutlines, isArchive, noProtect);
         }
      }
   return (isPdfOutput, rawData, isAnnexValid ? docAnnexes.ToArray() : null, isAnnexValid ? docTitles.ToArray() : null);
   }

private static Boolean ExportDirect(TaxEditVM taxEditVM, String exportPath)
   {
   // The stored form PDF is LZF-decompressed before the path is checked. An existing file is then
   // deleted and replaced; only IOException is caught, which shows an error dialog and returns
   // false.
   var frmDecompQuery = LZFCompression.Decompress(taxEditVM.TaxData.TaxFrmData.fldPDFDATA, true);
   Byte[] pdfRawData = frmDecompQuery.Data;
   if (PdfOutput.CheckIsPathValid(exportPath) == false) return false;
   try 
         {
         File.Delete (exportPath);
         File.WriteAllBytes(exportPath, pdfRawData);
         } 
   catch (IOException fault) 
         {
         DxDialog.ShowError("PDF kann nicht gespeichert werden:\n" + exportPath + "\n" + fault.GetDescription(), default(Size));
         return false;
         }
   return true;
   }

/// <summary>
/// Returns the chosen path, or null when the dialog is cancelled; ".pdf" is appended when the user
/// types no extension.
/// </summary>
public static String GetFileName(String initFolder, String fileName)
   {
   SaveFileDialog saveFileDialog = new SaveFileDialog()
                {
                InitialDirectory = initFolder,
                FileName         = fileName,
                DefaultExt       = ".pdf",
                AddExtension     = true, 
                Filter           = "PDF-Files (*.pdf)|*.pdf|All files (*.*)|*.*", 
                Title            = "PDF File"
                };
   Boolean? result = saveFileDialog.ShowDialog();
   return result == true ? saveFileDialog.FileName : null;
   }

public static void LaunchExportPdf(String pdfFile)
   {
   // UseShellExecute hands the file to the shell, which opens it with the associated application.
   ProcessStartInfo pdfLaunch = new ProcessStartInfo()
                   {
                   FileName        = pdfFile, 
                   UseShellExecute = true
                   };
   Process.Start(pdfLaunch);
   }
}
}

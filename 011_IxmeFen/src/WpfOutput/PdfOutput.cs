using System.IO;
using System.IO.Packaging;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using IxmeFen.WuiTaxation;
using IxmeFen.XamlControls;
using PdfSharp.Pdf;
using PdfSharp.Xps.Rendering;

namespace IxmeFen.WpfOutput
{
  /// <summary>Writes a WPF document sequence as an XPS package into a stream.</summary>
  public static class XpsOutput
  {
    public static void CreateXpsDocument(FixedDocumentSequence docSequence, Stream xpsStream, bool isCompressed)
    {
      var packageUri = new Uri("pack://" + Guid.NewGuid().ToString("N") + ".xps");
      using (Package package = Package.Open(xpsStream, FileMode.Create, FileAccess.ReadWrite))
      {
        PackageStore.AddPackage(packageUri, package);
        try
        {
          using var xpsDocument = new XpsDocument(package, isCompressed ? CompressionOption.Maximum : CompressionOption.NotCompressed, packageUri.AbsoluteUri);
          XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(docSequence);
        }
        finally
        {
          PackageStore.RemovePackage(packageUri);
        }
      }
      xpsStream.Position = 0;
    }
  }

  /// <summary>Turns an XPS package into a PDF document (PdfSharpXps) with bookmarks.</summary>
  public static class XpsConvert
  {
    /// <summary>
    /// Every page of the package on a PDF page. The outlines hold one list per document of the sequence: its n-th entry
    /// (group, sub-group, title) becomes the bookmark of the document's n-th page (a letter or annex has one, for its first page).
    /// </summary>
    public static PdfDocument CreatePdfDocument(Stream xpsStream, List<List<OutlineInfo>> outlines)
    {
      var pdfDoc = new PdfDocument();
      pdfDoc.Options.CompressContentStreams = true;
      var renderer = new PdfRenderer();
      var groups = new Dictionary<string, PdfOutline>();
      int docIndex = 0;
      foreach (var xpsDoc in PdfSharp.Xps.XpsModel.XpsDocument.Open(xpsStream).Documents)
      {
        List<OutlineInfo> docOutlines = docIndex < outlines?.Count ? outlines[docIndex] : null;
        docIndex++;
        int pageIndex = 0;
        foreach (var xpsPage in xpsDoc.Pages)
        {
          PdfPage pdfPage = renderer.CreatePage(pdfDoc, xpsPage);
          renderer.RenderPage(pdfPage, xpsPage);
          if (pageIndex < docOutlines?.Count && docOutlines[pageIndex] is OutlineInfo info && info.IsOutline)
            AddOutline(pdfDoc, groups, info, pdfPage);
          pageIndex++;
        }
      }
      return pdfDoc;
    }

    static void AddOutline(PdfDocument pdfDoc, Dictionary<string, PdfOutline> groups, OutlineInfo info, PdfPage page)
    {
      PdfOutlineCollection parent = pdfDoc.Outlines;
      string key = "";
      foreach (string group in new[] { info.DocGroup, info.SubGroup })
      {
        if (!group.IsUsed())
          continue;
        key += "\n" + group;
        if (!groups.TryGetValue(key, out PdfOutline outline))
          groups[key] = outline = parent.Add(group, page, true);
        parent = outline.Outlines;
      }
      parent.Add(info.Title ?? "", page);
    }
  }

  /// <summary>Saves the tax outputs' PDF files.</summary>
  public static class PdfOutput
  {
    /// <summary>
    /// The document's bytes, also written to the path where one is given (not in archive mode). Unprotected output is
    /// PDF/A (as the tax office's submission takes it); protected output may be printed and read but not changed (a
    /// random owner password, no PDF/A, which allows no encryption). A ready PDF (isReadyPdf) is written as it stands.
    /// </summary>
    public static byte[] SaveToPdfA(PdfDocument pdfDoc, string exportPath, bool isReadyPdf, List<OutlineInfo> imgOutlines, bool isArchive, bool noProtect)
    {
      if (!isReadyPdf)
      {
        if (noProtect)
          pdfDoc.SetPdfA();
        else
        {
          var security = pdfDoc.SecuritySettings;
          security.OwnerPassword = Guid.NewGuid().ToString("N");
          security.PermitModifyDocument = false;
          security.PermitAssembleDocument = false;
          security.PermitAnnotations = false;
          security.PermitFormsFill = false;
        }
      }
      using var pdfStream = new MemoryStream();
      pdfDoc.Save(pdfStream, false);
      byte[] rawData = pdfStream.ToArray();
      if (!isArchive && CheckIsPathValid(exportPath))
        File.WriteAllBytes(exportPath, rawData);
      return rawData;
    }

    /// <summary>A path whose folder exists and whose file, if there, is not open elsewhere; else an error is shown.</summary>
    public static bool CheckIsPathValid(string exportPath)
    {
      if (!exportPath.IsUsed())
        return false;
      string folder = Path.GetDirectoryName(exportPath);
      string fault = folder.IsUsed() && !Directory.Exists(folder) ? "Ordner nicht gefunden" : null;
      if (fault == null && File.Exists(exportPath))
      {
        try { using (File.Open(exportPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { } }
        catch (IOException ex) { fault = ex.Message; }
        catch (UnauthorizedAccessException ex) { fault = ex.Message; }
      }
      if (fault != null)
        DxDialog.ShowError("PDF kann nicht gespeichert werden:\n" + exportPath + "\n" + fault);
      return fault == null;
    }
  }
}

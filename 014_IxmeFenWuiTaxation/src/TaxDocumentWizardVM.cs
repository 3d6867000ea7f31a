using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Document;
using IxmeFen.ICT;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// New documents of a return (its annexes, SysDocData) from files: the files (Start, dropped
    /// or chosen), each with its group and name (Document), the data read from them (Assignment). With a schema (DocSchema) the wizard also reads the data an
    /// XML file of the documents holds: a salary certificate (SalaryPdfDoc) is matched to a person
    /// and taken into the income table as the user assigns it; cancelling restores the table. A tax
    /// statement (ValorPdfDoc) is taken into the securities list, debts and asset management costs at the finish.
    /// </summary>
    public class TaxDocumentWizardVM : VMWizard<EWizTaxDocument>
    {
        private TaxDocumentFile m_docFileCurrent;

        public TaxDocumentWizardVM()
        {
            WindowTitle = "Dokument neu";
            AddFilesCmd = new VMCommand(ExeAddFilesCmd);
            RemoveFileCmd = new VMCommand(ExeRemoveFileCmd, p => p is TaxDocumentFile);
        }

        public TaxData TaxData { get; set; }
        public EDocXmlSchema DocSchema { get; set; }
        /// <summary>New annexes (from the documents tab) rather than a document whose data is read.</summary>
        public bool IsCreationView { get; set; }
        /// <summary>Files to start with (dropped ones); setting adds them to DocFiles.</summary>
        public string[] NewFileList
        {
            set => AddFiles(value);
        }
        public ObservableCollection<TaxDocumentFile> DocFiles { get; } = new();
        public TaxDocumentFile DocFileCurrent { get => m_docFileCurrent; set => SetPropChanged(ref m_docFileCurrent, value); }
        /// <summary>The data read from the files (one view model per XML document).</summary>
        public IXmlDataVM[] XmlDataList => DocFiles.Select(f => f.XmlDataVM).Where(vm => vm != null).ToArray();
        public string DocGroup => DocSchema.HasFlag(EDocXmlSchema.SalState) ? "Lohnausweis" : DocSchema.HasFlag(EDocXmlSchema.TaxValor) ? "Steuerauszug" : "Allgemein";

        public VMCommand AddFilesCmd { get; private set; }
        public VMCommand RemoveFileCmd { get; private set; }

        private void ExeAddFilesCmd(object param)
        {
            var dlgFileOpen = new DlgFileOpen { Multiselect = true, DlgFilter = "PDF (*.pdf)|*.pdf|XML (*.xml)|*.xml|All files (*.*)|*.*" };
            if (dlgFileOpen.ShowDialog() == true)
                AddFiles(dlgFileOpen.FileNames);
        }

        private void ExeRemoveFileCmd(object param)
        {
            if (param is TaxDocumentFile docFile)
            {
                docFile.XmlDataVM?.DiscardXmlData();
                DocFiles.Remove(docFile);
                RaisePropChanged(nameof(XmlDataList));
            }
        }

        /// <summary>Adds the files that exist; an XML one read under a salary certificate or tax statement schema gets its data read.</summary>
        public void AddFiles(string[] filePaths)
        {
            foreach (string filePath in filePaths ?? Array.Empty<string>())
            {
                if (!File.Exists(filePath) || DocFiles.Any(f => f.FilePath == filePath))
                    continue;
                var docFile = new TaxDocumentFile(filePath, DocGroup);
                if (docFile.XmlContent.IsUsed() && TaxData != null)
                {
                    docFile.XmlDataVM = DocSchema.HasFlag(EDocXmlSchema.SalState) ? new SalaryPdfDoc(TaxData, docFile)
                        : DocSchema.HasFlag(EDocXmlSchema.TaxValor) ? new ValorPdfDoc(TaxData, docFile) : null;
                    docFile.XmlDataVM?.EnsureData();
                }
                DocFiles.Add(docFile);
                DocFileCurrent ??= docFile;
            }
            RaisePropChanged(nameof(XmlDataList));
        }

        public override void UpdateWizPage()
        {
            RaisePropChanged(nameof(XmlDataList));
        }

        public override bool ValidateWizPage(bool askConfirmation)
        {
            return CurWizPage != EWizTaxDocument.Start || DocFiles.Count > 0;
        }

        /// <summary>Finishing needs files, and the data of each read document assigned (used or not).</summary>
        public override bool ValidateWizDialog(bool askConfirmation)
        {
            return DocFiles.Count > 0 && DocFiles.All(f => f.XmlDataVM is null || f.IsAssigned);
        }

        /// <summary>Takes the read data over and files each document with the return.</summary>
        public override void FinishWizPage()
        {
            var entReq = EntityRequest.Compose();
            var taxPrsData = TaxData.TaxPrsData;
            foreach (var docFile in DocFiles)
            {
                docFile.XmlDataVM?.PersistXmlData();
                byte[] rawBytes = File.ReadAllBytes(docFile.FilePath);
                var sysDoc = AppClient.Current.CreateObjItem<SysDocData>();
                sysDoc.FinalizeObjInit();
                sysDoc.fldDOCFILE = ESysDocFile.Document;
                sysDoc.fldISPDF = docFile.IsPdf;
                sysDoc.fldCHECKSUM = docFile.IsPdf ? SysDocData.CalcCheckSum(rawBytes, SysDocHelper.GetPageCount(rawBytes)) : null;
                sysDoc.keyADRPRS = taxPrsData.keyADRPRS;
                sysDoc.fldOWNER = taxPrsData.RecGUID;
                sysDoc.fldDOCGROUP = docFile.DocGroup;
                sysDoc.fldDOCNAME = docFile.DocName;
                sysDoc.fldTEXT = docFile.DocName;
                sysDoc.fldYEAR = TaxData.TaxYear;
                sysDoc.fldISATTACHMENT = true;
                sysDoc.fldXMLSCHEMA = docFile.XmlDataVM is null ? EDocXmlSchema.None : DocSchema;
                sysDoc.fldDOCAPPLIED = docFile.IsApplied;
                sysDoc.InvalidateBags();
                Directory.CreateDirectory(sysDoc.CacheFolder);
                File.WriteAllBytes(sysDoc.CachePath, rawBytes);
                entReq.AddDocumentWrite(sysDoc, TaxData.UsrDataQueryId, rawBytes);
            }
            if (entReq.HasCmdInfos)
                entReq.InvokeForget();
        }

        /// <summary>Data taken into the return while the wizard was open is put back.</summary>
        public override void CancelWizPage()
        {
            foreach (var docFile in DocFiles)
                docFile.XmlDataVM?.DiscardXmlData();
        }
    }

    /// <summary>
    /// A file of the document wizard with the group and name it is filed under; an XML file's
    /// content is the data read from it (a PDF's data in barcodes is not read: see README).
    /// </summary>
    public class TaxDocumentFile : PropNotify, IXmlResultVM
    {
        private string m_docGroup, m_docName;
        private bool m_isAssigned, m_isApplied;

        public TaxDocumentFile(string filePath, string docGroup)
        {
            FilePath = filePath;
            m_docGroup = docGroup;
            m_docName = Path.GetFileNameWithoutExtension(filePath);
            IsPdf = SysDocHelper.GetFilePrefix(File.ReadAllBytes(filePath)) == "%PDF";
            if (!IsPdf && Path.GetExtension(filePath).Equals(".xml", StringComparison.OrdinalIgnoreCase))
                XmlContent = File.ReadAllText(filePath);
        }

        public string FilePath { get; }
        public string FileName => Path.GetFileName(FilePath);
        public bool IsPdf { get; }
        public string XmlContent { get; }
        public IXmlDataVM XmlDataVM { get; set; }
        public string DocGroup { get => m_docGroup; set => SetPropChanged(ref m_docGroup, value); }
        public string DocName { get => m_docName; set => SetPropChanged(ref m_docName, value); }
        public bool IsAssigned { get => m_isAssigned; set => SetPropChanged(ref m_isAssigned, value); }
        public bool IsApplied { get => m_isApplied; set => SetPropChanged(ref m_isApplied, value); }
    }
}

/*
 * Drives a WPF view that checks a tax declaration against a web service and then submits it, using
 * the session, proxy and display texts inherited from ZHServicesVM. InitData must run first: it
 * hands over the edit view model and runs PrepareData, which removes empty XML elements, keeps
 * only PDF pages with an annex number, and formats rounded amounts for display. The check command
 * runs CheckTaxForm, which turns server validation problems into an error list and sets
 * IsSendReady when none remain. The send command runs SendTaxForm, which uploads the XML with its
 * annexes, stores the returned documents and closes the tax assignment. IsCheckCompleted,
 * IsSendConfirmed, IsSendCompleted and IsShowProgress decide which command is enabled.
 */
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Document;
using IxmeFen.Localizer;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.NetZhs30;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;

namespace IxmeFen.WuiTaxation {

    /// <summary>
    /// Builds on ZHServicesVM and uses its ZHSessionId, HasSession, Proxy, IsShowTerms,
    /// TxtTermsOfUse and cSourceSoftware members.
    /// </summary>
    public class ZHSendStaVM : ZHServicesVM {
        /// <summary>
        /// Title written to ErrTitle in the finally block of every check, whether or not problems
        /// were found.
        /// </summary>
        private const string cTxtValError = "Validierungs-Fehler";

        public VMCommand CmdSaveXml { get; private set; }
        public VMCommand CmdCheckTax { get; private set; }
        public VMCommand CmdSendTax { get; private set; }

        /// <summary>
        /// Set by InitData. Until then TaxData, TaxPrsData and IsAnnexListValid fall back to null
        /// or false, while CheckTaxForm and SendTaxForm dereference it directly.
        /// </summary>
        private TaxEditVM m_taxEditVM;

        public ZHSendStaVM() {
            CmdSaveXml = new VMCommand(ExeSaveXml, CanSaveXml);
            CmdCheckTax = new VMCommand(ExeCheckTax, CanCheckTax);
            CmdSendTax = new VMCommand(ExeSendTax, CanSendTax);
            // Fills TxtProcedure before the first UpdateDisplay, so the procedure panel has text
            // to show.
            EnsureDisplayProcedure();
        }

        private string m_titCount;
        public string TitCount {
            get { return m_titCount; }
            set { SetPropChanged(ref m_titCount, value); }
        }

        private string m_titResult;
        public string TitResult {
            get { return m_titResult; }
            set { SetPropChanged(ref m_titResult, value); }
        }

        private string m_titDisplay;
        public string TitDisplay {
            get { return m_titDisplay; }
            set { SetPropChanged(ref m_titDisplay, value); }
        }

        private string m_txtDisplay;
        public string TxtDisplay {
            get { return m_txtDisplay; }
            set { SetPropChanged(ref m_txtDisplay, value); }
        }

        private Brush m_clrDisplay = Brushes.Navy;
        public Brush ClrDisplay {
            get { return m_clrDisplay; }
            set { SetPropChanged(ref m_clrDisplay, value); }
        }

        private double m_sizeDisplay = 14.0;
        public double SizeDisplay {
            get { return m_sizeDisplay; }
            set { SetPropChanged(ref m_sizeDisplay, value); }
        }

        private bool m_isCheckCompleted;
        /// <summary>
        /// Only CheckTaxForm sets this, to true, in its finally block. After that CanCheckTax stays
        /// false and CanSendTax may become true, so the check runs at most once per instance.
        /// </summary>
        public bool IsCheckCompleted
        {
            get { return m_isCheckCompleted; }
            set { SetPropChanged(ref m_isCheckCompleted, value); }
        }

        private bool m_isSendCompleted;
        public bool IsSendCompleted {
            get { return m_isSendCompleted; }
            set { SetPropChanged(ref m_isSendCompleted, value); }
        }

        private bool m_isShowProgress;
        public bool IsShowProgress {
            get { return m_isShowProgress; }
            set { SetPropChanged(ref m_isShowProgress, value); }
        }

        private string m_sendState;
        public string SendState {
            get { return m_sendState; }
            set { SetPropChanged(ref m_sendState, value); }
        }

        private bool m_isShowResult;
        public bool IsShowResult {
            get { return m_isShowResult; }
            set {
                // IsShowService is derived as !IsShowResult, so its change must be raised here
                // too, or the view would not refresh it.
                SetPropChanged(ref m_isShowResult, value, () => RaisePropChanged(nameof(IsShowService)));
            }
        }

        private bool m_isShowError;
        public bool IsShowError {
            get { return m_isShowError; }
            set { SetPropChanged(ref m_isShowError, value); }
        }

        /// <summary>
        /// Starts as true, so SendError reports validation errors unless the view clears this flag.
        /// </summary>
        private bool m_isSendError = true;
        public bool IsSendError {
            get { return m_isSendError; }
            set { SetPropChanged(ref m_isSendError, value); }
        }

        private string m_xmlString;
        public string XmlString {
            get { return m_xmlString; }
            set { SetPropChanged(ref m_xmlString, value); }
        }

        private string m_errTitle;
        public string ErrTitle {
            get { return m_errTitle; }
            set { SetPropChanged(ref m_errTitle, value); }
        }

        private string m_errString;
        public string ErrString {
            get { return m_errString; }
            set { SetPropChanged(ref m_errString, value); }
        }

        private bool m_isSendReady;
        /// <summary>
        /// Set to true only when a check returns no blocking problems. SendTaxForm resets it to
        /// false as soon as sending starts.
        /// </summary>
        public bool IsSendReady {
            get { return m_isSendReady; }
            set { SetPropChanged(ref m_isSendReady, value); }
        }

        private bool m_isSendConfirmed;
        /// <summary>
        /// Never set inside this class. CanSendTax requires it, so the user's confirmation must
        /// come from the bound view.
        /// </summary>
        public bool IsSendConfirmed {
            get { return m_isSendConfirmed; }
            set { SetPropChanged(ref m_isSendConfirmed, value); }
        }

        private bool m_isResubmit;
        /// <summary>
        /// Set to true when the server reports the declaration as already submitted. The next send
        /// then uses resubmitStE instead of submitStE, and a successful send sets it back to false.
        /// </summary>
        public bool IsResubmit {
            get { return m_isResubmit; }
            set { SetPropChanged(ref m_isResubmit, value); }
        }

        private bool m_isTaxSent;
        public bool IsTaxSent {
            get { return m_isTaxSent; }
            set { SetPropChanged(ref m_isTaxSent, value); }
        }

        private string TxtProcedure { get; set; }

        /// <summary>
        /// UTF-8 bytes of XmlString after empty elements are removed. Both the check and the
        /// submission send these bytes.
        /// </summary>
        public byte[] XmlData { get; set; }
        /// <summary>
        /// DocList, DocAnnexes and DocTitles are parallel: the same index refers to one page, its
        /// annex number and its title.
        /// </summary>
        private List<Byte[]> DocList { get; set; }
        private Int32[] DocAnnexes { get; set; }
        private String[] DocTitles { get; set; }

        /// <summary>
        /// Blocking check problems, one text block per entry. SendError sends these and the tax
        /// edit view receives them as XmlErrors.
        /// </summary>
        private String[] ErrList { get; set; }

        public string CYTxtYear { get; private set; }
        public string PYTxtYear { get; private set; }

        public string CYTxtAssets { get; private set; }
        public string PYTxtAssets { get; private set; }

        public string CYTaxIncome { get; private set; }
        public string PYTaxIncome { get; private set; }

        public string CYTaxAssets { get; private set; }
        public string PYTaxAssets { get; private set; }

        /// <summary>
        /// Names the PrepareData step reached so far. InitData puts it in the error dialog, so a
        /// failure shows which step it happened in.
        /// </summary>
        public string ProgressXml0119 { get; private set; }

        public TaxData TaxData => m_taxEditVM?.TaxData;
        public TaxPrsData TaxPrsData => m_taxEditVM?.TaxPrsData;
        public Int32 TaxYear => TaxData?.TaxYear ?? 0;
        public Boolean IsAnnexListValid => m_taxEditVM?.FrmViewVM.IsAnnexListValid ?? false;

        /// <summary>
        /// The XML export command is enabled only while a debugger is attached.
        /// </summary>
        public Boolean IsAllowSource => Debugger.IsAttached;
        public Boolean IsShowService => !IsShowResult;

        /// <summary>
        /// Entry point called before any command is used. A failure in PrepareData is shown in a
        /// dialog instead of being thrown, and the finally block still refreshes the view, so the
        /// view can appear with partly prepared data.
        /// </summary>
        public void InitData(TaxEditVM taxEditVM, String xmlData, Byte[] docBytes, Int32[] docAnnexes, String[] docTitles) {
            m_taxEditVM = taxEditVM;
            try {
                PrepareData(xmlData, docBytes, docAnnexes, docTitles);
            } catch (Exception ex) {
                DxDialog.ShowException($"Fehler bei Paketierung ({this.ProgressXml0119})", ex);
            } finally {
                // An empty property name tells WPF bindings that every property has changed, which
                // covers the get-only values PrepareData set without notification.
                RaisePropChanged(String.Empty);
                UpdateDisplay();
            }
        }

        /// <summary>
        /// Switches the shared display panel between the terms of use and the procedure text. Font
        /// size and colour change with it.
        /// </summary>
        protected override void UpdateDisplay() {
            if (IsShowTerms) {
                SizeDisplay = 11.0;
                ClrDisplay = Brushes.DimGray;
                TitDisplay = "Nutzungsbedingungen treuhand.services.zh.ch";
                TxtDisplay = TxtTermsOfUse;
            } else {
                SizeDisplay = 12.0;
                ClrDisplay = Brushes.Navy;
                TitDisplay = "Ablauf";
                TxtDisplay = TxtProcedure;
            }
        }

        /// <summary>
        /// The null check makes this idempotent, so repeated calls keep the first text.
        /// </summary>
        private void EnsureDisplayProcedure() {
            if (TxtProcedure != null) return;
            TxtProcedure =
                "\n" +
                "1. Anmeldung im Treuhand-Register\n" +
                "Es wird ein Benutzerkonto benötigt. Informationen finden Sie auf: \n" +
                "https://www.zh.ch/de/steuern-finanzen/steuern/treuhaender.html \n" +
                "\n" +
                "2. Prüfen der Steuererklärung ZH\n" +
                "Die Steuererklärung wird zuerst formell auf Richtigkeit geprüft. \n" +
                "\n" +
                "3. Erklärung: \n" +
                "Mit Anwahl der 'Bestätigung: Ste ist vollständig und wahrheitsgemäss ausgefüllt' wird neben der Vollständigkeit auch die Bevollmächtigung (Übergabe des Zugangscodes) durch den Steuerpflichtigen erklärt. \n" +
                "(ZStB 109.c4: Verordnung über die elektronische Einreichung der Steuererklärung). \n" +
                "\n" +
                "4. Übermittlung der Steuererklärung ZH\n" +
                "Die Steuererklärung wird samt Beilagen komplett eingereicht. \n" +
                "Falls der Status dies erlaubt, kann diese ein zweites Mal übermittelt werden. \n" +
                "\n" +
                "5. Quittung/Kopie/Status:\n" +
                "Die Empfangs-Quittung sowie eine Kopie der eingereichten Steuererklärung werden in den Beilagen als Dokument abgelegt. \n" +
                "Der Status wird nach Einreichung auf <erledigt> gesetzt. \n";
        }

        /// <summary>
        /// Steps run in order and each one first records its name in ProgressXml0119. TaxYear comes
        /// from TaxData, so it is 0 when InitData was given no edit view model.
        /// </summary>
        private void PrepareData(String xml0119, Byte[] docBytes, Int32[] docAnnexes, String[] docTitles) {
            ProgressXml0119 = "start";
            int taxYear = TaxYear;
            int lastYear = taxYear - 1;

            // Remove empty elements from submission
            ProgressXml0119 = "clean xml";
            // Splits only on Environment.NewLine. If the XML uses other line breaks, the whole
            // document is one line and no element is removed.
            var arrLines = xml0119.Split(Environment.NewLine);
            String strLine = null;
            List<String> lstLine = new List<String>();
            for (int i01 = 0; i01 < arrLines.Length; i01++) {
                strLine = arrLines[i01];
                // A line is dropped only when its trimmed text equals one of these self-closing
                // tags exactly. A tag that shares a line with other content, or has attributes,
                // stays.
                if (!strLine.Trim().IsAnyOf("<ssk:revenue />", "<ssk:deduction />", "<ssk:asset />", "<ssk:benefit />")) {
                    lstLine.Add(strLine);
                }
            }
            XmlString = String.Join(Environment.NewLine, lstLine.ToArray());
            XmlData = XmlString.ToUTF8();

            // Prepare document pages
            ProgressXml0119 = "content doc";
            // Splits the combined PDF into one byte array per page. DocList is null when splitting
            // yields nothing, and doctotal then becomes 0.
            DocList = SysDocHelper.SplittPdfPages(docBytes);
            DocAnnexes = docAnnexes;
            DocTitles = docTitles;
            var doctotal = DocList?.Count ?? 0;
            // When the annex list is invalid, all pages are kept unfiltered and the count title
            // warns that it is incomplete.
            if (IsAnnexListValid) {
                if (doctotal > 0) {
                    var lstDocList = new List<Byte[]>();
                    var lstDocAnnexes = new List<Int32>();
                    var lstDocTitles = new List<String>();
                    for (int i01 = 0; i01 < doctotal; i01++) {
                        // A page with annex number 0 or less is dropped. Example: annex numbers
                        // {2, 0, 5} keep pages 0 and 2, and TitCount reads "Beilagen: 2 Seite(n)".
                        if (docAnnexes[i01] > 0) {
                            lstDocList.Add(DocList[i01]);
                            lstDocAnnexes.Add(DocAnnexes[i01]);
                            lstDocTitles.Add(DocTitles[i01]);
                        }
                    }
                    DocList = lstDocList;
                    DocAnnexes = lstDocAnnexes.ToArray();
                    DocTitles = lstDocTitles.ToArray();
                    doctotal = DocList.Count;
                    this.TitCount = $"Beilagen: {doctotal} Seite(n)";
                } else {
                    this.TitCount = $"Beilagen: keine";
                }
            } else {
                this.TitCount = "Beilagen: unvollständig!";
            }

            // Prepare income/assets for display
            ProgressXml0119 = "display data";
            // Takes the default instances of forms Zh15 and Zh16. The amounts for the "income"
            // labels come from the Zh15 item and those for the "assets" labels from the Zh16 item.
            var frmLand = TaxData.Frm[EDatZHN.Zh15].Default;
            var frmImm = TaxData.Frm[EDatZHN.Zh16].Default;
            var itmLandCY = frmLand.Itm[EFrm_ZHN_HFA.EigentumNr];
            var itmImmCY = frmImm.Itm[EFrm_ZHN_HFV.EigentumNr];
            // Rounds down to whole thousands: 123456.78 becomes floor(123.45678) * 1000 = 123000.
            // A negative -1500 becomes -2000. When Int32Val is 0, the amount shows as 0 without
            // reading DecimalVal.
            var amtLandCY = itmLandCY.SCol.Int32Val != 0 ? Math.Floor(itmLandCY.SCol.DecimalVal / 1000M) * 1000M : 0M;
            var amtLandPY = itmLandCY.P1Col.Int32Val != 0 ? Math.Floor(itmLandCY.P1Col.DecimalVal / 1000M) * 1000M : 0M;
            var amtImmCY = itmImmCY.SCol.Int32Val != 0 ? Math.Floor(itmImmCY.SCol.DecimalVal / 1000M) * 1000M : 0M;
            var amtImmPY = itmImmCY.P1Col.Int32Val != 0 ? Math.Floor(itmImmCY.P1Col.DecimalVal / 1000M) * 1000M : 0M;
            this.CYTxtYear = $"Ste {taxYear} - CHF";
            this.PYTxtYear = $"Ste {lastYear} - CHF";
            // Format "#,##0.00" groups thousands and keeps two decimals, so 123000 shows as
            // 123,000.00 with the current culture's separators.
            this.CYTaxIncome = String.Format("{0:#,##0.00}", amtLandCY);
            this.PYTaxIncome = String.Format("{0:#,##0.00}", amtLandPY);
            this.CYTaxAssets = String.Format("{0:#,##0.00}", amtImmCY);
            this.PYTaxAssets = String.Format("{0:#,##0.00}", amtImmPY);
        }

        #region TaxForm Validation

        /// <summary>
        /// Prüft die Steuererklärung
        /// </summary>
        private async Task CheckTaxForm() {
            // Sends the prepared XML to checkDeclarationDataAsync. Info problems are ignored,
            // errors and fatals are always kept, and warnings are kept unless their text matches
            // one of two phrases. IsSendReady becomes true only when nothing was kept.
            Byte[] byteXML = this.XmlData;
            var logDir = IxmeFenFolder.GetFolder(ECfgLocation.LocalApp, EAppFolder.Log);
            var now = DateTime.Now;
            // Colons are removed because Windows file names cannot contain them. A time such as
            // 14:05 becomes 1405 in the log file name.
            var logStamp = $"ZHService {now.ToShortDateString()} [{now.ToShortTimeString()}h]".Replace(":", "");
            var _logCheckPath = Path.Combine(logDir, $"{logStamp} TaxCheckResult.log");
            var lstErrors = new List<string>();
            try {
                //---
                this.SendState = "überprüfen (eZH-Server)";
                this.IsShowProgress = true;

                //---
                var checkInput = new checkDeclarationData() {
                    sessionId = this.ZHSessionId,
                    year = this.TaxYear,
                    declarationData = byteXML,
                    sourceSoftware = cSourceSoftware
                };
                // Awaited, so the view stays responsive while IsShowProgress shows the spinner
                // state.
                var checkResponse = await this.Proxy.WebSvc.checkDeclarationDataAsync(checkInput);

                //---
                var checkResult = checkResponse.checkDeclarationDataResponse;
                var lstProblems = checkResult.declarationDataCheckResult.validationProblem;

                // The log file is written only when the server returns a problem list. It may be
                // empty if every problem was Info or a skipped warning.
                if (lstProblems != null) {
                    foreach (var prblm in lstProblems)
                    {
                        switch (prblm.severity)
                        {
                            case validationProblemSeverity.Info:
                                // Nothing is relevant
                                break;

                            case validationProblemSeverity.Fatal:
                            case validationProblemSeverity.Error:
                                // Only the first source entry is included in the error text.
                                lstErrors.Add($"{prblm.severity}\r\n{prblm.message}\r\n{prblm.source[0]}\r\n");
                                break;

                            case validationProblemSeverity.Warning:
                                // Skip warnings about depreciation rates and private interest on debt
                                var skipWarning = prblm.message.Contains("Abschreibung in %");
                                skipWarning |= prblm.message.Contains("privater Schuldzinsen");
                                // A warning that is not skipped counts as a blocking problem,
                                // exactly like an error.
                                if (!skipWarning)
                                {
                                    lstErrors.Add($"{prblm.severity}\r\n{prblm.message}\r\n");
                                }

                                break;
                        }
                    }
                    File.WriteAllLines(_logCheckPath, lstErrors);
                }
                // An exception skips this line, so IsSendReady stays false after a technical
                // failure.
                if (lstErrors.IsEmpty()) {
                    this.IsSendReady = true;
                }
            } catch (Exception ex) {
                this.ErrTitle = "Technischer-Fehler";
                this.ErrString = ex.Message;
                // Replacing the session id with "#" marks the expired session, so a new login is
                // needed before the next call.
                if (ex.Message.Contains("Session ist abgelaufen")) {
                    this.ZHSessionId = "#";
                }
                this.SendState = null;
                this.IsShowProgress = false;
                DxDialog.ShowException($"Prüfung ZH-Steuererklärung\r\nLog Dateien:\r\n{logDir}", ex, new Size(540.0, 600.0));
            } finally {
                // Runs after success and after failure. It always marks the check as completed and
                // rebuilds ErrTitle and ErrString from the collected problem list.
                this.SendState = null;
                this.IsShowProgress = false;
                this.IsCheckCompleted = true;
                this.ErrList = lstErrors.ToArray();
                this.ErrTitle = cTxtValError;
                this.ErrString = String.Join(Environment.NewLine, lstErrors);
                // Shows the result panel only when sending is not possible. Through IsShowResult
                // this also hides the service panel.
                this.IsShowResult = !this.IsSendReady;
                // Passes the problem list to the tax edit view only when there is at least one
                // problem.
                if (!this.IsSendReady && this.ErrList.IsUsed()) {
                    this.IsShowError = true;
                    this.m_taxEditVM.ExpViewVM.XmlErrors = this.ErrList;
                    this.m_taxEditVM.ShowXmlErrors(true);
                }
            }
        }

        #endregion TaxForm Validation

        #region TaxForm Submission

        /// <summary>
        /// Builds annexes from the filtered pages, calls submitStE or resubmitStE depending on
        /// IsResubmit, then stores the returned documents in the tax person's attachments. On
        /// success it sets the assignment state to ClosedWaiting.
        /// </summary>
        private async Task SendTaxForm() {
            Byte[] byteXML = this.XmlData;
            var dirReceipts = IxmeFenFolder.GetFolder(ECfgLocation.LocalApp, EAppFolder.Log);
            var dteNow = DateTime.Now;
            var dteString = dteNow.ToShortDateString() + "-" + dteNow.ToShortTimeString() + "h";
            var lstMessage = new List<string>();
            // The social insurance number and access code are read before the try block. A failure
            // here therefore escapes the method instead of reaching the error handling below.
            var strSvn = this.TaxData.Prs[EPrsZHN.Ahv12].P1Col.StringVal;
            var strAcsCode = this.TaxData.Prs[EPrsZHN.ZhsAccessCode].P0Col.StringVal;

            try {
                //---
                this.IsSendReady = false;
                this.ErrTitle = "Übermittlung nicht erfolgt";
                this.SendState = "einreichen (eZH-Server)";
                this.IsShowProgress = true;

                //---
                var docCount = DocList.Count;
                var docAnne = new List<declarationAnnex>();
                var typAnne = ETaxZHAnnex.Undefined;
                declarationAnnex newAnne = null;
                // Titles are used only when the array is non-empty. Otherwise CreateZHAnnex
                // receives null and the localized text of the annex type fills the remarks.
                var newTitle = (DocTitles?.Length ?? 0) > 0;
                for (int iAnne = 0; iAnne < docCount; iAnne++) {
                    typAnne = DocAnnexes[iAnne].ToEnum<ETaxZHAnnex>();
                    newAnne = declarationAnnex.CreateZHAnnex(typAnne, newTitle ? DocTitles[iAnne] : null);
                    if (newAnne.remarks.IsBlank()) newAnne.remarks = ResText.Current.GetTxtEnum(typAnne);
                    // Square brackets and parentheses are removed from every remark, including
                    // localized fallback texts.
                    newAnne.remarks = newAnne.remarks.Replace("[", null).Replace("]", null).Replace("(", null).Replace(")", null);
                    // Names are numbered from 1 in upload order: Document1.pdf, Document2.pdf, and
                    // so on.
                    newAnne.annexName = $"Document{iAnne + 1}.pdf";
                    newAnne.annexData = DocList[iAnne];
                    docAnne.Add(newAnne);
                }

                Byte[] taxReceipt = null;
                Byte[] taxResult = null;
                String svnNumber = null;

                if (this.IsResubmit) {
                    // Both branches build the same fields and read the same result members. Only
                    // the request type and proxy method differ. Dots are removed from the number,
                    // so "123.4567" becomes "1234567".
                    var newInput = new resubmitStE() {
                        sessionId = this.ZHSessionId,
                        year = this.TaxYear,
                        svn = strSvn.Replace(".", "").Trim(),
                        accessCode = strAcsCode.Trim(),
                        declarationData = byteXML,
                        sourceSoftware = cSourceSoftware
                    };
                    if (docCount > 0) newInput.declarationAnnexes = docAnne.ToArray();
                    var rsltResend = await this.Proxy.WebSvc.resubmitStEAsync(newInput);
                    taxReceipt = rsltResend.resubmitStEResponse.SubmitStEResult.ste;
                    taxResult = rsltResend.resubmitStEResponse.SubmitStEResult.da1Pdf;
                    svnNumber = rsltResend.resubmitStEResponse.SubmitStEResult.bcId;
                } else {
                    var newInput = new submitStE()
                    {
                        sessionId = this.ZHSessionId,
                        year = this.TaxYear,
                        svn = strSvn.Replace(".", "").Trim(),
                        accessCode = strAcsCode.Trim(),
                        declarationData = byteXML,
                        sourceSoftware = cSourceSoftware
                    };
                    if (docCount > 0) newInput.declarationAnnexes = docAnne.ToArray();
                    var rsltSubmit = await this.Proxy.WebSvc.submitStEAsync(newInput);
                    taxReceipt = rsltSubmit.submitStEResponse.SubmitStEResult.ste;
                    taxResult = rsltSubmit.submitStEResponse.SubmitStEResult.da1Pdf;
                    svnNumber = rsltSubmit.submitStEResponse.SubmitStEResult.bcId;
                }

                //---
                if (taxReceipt != null) {
                    // "#1" marks a first submission and "#2" a resubmission, in the names of the
                    // stored documents.
                    var txtDescr = this.IsResubmit ? "#2" : "#1";
                    var entReq = IxmeFen.Messaging.EntityRequest.Compose();
                    var docGuid = this.TaxData.UsrDataQueryId;
                    var sysYear = this.TaxData.TaxYear;
                    var taxPrsData = this.TaxData.TaxPrsData;

                    SysDocData sysDoc = null;
                    // Documents are stored only when the helper returns exactly four entries.
                    // Entry 0 holds one value per document (indexes 0 to 2), and entries 1 to 3
                    // hold the document bytes.
                    var results = SysDocHelper.GetZHTaxResults(taxReceipt, taxResult, docCount);
                    Byte[] itemDocData = null;
                    Int32 itemByteLen = 0;
                    if (results?.Count == 4) {
                        itemDocData = results[1];
                        if (itemDocData != null) {
                            // The matching value from entry 0 is passed to CalcCheckSum and must
                            // be positive, or the document is skipped.
                            itemByteLen = results[0][0];
                            if (itemByteLen > 0) {
                                sysDoc = AppClient.Current.CreateObjItem<SysDocData>();
                                sysDoc.FinalizeObjInit();
                                sysDoc.fldDOCFILE = ESysDocFile.DocBytes;
                                sysDoc.fldCHECKSUM = SysDocData.CalcCheckSum(itemDocData, itemByteLen);
                                sysDoc.keyADRPRS = taxPrsData.keyADRPRS;
                                sysDoc.fldOWNER = taxPrsData.RecGUID;
                                sysDoc.fldDOCGROUP = $"Quittung eZH {dteNow.ToShortDateString()}";
                                sysDoc.fldDOCNAME = "eZH Einreichung " + txtDescr;
                                sysDoc.fldINFOTEXT = $"{dteString}\r\n{svnNumber}";
                                sysDoc.fldTEXT = sysDoc.fldDOCNAME;
                                sysDoc.fldYEAR = sysYear;
                                sysDoc.fldISATTACHMENT = true;
                                sysDoc.InvalidateBags();
                                // The bytes are cached locally first, and then queued for the
                                // server write through entReq.
                                Directory.CreateDirectory(sysDoc.CacheFolder);
                                File.WriteAllBytes(sysDoc.CachePath, itemDocData);
                                entReq.AddDocumentWrite(sysDoc, docGuid, itemDocData);
                                lstMessage.Add("- Einreichungs-Quittung in Beilagen abgelegt");
                            }
                        }
                        itemDocData = results[2];
                        if (itemDocData != null) {
                            itemByteLen = results[0][1];
                            if (itemByteLen > 0) {
                                sysDoc = AppClient.Current.CreateObjItem<SysDocData>();
                                sysDoc.FinalizeObjInit();
                                sysDoc.fldDOCFILE = ESysDocFile.DocBytes;
                                sysDoc.fldCHECKSUM = SysDocData.CalcCheckSum(itemDocData, itemByteLen);
                                sysDoc.keyADRPRS = taxPrsData.keyADRPRS;
                                sysDoc.fldOWNER = taxPrsData.RecGUID;
                                sysDoc.fldDOCGROUP = $"Quittung eZH {dteNow.ToShortDateString()}";
                                sysDoc.fldDOCNAME = "eZH Belegliste " + txtDescr;
                                sysDoc.fldINFOTEXT = $"{dteString}\r\n{svnNumber}";
                                sysDoc.fldTEXT = sysDoc.fldDOCNAME;
                                sysDoc.fldYEAR = sysYear;
                                sysDoc.fldISATTACHMENT = true;
                                sysDoc.InvalidateBags();
                                Directory.CreateDirectory(sysDoc.CacheFolder);
                                File.WriteAllBytes(sysDoc.CachePath, itemDocData);
                                entReq.AddDocumentWrite(sysDoc, docGuid, itemDocData);
                                lstMessage.Add("- Einreichungs-Belegliste in Beilagen abgelegt");
                            }
                        }
                        itemDocData = results[3];
                        if (itemDocData != null) {
                            itemByteLen = results[0][2];
                            if (itemByteLen > 0) {
                                sysDoc = AppClient.Current.CreateObjItem<SysDocData>();
                                sysDoc.FinalizeObjInit();
                                sysDoc.fldDOCFILE = ESysDocFile.DocBytes;
                                sysDoc.fldCHECKSUM = SysDocData.CalcCheckSum(itemDocData, itemByteLen);
                                sysDoc.keyADRPRS = taxPrsData.keyADRPRS;
                                sysDoc.fldOWNER = taxPrsData.RecGUID;
                                sysDoc.fldDOCGROUP = $"Quittung eZH {dteNow.ToShortDateString()}";
                                sysDoc.fldDOCNAME = "eZH Formulare " + txtDescr;
                                sysDoc.fldINFOTEXT = $"{dteString}\r\n{svnNumber}";
                                sysDoc.fldTEXT = sysDoc.fldDOCNAME;
                                sysDoc.fldYEAR = sysYear;
                                // Unlike the receipt and the list, this copy of the forms is
                                // stored with fldISATTACHMENT set to false.
                                sysDoc.fldISATTACHMENT = false;
                                sysDoc.InvalidateBags();
                                Directory.CreateDirectory(sysDoc.CacheFolder);
                                File.WriteAllBytes(sysDoc.CachePath, itemDocData);
                                entReq.AddDocumentWrite(sysDoc, docGuid, itemDocData);
                                lstMessage.Add("- Einreichungs-Kopie Formulare in Beilagen abgelegt");
                            }
                        }
                    }
                    // The request is sent only if at least one document was queued, and its result
                    // is not awaited.
                    if (entReq.HasCmdInfos) entReq.InvokeForget();
                }
                // Reached only when the service call returned without an exception, even if no
                // receipt came back.
                this.IsTaxSent = true;
                this.IsResubmit = false;
            } catch (Exception ex) {
                this.ErrTitle = "Übermittlungs-Fehler";
                this.SendState = null;
                this.IsShowProgress = false;
                // The exception text decides the follow-up. An expired session is reset, an
                // "already submitted" reply switches to resubmission mode, and any other message
                // is shown in the result text.
                if (ex.Message.Contains("Session ist abgelaufen")) {
                    this.ZHSessionId = "#";
                } else if (ex.Message.Contains("bereits eingereicht")) {
                    this.IsResubmit = true;
                    DxDialog.ShowInformation(ex.Message);
                } else {
                    lstMessage.Add(ex.Message);
                }
            } finally {
                this.SendState = null;
                this.IsShowProgress = false;
                // The tax assignment is set to ClosedWaiting only after a send that returned
                // without error.
                if (this.IsTaxSent) {
                    this.m_taxEditVM.PrsViewVM.PrsTaxAssign.fldTAXSTATE = ETaxFormState.ClosedWaiting;
                    this.ErrTitle = $"Übermittlung erfolgreich";
                    lstMessage.Add("");
                    lstMessage.Add("- Status wurde auf erledigt gestellt.");
                }
                // After an "already submitted" reply the result panel stays hidden and
                // IsSendCompleted stays false. This keeps the send command enabled for a
                // resubmission.
                if (!this.IsResubmit) {
                    this.ErrString = String.Join(Environment.NewLine, lstMessage);
                    this.IsSendCompleted = true;
                    this.IsShowResult = true;
                }
            }
        }

        #endregion TaxForm Submission

        /// <summary>
        /// Sends nothing unless the error view is showing, IsSendError is still set and ErrList has
        /// at least one entry. The call is not awaited, and its errors are not handled here.
        /// </summary>
        public void SendError() {
            if (!(IsShowError && IsSendError && ErrList?.Length > 0)) return;
            var sendStore = AppClient.Current.StoreId;
            var sendText = new List<String>();
            // The first line carries the tax year, for example "Year" followed by TaxYear, then
            // ";Interim=false". The validation errors follow after it.
            sendText.Add($"Year{TaxYear};Interim=false");
            sendText.AddRange(this.ErrList);
            ErrorMgr.Current.SendError(sendStore, sendText.ToArray()).FireForget(errAction: null);
        }

        #region VMCommand-Exe
        #region SaveXml VMCommand

        private void ExeSaveXml(Object param) {
            // Writes the cleaned XmlString to a fixed local folder, with the file name taken from
            // the person's key in upper case. It then opens a web page in the default browser and
            // ignores any error from starting it.
            File.WriteAllText($"C:\\devInfos\\e0119\\sample\\Tax0119_{this.TaxPrsData.vrtADRPRS_KEY.ToUpper()}.xml", this.XmlString);
            var uriPath = new Uri("https:¦¦intksta.services.zh.ch¦steValidierung¦app¦validationResult.xhtml".Replace("¦", "/"));
            try {
                Process.Start(new ProcessStartInfo(uriPath.AbsoluteUri) { UseShellExecute = true });
            } catch { }
        }

        /// <summary>
        /// Enabled only while a debugger is attached.
        /// </summary>
        public Boolean CanSaveXml(Object param) {
            return IsAllowSource;
        }

        #endregion SaveXml VMCommand

        #region CheckTax VMCommand

        private async Task ExeCheckTax(Object param) {
            await CheckTaxForm();
        }

        /// <summary>
        /// The check needs a session and no running operation, and it can run only until it has
        /// completed once.
        /// </summary>
        public Boolean CanCheckTax(Object param) {
            return !IsShowProgress && this.HasSession && !IsCheckCompleted;
        }

        #endregion CheckTax VMCommand

        #region SendTax VMCommand

        private async Task ExeSendTax(Object param) {
            await SendTaxForm();
        }

        /// <summary>
        /// Sending needs a completed check, a valid annex list and the user's confirmation. It
        /// stays available after an "already submitted" reply, because IsSendCompleted remains
        /// false then.
        /// </summary>
        public Boolean CanSendTax(Object param) {
            return !IsShowProgress && IsAnnexListValid && IsCheckCompleted && IsSendConfirmed && !IsSendCompleted;
        }

        #endregion SendTax VMCommand
        #endregion VMCommand-Exe
    }
}

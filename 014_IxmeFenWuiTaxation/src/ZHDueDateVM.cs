/*
 * Builds and submits deadline extension requests to the canton ZH services web proxy for the
 * previous tax year, and exports open tax returns to Excel. InitData takes the address and tax
 * person lists, and PrepareData sorts each tax person into one of three lists: natural persons in
 * ZH, other natural persons, and legal persons. The IsExtAll and IsExtSome flags then choose which
 * ZH entries go into DictZH, grouped by key number. UploadData sends DictZH as semicolon-separated
 * text, writes the returned results back into the entries, saves the changed tax persons and keeps
 * a log the user can view. DueExtTodo and DueExtDone gate the commands, so a successful or failed
 * upload ends extending for this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.List;
using IxmeFen.Model;
using IxmeFen.Defines;
using IxmeFen.Messaging;

using IxmeFen.XamlControls;


namespace IxmeFen.WuiTaxation
   {
   public class ZHDueDateVM : ZHServicesVM
      {
      public int CalYear { get; } = DateTime.Now.Year;
      /// <summary>
      /// Derived from the clock at construction, so in calendar year Y the extension targets tax
      /// year Y-1 with deadline 30.11.Y, and PrvYear is Y-2.
      /// </summary>
      public int TaxYear { get; } = DateTime.Now.Year-1; // Steuerfuss-Jahr davor
      public int PrvYear { get; } = DateTime.Now.Year-2; // Steuerfert-Jahr davor

      public VMCommand DueExtendCmd { get; private set; }
      public VMCommand ShowExtLogCmd { get; private set; }

      public VMCommand DueExportCmd { get; private set; }

      #region Properties

      /// <summary>
      /// These two flags act as a pair of exclusive modes; IsExtSome starts true, so the first
      /// UpdateData call selects the narrower set.
      /// </summary>
      private bool m_isExtAll;
      private bool m_isExtSome = true;

      private string m_titCount;
      private string m_titResult;
      private string m_titDisplay;
      private string m_txtDisplay;

      /// <summary>
      /// Initial look only; UpdateDisplay overwrites colour, size and texts as soon as InitData
      /// runs.
      /// </summary>
      private Brush m_clrDisplay = Brushes.Navy;
      private double m_sizeDisplay = 14;

      #endregion Properties


      //: .ctor
      public ZHDueDateVM() : base()
         {
         // Commands are created before anything else so the bindings find them even if later setup
         // throws.
         DueExtendCmd = new VMCommand(ExeDueExtendCmd, CanDueExtendCmd);
         ShowExtLogCmd = new VMCommand(ExeShowExtLogCmd, CanShowExtLogCmd);
         DueExportCmd = new VMCommand(ExeDueExportCmd, CanDueExportCmd);

         // The lists must exist before InitData, because CanDueExportCmd reads ListZH.Count as
         // soon as the export button binds.
         this.ListZH = new(); // immer
         this.DictZH = new();
         this.ListJP = new();
         this.ListNP = new();

         EnsureDisplayProcedure();
         // AllowExtend reads the proxy as soon as the dialog's buttons bind their commands.
         EnsureProxy();
         }

      /// <summary>
      /// Built once by EnsureDisplayProcedure and shown by UpdateDisplay whenever the terms of use
      /// are not displayed.
      /// </summary>
      private string TxtProcedure { get; set; }

      public string TitleZHServices
         {
         get { return $"ZHservices (verfügbar vom 01.02.{CalYear} - 31.03.{CalYear})"; }
         }

      public string TitleZHExtension
         {
         get { return $"Fristerstreckungen [Ste {TaxYear}] Nat. Personen ZH bis 30.11.{CalYear}"; }
         }

      /// <summary>
      /// False when the proxy has no web service or an upload already ran; NeedLogin, NeedApproval
      /// and HasSession all fold this in, so the dialog stops asking for login after the upload.
      /// </summary>
      public bool AllowExtend
         {
         get { return (Proxy.WebSvc != null) && !this.DueExtDone; }
         }

      public override bool NeedLogin
         {
         get { return AllowExtend && base.NeedLogin; }
         }

      public override bool NeedApproval
         {
         get { return AllowExtend && base.NeedApproval; }
         }

      public override bool HasSession
         {
         get { return AllowExtend && base.HasSession; }
         }


      private List<TaxExpData> ListZH { get; set; } // alle NP mit SW 
      private DictTxtOf<List<TaxExpData>> DictZH { get; set; } // eine Person kann meherer Steuerkunden haben (z.B Partner-Steuern) -> Liste

      private List<TaxExpData> ListJP { get; set; } // alle JP
      private List<TaxExpData> ListNP { get; set; } // alle NP ohne SW

      private IObjList AdrPrsList { get; set; }
      private IObjList TaxPrsList { get; set; }

      /// <summary>
      /// DueExtTodo is true while DictZH has entries to send; DueExtDone is set once UploadData
      /// finishes, whatever the outcome.
      /// </summary>
      private bool DueExtTodo { get; set; } = false;
      private bool DueExtDone { get; set; } = false;


      /// <summary>
      /// Filled by ProcessResultData only on success; stays null otherwise, which keeps the log
      /// command disabled.
      /// </summary>
      private List<string> LogExtensions { get; set; }


      public bool IsExtAll
         {
         get { return m_isExtAll; }
         set	
            { 
            // Switching a mode on goes through UpdateData, which turns the other mode off first so
            // only one stays selected.
            SetPropChanged(ref m_isExtAll, value, () => { UpdateData(value, false); }); 
            }
         }

      public bool IsExtSome
         {
         get { return m_isExtSome; }
         set	
            { 
            SetPropChanged(ref m_isExtSome, value, () => { UpdateData(false, value); }); 
            }
         }


      public string TitCount
         {
         get { return m_titCount; }
         set { SetPropChanged(ref m_titCount, value); }
         }

      public string TitResult
         {
         get { return m_titResult; }
         set { SetPropChanged(ref m_titResult, value); }
         }


      public string TitDisplay
         {
         get { return m_titDisplay; }
         set { SetPropChanged(ref m_titDisplay, value); }
         }

      public string TxtDisplay
         {
         get { return m_txtDisplay; }
         set { SetPropChanged(ref m_txtDisplay, value); }
         }


      public Brush ClrDisplay
         {
         get { return m_clrDisplay; }
         set { SetPropChanged(ref m_clrDisplay, value); }
         }

      public double SizeDisplay
         {
         get { return m_sizeDisplay; }
         set { SetPropChanged(ref m_sizeDisplay, value); }
         }


      /// <summary>
      /// Must run before the upload or export: it takes the person lists, refreshes bindings, fills
      /// the three lists and computes the first extension set.
      /// </summary>
      public void InitData(TaxationViewVM taxViewVM)
         {
         this.AdrPrsList = taxViewVM.AdrPrsList;
         this.TaxPrsList = taxViewVM.TaxPrsList;

         RaisePropChanged("");

         UpdateDisplay();
         try 
            {
            // A failure while sorting persons is shown but not rethrown, so the dialog still opens
            // with whatever was added before the error.
            PrepareData();
            }
         catch (Exception ex) 
            {
            DxDialog.ShowException("Daten-Aufbereitung", ex);
            } 

      // With both arguments false, UpdateData skips its exclusivity checks and prepares the data
      // for the current mode.
      UpdateData(false, false);
      }

      protected override void UpdateDisplay()
         {
         if (this.IsShowTerms)
            {
            SizeDisplay = 11;
            ClrDisplay = Brushes.DimGray;
            TitDisplay = "Nutzungsbedingungen treuhand.services.zh.ch";
            TxtDisplay = TxtTermsOfUse;
            }
         else 
            {
            SizeDisplay = 12;
            ClrDisplay = Brushes.Navy;
            TitDisplay = "Hinweise";
            TxtDisplay = TxtProcedure;
            }
         }


      //: Allgemeiner Ablauf
      private void EnsureDisplayProcedure()
         {
         // The texts use CalYear and TaxYear, so they are fixed at the values they had on the
         // first call.
         if (TxtProcedure == null)
            TxtProcedure = "Fristerstreckungen für JP ZH können nicht mehr per Brief eingereicht werden. In den meisten Kantonen erfolgt die Fristerstreckung über das jeweilige Onlineportal. Eine Übersicht finden Sie in der Hilfe (F1), Kapitel Fristerstreckungen. \n\n1. Bestimmung der Fristen NP ZH\n"
               + $"Alle offenen Steuererklärungen {TaxYear} oder welche als Frist nicht bereits 30.11.{CalYear} eingetragen haben.\n"
               + "\n2. Anmeldung im Treuhand-Register\nEs wird ein Benutzerkonto benötigt. Informationen finden Sie auf: https://www.zh.ch/de/steuern-finanzen/steuern/treuhaender.html \n"
               + "\n3. Übermittlung der Fristen NP ZH\nPersonen werden über die AHV-N13 im Personenregister gesucht.\nErstreckte Fristen werden direkt in den enstprechenden Steuerklärungen eingetragen. Der Vorgang kann beliebig wiederholt werden, auch für bereits erstreckte Fristen.\n"
               + "\n4. Export:\nAlle Steuerkunden werden in eine Excel-Datei exportiert, unterteilt in Arbeitsblätter. Diese beinhalten alle offenen Steuererklärungen sowie das Ergebnis der Übermittlung (ZH).\n";
         }


      //: Auswahl der relevanten Personen
      private void PrepareData()
         {
         // The tax year and the year before are turned into form-year enum values that TaxExpData
         // uses to judge each person's returns.
         var stfSoll = TaxYear.ToEnum<ETaxFormYear>();
         var stfPrev = PrvYear.ToEnum<ETaxFormYear>();

         var lstTax = this.TaxPrsList.GetObjDataItems<TaxPrsData>(true);
         TaxPrsData objTax = null;
         AdrPrsData objAdr = null;
         TaxExpData objFrt = null;

         // A null item array makes the comparison false, so the loop simply does not run.
         for (int i = 0; i < lstTax?.Length; i++)
            {
            objTax = lstTax[i];
            objAdr = this.AdrPrsList.GetObjDataByKey<AdrPrsData>(objTax.keyADRPRS);
            
            // Tax persons whose address is not in AdrPrsList are left out of all three lists.
            if (objAdr == null) continue; // other mandation ?

            objFrt = new TaxExpData(objTax, objAdr, stfSoll, stfPrev);

            // Natural persons in ZH go to ListZH, other natural persons to ListNP, and all others
            // to ListJP.
            if (objFrt.IsNat)
               {
               if (objFrt.IsZH) 
                  ListZH.Add(objFrt);
               else
                  ListNP.Add(objFrt);
               }
            else
               ListJP.Add(objFrt);
            }
         }


      //: Daten für Erstreckung
      private void UpdateData(bool takeAll, bool takeSome)
         {
         // Example: IsExtSome is true and the user checks IsExtAll, so this runs with (true,
         // false). It clears IsExtSome and returns, and that setter's callback calls back with
         // (false, false), which reaches PrepareExtensionData(true) once.
         if (takeAll && IsExtSome)
            {
            IsExtSome = false;
            return;
            }
         if (takeSome && IsExtAll)
            {
            IsExtAll = false;
            return;
            }

         PrepareExtensionData(IsExtAll);
         }

      private void PrepareExtensionData(bool takeAll)
         {
         // The ZH extension deadline for this calendar year, handed to IsValid to decide whether
         // an entry still needs extending.
         DateOnly curYear = new DateOnly(CalYear, 11, 30);

         TaxExpData curFrt = null;
         DictZH.Clear();

         // DictZH is rebuilt from scratch on each mode change, so only entries valid for the
         // current mode remain.
         for (int i = 0; i < ListZH.Count; i++)
            {
            curFrt = ListZH[i];
            if (curFrt.IsValid(EAdm1CH.ZH, takeAll, curYear))
               {
               // Entries are grouped by key number; GetValue adds an empty list on the first
               // sighting of a key, so the count below is of persons, not of tax customers.
               DictZH.GetValue(curFrt.KeyNumber?.Replace(".", ""), () => new List<TaxExpData>()).Add(curFrt);
               }
            }

         // Counts distinct key numbers, so a person with two tax customers counts once here but
         // still sends two rows.
         this.TitCount = $"Anzahl Fristerstreckungen: {DictZH.Count} #";
         this.DueExtTodo = DictZH.Count>0;
         }


      //: Daten für Übertragung
      private byte[] GetExtensionData()
         {
         var lstExt = new List<string>();
         // Nine semicolon-separated columns; each row below fills the key number, first and last
         // name, BFSNR from AdmCode3 and the canton, and leaves the other columns empty.
         lstExt.Add("AHVN13;VORNAME;NACHNAME;GEBURTSDATUM;GESCHLECHT;PID_GEMEINDE;BFSNR;GEMEINDE;KANTON");

         foreach (var lstPrs in this.DictZH.ValueList)
            {
            foreach (var curFrt in lstPrs)
               {
               // Dots are removed from the key number, so "12.34" becomes "1234"; names are cut to
               // 30 characters and then trimmed.
               lstExt.Add($"{curFrt.KeyNumber.Replace(".", "")};{curFrt.AdrPerson.fldFIRSTNAME.Left(30).Trim()};{curFrt.AdrPerson.fldLASTNAME.Left(30).Trim()};;;;{curFrt.BfsData.AdmCode3};;ZH");
               }
            }

         // Rows are joined with CRLF and no trailing line break, then encoded as UTF-8 for the
         // request and the local log file.
         return string.Join("\r\n", lstExt).ToUTF8();
         }

      /// <summary>
      /// Maps each returned result back to the DictZH entries it belongs to, records the outcome on
      /// them, builds the text log and saves every changed tax person.
      /// </summary>
      private void ProcessResultData(NetZhs30.deadlineExtensionData[] extResults)
         {
         var lstDone = new List<string>();
         var lstRjct = new List<string>();

         NetZhs30.deadlineExtensionData curEx = null;
         string curSVN = null;
         List<TaxExpData> curLst = null;

         DateOnly frtDate = new(CalYear, 11, 30);
         var fltDate = Date.CurDateOnly;

         string sKeyTxt = null;
         string sLogTxt = null;

         var extLog = new List<string>();


         try 
            {
            for (int i = 0; i < extResults?.Length; i++)
               {
               curEx = extResults[i];
               curLst = null; // clear current Result-set > do only ONCE !
               curSVN = null;

               // Results that carry a number are matched on it with dots removed, the same form
               // used for the DictZH keys.
               if (curEx.svn.IsUsed())
                  {
                  curSVN = curEx.svn.Replace(".", "");    // search by svn
                  curLst = DictZH.GetValue(curSVN);
                  }
               else
                  {
                  // Without a number, the first group whose first entry has exactly the same last
                  // and first name is taken; later groups with the same names are not checked.
                  foreach (var lstFrtZH in DictZH.ValueList)
                     {
                     if (lstFrtZH.Count > 0)
                        {
                        var curFrtZH = lstFrtZH[0].AdrPerson; // All Taxations with the same Adr > check one

                        if ((curFrtZH != null) && (curFrtZH.fldLASTNAME == curEx.lastName) && (curFrtZH.fldFIRSTNAME == curEx.firstName))
                           {
                           curLst = lstFrtZH;
                           break;
                           }
                        }
                     }
                  }

               // A result without any match is still logged but changes no entry.
               if (curLst!=null)
                  {
                  for (int j = 0; j < curLst.Count; j++)
                     {
                     curLst[j].SetResult(curEx, frtDate, fltDate); // set all found 
                     }
                  }

               // Fixed-width columns: names and municipality are cut and left-padded (last name
               // 20, first name 15, municipality 15) so the log lines align in the viewer.
               sKeyTxt = $"{curSVN}  {curEx.lastName.Left(20),-20} {curEx.firstName.Left(15),-15}  {curEx.municipalityName.Left(15),-15} [{curEx.municipalityId,-3}]";

               // Only state OK counts as extended; every other state is logged as rejected with
               // the message from GetExtStateMsg.
               if (curEx.state == NetZhs30.deadLineExtensionState.OK)
                  {
                  sLogTxt = $"{sKeyTxt} : Frist bis {curEx.extensionDate:d}";
                  lstDone.Add(sLogTxt);
                  }
               else 
                  {
                  sLogTxt = sKeyTxt + " > " + TaxExpData.GetExtStateMsg(curEx.state);
                  lstRjct.Add(sLogTxt);
                  }
               }

            // Log layout: the extended count and lines between dashes, two blank lines, then the
            // rejected count and lines between dashes.
            extLog.Add($"{lstDone.Count} Gesuche erstreckt");
            extLog.Add($"-");
            foreach (var txtLog in lstDone)
               {
               extLog.Add(txtLog);
               }
            extLog.Add($"-");
            extLog.Add($" ");
            extLog.Add($" ");
            extLog.Add($"{lstRjct.Count} Gesuche zurückgewiesen");
            extLog.Add($"-");
            foreach (var txtLog in lstRjct)
               {
               extLog.Add(txtLog);
               }
            extLog.Add($"-");

            LogExtensions = extLog;
            }
         catch (Exception ex)
            {
            DxDialog.ShowException("Resultat Übermittlung", ex);
            }

         // save status
         var entWrt = EntityRequest.Compose();
         // This runs even when building the log threw, so results already set on entries are still
         // saved; only entries marked dirty are written.
         foreach (var lstPrs in this.DictZH.ValueList)
            {
            foreach (var curFrt in lstPrs)
               {
               if (curFrt.IsDirty)
                  {
                  entWrt.AddEntityWrite(curFrt.TaxPerson);
                  }
               }
            }

         // Nothing is invoked when no entry changed.
         if (entWrt.HasCmdInfos)
            entWrt.InvokeResult();

         this.TitResult = $"Erstreckt: {lstDone.Count} # / Meldungen: {lstRjct.Count} #";
         }


      //: Übertragung der Daten
      public async Task UploadData()
         {
         // The same bytes are written to the local export log and sent, so the log shows exactly
         // what was submitted.
         byte[] extrData = GetExtensionData();
         NetZhs30.deadlineExtensionData[] extResults = null;

         string logDir = IxmeFenFolder.GetFolder(ECfgLocation.eFlmUser, EAppFolder.eLog);
         DateTime logDat = DateTime.Now;
         // Colons from the time are removed because they are not allowed in Windows file names;
         // 14:30 becomes 1430h in both log names.
         string logPfx = $"ZHService {logDat.ToShortDateString()} [{logDat.ToShortTimeString()}h]".Replace(":", "");

         string logExpPath = Path.Combine(logDir, logPfx + " Fristdaten.log");
         string logRecvPath = Path.Combine(logDir, logPfx + " Protokoll.log");

         try
            {
            File.WriteAllBytes(logExpPath, extrData);

            var reqData = new NetZhs30.submitDeadlineExtensionsAsCSV()
               {
               deadlineExtensions = extrData,
               sessionId = this.ZHSessionId,
               sourceSoftware = cSourceSoftware
               };

            // Needs a live session and Proxy.WebSvc; the command only enables this when HasSession
            // is true, which includes AllowExtend.
            var dueDateSubmit = await Proxy.WebSvc.submitDeadlineExtensionsAsCSVAsync(reqData);
            extResults = dueDateSubmit.submitDeadlineExtensionsAsCSVResponse.DeadLineExtensionSubmitResult.deadlineExtensionData;
            ProcessResultData(extResults);
            File.WriteAllLines(logRecvPath, LogExtensions);
            }
         catch (Exception ex)
            {
            // An expired session is recognised only by this text in the message; the session id is
            // replaced by "#" and no error dialog is shown.
            if (ex.Message.Contains("Session ist abgelaufen"))
               {
               ZHSessionId = "#";
               }
            else       
               DxDialog.ShowException("Übertragung Fristerstreckungen\r\nLog Dateien:\r\n" + logDir, ex);
            }
         finally 
            {
            // Always runs, so after any attempt AllowExtend turns false and the extend command
            // stays disabled for this instance.
            DueExtTodo = false;
            DueExtDone = true;
            }
         }


      // Log anzeigen
      private void ShowLogExtension()
         {
         try 
            {
            //source: https://stackoverflow.com/questions/26381937/visual-studio-crash-on-exit-after-loading-xpsdocument-with-listbox
            using (var ms = new System.IO.MemoryStream())
               {
               // The XPS document lives in memory; the package is registered under a unique pack
               // URI so XpsDocument can resolve it.
               using (var package = System.IO.Packaging.Package.Open(ms,  System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                  {
                  var sPackageUri = "pack://" + Guid.NewGuid().ToString("N") + ".xps";
                  System.IO.Packaging.PackageStore.AddPackage(new Uri(sPackageUri), package);
                  using (var document = new System.Windows.Xps.Packaging.XpsDocument(package, System.IO.Packaging.CompressionOption.NotCompressed, sPackageUri))
                     {
                     // Page size in device-independent units at 96 per inch: 210 mm by 297 mm
                     // gives about 793.7 by 1122.5.
                     var paginator  = new IxmeFen.Printing.PrintPaginator<string>(LogExtensions, new System.Windows.Size(210 * 96.0 / 25.4, 297 * 96.0 / 25.4));
                     paginator.HeaderText = "DordeDor Steuern - Fristerstreckungen";
                     var writer = System.Windows.Xps.Packaging.XpsDocument.CreateXpsDocumentWriter(document);
                     writer.Write(paginator);

                     var dlgView = new DxWindow()
                        {
                        Topmost = true,
                        Left = 0,
                        Top = 0, 
                        Height = 800,
                        Width = 900,
                        Title = paginator.HeaderText
                        };

                     var docViewer = new DocumentViewer();
                     docViewer.Document = document.GetFixedDocumentSequence();

                     // The viewer's find toolbar is hidden.
                     var hostFind = docViewer.Template.FindName("PART_FindToolBarHost", docViewer) as ContentControl;
                     hostFind.Visibility = Visibility.Collapsed;
                     dlgView.Content = docViewer;
                     dlgView.ShowDialog();
                     }

                  // ShowDialog blocks until the window closes, so the package is removed from the
                  // store only after the viewer is done with it.
                  System.IO.Packaging.PackageStore.RemovePackage(new Uri(sPackageUri));
                  package.Close();
                  }
               ms.Close();
               }
            }
         catch (Exception ex)
            {
            DxDialog.ShowException("Log", ex);
            }
         }


      //: Excel-Export der Daten
      private void SaveExcelFile()
         {
         try
            {
            // Row 3 holds the column headers, so the first data row is 4.
            const int dueStartRow = 3;
            int curRow = 0;
            int curCol = 0;

            // When no file is returned nothing is written or opened.
            var curXls = Xls.XlsExport.CreateFile(null, "Steuern Fristen " + DateTime.Now.ToShortDateString() + ".xlsx");
            if (curXls != null)
               {
               // Only entries whose IsExport is true are written; ZH sorts by KeySort, the NP and
               // JP sheets sort by canton first.
               List<TaxExpData> lstZH = ListZH.Where(x => x.IsExport()).OrderBy(x => x.KeySort).ToList();
               if (lstZH.Count > 0)
                  {
                  var wsZH = curXls.Workbook.Worksheets.Add("ZH-NP");
                  Xls.TaxDueExport.FillTitle(wsZH, $"Offene Ste{TaxYear} (ZH-NP)");
                  // The ZH sheet puts the natural-person columns first, and the ZH result columns
                  // start at the column count returned here.
                  curCol = Xls.TaxDueExport.FillDueHdrNP(wsZH, dueStartRow);
                  Xls.TaxDueExport.FillDueHdrZH(wsZH, dueStartRow, curCol);

                  curRow = dueStartRow;
                  for (int i = 0; i < lstZH.Count; i++)
                     {
                     ++curRow;
                     Xls.TaxDueExport.FillDueItmNP(wsZH, curRow, lstZH[i]);
                     Xls.TaxDueExport.FillDueItmZH(wsZH, curRow, lstZH[i], curCol);
                     }

                  wsZH.Cells.AutoFitColumns(20);
                  // The filter spans the header row to the last data row and three columns past
                  // curCol to include the ZH columns.
                  wsZH.Cells[dueStartRow, 1, curRow, curCol + 3].AutoFilter = true;
                  }

               // A sheet is added only when its list has entries, so a file can hold one to three
               // sheets or none.
               List<TaxExpData> lstNP = ListNP.Where(x => x.IsExport()).OrderBy(x => x.Canton).ThenBy(x => x.KeySort).ToList();
               if (lstNP.Count > 0)
                  {
                  var wsNP = curXls.Workbook.Worksheets.Add("NP");
                  Xls.TaxDueExport.FillTitle(wsNP, $"Offene Ste{TaxYear} (NP)");
                  curCol = Xls.TaxDueExport.FillDueHdrNP(wsNP, dueStartRow);

                  curRow = dueStartRow;
                  for (int i = 0; i < lstNP.Count; i++)
                     {
                     ++curRow;
                     Xls.TaxDueExport.FillDueItmNP(wsNP, curRow, lstNP[i]);
                     }

                  wsNP.Cells.AutoFitColumns(20);
                  wsNP.Cells[dueStartRow, 1, curRow, curCol].AutoFilter = true;
                  }

               List<TaxExpData> lstJP = ListJP.Where(x => x.IsExport()).OrderBy(x => x.Canton).ThenBy(x => x.KeySort).ToList();
               if (lstJP.Count > 0)
                  {
                  var wsJP = curXls.Workbook.Worksheets.Add("JP");
                  Xls.TaxDueExport.FillTitle(wsJP, $"Offene Ste{TaxYear} (JP)");
                  curCol = Xls.TaxDueExport.FillDueHdrJP(wsJP, dueStartRow);

                  curRow = dueStartRow;
                  for (int i = 0; i < lstJP.Count; i++)
                     {
                     ++curRow;
                     Xls.TaxDueExport.FillDueItmJP(wsJP, curRow, lstJP[i]);
                     }

                  wsJP.Cells.AutoFitColumns(20);
                  wsJP.Cells[dueStartRow, 1, curRow, curCol].AutoFilter = true;
                  }

               // After saving, the file is opened through the shell with the program registered
               // for .xlsx.
               curXls.Save();
               System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(curXls.File.FullName) { UseShellExecute = true });
               }
            }
         catch (Exception ex) 
            {
            DxDialog.ShowException("SaveExcelFile", ex);
            }
         }



      //::::: Commands :::::

      private async Task ExeDueExtendCmd(object param)
         {
         await UploadData();
         }

      private bool CanDueExtendCmd(object param)
         {
         // Needs a live session and prepared entries; DueExtTodo is false after an upload or when
         // the current mode selects nobody.
         return this.HasSession && DueExtTodo;
         }

      private void ExeShowExtLogCmd(object param)
         {
         ShowLogExtension();
         }

      private bool CanShowExtLogCmd(object param)
         {
         // The log can only be viewed after an upload that produced a log.
         return DueExtDone && LogExtensions?.Count > 0;
         }


      private void ExeDueExportCmd(object param)
         {
         SaveExcelFile();
         }

      private bool CanDueExportCmd(object param)
         {
         // Depends on ListZH only, so the export stays disabled when no ZH natural person was
         // found.
         return ListZH.Count > 0;
         }


      }
   }

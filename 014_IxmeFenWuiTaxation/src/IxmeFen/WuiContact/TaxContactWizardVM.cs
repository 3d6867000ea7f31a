/*
 * Drives a wizard that either picks an existing address contact or creates a new one, then
 * prepares a new tax declaration for that contact. InitVMDataAsync caches the contact,
 * tax-declaration and license lists and builds two blank creation records. It then starts the
 * contact grid query and the license check. Page changes go through UpdateWizPage, which sets the
 * person for the current step, and through ValidateWizPage, which sets how far the wizard may go.
 * The tax location chosen for the person drives the BFS town lookup in SetBFSList. FinishWizPage
 * sends one combined request that saves the person edits and writes the declaration.
 */
using System;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.ComponentModel;

using IxmeFen.Model;
using IxmeFen.Query;
using IxmeFen.GeoData;
using IxmeFen.WpfControls;
using IxmeFen.Objects;
using IxmeFen.Mvvm;
using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.List;
using IxmeFen.License;
using IxmeFen.XamlControls;


namespace IxmeFen.WuiContact {
    //***********************************************************************
    public class TaxContactWizardVM
        : VMWizard<EWizTaxContact> {
        //-------------------------------------------------------------------
        private IObjList? m_adrPrsList       ;
        private IObjList? m_taxPrsList       ;
        private IObjList? m_sysLicList       ;
        /// <summary>
        /// Zip whose BFS towns are currently loaded; null forces SetBFSList to reload on the next
        /// qualifying zip.
        /// </summary>
        private string?   m_lastBfsZip       ;
        /// <summary>
        /// Set only by CheckLicenseValid; while false, IsLicenseValid blocks declarations whose
        /// canton is ZH.
        /// </summary>
        private bool      m_licValid    = false;

        private GridQuery<AdrPrsData>? m_gridQuery   ;

        /// <summary>
        /// Row selected in the contact grid; read when the choice view is active.
        /// </summary>
        private object?       m_currentAdrRow     ;
        private AdrPrsData?   m_currentAdrPerson  ;
        private AdrLocAssign? m_currentTaxAssign  ;
        private TaxTownLine?  m_currentBfsTown    ;

        /// <summary>
        /// Exactly one of these two flags is expected to be set before the Start page can advance;
        /// both are cleared when the wizard returns to Start.
        /// </summary>
        private bool m_isCreationView = false;
        private bool m_isChoiceView   = false;

        private TaxPrsEditVM m_prsEditVM = new();

        //-------------------------------------------------------------------
        private AdrPrsData? CreationAdrPrs { get; set; }

        /// <summary>
        /// Declaration built up across the pages and written by CreateEntityRequest; it is null
        /// until InitVMDataAsync has run.
        /// </summary>
        public TaxPrsData? CreationTaxPrs  { get; private set; }

        //-------------------------------------------------------------------
        public override async Task<bool> InitVMDataAsync() {
            // The base call reports whether initialisation is still needed, so the setup below
            // runs only once per view-model.
            bool needInit = await base.InitVMDataAsync();
            if (needInit) {
                WindowTitle = "Steuerdeklaration neu";

                PrsEditVM.InitVMData(true);
                PrsEditVM.ContactEditView = EContactView.NoView;

                // cache contact list data
                m_adrPrsList  = AppClient.Current.GetCachedObjList(EObjEnum.AdrPrs );
                m_taxPrsList  = AppClient.Current.GetCachedObjList(EObjEnum.TaxPrs );
                m_sysLicList  = AppClient.Current.GetCachedObjList(EObjEnum.SysLic );

                // query creation person
                CreationAdrPrs = AppClient.Current.CreateObjItem<AdrPrsData>();
                // Adds the TAX scope flag to whatever scope the new person already has.
                CreationAdrPrs.fldSCOPE |= EAdrScope.TAX;
                CreationAdrPrs.FinalizeObjInit();
                CreationAdrPrs.CheckObjPropErrors();

                // query creation TaxPers
                CreationTaxPrs = AppClient.Current.CreateObjItem<TaxPrsData>();
                // default assessment period: previous year
                CreationTaxPrs.fldTAXYEAR = (DateTime.Now.Year-1).ToEnum<ETaxFormYear>(); 
                // The tax year is the current year minus one, converted to ETaxFormYear; the user
                // can change it later.
                CreationTaxPrs.FinalizeObjInit();
                CreationTaxPrs.CheckObjPropErrors();

                // The grid query and the license check both read the cached lists, so they wait
                // until all three caches report ready.
                await TaskList.Until( m_adrPrsList?.CacheReady(), 
                                      m_taxPrsList?.CacheReady(),
                                      m_sysLicList?.CacheReady() );
                RunQuery();
                CheckLicenseValid();
            }
            return needInit;
        }

        //-------------------------------------------------------------------
        public override bool ShutVMDataSync() {
            // Detaches from the last selected tax location so its property changes no longer reach
            // this view-model.
            m_currentTaxAssign?.PropChanged.DelHandler( OnTaxAssign_PropertyChanged );
            return base.ShutVMDataSync();
        }

        //-------------------------------------------------------------------
        private void CheckLicenseValid() {
            // Uses the previous calendar year, the same rule that sets the default declaration
            // year.
            int taxYear = Date.CurDateOnly.Year - 1;
            string licText = LicenseMgr.Current.CheckValidTaxLicense( taxYear, m_sysLicList, m_taxPrsList, true );
            if (licText.IsUsed()) {
                DxDialog.ShowInformation( licText );
            }
            // A blank message, or one containing "bald", counts as licensed; any other message
            // leaves m_licValid false. Either way, a non-empty message has already been shown to
            // the user.
            if ( licText.IsBlank()  ||  licText.Contains("bald") ) {
                m_licValid = true;
            }

        }

        //-------------------------------------------------------------------
        public override void UpdateWizPage() {
            // Guards against re-entry, because the view-flag setters below call ValidateWizPage
            // through their change callbacks.
            if (IsWizUpdating) {
                return;
            }
            IsWizUpdating = true;

            switch (CurWizPage) {
              case EWizTaxContact.Start:
                // control high-level views
                if (IsChoiceView) {
                    IsChoiceView = false;
                }
                if (IsCreationView) {
                    IsCreationView = false;
                }
              break;
              case EWizTaxContact.First:
                // set person for tax entry
                TaskExt.FireForget(SetCurrentPerson(false));
              break;
              case EWizTaxContact.Second:
                // set person for locations
                TaskExt.FireForget(SetCurrentPerson(true));;
              break;
              case EWizTaxContact.Final:
              break;
            }
            ValidateWizPage(false);

            IsWizUpdating = false;
        }

        //-------------------------------------------------------------------
        public override bool ValidateWizPage(bool askConfirmation = false) {
            // The result also feeds SetMaxPage, so a false result stops the user from moving past
            // the current page.
            bool retValid = false;

            switch (CurWizPage) {
              case EWizTaxContact.Start:
                // A plain revalidation on Start advances straight to the next page once a view is
                // chosen, and retValid stays false. Only a confirming call returns true.
                if (IsChoiceView  ||  IsCreationView) {
                    if (askConfirmation) {
                        retValid = true;
                    }
                    else {
                        ExeWizPageNextCmd(null);
                    }
                }
              break;
              case EWizTaxContact.First:
                if (IsCreationView) {
                    retValid = PrsEditVM.IsPersonValid();
                    if (retValid  &&  askConfirmation) {
                        AdrPrsData newPerson = PrsEditVM.AdrPerson;
                        AdrPrsData? found = null;
                        // Key duplicates are compared case-insensitively against the whole cached
                        // contact list and always reject the new person.
                        found = m_adrPrsList.Where<AdrPrsData>( itm => ((AdrPrsData)itm).fldKEY.Equals(newPerson.fldKEY, StringComparison.OrdinalIgnoreCase), true).FirstOrDefault();
                        if (found != null) {
                            DxDialog.ShowError( $"Der Schlüssel {newPerson.fldKEY} ist bereits vorhanden" );
                            retValid = false;
                        }
                        else {
                            found = m_adrPrsList.Where<AdrPrsData>( itm => ((AdrPrsData)itm).vrtDISPLAYNAME.Equals(newPerson.vrtDISPLAYNAME, StringComparison.OrdinalIgnoreCase), true).FirstOrDefault();
                            // A matching display name only asks the user. If they accept, the
                            // existing row is selected directly through the field, which skips the
                            // CurrentAdrRow callback, and the wizard switches to the choice view.
                            // retValid stays true in that case.
                            if (found != null  &&  DxDialog.AskConfirmation( $"Der Kontakt {newPerson.vrtDISPLAYNAME} ist bereits vorhanden.\n" +
                                                                              "Den beretis bestehenden Kontakt verwenden?" )) {
                                m_currentAdrRow = found;
                                IsCreationView = false;
                                IsChoiceView   = true;
                            }
                        }
                    }
                }
                else if (IsChoiceView) {
                    // In the choice view, the page is valid only when the selected grid row is an
                    // AdrPrsData that reports IsValid.
                    AdrPrsData? prsRow = CurrentAdrRow as AdrPrsData;
                    if (prsRow is not null  &&  prsRow.IsValid) {
                        retValid = true;
                    }
                }
              break;
              case EWizTaxContact.Second:
                retValid = IsContactValid();
              break;
            }
            SetMaxPage( retValid );
            return retValid;
        }

        //-------------------------------------------------------------------
        public override bool ValidateWizDialog(bool askConfirmation = false) {
            // The dialog can finish only on the last page, with a complete contact and a license
            // that allows the declaration's canton.
            return WizNumCurrent == WizNumLast  &&  IsContactValid()  &&  IsLicenseValid();
        }

        //-------------------------------------------------------------------
        public override void FinishWizPage() {
            // ResultData is the chosen person's GUID, or Guid.Empty when PersistChanges returns
            // nothing to send.
            ResultData = CreateEntityRequest();
        }

        //-------------------------------------------------------------------
        public override void CancelWizPage() {
            CurrentAdrPerson?.RevertChanges();
        }

        //-------------------------------------------------------------------
        private void RunQuery() {
            GridQuery = new GridQuery<AdrPrsData>(false);

            // The grid lists only contacts that are not deleted, are active, and have fldAPPPRS
            // equal to NOTUSED.
            GridQuery.AddSourceFilter<AdrPrsData>( ERecordFld.ISDELETED, false, EFilterCriteria.EQUALS, false );
            GridQuery.AddSourceFilter<AdrPrsData>( ERecordFld.ISACTIVE, false, EFilterCriteria.EQUALS, true  );
            GridQuery.AddSourceFilter<AdrPrsData>( AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.EQUALS, EAppPrs.NOTUSED );
            // bind cached query
            GridQuery.AttachData( AppClient.Current.GetCachedObjList( EObjEnum.AdrPrs ) );
        }

        //-------------------------------------------------------------------
        public GridQuery<AdrPrsData>? GridQuery {
             get => m_gridQuery;
            internal set => SetPropChanged( ref m_gridQuery, value );
        }

        //-------------------------------------------------------------------
        public object? CurrentAdrRow {
             get => m_currentAdrRow; 
             // Each new grid selection re-runs page validation, so the Next button follows the
             // selection.
             set => SetPropChanged( ref m_currentAdrRow, value, () => ValidateWizPage(false) );
        }

        /// <summary>
        /// Returns true when the person has location assignments and at least one of them has no
        /// tax declaration for this person. It also returns true when the lookup returns null.
        /// Example: locations A and B with a declaration only for A gives true, because B is
        /// uncovered. A null person, a person without locations, or full coverage gives false.
        /// </summary>
        public bool TaxContactFilter( AdrPrsData? adrPerson ) {
            if (adrPerson is not null  &&  adrPerson.fldLOCASSIGNS.IsUsed() ) {
                var adrList = ((IObjList<TaxPrsData>)m_taxPrsList).GetForeignKeys( TaxPrsData.EField.keyADRPRS, adrPerson.RecKEY, true, true );
                if (adrList == null) {
                    return true;
                }
                for (int i=0; i< adrPerson.fldLOCASSIGNS.Length; i++) {
                    if (adrList.Where(x => x.keyLOCASSIGN == adrPerson.fldLOCASSIGNS[i].RecKEY).FirstOrDefault() == null) {
                        return true;
                    }
                }
            }
            return false;
        }

        //-------------------------------------------------------------------
        private async Task SetCurrentPerson( bool wireLocations ) {
            // Creation mode edits the blank CreationAdrPrs, choice mode edits the grid row, and
            // with neither flag set there is no person.
            if (IsCreationView) {
                CurrentAdrPerson = CreationAdrPrs;
            }
            else if ( IsChoiceView ) {
                CurrentAdrPerson = CurrentAdrRow as AdrPrsData;
            }
            else {
                CurrentAdrPerson = null;
            }

            await PrsEditVM.SetPerson( CurrentAdrPerson );
            if ( wireLocations ) {
                // unhook wire handlers to current Adressdaten
                PrsEditVM.LOCAssign_List.CollectionChanged -= OnLOCAssignListChanged;

                // if the person has locations, load its tax declarations
                if (CurrentAdrPerson?.fldLOCASSIGNS.IsUsed() == true) {
                    var taxList = ((IObjList<TaxPrsData>)m_taxPrsList).GetForeignKeys( TaxPrsData.EField.keyADRPRS, CurrentAdrPerson.RecKEY, true, true );
                    PrsEditVM.SetTaxPrsList( taxList );
                    // The first tax location becomes preselected; assigning it goes through the
                    // CurrentTaxAssign setter, which starts the BFS lookup.
                    CurrentTaxAssign = PrsEditVM.TaxLoc_List?.FirstOrDefault();
                }
                else {
                    PrsEditVM.SetTaxPrsList( null );
                    CurrentTaxAssign = null;
                }

                // rewire handlers to new Adressdaten
                PrsEditVM.LOCAssign_List.CollectionChanged += OnLOCAssignListChanged;

                // set form type based on CurrentAdrPerson.fldENTITY
                CreationTaxPrs.fldFORMTYPE = CurrentAdrPerson?.fldENTITY == EAdrSex.COMPANY ? ETaxFormType.LEGAL : ETaxFormType.NATURAL;

                // update PrsEditVM TAX lists to match AdrPerson
                OnLOCAssignListChanged( null, null );
            }
            else {
                // Clears keyMSGASSIGN whenever only the person step is refreshed.
                CreationTaxPrs.keyMSGASSIGN = 0;
            }
        }

        //-------------------------------------------------------------------
        public AdrPrsData? CurrentAdrPerson {
             get => m_currentAdrPerson; 
             set => SetPropChanged( ref m_currentAdrPerson, value );
        }

        //-------------------------------------------------------------------
        private void OnLOCAssignListChanged( object? sender, NotifyCollectionChangedEventArgs? e ) {
            // After the list is rebuilt, a selection that no longer appears in it is dropped, and
            // an empty selection falls back to the first entry, or to null if the list is empty.
            PrsEditVM.RefreshTaxLocList();

            // if CurrentTaxAssign is not in contact list
            if (CurrentTaxAssign != null  &&  PrsEditVM.TaxLoc_List != null  &&  !PrsEditVM.TaxLoc_List.Contains(CurrentTaxAssign)) {
                CurrentTaxAssign = null;
            }
            // if CurrentTaxAssign is null, select first contact from list
            if (CurrentTaxAssign == null) {
                CurrentTaxAssign = PrsEditVM.TaxLoc_List?.FirstOrDefault();
            }
            else {
                // The selection is unchanged, so the setter does not fire; the BFS refresh is
                // triggered directly with the same property name.
                OnTaxAssign_PropertyChanged( null, new PropertyChangedEventArgs("vrtLOC_CITY") );
            }
        }

        //-------------------------------------------------------------------
        public AdrLocAssign? CurrentTaxAssign {
             get => m_currentTaxAssign; 
             set {
                // The old location is detached before the swap and the new one is attached after
                // it, so only the current location's edits reach OnTaxAssign_PropertyChanged.
                m_currentTaxAssign?.PropChanged.DelHandler( OnTaxAssign_PropertyChanged );
                SetPropChanged( ref m_currentTaxAssign, value, () => OnTaxAssign_PropertyChanged( null, new PropertyChangedEventArgs("vrtLOC_CITY") ) );
                m_currentTaxAssign?.PropChanged.AddHandler( OnTaxAssign_PropertyChanged );
             }
        }

        //-------------------------------------------------------------------
        private void OnTaxAssign_PropertyChanged( object? sender, PropertyChangedEventArgs? e ) {
            // e is read without a null check; every call in this file passes an instance.
            if (e.PropertyName.Equals("vrtLOC_CITY")) {
                SetBFSList();
            }
        }

        //-------------------------------------------------------------------
        private void SetBFSList() {
            // All town lookups below use this fixed taxYear value, not the declaration's
            // fldTAXYEAR.
            int taxYear = 2020;
            bool lookName = false;
            IEnumItem[]?  dataSrc = null;
            TaxTownLine?  chosen  = null;
            TaxTownLine? current = null;
            var    locAssign = CurrentTaxAssign;
            string? zip       = locAssign?.fldZIP.Trim();
            string? city      = locAssign?.fldCITY;

            // Wird nur für Schweiz und mit vierstelliger Postleitzahl durchgeführt.
            if ( locAssign is null  ||  locAssign.fldCOUNTRY.NotAnyOf(ECountry.NOTUSED, ECountry.CH) 
              || zip.IsBlank()      ||  zip.Length != 4 ) {
                m_lastBfsZip = null;
                CurrentBfsTown = null;
                vrtBFSList.BeginUpdate(false);
                vrtBFSList.Clear();
                vrtBFSList.EndUpdate();

                return;
            }

            // if zip did not change, do nothing
            if ( zip.Equals( m_lastBfsZip ) ) {
                return;
            }

            vrtBFSList.BeginUpdate(false);
            vrtBFSList.Clear();

            // Suche alle BFS-Gemeinden, die zu dieser PLZ gehören.
            dataSrc = TaxTownStorage.Current.GetBFSTowns( taxYear, zip.ToInteger() );
            // First fallback, used when the zip gives no towns: the city is matched
            // case-insensitively against the canton's BFS town list. A match becomes a single line
            // built from the zip, a share of 100, the canton, the town key and the city.
            if (dataSrc?.IsUsed() != true  &&  city.IsUsed() == true  &&  locAssign.fldREGION.IsUsed()) {
                // Nicht alle bfs-Mehrfachgemeinden im staatech Archiv sind den PLZ zugeordnet.
                city = city.Trim();
                EAdm1CH canton = locAssign.fldREGION.ToEnum<EAdm1CH>();
                var cantonTowns = TaxRateStorage.Current.GetBFSList( canton, taxYear );
                for (int i=0; i<cantonTowns?.Length; i++) {
                    if (cantonTowns[i].ItemName.Equals(city, StringComparison.OrdinalIgnoreCase)) {
                        dataSrc = new TaxTownLine[1];
                        dataSrc[0] = new TaxTownLine( $"{zip};{100};{canton};{cantonTowns[i].ItemKey};{city};;" );
                        break;
                    }
                }
            }

            // Nicht für alle PLZ gibt es eine culture-invariante Suche ohne die typischen Ortssuffixe.
            if (dataSrc?.IsUsed() != true  &&  city.IsUsed() == true) {
                lookName = true;
                city = city.Trim();
                dataSrc = TaxTownStorage.Current.GetBFSTowns( taxYear, zip.ToInteger(), 3 );
                if (dataSrc?.IsUsed() != true) {
                    dataSrc = TaxTownStorage.Current.GetBFSTowns( taxYear, zip.ToInteger(), 2 );
                }
            }

            // add the found towns to the list
            if (dataSrc?.IsUsed() == true) {
                for (int i=0; i < dataSrc.Length; i++) {
                    current = dataSrc[i] as TaxTownLine;
                    // In name mode, only the first line with a 100 share whose ItemName starts
                    // with the city (a case-sensitive comparison) is added and chosen, so the list
                    // holds at most one town. If none matches, the list stays empty and the town
                    // is null.
                    if (lookName) {
                        if  (current.PrcTown.IsSame(100.0)  &&  current.ItemName.StartsWith(city)  ) {
                            // When looking for full 'Ortsname',  anything less than 100% is garbage
                            chosen = current;
                            vrtBFSList.Add(current);
                            break;
                        }
                    }
                    else {
                        // When looking for zip, always set biggest value in address as chosen town
                        if (chosen == null  ||  current.PrcTown > chosen.PrcTown) {
                            chosen = current;
                        }
                        vrtBFSList.Add(current);
                    }
                }
            }

            vrtBFSList.EndUpdate();

            CurrentBfsTown = chosen;
            // The zip is recorded even when no town was chosen, so the same zip is not looked up
            // again.
            m_lastBfsZip = zip;
        }

        //-------------------------------------------------------------------
        public TaxTownLine? CurrentBfsTown {
             get => m_currentBfsTown; 
             set => SetPropChanged( ref m_currentBfsTown, value );
        }

        //-------------------------------------------------------------------
        public NotifyUICollection<TaxTownLine> vrtBFSList { get; } = new(false);

        //-------------------------------------------------------------------
        public bool IsCreationView {
             get => m_isCreationView; 
             // Both view flags re-run page validation on change; on the Start page, that
             // validation is what advances the wizard.
             set => SetPropChanged( ref m_isCreationView, value, () => ValidateWizPage(false) );
        }

        //-------------------------------------------------------------------
        public bool IsChoiceView {
             get => m_isChoiceView; 
             set => SetPropChanged( ref m_isChoiceView, value, () => ValidateWizPage(false) );
        }

        //-------------------------------------------------------------------
        private bool IsContactValid() {
            bool retValid = false;
            var prs = CurrentAdrPerson;
            if ( prs != null  &&  !prs.HasErrors ) {
                retValid = true;
                retValid = retValid  &&  prs.fldKEY.IsUsed();
                // Requires a person without errors that has a key and either a legal name or a
                // last name. It also requires a selected tax location, a resolved BFS town, and a
                // set tax year and form type; the form type is set when the Second page loads.
                retValid = retValid  &&  (prs.fldLEGALNAME.IsUsed() || prs.fldLASTNAME.IsUsed());
                retValid = retValid  &&  CurrentTaxAssign is not null;
                retValid = retValid  &&  CurrentBfsTown != null;
                retValid = retValid  &&  CreationTaxPrs.fldTAXYEAR != ETaxFormYear.NOTUSED;
                retValid = retValid  &&  CreationTaxPrs.fldFORMTYPE != ETaxFormType.NOTUSED;
            }
            return retValid;
        }

        //-------------------------------------------------------------------
        private bool IsLicenseValid() {
            // Without a valid license, only the ZH canton currently stored on CreationTaxPrs is
            // refused; all other cantons pass.
            if (!m_licValid) {
                var taxPrs = CreationTaxPrs;
                if (taxPrs is null) {
                    // should not occur, file data should be validated until button is enabled
                    return true;
                }

                if (taxPrs.fldTAXCANTON == EAdm1CH.ZH) {
                    //  Keine Steuerdeklaration wird ohne Lizenz im Kanton ZH angelegt.
                    return false;
                }
            }
            return true;
        }

        //-------------------------------------------------------------------
        public TaxPrsEditVM PrsEditVM {
            get => m_prsEditVM; 
            private set => SetPropChanged( ref m_prsEditVM, value );
        }

        //-------------------------------------------------------------------
        private Guid CreateEntityRequest() {
            // package up any updates from the sub-context PrsEditVM
            var rootRequest = PrsEditVM.PersistChanges();

            if (rootRequest != null) { 
                // Steuerdeklaration anlegen, wenn noch nicht vorhanden
                var adrPrs = CurrentAdrPerson;
                var taxPrs = CreationTaxPrs;

                taxPrs.keyADRPRS    = adrPrs.RecKEY;
                // Canton and BFS key come from the chosen town, and fldMINYEAR is set to the
                // selected tax year.
                taxPrs.fldTAXCANTON = CurrentBfsTown.Canton.ToEnum<EAdm1CH>();
                taxPrs.fldTAXBFS    = CurrentBfsTown.ItemKey;
                taxPrs.fldMINYEAR   = taxPrs.fldTAXYEAR;
                // Die Steuerdeklaration muss immer vollständig zum Adresslayout passen,
                // damit die Adresse stimmt.
                taxPrs.keyLOCASSIGN = CurrentTaxAssign.RecKEY;

                // prepare write request for Steuerdeklaration subentity
                if (taxPrs != null) {
                    // The declaration is marked clean and its bags are invalidated before it is
                    // queued as a write on the same request as the person edits.
                    taxPrs.IsDirty = false;
                    taxPrs.InvalidateBags(); // server will rewrite anything that might be invalid
                    rootRequest.AddEntityWrite( taxPrs, false );
                    // wire query to remote contact person (if bound)
                    if (taxPrs.keyADRPRS == 0 ) {
                        rootRequest.AddQueryAction( EEntityCmdType.SET, adrPrs, taxPrs, (int)TaxPrsData.EField.keyADRPRS );
                    }
                }
                // Sends the request without waiting for a reply; the method returns the person's
                // GUID straight away.
                rootRequest.InvokeForget();
                return adrPrs.RecGUID;
            }
            return Guid.Empty;
        }
    }
}

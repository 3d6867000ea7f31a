/*
 * Drives a contact browser dialog that either lets the user choose an existing address person from
 * a filtered grid or create a new one through an embedded person editor. In the taxpayer view it
 * also pairs the person with a location, a tax town, a form type and a year. Async init loads the
 * cached person lists, hands the editor a flagged blank person and builds the grid query.
 * Selecting a row, switching pane or changing the location's city runs through SetCurrentPerson
 * and OnLocAssign_PropertyChanged, which refresh the tax person and the town list. The choose and
 * create commands compose an entity request, add tax person writes through FinalizeEntityRequest,
 * fire the request and close.
 */
using System.Linq;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using System.Threading.Tasks;

using IxmeFen.Async;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.List;
using IxmeFen.Logging;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Query;

using IxmeFen.WpfControls;

namespace IxmeFen.WuiContact {
    public class ContactBrowserVM : VMChildWnd {

        #region api

        public VMCommand BrowserChooseCmd { get; private set; }
        public VMCommand BrowserCreateCmd { get; private set; }
        public VMCommand BrowserCancelCmd { get; private set; }

        /// <summary>
        /// ShowCreationView and ShowChoiceView keep the constructor's allow flags, while
        /// IsCreationView and IsChoiceView say which pane is active.
        /// </summary>
        public bool ShowCreationView { get; set; }
        public bool ShowChoiceView { get; set; }

        // for browser save
        public IEntityRequest EntityRequest { get; private set; }

        #endregion

        #region data

        // private
        private IObjList m_adrPrsList;
        private IObjList m_taxPrsList;

        // properties
        private ETaxFormYear m_currentTaxYear = (DateTime.Now.Year - 1).ToEnum<ETaxFormYear>();
        // backing properties
        private EContactView m_listFilter = EContactView.Person;
        private EContactView m_editView = EContactView.Person;
        private GridQuery<AdrPrsData> m_gridQuery;
        /// <summary>
        /// Holds the grid's selection as an untyped object; in choice view only rows that are
        /// AdrPrsData become the current person.
        /// </summary>
        private object m_currentRow;
        private AdrPrsData m_currentAdrPerson;
        private TaxPrsData m_currentTaxPerson;
        private AdrLocAssign m_currentLocAssign;
        private TaxTownLine m_currentBfsTown;
        private ETaxFormType m_currentTaxType;
        private bool m_isCreationView;
        private bool m_isChoiceView;
        // subviewmodels
        private AdrPrsEditVM m_prsEditVM = new AdrPrsEditVM();

        // observable
        public NotifyUICollection<TaxTownLine> vrtBFSList { get; } = new NotifyUICollection<TaxTownLine>(false);
        #endregion

        #region constructor

        /// <summary>
        /// allowChoice and allowCreate decide which panes are offered. The creation pane starts
        /// active only when choice is not allowed, so with both flags set the dialog opens in
        /// choice view. contactFilter limits the grid, and contactCreate sets the edit view that
        /// drives scope flags and the tax workflow.
        /// </summary>
        public ContactBrowserVM(bool allowChoice, EContactView contactFilter, bool allowCreate, EContactView contactCreate, string msgTitle) : base() {
            IsVMAsyncInit = true;
            // command owner is this => behind code logic
            BrowserChooseCmd = new VMCommand(ExeBrowserChooseCmd, CanBrowserChooseCmd);
            BrowserCreateCmd = new VMCommand(ExeBrowserCreateCmd, CanBrowserCreateCmd);
            // Cancel composes no entity request and only closes through CloseCancel.
            BrowserCancelCmd = new VMCommand(p => CloseCancel());
            // one of create or choice is true
            HasShortClose = false;
            ShowCreationView = allowCreate;
            ShowChoiceView = allowChoice;
            // This setter also flips the choice flag and runs SetCurrentPerson; InitVMDataAsync
            // recomputes the current person once the editor holds its person.
            IsCreationView = allowCreate && !allowChoice;
            ListFilter = contactFilter;
            EditView = contactCreate;
        }

        #endregion

        #region methods

        /// <summary>
        /// Runs the setup only when the base reports that initialisation is needed, and returns
        /// that same flag.
        /// </summary>
        public override async Task<bool> InitVMDataAsync() {
            bool needInit = await base.InitVMDataAsync();
            if (needInit) {
                // The editor is initialised and given the edit view before it receives the
                // temporary person below.
                PrsEditVM.InitVMData(true);
                PrsEditVM.ContactEditView = EditView;
                m_adrPrsList = AppClient.Current.GetCachedObjList(EObjEnum.AdrPerson);
                // The tax person list is loaded only for the taxpayer view or list filter;
                // elsewhere it stays null and the tax filter and lookups must not run.
                if (EditView == EContactView.Taxpayer || ListFilter == EContactView.Taxpayer) {
                    m_taxPrsList = AppClient.Current.GetCachedObjList(EObjEnum.TaxPrsData);
                }
                // create a temporary instance for enforcing data flag
                var tmpPerson = AppClient.Current.CreateObjItem<AdrPrsData>(0);
                // Adds the scope flag for the edit view before finalising, so the blank person the
                // editor receives already carries it. After the lists are ready and the editor
                // holds that person, the current person is recomputed and the query is built.
                EnsureEditFlags(tmpPerson);
                // important call
                tmpPerson.FinalizeObjInit();
                // extra data prep
                tmpPerson.CheckObjPropErrors();
                // run tasks concurrently async and await them when done
                await TaskList.Until(m_adrPrsList.CacheReady(), m_taxPrsList?.CacheReady(), PrsEditVM.SetPerson(tmpPerson));
                // the creation view's person is the one just set
                SetCurrentPerson();
                // query list
                RunQuery();
            }
            return needInit;
        }

        /// <summary>
        /// Detaches the location handler before the base shutdown so the location no longer calls
        /// into this view model; the entity request is dropped only when shutdown completes.
        /// </summary>
        public override bool ShutVMDataSync() {
            CurrentLocAssign?.PropChanged.DelHandler(OnLocAssign_PropertyChanged);
            bool shutDone = base.ShutVMDataSync();
            if (shutDone) {
                EntityRequest = null;
            }
            return shutDone;
        }

        #endregion

        #region query

        /// <summary>
        /// Rebuilds the grid query from ListFilter; with None no query is created and GridQuery
        /// keeps whatever it held.
        /// </summary>
        private void RunQuery() {
            if (ListFilter == EContactView.None) {
                // zero objects
                return;
            }
            // create a data query on a query model
            GridQuery = new GridQuery<AdrPrsData>();
            // create an optimising source filter
            GridQuery.AddSourceFilter<AdrPrsData>(ERecordFld.fldRECDEL, false, EFilterCriteria.Equal, false);
            // Each case below adds the filters for its contact kind on top of these shared deleted
            // and system flag filters; any other filter value gets only the shared ones.
            GridQuery.AddSourceFilter<AdrPrsData>(ERecordFld.fldSYSTEM, false, EFilterCriteria.Equal, true);
            switch (ListFilter) {
                case EContactView.Person:
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.Equal, EAppPrs.Registrated);
                break;
                case EContactView.Officer:
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.vrtISLEGAL, false, EFilterCriteria.Equal, false);
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.Equal, EAppPrs.Registrated);
                break;
                case EContactView.Taxpayer:
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.Equal, EAppPrs.Registrated);
                // Source filters work on stored fields, but this check needs the tax person list,
                // so it runs on each result and the taxpayer view lists only persons for which
                // TaxContactFilter returns true.
                GridQuery.SetResultFilterFunc<AdrPrsData>(TaxContactFilter);
                break;
                case EContactView.Administrator:
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.vrtISADMIN, false, EFilterCriteria.Equal, true);
                GridQuery.AddSourceFilter<AdrPrsData>(AdrPrsData.EField.fldAPPPRS, false, EFilterCriteria.Equal, EAppPrs.Registrated);
                break;
            }
            // attach to live data
            GridQuery.AttachData(AppClient.Current.GetCachedObjList(EObjEnum.AdrPerson));
        }

        public GridQuery<AdrPrsData> GridQuery {
            get { return m_gridQuery; }
            internal set { SetPropChanged(ref m_gridQuery, value); }
        }

        /// <summary>
        /// Every selection change recomputes the current person, location and tax person, even when
        /// the same row is set again.
        /// </summary>
        public object CurrentRow {
            get { return m_currentRow; }
            set {
                SetPropChanged(ref m_currentRow, value);
                SetCurrentPerson();
            }
        }

        /// <summary>
        /// Returns true for a person with at least one location that has no tax person keyed to it.
        /// Example: locations A and B with a tax person only for A yields true because B is
        /// uncovered. A person without locations yields false, and a person with no tax persons at
        /// all yields true.
        /// </summary>
        public bool TaxContactFilter(AdrPrsData adrPerson) {
            // show persons having a location without a tax person
            if (adrPerson != null && adrPerson.fldLOCASSIGNS.IsUsed()) {
                // get records of dependant objects
                var taxPersons = (m_taxPrsList as IObjList<TaxPrsData>).GetForeignKeys(TaxPrsData.EField.keyADRPRS, adrPerson.RecKEY, true, true);
                if (taxPersons == null) {
                    return true;
                }
                for (int i = 0; i < adrPerson.fldLOCASSIGNS.Length; i++) {
                    if (taxPersons.Where(x => x.keyLOCASSIGN == adrPerson.fldLOCASSIGNS[i].RecKEY).FirstOrDefault() == null) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the current person by pane: the editor's person in creation view, the selected row
        /// in choice view, otherwise none. The tax person is cleared first; reassigning the
        /// location afterwards fires the city handler, which sets the tax person again in taxpayer
        /// view.
        /// </summary>
        private void SetCurrentPerson() {
            // switch - the current row depands on view type
            if (IsCreationView) {
                CurrentAdrPerson = PrsEditVM.AdrPerson;
            } else if (IsChoiceView) {
                CurrentAdrPerson = CurrentRow as AdrPrsData;
            } else {
                CurrentAdrPerson = null;
            }
            // clear for resetting in the following when statement
            CurrentTaxPerson = null;
            if (CurrentAdrPerson != null) {
                // preset  a location if contact is reachable
                if (CurrentAdrPerson?.fldLOCASSIGNS.Length > 0) {
                    // Prefers the first location whose region is "ZH" and falls back to the first
                    // location; returning here skips the null reset below.
                    CurrentLocAssign = CurrentAdrPerson.fldLOCASSIGNS.Where(x => x.fldREGION == "ZH").FirstOrDefault() ?? CurrentAdrPerson.fldLOCASSIGNS[0];
                    return;
                }
            }
            // default is null
            CurrentLocAssign = null;
        }

        #endregion

        #region form

        public AdrPrsData CurrentAdrPerson {
            get { return m_currentAdrPerson; }
            set { SetPropChanged(ref m_currentAdrPerson, value); }
        }

        public TaxPrsData CurrentTaxPerson {
            get { return m_currentTaxPerson; }
            set { SetPropChanged(ref m_currentTaxPerson, value); }
        }

        /// <summary>
        /// The handler is removed from the old location before the field changes and added to the
        /// new one afterwards, so at most one location is observed at a time.
        /// </summary>
        public AdrLocAssign CurrentLocAssign {
            get { return m_currentLocAssign; }
            set {
                CurrentLocAssign?.PropChanged.DelHandler(OnLocAssign_PropertyChanged);
                // Setting a location, also the same one again, fires a synthetic city change so the
                // tax town list and tax person refresh as if the city had been edited.
                SetPropChanged(ref m_currentLocAssign, value);
                OnLocAssign_PropertyChanged(null, new PropertyChangedEventArgs("vrtLOC_CITY"));
                CurrentLocAssign?.PropChanged.AddHandler(OnLocAssign_PropertyChanged);
            }
        }

        /// <summary>
        /// Reacts only in the taxpayer edit view and only to the city property; other edits of the
        /// location are ignored.
        /// </summary>
        private void OnLocAssign_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (EditView == EContactView.Taxpayer && e.PropertyName.Equals("vrtLOC_CITY")) {
                // produce list
                SetBFSList();
                var adrPrs = CurrentAdrPerson;
                var taxPrs = (TaxPrsData)null;
                // With a location, this looks up the person's tax person for that location or
                // creates an unsaved one linked to both keys. Without a location, the tax person
                // becomes null.
                if (m_currentLocAssign != null) {
                    // get records of dependant objects
                    var taxPersons = (m_taxPrsList as IObjList<TaxPrsData>).GetForeignKeys(TaxPrsData.EField.keyADRPRS, adrPrs.RecKEY, true, false);
                    if (taxPersons.IsUsed()) {
                        taxPrs = taxPersons.Where(x => x.keyLOCASSIGN == m_currentLocAssign.RecKEY).FirstOrDefault();
                    }
                    if (taxPrs == null) {
                        // create a persistent clients record
                        taxPrs = AppClient.Current.CreateObjItem<TaxPrsData>(0);
                        taxPrs.keyADRPRS = adrPrs.RecKEY;
                        taxPrs.keyLOCASSIGN = m_currentLocAssign.RecKEY;
                        taxPrs.FinalizeObjInit();
                    }
                }
                CurrentTaxPerson = taxPrs;
                // A person whose entity is Legal gets the juristic form type; every other case,
                // including no person, gets the individual one.
                CurrentTaxType = (adrPrs?.fldENTITY == EAdrSex.Legal) ? ETaxFormType.Juristic : ETaxFormType.Individual;
            }
        }

        /// <summary>
        /// Rebuilds the town choices for the current location inside a begin/end update bracket. It
        /// then preselects the town that GetTaxTowns reports, which is null when no town matches.
        /// </summary>
        private void SetBFSList() {
            TaxTownLine[] bfsTowns = TaxTownChoice.GetTaxTowns(2020, CurrentLocAssign, out TaxTownLine currentTown);
            // empty and update UI list
            vrtBFSList.BeginUpdate(false);
            vrtBFSList.Clear();
            foreach (var candidate in bfsTowns) {
                vrtBFSList.Add(candidate);
            }
            // finish UI empty and update
            vrtBFSList.EndUpdate();
            CurrentBfsTown = currentTown;
        }

        public TaxTownLine CurrentBfsTown {
            get { return m_currentBfsTown; }
            set { SetPropChanged(ref m_currentBfsTown, value); }
        }

        public ETaxFormType CurrentTaxType {
            get { return m_currentTaxType; }
            set { SetPropChanged(ref m_currentTaxType, value); }
        }

        public ETaxFormYear CurrentTaxYear {
            get { return m_currentTaxYear; }
            set { SetPropChanged(ref m_currentTaxYear, value); }
        }

        /// <summary>
        /// IsCreationView and IsChoiceView act as one switch: setting either writes the other's
        /// field to the inverse, raises its change and recomputes the current person.
        /// </summary>
        public bool IsCreationView {
            get { return m_isCreationView; }
            set {
                SetPropChanged(ref m_isCreationView, value);
                m_isChoiceView = !m_isCreationView;
                RaisePropChanged(nameof(IsChoiceView));
                SetCurrentPerson();
            }
        }

        public bool IsChoiceView {
            get { return m_isChoiceView; }
            set {
                SetPropChanged(ref m_isChoiceView, value);
                m_isCreationView = !m_isChoiceView;
                RaisePropChanged(nameof(IsCreationView));
                SetCurrentPerson();
            }
        }

        public EContactView ListFilter {
            get { return m_listFilter; }
            set { SetPropChanged(ref m_listFilter, value); }
        }

        public EContactView EditView {
            get { return m_editView; }
            set { SetPropChanged(ref m_editView, value); }
        }

        #endregion

        #region sub viewmodels

        public AdrPrsEditVM PrsEditVM {
            get { return m_prsEditVM; }
            private set { SetPropChanged(ref m_prsEditVM, value); }
        }

        #endregion

        #region private

        /// <summary>
        /// Ors the scope flag for the edit view into the person's existing flags; views without a
        /// case leave the flags unchanged.
        /// </summary>
        private void EnsureEditFlags(AdrPrsData adrPrsData) {
            switch (EditView) {
                case EContactView.Officer:
                adrPrsData.fldSCOPE |= EAdrScope.Admin;
                break;
                case EContactView.Taxpayer:
                adrPrsData.fldSCOPE |= EAdrScope.Tax;
                break;
                case EContactView.Person:
                // the salary page's browser ("Mitarbeiter"): the person becomes an employee
                adrPrsData.fldSCOPE |= EAdrScope.Salary;
                break;
            }
        }

        /// <summary>
        /// Adds tax person writes to the pending entity request and then fires it, doing nothing
        /// when no request was composed. Only the taxpayer edit view adds writes.
        /// </summary>
        private void FinalizeEntityRequest() {
            if (EntityRequest != null) {
                if (EditView == EContactView.Taxpayer) {
                    // take the current person in work
                    var adrPerson = CurrentAdrPerson;
                    // take an existing tax person otherwise create new and populate
                    var taxPerson = CurrentTaxPerson ?? AppClient.Current.CreateObjItem<TaxPrsData>(0);
                    // populate the tax person from other selections done
                    taxPerson.fldTAXCANTON = CurrentBfsTown.Canton.ToEnum<EAdm1CH>();
                    taxPerson.fldFORMTYPE = CurrentTaxType;
                    taxPerson.fldTAXBFS = CurrentBfsTown.ItemKey;
                    taxPerson.fldMINYEAR = CurrentTaxYear;
                    taxPerson.fldTAXYEAR = CurrentTaxYear;
                    // write controlo
                    if (taxPerson != null && taxPerson.RecKEY == 0) {
                        taxPerson.IsDirty = false;
                        // - new objebt
                        taxPerson.InvalidateBags();
                        EntityRequest.AddEntityWrite(taxPerson, false);
                        // - relate it to the saved person
                        EntityRequest.AddQueryAction(EEntityCmdType.AttachEntity, adrPerson, taxPerson, (int)TaxPrsData.EField.keyADRPRS);
                    }
                }
                // now finalize
                EntityRequest.InvokeForget();
            }
        }

        /// <summary>Checks if adr person (adr) + taxy person yeai is fitting for save.</summary>
        private bool IsContactValid => (CurrentAdrPerson) is { } p && !p.HasErrors && (
                p.fldKEY.IsUsed()) && (
                p.fldLEGALNAME.IsUsed() ||
                p.fldLASTNAME.IsUsed()

                ) && (EditView == EContactView.Taxpayer ? (
                    CurrentLocAssign != null &&
                    CurrentTaxYear != 0 &&
                    CurrentBfsTown != null &&
                    (CurrentTaxPerson == null || CurrentTaxPerson.RecKEY == 0)
                ) : true);

        #endregion

        #region commands

        /// <summary>
        /// Writes the selected person back with the edit view's scope flag added, reports its GUID
        /// as dialog result and fires the request. The dialog closes even when no person row is
        /// selected, and then no request is sent.
        /// </summary>
        private void ExeBrowserChooseCmd(object param) {
            var person = CurrentRow as AdrPrsData;
            if (person != null) {
                EnsureEditFlags(person);
                person.IsDirty = false;
                // - is an existing object
                person.InvalidateBags();
                EntityRequest = IxmeFen.Messaging.EntityRequest.Compose();
                EntityRequest.AddEntityWrite(person, false);
                // for xaml user (adr,org or tax) person
                IsDialogResult = true;
                ResultData = person?.RecGUID;
                FinalizeEntityRequest();
            }
            // also close default
            CloseAction();
        }

        /// <summary>
        /// Choice needs the choice pane and a valid contact: no errors, a key, a legal or last
        /// name, and in taxpayer view also a location, a nonzero year, a town and no saved tax
        /// person.
        /// </summary>
        public bool CanBrowserChooseCmd(object param) {
            return IsChoiceView && IsContactValid;
        }

        /// <summary>
        /// The editor composes the request for its changes; unlike choice, the result data here is
        /// the person object itself rather than its GUID.
        /// </summary>
        private void ExeBrowserCreateCmd(object param) {
            IsDialogResult = true;
            EntityRequest = PrsEditVM.PersistChanges();
            // for xaml user (adr,org or tax) person
            ResultData = PrsEditVM.AdrPerson;
            FinalizeEntityRequest();
            // also close default
            CloseAction();
        }

        public bool CanBrowserCreateCmd(object param) {
            return IsCreationView && IsContactValid;
        }

        #endregion
    }

    /// <summary>
    /// The tax towns of a location's postcode (the contact browser's choice list) and the one it
    /// preselects.
    /// </summary>
    public static class TaxTownChoice {

        /// <summary>
        /// Returns the tax towns for the location's postcode in the given year and outputs the one
        /// to preselect. A missing location, an empty postcode or a postcode below 1000 yields an
        /// empty array and a null town.
        /// </summary>
        public static TaxTownLine[] GetTaxTowns(int year, AdrLocAssign locAssign, out TaxTownLine currentTown) {
            IEnumItem[] bfsTowns = null;
            TaxTownLine candidate = null;
            var result = new List<TaxTownLine>();
            currentTown = null;

            if (locAssign != null && locAssign.fldZIP.IsUsed()) {
                int taxZip = locAssign.fldZIP.ToInteger();
                if (taxZip >= 1000) {
                    bfsTowns = TaxTownStorage.Current.GetBFSTowns(year, taxZip);

                    // When the postcode gives no towns, the canton's town list is searched for the
                    // location's city, ignoring case. The first match becomes one synthetic line
                    // built from postcode, canton, town key and city.
                    if (!bfsTowns.IsUsed() && locAssign.fldCITY.IsUsed() && locAssign.fldREGION.IsUsed()) {
                        string city = locAssign.fldCITY;
                        EAdm1CH canton = locAssign.fldREGION.ToEnum<EAdm1CH>();
                        IEnumItem[] towns = TaxRateStorage.Current.GetBFSList(canton, year);
                        for (int i = 0; i < towns?.Length; i++) {
                            if (towns[i].ItemName.Equals(city, StringComparison.OrdinalIgnoreCase)) {
                                bfsTowns = new TaxTownLine[1] { new TaxTownLine($"{taxZip};{100};{canton};{towns[i].ItemKey};{city};;") };
                                break;
                            }
                        }
                    }
                    if (bfsTowns.IsUsed()) {
                        // handle multiple taxtowns
                        for (int i = 0; i < bfsTowns.Length; i++) {
                            candidate = bfsTowns[i] as TaxTownLine;
                            // Keeps the town with the largest PrcTown, and on ties the earlier one
                            // stays. Example: PrcTown values 40 then 60 preselect the second town,
                            // and both are listed.
                            if (currentTown == null || candidate.PrcTown > currentTown.PrcTown) {
                                currentTown = candidate;
                            }
                            result.Add(candidate);
                        }
                    }
                }
            }
            return result.ToArray();
        }
    }
}

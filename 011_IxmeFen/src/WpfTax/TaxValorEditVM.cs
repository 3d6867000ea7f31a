/*
 * A view model that looks up securities and bullion in a tax value store and writes the chosen one
 * into the tax line being edited. The line's key title or its search cell is read and parsed, and
 * the line's input kind decides whether RunValorQuery or RunBuillonQuery runs. Setting
 * InstrumentList, InstrumentItem and PaymentList cascades: a new list clears its selection, and a
 * new instrument fills its payments and writes itself into the line. Bullion goes through
 * BuillonItem, which writes into the line's cells through ReadBuillonItem. Assigning IctLine hooks
 * the line's search cell, so typing in it starts a search.
 */
using IxmeFen.List;
using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using IxmeFen.WpfFunc;
using Perst;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeFen.WpfTax
{
        public class TaxValorEditVM : PropNotify
        {
                /// <summary>
                /// Source of the tax year and of the value store; every TaxValorAccess read goes
                /// through it, so it must be set before any query.
                /// </summary>
                TaxData m_taxData;

                public VMCommand               ValorSearchCmd  { get; private set; }
                public VMCommand               ValorBrowseCmd  { get; private set; }

                public TaxValorAccess          TaxValorAccess { get { return m_taxData.TaxValorAccess; } }

                ITaxValorInstrument[]   m_instrumentList;
                ITaxValorInstrument     m_instrumentItem;
                ITaxValorPayment[]      m_paymentList;
                ITaxValorPayment        m_paymentItem;

                NotifyCollection<ITaxValorInstrument> m_buillonList;
                ITaxValorInstrument  m_buillonItem;
                string               m_buillonFilter;
                Predicate<object>    m_listFilterBuillonPredicate;

                public string MTBondLabel1 { get; private set; }
                public string MTBondLabel2 { get; private set; }
                public string MTBondLabel3 { get; private set; }
                public string MTBondLabel4 { get; private set; }
                public string MTBondLabel5 { get; private set; }
                public string MTBondLabel6 { get; private set; }
                public string MTBondLabel7 { get; private set; }
                public string MTBondLabel8 { get; private set; }
                public string MTBondLabel9 { get; private set; }

                DisplayMtBondItem[] m_mtBondList;
                /// <summary>
                /// Line currently being edited; the search handler is attached to it, and the
                /// bullion path writes into its cells without a null check.
                /// </summary>
                TLine_CHN_ICT m_ictLine;

                public TaxValorEditVM(TaxData taxData)
                {
                        m_taxData = taxData;

                        int taxYear = m_taxData.TaxYear;

                        // The first label spans 1 to 6 and each later one spans twelve, ending at
                        // 102; all nine depend only on the tax year given here.
                        MTBondLabel1 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 1, 6);
                        MTBondLabel2 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 7, 18);
                        MTBondLabel3 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 19, 30);
                        MTBondLabel4 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 31, 42);
                        MTBondLabel5 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 43, 54);
                        MTBondLabel6 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 55, 66);
                        MTBondLabel7 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 67, 78);
                        MTBondLabel8 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 79, 90);
                        MTBondLabel9 = DisplayMtBondItem.GetMTBLabel(m_taxData.TaxYear, 91, 102);

                        ValorSearchCmd = new VMCommand(CmdValorSearch, null);
                        ValorBrowseCmd = new VMCommand(CmdValorBrowse, null);
                }

                /// <summary>
                /// Closes the shared store; after this IsOpened is expected to be false, so later
                /// queries return false without touching the lists.
                /// </summary>
                public void ShutDown()
                {
                        TaxValorAccess.CloseStore();
                }
                
                /// <summary>
                /// A search for a number looks up one security; any other text matches issuer
                /// names. Example: key 0 and text "123456" looks up 123456, while text "abc" takes
                /// the name path. Returns false when the store is closed, leaving the lists
                /// unchanged.
                /// </summary>
                public bool RunValorQuery(int valorKey, string searchContent, bool isRecalc)
                {
                        bool retSuccess = false;

                        // True for a nonzero key or text that parses to a positive integer; a
                        // negative key still counts here, though the lookup below then falls back
                        // to the text.
                        bool hasValor = (valorKey != 0)  ||  searchContent.ToInteger() > 0;

                        if (TaxValorAccess.IsOpened)
                        {
                                if (hasValor)
                                {
                                        // we expect not more than 1 user hit

                                        security valorItem = null;

                                        int uaValor = 0;

                                        if (valorKey > 0)
                                        {
                                                uaValor = valorKey;
                                        }
                                        else
                                        {
                                                uaValor = searchContent.ToInteger();
                                        }

                                        if (uaValor != 0)
                                        {
                                                // Lookup by valor number in the valor index; no hit
                                                // gives a null list, which also clears the selected
                                                // instrument.
                                                valorItem = TaxValorAccess.IdxValor.Get(uaValor);
                                        }

                                        if (valorItem != null)
                                        {
                                                // Issuer name, appendix and country are not stored
                                                // on the security itself and must be filled in
                                                // before the item is shown.
                                                GetIssuerProps(ref valorItem, TaxValorAccess);

                                                InstrumentList = new ITaxValorInstrument[] { valorItem as ITaxValorInstrument };
                                        }
                                        else
                                        {
                                                InstrumentList = null;
                                        }
                                }
                                else
                                {
                                        // we could get many user hits

                                        string searchPart = searchContent?.ToLower();

                                        // Every issuer whose name holds the text in any case is a
                                        // hit, so a short text can return many issuers.
                                        List<institution> issuerList =
                                                            TaxValorAccess.IdxIssuer
                                                                .Where(itm => itm.institutionName.Contains(searchPart, StringComparison.OrdinalIgnoreCase))
                                                                .ToList();

                                        var valorList = new List<security>();

                                        foreach (institution issuer in issuerList)
                                        {
                                                // Range query with equal lower and upper bounds,
                                                // returning the securities of that one issuer.
                                                security[] valorItemsInIssuer = TaxValorAccess.IdxItems.Get(issuer.RecId, issuer.RecId);

                                                security valor1st = null;

                                                if (valorItemsInIssuer.Length > 0)
                                                {
                                                        valor1st = valorItemsInIssuer[0];
                                                        // Only the first security's issuer is looked up; the
                                                        // later ones copy its values, which saves one index
                                                        // read per security.
                                                        GetIssuerProps(ref valor1st, TaxValorAccess);
                                                }

                                                // assign issuer props to all valors

                                                for (int idx = 1; idx < valorItemsInIssuer.Length; idx++)
                                                {
                                                        valorItemsInIssuer[idx].IssuerName = valor1st.IssuerName;
                                                        valorItemsInIssuer[idx].IssuerAppendix = valor1st.IssuerAppendix;
                                                        valorItemsInIssuer[idx].IssuerCountry = valor1st.IssuerCountry;
                                                }

                                                valorList.AddRange(valorItemsInIssuer);
                                        }

                                        // Hits from all issuers are merged and sorted by issuer
                                        // name, so securities of one issuer end up together.
                                        InstrumentList = valorList.OrderBy(itm => itm.IssuerName).Cast<ITaxValorInstrument>().ToArray();
                                }

                                // A missing line counts as an empty title, so the first hit gets
                                // selected.
                                bool isLineEditEmpty = m_ictLine?.CellKeyTitle.IsEmpty ?? true;

                                // A line that already has a title is only overwritten on
                                // recalculation, so a user-entered title survives a plain search;
                                // in that case the hits are listed without selecting one.
                                if (isRecalc || isLineEditEmpty)
                                {
                                        // Must run after InstrumentList is assigned, because
                                        // assigning a new list clears InstrumentItem.
                                        InstrumentItem = InstrumentList?.FirstOrDefault();

                                        retSuccess = InstrumentItem != null;
                                }
                                else
                                {
                                        // Here success only means hits were found; nothing is
                                        // selected, so the line keeps its title.
                                        retSuccess = InstrumentList?.Length > 0;
                                }
                        }

                        return retSuccess;
                }

                /// <summary>
                /// With a closed store the issuer stays null and all three issuer fields are set to
                /// null.
                /// </summary>
                void GetIssuerProps(ref security valorItem, TaxValorAccess taxValorAccess)
                {
                        institution issuer = null;

                        if (taxValorAccess.IsOpened)
                        {
                                issuer = taxValorAccess.IdxIssuer.Get(valorItem.InstitutionId);
                        }

                        valorItem.IssuerName = issuer?.institutionName;
                        valorItem.IssuerAppendix = issuer?.institutionAppendix;
                        valorItem.IssuerCountry = issuer?.country;
                }

                /// <summary>
                /// Bound list of hits; replacing it with a different array resets the selection to
                /// null, which in turn clears the payments.
                /// </summary>
                public ITaxValorInstrument[] InstrumentList
                {
                        get { return m_instrumentList; }
                        private set
                        {
                                if (SetPropChanged(ref m_instrumentList, value))
                                {
                                        InstrumentItem = null;
                                }
                        }
                }

                public ITaxValorInstrument InstrumentItem
                {
                        get { return m_instrumentItem; }
                        // Selecting an instrument fills the payment list, selects its first
                        // payment, and writes the instrument into the line. Clearing it clears the
                        // payments. An instrument without a payment list leaves the previous
                        // payments in place.
                        set
                        {
                                if (SetPropChanged(ref m_instrumentItem, value))
                                {
                                        if (m_instrumentItem != null)
                                        {
                                                if (m_instrumentItem.PaymentList != null)
                                                {
                                                        PaymentList = m_instrumentItem.PaymentList.Cast<ITaxValorPayment>().ToArray();

                                                        PaymentItem = PaymentList?.FirstOrDefault();
                                                }

                                                m_ictLine?.ReadInstrumentItem(m_instrumentItem);
                                        }
                                        else
                                        {
                                                PaymentList = null;
                                        }
                                }
                        }
                }

                /// <summary>
                /// A new payment array also drops the selected payment.
                /// </summary>
                public ITaxValorPayment[] PaymentList
                {
                        get { return m_paymentList; }
                        private set
                        {
                                if (SetPropChanged(ref m_paymentList, value))
                                {
                                        PaymentItem = null;
                                }
                        }
                }

                public ITaxValorPayment PaymentItem
                {
                        get { return m_paymentItem; }
                        set
                        {
                                SetPropChanged(ref m_paymentItem, value);
                        }
                }

                /// <summary>
                /// Loaded once from the bullion index when first read and then kept; filtering is
                /// done later by the bound view through ListFilterBuillonPredicate.
                /// </summary>
                public NotifyCollection<ITaxValorInstrument> BuillonList
                {
                        get
                        {
                                if (m_buillonList == null)
                                {
                                        IEnumerable<ITaxValorInstrument>
                                        bulList = TaxValorAccess?.IdxBuillon.ToList().Cast<ITaxValorInstrument>();

                                        m_buillonList = new NotifyCollection<ITaxValorInstrument>();

                                        m_buillonList.AddList(bulList);
                                }

                                return m_buillonList;
                        }
                }

                public ITaxValorInstrument BuillonItem
                {
                        get { return m_buillonItem; }
                        set
                        {
                                // Writes into the line only when the selection really changes, so
                                // setting the same item again leaves the cells untouched.
                                if (SetPropChanged(ref m_buillonItem, value)) ReadBuillonItem();
                        }
                }

                /// <summary>
                /// Key 0 clears the selection and returns false. Otherwise the filter is cleared
                /// and the first bullion with that valor number is taken.
                /// </summary>
                public bool RunBuillonQuery(int valorKey, bool isRecalc)
                {
                        bool retSuccess = false;

                        if (valorKey == 0)
                        {
                                BuillonItem = null;
                        }
                        else
                        {
                                ITaxValorInstrument buillonHit = null;

                                // When the filter text actually changes, the setter resets the
                                // bound list, so the hit shows up in an unfiltered list.
                                BuillonFilter = string.Empty;

                                // Linear scan, ending at the first item whose valor number equals
                                // the key.
                                for (int idx = 0; idx < m_buillonList.Count; idx++)
                                {
                                        if (m_buillonList[idx].ValorNumber == valorKey)
                                        {
                                                buillonHit = m_buillonList[idx];
                                                break;
                                        }
                                }

                                retSuccess = buillonHit != null;

                                // is called also while editing the line edit
                                // avoid recursive editing of the same line edit
                                if (isRecalc)
                                {
                                        BuillonItem = buillonHit;
                                }
                                else
                                {
                                        // The assignment is queued on the UI dispatcher rather
                                        // than run now, so writing the line's cells waits until
                                        // the current edit has finished.
                                        UIHelper.GetDispatcher()
                                        .InvokeForgetOnInput(new Action(() => BuillonItem = buillonHit));
                                }
                        }

                        return retSuccess;
                }

                /// <summary>
                /// Copies the chosen bullion into the line: a count of 1 if the count is empty, the
                /// valor number as key title, the title text and the year-end value. Nothing
                /// happens when no item is selected.
                /// </summary>
                public void ReadBuillonItem()
                {    
                        if (m_buillonItem != null)
                        {
                                if (m_ictLine.CellCount.GetValue().IsEmpty) m_ictLine.CellCount.SetValue((ValDblK1)1d);
                                
                                
                                string titleCaption = m_buillonItem.ValorNumber.ToString();
                                m_ictLine.CellKeyTitle.SetValue(titleCaption);

                                m_ictLine.CellTxtTitle.SetTextVal(m_buillonItem.TitleCaption);
                                m_ictLine.CellTitValue.SetCalcVal((ValDblK1)m_buillonItem.YearEndValue.ToDouble());
                        }
                }

                /// <summary>
                /// Each change of the filter text resets the bullion list, so the bound view calls
                /// the filter predicate again for every item.
                /// </summary>
                public string BuillonFilter { get { return m_buillonFilter; } set { SetPropChanged(ref m_buillonFilter, value, () => BuillonList.NotifyReset()); } }

                /// <summary>
                /// Blank filter keeps all items. A leading digit makes it a prefix match on the
                /// valor number, so "12" keeps 1234. Otherwise every space-separated word must
                /// appear in the title, in any case: "gold bar" needs both words.
                /// </summary>
                bool ListFilterBuillonCallback(object buillonItem)
                {
                        if (BuillonFilter.IsBlank()) return true;

                        var taxYearItem = buillonItem as ITaxValorInstrument;

                        if (taxYearItem != null)
                        if (char.IsDigit(BuillonFilter[0]))
                        {
                                return taxYearItem.ValorNumber.ToString().StartsWith(BuillonFilter);
                        }
                        else
                        {
                                bool found = true;

                                // Double spaces give empty words, and Contains with an empty
                                // string is true, so they don't narrow the result.
                                string[] filterMembers = BuillonFilter.Split(' ');

                                foreach (string filterMem  in filterMembers)
                                {
                                        found = found 
                                             && taxYearItem.TitleCaption.Contains(filterMem, StringComparison.InvariantCultureIgnoreCase);
                                }

                                return found;
                        }

                        // Items that are not instruments are filtered out.
                        return false;
                }

                public Predicate<object> ListFilterBuillonPredicate
                {
                        // Created once and cached, so the bound view always gets the same delegate
                        // instance.
                        get { return m_listFilterBuillonPredicate ?? (m_listFilterBuillonPredicate = new Predicate<object>(ListFilterBuillonCallback)); }
                }

                /// <summary>
                /// Built on first read from the tax year and four fixed rates, then cached; later
                /// changes to the tax year don't rebuild it.
                /// </summary>
                public DisplayMtBondItem[] MTBondList
                {
                        get
                        {
                                if (m_mtBondList == null)
                                {
                                        var valuelist = new List<DisplayMtBondItem>();

                                        int taxYear = m_taxData.TaxYear;

                                        valuelist.Add(new DisplayMtBondItem(taxYear, 0.75));
                                        valuelist.Add(new DisplayMtBondItem(taxYear, 0.50));
                                        valuelist.Add(new DisplayMtBondItem(taxYear, 0.25));
                                        valuelist.Add(new DisplayMtBondItem(taxYear, 0.01));

                                        m_mtBondList = valuelist.ToArray();
                                }

                                return m_mtBondList;
                        }
                }

                /// <summary>
                /// Switching lines moves the search-cell handler from the old line to the new one,
                /// clears the selection, and then searches once with the new line's key title.
                /// </summary>
                public TLine_CHN_ICT IctLine
                {
                        get
                        {
                                return m_ictLine;
                        }
                        set
                        {
                                // remove old handler

                                if (m_ictLine != null)
                                        m_ictLine.CellValorSearch.ValueChanged.DelHandler(OnValorSearch_ValueChanged);

                                // set new iCTaxLine

                                SetPropChanged(ref m_ictLine, value);

                                // Clears the payments too, so nothing from the previous line stays
                                // visible.
                                InstrumentItem = null;

                                if (m_ictLine != null)
                                {
                                        // Passing no search text makes the search read the key
                                        // title, so a line that already has a value shows its
                                        // instrument.
                                        InvokeLineValorSearch(m_ictLine, null, false);

                                        m_ictLine.GetColCell(TaxDefines.ECol_CHN_ICT.ValorSearch, true)
                                                .ValueChanged.AddHandler(OnValorSearch_ValueChanged);
                                }
                        }
                }

                /// <summary>
                /// Only edits of the cell's value start a search; changes that happen while the
                /// line updates itself are skipped.
                /// </summary>
                void OnValorSearch_ValueChanged(object sender, ValueChangedArgs e)
                {
                        // prevent calls while internally updating kill the edit WND

                        if (e.PropertyName == nameof(ITaxCell.EditValue) && !m_ictLine.IsWithinUpdate)
                        {
                                InvokeLineValorSearch(m_ictLine, (string)e.NewValue, false);
                        }
                }

                /// <summary>
                /// Search text defaults to the key title with spaces removed: "1 234 567" gives
                /// 1234567. Text that is not a number gives 0 and, for securities, takes the name
                /// path. Any failure, including a missing line or empty text, clears the instrument
                /// list, the instrument and the bullion.
                /// </summary>
                public bool InvokeLineValorSearch(TLine_CHN_ICT ictLine,  string valorSearch = null, bool isRecalc = false)
                {
                        bool retSuccess = false;

                        if (ictLine != null)
                        {
                                // A line passed in directly becomes the current line, but no
                                // handler is attached to it here; that only happens in the IctLine
                                // setter.
                                if (m_ictLine != ictLine) m_ictLine = ictLine;

                                string txtSearch = valorSearch ?? ictLine.CellKeyTitle?.GetValue()?.Replace(" ", "");

                                int uaSearch = 0;
                                Int32.TryParse(txtSearch, out uaSearch);

                                if (txtSearch.IsUsed())
                                switch (m_ictLine.ValorInput)
                                {
                                        // Passes both the parsed number and the raw text, so a
                                        // search for text without digits still works by issuer
                                        // name.
                                        case TaxDefines.ETaxValorInput.Valor: retSuccess = RunValorQuery (uaSearch, txtSearch, isRecalc); break;
                                        case TaxDefines.ETaxValorInput.Bullion: retSuccess = RunBuillonQuery(uaSearch, isRecalc); break;
                                }
                        }

                        // Resetting on failure keeps old hits from showing next to a line that no
                        // longer matches them.
                        if (!retSuccess)
                        {
                                InstrumentList = null;
                                InstrumentItem = null;
                                BuillonItem    = null;
                        }

                        return retSuccess;
                }

                /// <summary>
                /// Runs the search typed into the line's search cell as a text search with no key,
                /// and does nothing without a line or text.
                /// </summary>
                void CmdValorSearch(object param)
                {
                        string txtValor = m_ictLine?.CellValorSearch.GetValue();

                        if (txtValor.IsUsed())
                        {
                                // The search runs on the UI thread, as it sets bound properties
                                // and the line's cells; its result is not used.
                                RunValorQuery(0, txtValor, false);
                        }
                }


                /// <summary>
                /// Opens a web page in the default browser: the rate list for the form year, or,
                /// for a positive valor number, that security's page at year end, e.g. form year
                /// 2023 becomes the date part 20231231.
                /// </summary>
                void CmdValorBrowse(object param)
                {
                        int fy = (int)m_taxData.TaxFormYear;

                        // The key title is preferred; the search cell is used only when the line
                        // has no key title.
                        string txtValor = m_ictLine?.CellKeyTitle?.GetValue()?.Replace(" ", "") ?? (m_ictLine?.CellValorSearch.GetValue());

                        var uriICTax = new Uri($"https://www.ictax.admin.ch/extern/de.html#/ratelist/{fy}");

                        if (txtValor.IsUsed())
                        {
                                int uaValor = txtValor != null ? txtValor.ToInteger() : 0;

                                if (uaValor > 0)
                                {
                                        uriICTax = new Uri($"https://www.ictax.admin.ch/extern/de.html#/security/{uaValor}/{fy}1231");
                                }
                        }

                        try
                        {
                                // Any error while starting the browser is caught and ignored, so
                                // the command fails silently.
                                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uriICTax.AbsoluteUri) { UseShellExecute = true });
                        }
                        catch {} // nop
                }


        }
}

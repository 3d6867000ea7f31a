/*
 * Reads a salary certificate XML from XmlResultVM.XmlContent, matches it to person 1 or 2 of
 * TaxData by social security number or first name, and lets the user copy employer, period and net
 * income into a line of that person's income table. ReadSalary, normally reached through
 * EnsureData, deserializes the certificate into the Data* properties and sets PrsIdx. It then
 * scans the income table, snapshots every active line that has data, and preselects the
 * same-employer line whose salary is nearest. RefreshSelection decides whether IncLineCurrent is
 * the free creation line or the chosen existing line, and ApplyValuesCmd writes into that line,
 * guarded by CanApplyValuesCmd. PersistXmlData keeps the edits by dropping the snapshots, while
 * DiscardXmlData writes them back and recalculates, so both rely on PrsIdx and the snapshots from
 * the last ReadSalary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using IxmeFen.Defines;
using IxmeFen.Document;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using IxmeFen.LA_CH;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxvaLin.net.elm;

namespace IxmeFen.ICT
{
    public class SalaryPdfDoc : PropNotify, IXmlDataVM
    {
        /// <summary>
        /// Raw data of each active income line that had data when ReadSalary ran, keyed by its
        /// index in TblLines; DiscardXmlData restores from it and PersistXmlData empties it.
        /// </summary>
        DictIntOf<byte[]>  m_bakIncData = new DictIntOf<byte[]>();

        bool               m_isUseNone      ;
        bool               m_isUseData      ;
        /// <summary>
        /// Starts true, so the creation line is the target until ReadSalary finds a same-employer
        /// line and sets this backing field to false directly, without running the setter's
        /// callback.
        /// </summary>
        bool               m_isIncomeNew = true;
        TLine_CHN_INC      m_curIncData     ;



        public VMCommand ApplyValuesCmd { get; private set; }

        public TaxData                 TaxData              { get; init; }
        public IXmlResultVM            XmlResultVM          { get; private set; }

        /// <summary>
        /// First inactive line of the person's income table, prepared with InitLine in ReadSalary;
        /// null if the table has no inactive line. It is shut again on discard, or on persist when
        /// it is not used.
        /// </summary>
        TLine_CHN_INC IncLineCreation
        {
            get;
            set;
        }

        /// <summary>
        /// Target of ExeApplyValuesCmd, assigned only in RefreshSelection; it is null when no line
        /// is available, and CanApplyValuesCmd then returns false.
        /// </summary>
        public TLine_CHN_INC IncLineCurrent
        {
            get;
            private set;
        }

        /// <summary>
        /// -1 after construction; ReadSalary sets 0 for person 1 or 1 for person 2, and the value
        /// is used as the view index into the income table.
        /// </summary>
        public int                     PrsIdx               { get; private set; }
        public string                  DataEmpName          { get; private set; }
        public string                  DataEmpZip           { get; private set; }
        public string                  DataPrsSSN           { get; private set; }
        public string                  DataPrsFirst         { get; private set; }
        public string                  DataPrsLast          { get; private set; }

        public int                     DataPerYear          { get; private set; }
        public DateTime                DataPeriod1          { get; private set; }
        public DateTime                DataPeriod2          { get; private set; }
        public bool                    DataPerPartial       { get; private set; }
        public string                  DataRemark           { get; private set; }
        public bool                    DataFreeTransport    { get; private set; }
        public bool                    DataLunchCheck       { get; private set; }

        public int                     DataNetIncome        { get; private set; }
        public int                     DataBVGDeduct        { get; private set; }
        public int                     DataBVGBuyIn         { get; private set; }

        public StringBuilder           ErrorList            { get; private set; }

        public List<TLine_CHN_INC>     LstIncData           { get; private set; }

        public bool                    CanReplace           { get; private set; }


        #region DispData

        string                  XmlContent           => XmlResultVM.XmlContent;
        EAdm1CH                 TaxCanton            => TaxData.TaxCanton;
        int                     TaxYear              => TaxData.TaxYear;

        public bool IsUseNone
        {
            get => m_isUseNone;
            // IsUseNone and IsUseData exclude each other. Setting one to true while the other is
            // true clears the other, and that nested setter call runs RefreshDisplay with both
            // flags false, which reaches the else branch and sets IsAssigned.
            set => SetPropChanged(ref m_isUseNone, value, ()=> RefreshDisplay(isUseNone:value, isUseData:false));
        }
        public bool IsUseData
        {
            get => m_isUseData;
            set => SetPropChanged(ref m_isUseData, value, ()=> RefreshDisplay(isUseNone:false, isUseData:value));
        }
        public bool IsIncomeNew
        {
            get => m_isIncomeNew;
            set => SetPropChanged(ref m_isIncomeNew, value, ()=> RefreshSelection());
        }
        public TLine_CHN_INC CurIncData
        {
            get => m_curIncData;
            set => SetPropChanged(ref m_curIncData, value, ()=> RefreshSelection());
        }

        /// <summary>
        /// False after a failed parse, for a certificate from another year, or when the net income
        /// is zero.
        /// </summary>
        public bool             HasData              => (DataPerYear == TaxYear 
                                                      && DataNetIncome != 0);
        public bool             HasPerson            => PrsIdx >  -1;
        public bool             HasIncData           => LstIncData.Count >  0;
        public bool             HasErrors            => ErrorList .Length > 0;

        public string           DisplayName
        {
            get
            {
                switch (TaxData.IsFrmNat)
                {
                    case false: return  "eLohnausweis";
                    default:    return$"LA {DataEmpName}";
                }
            }
        }
        /// <summary>
        /// For example, PrsIdx 1 with a certificate from another year gives "Person P2 - Jahr
        /// ungültig"; with a matching year DisplayWarning is null, so the text ends in a trailing
        /// space.
        /// </summary>
        public string           DisplayRange         => "Person "+(HasPerson ? (PrsIdx == 0 ? "P1" : "P2") : "??")+" "+DisplayWarning;
        string                  DisplayWarning       => DataPerYear == TaxYear ? null : "- Jahr ungültig";

        public string           DisplayPerson        => DataPrsFirst  +" "+ DataPrsLast;
        public string           DisplayPeriod
        {
            get
            {
                return DataPeriod1.ToShortDateString() 
                    +"-"
                    +DataPeriod2.ToShortDateString();
            }
        }
        public string           DisplayLunch         => "";

        #endregion DispData

        #region Construct

        public SalaryPdfDoc(TaxData taxData, IXmlResultVM xmlResultVM)
        {
            TaxData       = taxData;
            XmlResultVM   = xmlResultVM;

            PrsIdx        = -1;
            ErrorList     = new StringBuilder();
            LstIncData    = new List<TLine_CHN_INC>();

            // The command parameter is the ECol_CHN_INC column to apply, so the same command
            // serves each apply button.
            ApplyValuesCmd = new VMCommand(ExeApplyValuesCmd, CanApplyValuesCmd, null);
        }
        #endregion Construct

        /// <summary>
        /// Any parameter that is not one of the three handled columns does nothing. A full-year
        /// period clears both dates before turning the custom-date flag off.
        /// </summary>
        public virtual void ExeApplyValuesCmd(object param)
        {
            TLine_CHN_INC incLine = IncLineCurrent;

            switch (param)
            {
                case ECol_CHN_INC.Employer:
                {
                    incLine.JobsEmployer .SetObjVal(DataEmpName);
                }
                break;
                case ECol_CHN_INC.DateCustom:
                {
                    if (DataPerPartial)
                    {
                        incLine.JobsDateCustom.SetTaxVal(ValBool .True);
                        incLine.JobsDateFrom  .SetObjVal(DataPeriod1);
                        incLine.JobsDateTo    .SetObjVal(DataPeriod2);
                    }
                    else
                    {
                        incLine.JobsDateFrom  .ClearValue();
                        incLine.JobsDateTo    .ClearValue();
                        incLine.JobsDateCustom.SetTaxVal(ValBool .False);
                    }
                }
                break;
                case ECol_CHN_INC.EditSalary:
                {
                    incLine.EditSalary    .SetTaxVal((ValInt32)DataNetIncome);
                }
                break;
            }
        }
        public virtual bool CanApplyValuesCmd(object param)
        {
            // The null-conditional chain makes this false when there is no current line, and it is
            // also false when the employment value is not positive. Each column case below may
            // then only narrow the result.
            bool     isEnabled = IncLineCurrent?.JobsEmployment?.Int32Val > 0;

            if (    isEnabled
                && (param is ECol_CHN_INC cIdx))
            {
                TLine_CHN_INC incLine = IncLineCurrent;

                switch (cIdx)
                {
                    case ECol_CHN_INC.Employer:
                    {
                        isEnabled = !IsSameJobEmployer(incLine);
                    }
                    break;
                    case ECol_CHN_INC.DateCustom:
                    {
                        DateOnly  dateFrom  = incLine.JobsDateFrom.DateOnlyVal;
                        DateOnly  dateTo    = incLine.JobsDateTo  .DateOnlyVal;

                        // A partial period stays applicable until the line has custom dates
                        // switched on and both dates equal the certificate period; for example,
                        // 01.03 to 31.12 of the tax year already stored in the line disables the
                        // button.
                        if (DataPerPartial)
                        {
                            isEnabled = (incLine.JobsDateCustom.BooleanVal == false) ||

                                        (DataPerYear             != dateFrom.Year)   ||
                                        (DataPeriod1.DayOfYear   != dateFrom.DayOfYear) ||
                                        (DataPerYear             != dateTo  .Year)   ||
                                        (DataPeriod2.DayOfYear   != dateTo  .DayOfYear);
                        }
                        else
                        {
                            // For a full-year certificate there is only something to apply while
                            // the line still carries custom dates.
                            isEnabled = (incLine.JobsDateCustom.BooleanVal == true);
                        }
                    }
                    break;
                    case ECol_CHN_INC.EditSalary:
                    {
                        // The comparison is against MainSalary or SideSalary, not EditSalary. If
                        // both flags are set, the side-salary check runs last and wins; if neither
                        // is set, the button stays enabled.
                        if (incLine.IsMainSalary)
                        {
                            isEnabled = incLine.MainSalary.Int32Val != DataNetIncome;
                        }
                        if (incLine.IsSideSalary)
                        {
                            isEnabled = incLine.SideSalary.Int32Val != DataNetIncome;
                        }
                    }
                    break;
                }
            }


            return isEnabled;
        }

        #region Persistable

        public Task EnsureData()
        {
            // Legal-entity forms are marked assigned without reading anything. Otherwise the
            // certificate is read only while HasData is false, and the result is still marked
            // assigned if the read gives nothing usable.
            if (TaxData.IsFrmLeg) {
                XmlResultVM.IsAssigned = true;
            }
            else if (!HasData)
            {
                ReadSalary();
                if (!HasData) {
                    XmlResultVM.IsAssigned = true;
                }
            }

            return Task.CompletedTask;
        }
        public Task PersistXmlData()
        {
            if (TaxData.IsFrmNat)
            {
                // The creation line is shut when the user picked no data, picked an existing line,
                // or left the new line empty. When IncLineCreation is null the comparison is false
                // and nothing is called.
                if (IsUseNone || !IsIncomeNew || !IncLineCreation?.HasData==true) { IncLineCreation?.ShutLine(); }

                // Dropping the snapshots makes the applied edits final, so a later DiscardXmlData
                // has nothing to restore.
                m_bakIncData.Clear();
            }

            XmlResultVM.IsApplied = true;

            return Task.CompletedTask;
        }
        public Task DiscardXmlData()
        {
            IncLineCreation?.ShutLine();

            if (m_bakIncData.Count > 0)
            {
                // Snapshots exist only when ReadSalary matched a person, so PrsIdx is a valid view
                // index here.
                ITblCalc tblINC = TaxData.Tbl[ETblZHN.TblINC].View[PrsIdx].Calc;

                tblINC.BeginUpdate(false);
                {
                    foreach (var kvBak in m_bakIncData)
                    {
                        // Restoring raw data bypasses normal recalculation, so values and totals
                        // are recomputed manually inside the BeginUpdate/EndUpdate bracket.
                        tblINC.TblLines[kvBak.Key].SetRawData(kvBak.Value);
                    }

                    tblINC.ManualRecalcValues();
                    tblINC.ManualRecalcTots(null);
                }
                tblINC.EndUpdate();
            }

            return Task.CompletedTask;
        }

        #endregion Persistable

        public void ReadSalary()
        {
            // The Data* properties and PrsIdx are not reset here, so after a failed parse they
            // keep their earlier values.
            m_bakIncData.Clear();
            LstIncData.Clear();
            ErrorList.Clear();

            AdrDict         tadr = TaxData.Adr;
            // Dots and spaces are removed so that a formatted number such as "12.34 56" compares
            // equal to "123456" from the certificate.
            string          nspt = tadr[ETaxAdrFld.NatP1_SSN] ?.Value?.Replace(".","").Replace(" ","");
            string          nspb = tadr[ETaxAdrFld.NatP2_SSN] ?.Value?.Replace(".","").Replace(" ","");
            // Only the first token before a space or hyphen is kept, so "Meier-Huber" becomes
            // "Meier"; the first-name tokens are then matched with Contains.
            string          nlnt = tadr[ETaxAdrFld.NatP1_Last]?.Value?.Split(new char[]{' ', '-'})[0];
            string          nlnb = tadr[ETaxAdrFld.NatP2_Last]?.Value?.Split(new char[]{' ', '-'})[0];
            string          nfnt = tadr[ETaxAdrFld.NatP1_First]?.Value?.Split(new char[]{' ', '-'})[0];
            string          nfnb = tadr[ETaxAdrFld.NatP2_First]?.Value?.Split(new char[]{' ', '-'})[0];

            try {
                string                  swch = "http://www.swissdec.ch/schema/sd/";
                string                  schn = swch + "20130514";
                // The schema date after the base namespace is exactly 8 characters long, and every
                // occurrence of base plus date is replaced with the 20130514 namespace that the
                // serializer is bound to. If the base namespace is missing, IndexOf returns -1,
                // Substring throws, and the catch below records the error.
                int                     ibeg = XmlContent.IndexOf(swch);
                string                  sold = XmlContent.Substring(ibeg, swch.Length + 8);
                StringReader            elcr = new StringReader(XmlContent.Replace(sold, schn));
                XmlSerializer           xser = new XmlSerializer(typeof(SalaryDeclarationTaxAccBcdType), "http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB");
                SalaryDeclarationTaxAccBcdType
                                        laCH = (SalaryDeclarationTaxAccBcdType)xser.Deserialize(elcr);
                // The as-cast yields null for any other item type, and the later Period access
                // then throws into the catch.
                TaxSalaryType           tSDX = laCH.Item as TaxSalaryType;

                DataEmpName   = laCH.Company      .HRRCName;
                DataEmpZip    = laCH.Company      .ZIP;
                DataPrsSSN    = laCH.PersonID.Item?.ToString();
                DataPrsFirst  = laCH.PersonID     .Firstname;
                DataPrsLast   = laCH.PersonID     .Lastname;
                DataPerYear   = tSDX .Period      .from.Year;
                DataPeriod1   = tSDX .Period      .from;
                DataPeriod2   = tSDX .Period      .until;
                // The period counts as partial if it starts after 1 January or ends before day
                // 365; for example, 01.01 to 31.12 of a non-leap year gives days 1 and 365, which
                // is a full year.
                DataPerPartial= DataPeriod1.DayOfYear > 1 || DataPeriod2.DayOfYear < 365;

                // For another year only the identity and period fields are updated, so HasData
                // stays false.
                if (DataPerYear == TaxYear)
                {
                    DataRemark        = tSDX.Remark?.Trim();
                    DataFreeTransport = tSDX.FreeTransport != null;
                    DataLunchCheck    = tSDX.CanteenLunchCheck != null;

                    // Amounts are rounded away from zero at midpoints and stored as whole
                    // integers.
                    DataNetIncome     = (IntegerExt .ToInteger(tSDX .NetIncome                 .ToRounded(EMoney.None, MidpointRounding.AwayFromZero)));
                    // XmlSerializer leaves a value at its default when its Specified flag is
                    // false, so 0 is used explicitly in that case.
                    DataBVGDeduct     = !(tSDX .BVGLPPContribution.RegularSpecified ) ? 0 : IntegerExt .ToInteger(tSDX .BVGLPPContribution.Regular .ToRounded(EMoney.None, MidpointRounding.AwayFromZero));
                    DataBVGBuyIn      = !(tSDX .BVGLPPContribution.PurchaseSpecified) ? 0 : IntegerExt .ToInteger(tSDX .BVGLPPContribution.Purchase.ToRounded(EMoney.None, MidpointRounding.AwayFromZero));
                }
            }
            catch (Exception e) { ErrorList.Append(e.GetDescription()); }


            bool            maried   = TaxData.Prs[EPrsZHN.IsMarried].P0Col.BooleanVal;
            // A missing certificate number becomes an empty string, so it can still be compared
            // without a null check.
            string conSPT = DataPrsSSN?.Replace(".","").Replace(" ","") ?? string.Empty;
            // Person 1 matches by equal number, or when the certificate first name contains person
            // 1's first-name token.
            bool conSLT = conSPT.Equals(nspt) || (nfnt != null && DataPrsFirst?.Contains(nfnt) == true);

            // Person 2 is tested first and takes precedence, but only for married couples with a
            // used first name for person 2. With no match at all, PrsIdx keeps its previous value.
            if (   (maried && nfnb.IsUsed() &&
                         (  conSPT .Equals(nspb)
                         || DataPrsFirst?.Contains(nfnb) == true))) { PrsIdx = 1; }
            else if (conSLT)   { PrsIdx = 0; }


            if (HasPerson)
            {
                ITblCalc       tINC  = TaxData.Tbl[ETblZHN.TblINC]   .View[PrsIdx].Calc;

                TLine_CHN_INC  tlrow = null;
                List<TLine_CHN_INC>   alrow = new List<TLine_CHN_INC>();

                IncLineCreation = null;
                
                #region AddData
                // In one pass, the first inactive line becomes the creation line, and every active
                // line with data is listed and snapshotted by index; same-employer lines become
                // candidates.
                for (int cr = 0; cr < tINC.TblLines.Count; cr++)
                {
                    tlrow = ((TLine_CHN_INC)tINC.TblLines[cr]);

                    if (tlrow.IsActive == false)
                    {
                        if (IncLineCreation == null)
                        {
                            IncLineCreation = tlrow;
                            IncLineCreation.InitLine();
                        }
                    }
                    else if (tlrow.HasData)
                    {
                        if (IsSameJobEmployer(tlrow))
                        {
                            alrow.Add(tlrow);
                        }

                        LstIncData.Add(tlrow); m_bakIncData.MapValue(cr, tlrow.GetRawData());
                    }
                }

                if (alrow.IsUsed())
                {
                    // For example, net income 80000 with candidate salaries 75000 and 82000 gives
                    // differences 5000 and 2000, so the second line is chosen; on a tie the strict
                    // comparison keeps the earlier line.
                    int   dif=0, min=int.MaxValue, mnr=0;

                    // looking for incData of same JobEmployer with EditSalary nearest to DataNetIncome
                    for (int cr = 0; cr < alrow.Count; cr++)
                    {
                        dif = Math.Abs(alrow[cr].EditSalary.Int32Val - DataNetIncome);

                        if (dif < min)
                        {
                            min = dif;
                            mnr = cr;
                        }
                    }

                    // Backing fields are set directly so that the selection is refreshed only
                    // once, after the scan.
                    m_isIncomeNew   = false;
                    m_curIncData    = alrow[mnr];
                }
                #endregion AddData

            }


            RefreshSelection();
            // An empty property name is passed so that one notification covers every changed
            // property.
            RaisePropChanged(string.Empty);
        }

        /// <summary>
        /// Exact, case-sensitive comparison with the employer name from the certificate.
        /// </summary>
        bool IsSameJobEmployer(TLine_CHN_INC incLine) => incLine.JobsEmployer.StringVal == DataEmpName;

        void RefreshDisplay(bool isUseNone, bool isUseData)
        {
            if (isUseNone && IsUseData) {
                IsUseData = false;
            }
            else if(isUseData && IsUseNone) {
                IsUseNone = false;
            }
            else {
                XmlResultVM.IsAssigned = IsUseNone || IsUseData;
            }
        }
        void RefreshSelection()
        {
            // A new income, or no existing line, targets the creation line, which may be null.
            // With no choice yet, the first listed line is assigned through CurIncData, whose
            // setter calls this method again and reaches the last branch.
            if (    IsIncomeNew
                ||  LstIncData.Count == 0)
            {
                IncLineCurrent = IncLineCreation;
            }
            else if (CurIncData == null) {
                CurIncData = LstIncData.FirstOrDefault();
            }
            else {
                IncLineCurrent = CurIncData;
            }

            RaisePropChanged(nameof(IncLineCurrent));
        }
    }
}

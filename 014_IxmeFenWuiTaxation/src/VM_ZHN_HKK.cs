/*
 * Builds a frame of medical and accident cost items and a per-line table, links them into a chain
 * of running totals, and exports both to a diseaseAndAccidentExpensesType object. Setup must run
 * before Init, because Init and every later member read the m_frmView and m_tblView fields that
 * Setup assigns. Init wires each table column total into a frame cell, nets allowances against
 * expenses and subtracts a share item read from the separate DIS_KK2 frame. A trigger on the
 * table's calculation recomputes totals on a worker thread. GetXml0119 reads the same items and
 * reports a missing person when totals exist.
 */
using IxmeFen.eZH;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IxmeFen.WuiTaxation
{
    /*-------------------------------------------------------------
    DIS_KKO 	ZHN 	 Frame 	Kranken- und Unfallkosten
	---------------------------------------------------------------*/

    public class VM_ZHN_HKK : TaxFrmItem
    {
        // ELEMENTS ------------------------------
        private FrmView m_frmView;
        /// <summary>
        /// Both views stay null until Setup runs; Init, RunClear, EvalData, the recalculation
        /// trigger and GetXml0119 all dereference them.
        /// </summary>
        private TblView m_tblView;

        // CONSTRUCTOR ---------------------------
        public VM_ZHN_HKK()
            : base(ETaxFrmDisplay.Table, EFrmZHN.SteHKK)
        {
        }

        // OVERRIDE ------------------------------
        public override void Setup()
        {
            TaxData taxData = this.TaxData;
            int taxYear = taxData.TaxYear;
            object taxFrm = this.TaxForm;
            FrmView frmView = null;
            TblView tblView = null;

            // Drops the first two characters of DisplayName (for example "abXyz" gives "Xyz");
            // Substring throws if DisplayName is shorter than two characters. The result is passed
            // only to the CCalcDeduction item below.
            string tn = this.DisplayName.Substring(2);

            // init frame data
            m_frmView = frmView = taxData.Frm
                .InitData(EDatZHN.DIS_KKO, 1, new[] { typeof(EFrm_ZHN_HKK) })
                .Default;
            // Most amount items (C prefix, ValInt32, IntCol) are paired with a text item (T
            // prefix, string); TInFreeText is the one text item using StrCol instead of
            // StrRow2Col.
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInFranchise, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInFranchise, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInDoctor, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInDoctor, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInDentist, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInDentist, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInNursingStaff, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInNursingStaff, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInHospital, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInHospital, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInTherapy, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInFreeText, ECellFmts.StrCol);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInFreeTextAmount, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TInFreeTextAmount, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CEAInsurance, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TEAInsurance, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CEACostOfLiving, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TEAFreeText, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CEAFreeTextAmount, ECellFmts.IntCol);
            // These total and flatrate cells are editable IntCol cells, yet Init feeds each of
            // them from other cells' sums.
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CTotalAmountExpenses, ECellFmts.IntCol);
            frmView.InitItm<string>(taxFrm, EFrm_ZHN_HKK.TTotalAmountExpenses, ECellFmts.StrRow2Col);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CTotalAmountExpensesFlatrate, ECellFmts.IntCol);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInTotalAmount, ECellFmts.IntCol);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CInTotalAmountFlatrate, ECellFmts.IntCol);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CEATotalAmount, ECellFmts.IntCol);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CEATotalAmountFlatrate, ECellFmts.IntCol);
            // Both calculated items use the read-only IntColRO format; their values come only from
            // the sums wired in Init.
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CCalcTotalAmountExpenses, ECellFmts.IntColRO);
            frmView.InitItm<ValInt32>(taxFrm, EFrm_ZHN_HKK.CCalcDeduction, ECellFmts.IntColRO, null, tn);

            // init table data
            m_tblView = tblView = taxData.Tbl
                .InitData(ETblZHN.Tbl_ZHN_HKK, 1, typeof(ECol_ZHN_HKK), ETblDepth.None)
                .Default;
            // The eleven columns listed here are exactly the ones whose totals Init reads through
            // m_tblView.Tot, so a column removed here would break the lookups in Init.
            m_tblView.InitView<TCalc_ZHN_HKK>(taxFrm,
                    3, null, 1,
                    ECol_ZHN_HKK.ExpFranchise,
                    ECol_ZHN_HKK.ExpDoctor,
                    ECol_ZHN_HKK.ExpDentist,
                    ECol_ZHN_HKK.ExpNursingStaff,
                    ECol_ZHN_HKK.ExpHospital,
                    ECol_ZHN_HKK.ExpTherapy,
                    ECol_ZHN_HKK.ExpFreeText,
                    ECol_ZHN_HKK.AlwInsurance,
                    ECol_ZHN_HKK.AlwCostOfLiving,
                    ECol_ZHN_HKK.AlwFreeText,
                    ECol_ZHN_HKK.Flatrate);
        }

        /// <summary>
        /// Relies on Setup having run, and on the DIS_KK2 frame already being initialized, since
        /// its Default view is indexed directly.
        /// </summary>
        public override void Init()
        {
            TaxData taxData = this.TaxData;
            int taxFmy = (int)taxData.TaxFormYear;
            var taxForm = this.TaxForm;

            PrsDict taxPrs = taxData.Prs;

            FrmView frmView = m_frmView;
            // The second frame supplies the share and rate items that the deduction subtracts and
            // references.
            FrmView frmView2 = taxData.Frm[EDatZHN.DIS_KK2].Default;

            // CCol cells are fetched once and reused while wiring; the two calculated items below
            // keep the whole FrmItm because both their SCol and FCol are wired.
            ITaxCell frkIn_Fran = frmView.Itm[EFrm_ZHN_HKK.CInFranchise].CCol;
            ITaxCell frkIn_Doc = frmView.Itm[EFrm_ZHN_HKK.CInDoctor].CCol;
            ITaxCell frkIn_Den = frmView.Itm[EFrm_ZHN_HKK.CInDentist].CCol;
            ITaxCell frkIn_Nur = frmView.Itm[EFrm_ZHN_HKK.CInNursingStaff].CCol;
            ITaxCell frkIn_Hos = frmView.Itm[EFrm_ZHN_HKK.CInHospital].CCol;
            ITaxCell frkIn_The = frmView.Itm[EFrm_ZHN_HKK.CInTherapy].CCol;
            ITaxCell frkIn_Fre2 = frmView.Itm[EFrm_ZHN_HKK.CInFreeTextAmount].CCol;
            ITaxCell frkEa_Ins = frmView.Itm[EFrm_ZHN_HKK.CEAInsurance].CCol;
            ITaxCell frkEa_Liv = frmView.Itm[EFrm_ZHN_HKK.CEACostOfLiving].CCol;
            ITaxCell frkEa_Fre2 = frmView.Itm[EFrm_ZHN_HKK.CEAFreeTextAmount].CCol;
            ITaxCell frkTot_Exp = frmView.Itm[EFrm_ZHN_HKK.CTotalAmountExpenses].CCol;
            ITaxCell frkTot_Flat = frmView.Itm[EFrm_ZHN_HKK.CTotalAmountExpensesFlatrate].CCol;

            FrmItm frkCa_Tot = frmView.Itm[EFrm_ZHN_HKK.CCalcTotalAmountExpenses];
            FrmItm frkCa_Ded = frmView.Itm[EFrm_ZHN_HKK.CCalcDeduction];

            FrmItm frkCat_Share = frmView2.Itm[EFrm_ZHN_HFA.CCalcPercentageShare];
            FrmItm frkCat_Rate = frmView2.Itm[EFrm_ZHN_HFA.CCalcPercentageRate];

            ITaxCell frkIn_Tot = frmView.Itm[EFrm_ZHN_HKK.CInTotalAmount].CCol;
            ITaxCell frkIn_Tot2 = frmView.Itm[EFrm_ZHN_HKK.CInTotalAmountFlatrate].CCol;
            ITaxCell frkEa_Tot = frmView.Itm[EFrm_ZHN_HKK.CEATotalAmount].CCol;
            ITaxCell frkEa_Tot2 = frmView.Itm[EFrm_ZHN_HKK.CEATotalAmountFlatrate].CCol;

            // Each Tot cell holds the sum of one table column across its lines.
            ITaxCell frkt_Fran = m_tblView.Tot[ECol_ZHN_HKK.ExpFranchise];
            ITaxCell frkt_Doc = m_tblView.Tot[ECol_ZHN_HKK.ExpDoctor];
            ITaxCell frkt_Den = m_tblView.Tot[ECol_ZHN_HKK.ExpDentist];
            ITaxCell frkt_Nur = m_tblView.Tot[ECol_ZHN_HKK.ExpNursingStaff];
            ITaxCell frkt_Hos = m_tblView.Tot[ECol_ZHN_HKK.ExpHospital];
            ITaxCell frkt_The = m_tblView.Tot[ECol_ZHN_HKK.ExpTherapy];
            ITaxCell frkt_Fre = m_tblView.Tot[ECol_ZHN_HKK.ExpFreeText];
            ITaxCell frkt_Ins = m_tblView.Tot[ECol_ZHN_HKK.AlwInsurance];
            ITaxCell frkt_Liv = m_tblView.Tot[ECol_ZHN_HKK.AlwCostOfLiving];
            ITaxCell frkt_EaFre = m_tblView.Tot[ECol_ZHN_HKK.AlwFreeText];
            ITaxCell frkt_Flat = m_tblView.Tot[ECol_ZHN_HKK.Flatrate];

            int rtyTAReintegration = taxPrs[EPrsZHN.ZHN_2_TaxAmountReintegration].P0Col.Int32Val;
            int rtyTASavings = taxPrs[EPrsZHN.ZHN_1_TaxAmountSavings].P0Col.Int32Val;

            // Each input cell on the frame is fed by the total of the matching table column, so
            // table entries flow up into the frame.
            frkIn_Fran.AddTotSum(frkt_Fran);

            frkIn_Doc.AddTotSum(frkt_Doc);

            frkIn_Den.AddTotSum(frkt_Den);

            frkIn_Nur.AddTotSum(frkt_Nur);

            frkIn_Hos.AddTotSum(frkt_Hos);

            frkIn_The.AddTotSum(frkt_The);

            frkIn_Fre2.AddTotSum(frkt_Fre);

            // The expense total adds the seven expense cells; the Tot2 cell then mirrors that
            // total through a single-source sum.
            frkIn_Tot.AddTotSum(frkIn_Fran, frkIn_Doc, frkIn_Den, frkIn_Nur, frkIn_Hos, frkIn_The, frkIn_Fre2);

            frkIn_Tot2.AddTotSum(frkIn_Tot);

            // The three allowance cells follow the same column-to-cell pattern, then feed their
            // own total and its mirror.
            frkEa_Ins.AddTotSum(frkt_Ins);

            frkEa_Liv.AddTotSum(frkt_Liv);

            frkEa_Fre2.AddTotSum(frkt_EaFre);

            frkEa_Tot.AddTotSum(frkEa_Ins, frkEa_Liv, frkEa_Fre2);

            frkEa_Tot2.AddTotSum(frkEa_Tot);

            // Net expenses are the expense total minus the allowance total: expenses 5000 and
            // allowances 1200 give 3800.
            frkTot_Exp.AddTotSum(frkIn_Tot);
            frkTot_Exp.SubTotSum(frkEa_Tot);

            // The flatrate cell takes only the table's Flatrate column total.
            frkTot_Flat.AddTotSum(frkt_Flat);

            // Both the S and F columns of the calculated total add net expenses and the flatrate:
            // 3800 plus 200 gives 4000.
            frkCa_Tot.SCol.AddTotSum(frkTot_Exp, frkTot_Flat);
            frkCa_Tot.FCol.AddTotSum(frkTot_Exp, frkTot_Flat);

            // The deduction is the calculated total minus the share item from the DIS_KK2 frame,
            // column by column: 4000 minus 2500 gives 1500.
            frkCa_Ded.SCol.AddTotSum(frkCa_Tot.SCol);
            frkCa_Ded.SCol.SubTotSum(frkCat_Share.SCol);
            frkCa_Ded.FCol.AddTotSum(frkCa_Tot.FCol);
            frkCa_Ded.FCol.SubTotSum(frkCat_Share.FCol);
            // The rate item from the same frame is attached to each deduction column through
            // SetRefInfo.
            frkCa_Ded.SCol.SetRefInfo(frkCat_Rate.SCol);
            frkCa_Ded.FCol.SetRefInfo(frkCat_Rate.FCol);

            // The deduction is bounded to the range zero to ValInt32.Max, so a share of 4500
            // against a total of 4000 does not yield a negative deduction of -500.
            frkCa_Ded.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            frkCa_Ded.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);

            // Registers the recalculation handler on the table's calculator so that table changes
            // rerun the totals.
            m_tblView.Calc.AddTrigger(250, this.ViewCalcHkkTrigger);
        }

        public override void InitFocus()
        {
            // The initial focus cell is set to null.
            this.SetInitCell(null);
        }
        public override void RunClear()
        {
            this.FrmClear(m_frmView, m_tblView);
        }
        /// <summary>
        /// Clearing is offered only when EvalData has found data.
        /// </summary>
        public override bool CanClear
        {
            get { return this.HasData; }
        }

        /// <summary>
        /// Only the frame's data counts here; table lines are not checked directly.
        /// </summary>
        public override void EvalData()
        {
            bool hasFrm = m_frmView.HasData;

            HasData = hasFrm;
        }

        /// <summary>
        /// Skips all work while TaxData is suspended; otherwise the recalculation runs on a
        /// thread-pool task that the caller awaits.
        /// </summary>
        private async Task ViewCalcHkkTrigger(ITblCalc taxTable)
        {
            if (this.TaxData.IsSuspended)
            {
                return;
            }

            await Task.Run(() =>
            {
                // The lock check runs before the update bracket starts.
                TaxData.CheckTaxLock();

                // BeginUpdate and EndUpdate bracket the manual recalculation of the table's
                // totals.
                m_tblView.Calc.BeginUpdate(false);
                m_tblView.Calc.ManualRecalcTots(null);
                m_tblView.Calc.EndUpdate();
            });
        }

        // INTERFACE --------------------
        public eZH.diseaseAndAccidentExpensesType GetXml0119(ref List<string> errResult)
        {
            // Stays null, and is returned as null, when IsFrmData is false.
            diseaseAndAccidentExpensesType dzResult = null;
            // Prefix for every error message this method adds to errResult.
            string H_Name = "- [Kosten Krankheit] ";

            int taxYear = TaxData.TaxYear;

            FrmView frmView = m_frmView;
            FrmView frmView2 = TaxData.Frm[EDatZHN.DIS_KK2].Default;

            FrmItm frkIn_Fran = frmView.Itm[EFrm_ZHN_HKK.CInFranchise];
            FrmItm frkIn_Doc = frmView.Itm[EFrm_ZHN_HKK.CInDoctor];
            FrmItm frkIn_Den = frmView.Itm[EFrm_ZHN_HKK.CInDentist];
            FrmItm frkIn_Nur = frmView.Itm[EFrm_ZHN_HKK.CInNursingStaff];
            FrmItm frkIn_Hos = frmView.Itm[EFrm_ZHN_HKK.CInHospital];
            FrmItm frkIn_The = frmView.Itm[EFrm_ZHN_HKK.CInTherapy];
            FrmItm frkIn_Fre2 = frmView.Itm[EFrm_ZHN_HKK.CInFreeTextAmount];
            FrmItm frkEa_Ins = frmView.Itm[EFrm_ZHN_HKK.CEAInsurance];
            FrmItm frkEa_Liv = frmView.Itm[EFrm_ZHN_HKK.CEACostOfLiving];
            FrmItm frkEa_Fre2 = frmView.Itm[EFrm_ZHN_HKK.CEAFreeTextAmount];
            FrmItm frkTot_Exp = frmView.Itm[EFrm_ZHN_HKK.CTotalAmountExpenses];
            FrmItm frkTot_Flat = frmView.Itm[EFrm_ZHN_HKK.CTotalAmountExpensesFlatrate];

            FrmItm frkCa_Tot = frmView.Itm[EFrm_ZHN_HKK.CCalcTotalAmountExpenses];
            FrmItm frkCa_Ded = frmView.Itm[EFrm_ZHN_HKK.CCalcDeduction];

            FrmItm frkIn_Tot = frmView.Itm[EFrm_ZHN_HKK.CInTotalAmount];
            FrmItm frkIn_Tot2 = frmView.Itm[EFrm_ZHN_HKK.CInTotalAmountFlatrate];
            FrmItm frkEa_Tot = frmView.Itm[EFrm_ZHN_HKK.CEATotalAmount];
            FrmItm frkEa_Tot2 = frmView.Itm[EFrm_ZHN_HKK.CEATotalAmountFlatrate];

            // The two free-text items are read as strings, not as amounts.
            FrmItm frkIn_Fre = frmView.Itm[EFrm_ZHN_HKK.TInFreeText];
            FrmItm frkEa_Fre = frmView.Itm[EFrm_ZHN_HKK.TEAFreeText];

            // The share item is read from the DIS_KK2 frame, matching the item the deduction
            // subtracts in Init.
            FrmItm frkCat_Share = frmView2.Itm[EFrm_ZHN_HFA.CCalcPercentageShare];

            if (IsFrmData)
            {
                dzResult = new diseaseAndAccidentExpensesType();

                NotifyUICollection<ITblLine> lins = m_tblView.Calc.TblLines;
                ITblLine tblLin;
                int lCount = lins.Count;
                List<concernedPersonType> list = new List<concernedPersonType>();
                // Only active lines are exported, and a line for which concernedPersonType.Create
                // returns null is skipped.
                for (int l = 0; l < lCount; l++)
                {
                    tblLin = lins[l];
                    if (tblLin.IsActive)
                    {
                        concernedPersonType pre = concernedPersonType.Create(tblLin);
                        if (pre != null)
                        {
                            list.Add(pre);
                        }
                    }
                }
                // concernedPerson stays null when no line produced a person; the check below
                // depends on that null.
                if (list.Count > 0)
                {
                    dzResult.concernedPerson = list.ToArray();
                }

                // The three calculated amounts are built from whole items rather than single
                // cells.
                dzResult.calculationTotalAmountExpenses = taxAmountType.Create(frkCa_Tot, false);
                dzResult.calculationPercentageShare = taxAmountType.Create(frkCat_Share, false);
                dzResult.calculationDeduction = taxAmountType.Create(frkCa_Ded, false);

                // Each amount is converted with GetXmlIntString(false); a null string from it is
                // what the totals check below tests.
                dzResult.expenseFranchise = frkIn_Fran.CCol.GetXmlIntString(false);
                dzResult.expenseDoctor = frkIn_Doc.CCol.GetXmlIntString(false);
                dzResult.expenseDentist = frkIn_Den.CCol.GetXmlIntString(false);
                dzResult.expenseNursingStaff = frkIn_Nur.CCol.GetXmlIntString(false);
                dzResult.expenseHospital = frkIn_Hos.CCol.GetXmlIntString(false);
                dzResult.expenseTherapy = frkIn_The.CCol.GetXmlIntString(false);
                // Free-text descriptions are copied as plain strings.
                dzResult.expenseFreeText = frkIn_Fre.CCol.StringVal;
                dzResult.expenseFreeTextAmount = frkIn_Fre2.CCol.GetXmlIntString(false);
                dzResult.expenseTotalAmount1 = frkIn_Tot.CCol.GetXmlIntString(false);

                dzResult.allowanceInsurance = frkEa_Ins.CCol.GetXmlIntString(false);
                dzResult.allowanceCostOfLiving = frkEa_Liv.CCol.GetXmlIntString(false);
                dzResult.allowanceFreeText = frkEa_Fre.CCol.StringVal;
                dzResult.allowanceFreeTextAmount = frkEa_Fre2.CCol.GetXmlIntString(false);
                dzResult.allowanceTotalAmount1 = frkEa_Tot.CCol.GetXmlIntString(false);

                // The second total fields come from the mirror cells, which Init feeds from the
                // first totals.
                dzResult.expenseTotalAmount2 = frkIn_Tot2.CCol.GetXmlIntString(false);
                dzResult.allowanceTotalAmount2 = frkEa_Tot2.CCol.GetXmlIntString(false);

                dzResult.totalAmountExpenses = frkTot_Exp.CCol.GetXmlIntString(false);
                dzResult.totalAmountExpensesFlatrate = frkTot_Flat.CCol.GetXmlIntString(false);

                // If either total string is present but no person was exported, an error is added;
                // the result is still returned.
                if (dzResult.totalAmountExpenses != null
                || dzResult.totalAmountExpensesFlatrate != null)
                {
                    if (dzResult.concernedPerson == null)
                    {
                        errResult.Add(H_Name + " Angabe Person: Name fehlt");
                    }
                }

            }
            // The caller receives null when there is no frame data, or else the filled object even
            // when errResult was extended.
            return dzResult;
        }
    }


}

/*
 * Sets up and wires one taxpayer's share, person or partner, of a worksheet kept in the shared
 * form data EDatZHN._00017. That data holds six views, three per person: a form view of rows
 * R01–R40, then a current-year and a previous-year view with columns C001–C021. Setup picks the
 * view cells and gives each its type and format. Init then links totals, choice lists and
 * calculated cells, using the four Calc methods for R28, R29, R31 and R40. Setup must run before
 * Init, because Init reads the view fields that Setup fills in. EvalData sets HasData, which in
 * turn drives CanClear.
 */
using System;
using IxmeFen;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Views of the form (person / partner).
    /// </summary>
    public class VM_ZHN_HLG : TaxFrmItem
    {
        /// <summary>
        /// Transfer table sample
        /// </summary>
        public const int cViewFrmP1 = 0;
        /// <summary>
        /// Current year sample
        /// </summary>
        public const int cViewCurP1 = 1;
        /// <summary>
        /// The previous year sample
        /// </summary>
        public const int cViewPrvP1 = 2;
        /// <summary>
        /// Transfer table sample
        /// </summary>
        public const int cViewFrmP2 = 3;
        /// <summary>
        /// Current year sample
        /// </summary>
        public const int cViewCurP2 = 4;
        /// <summary>
        /// The previous year sample
        /// </summary>
        public const int cViewPrvP2 = 5;

        /// <summary>
        /// These cached views are filled in by Setup and read by Init and RunClear. They stay null
        /// until Setup has run.
        /// </summary>
        FrmView m_frmViewFrm;
        FrmView m_frmViewCur;
        FrmView m_frmViewPrv;

        /// <summary>
        /// Transfer table sample index
        /// </summary>
        public int ViewFrm { get; private set; }
        /// <summary>
        /// Index of the current year sample
        /// </summary>
        public int ViewCur { get; private set; }
        /// <summary>
        /// Last year sample index
        /// </summary>
        public int ViewPrv { get; private set; }

        /// <summary>
        /// Form subject constructor
        /// </summary>
        /// <param name="personIndex">1 = person, otherwise partner</param>
        public VM_ZHN_HLG(int personIndex) : base(ETaxFrmDisplay.Main, (EFrmZHN)(-(int)EFrmZHN._00175 - personIndex),
            EFrmZHN.SteHLG1, 2, 1)
        {
            // personIndex 1 gives TableIndex 0 and the person flags. Any other value gives the
            // partner flags and TableIndex personIndex - 1.
            TableIndex = personIndex - 1;
            IsFormPerson = personIndex == 1;
            IsFormPartner = !IsFormPerson;
            // These choose which three of the six views in _00017 this instance uses: 0, 1 and 2
            // for the person, or 3, 4 and 5 for the partner. Each trio holds form, current and
            // previous in that order, so current and previous are always next to each other.
            if (IsFormPerson)
            {
                ViewFrm = cViewFrmP1;
                ViewCur = cViewCurP1;
                ViewPrv = cViewPrvP1;
            }
            else
            {
                ViewFrm = cViewFrmP2;
                ViewCur = cViewCurP2;
                ViewPrv = cViewPrvP2;
            }
        }

        /// <summary>
        /// Gives each cell in this instance's three views its value type and display format. Only
        /// the person instance creates the shared data.
        /// </summary>
        public override void Setup()
        {
            var vData = TaxData;
            var vTaxYear = TaxData.TaxYear;
            var vForm = TaxForm;

            // The sheet name is DisplayName without its first two characters, followed by " P1" or
            // " P2". Substring(2) throws if DisplayName is shorter than two characters.
            var vShtName = $"{DisplayName.Substring(2)} P{(IsFormPerson ? 1 : 2)}";

            // Only the instance with TableIndex 0 creates the six views. The partner instance
            // therefore depends on the person's Setup having run first, or the views it looks up
            // below will not have been set up by this code.
            if (TableIndex == 0)
            {
                TaxData.Frm.InitData(EDatZHN._00017, 6,
                    typeof(EFrm_ZHN_HLG), typeof(ECol_ZHN_HLG), typeof(ECol_ZHN_HLG),
                    typeof(EFrm_ZHN_HLG), typeof(ECol_ZHN_HLG), typeof(ECol_ZHN_HLG));
            }

            // All three lookups use the same data key, with the view indices chosen in the
            // constructor.
            m_frmViewFrm = TaxData.Frm[EDatZHN._00017].View[ViewFrm];
            m_frmViewCur = TaxData.Frm[EDatZHN._00017].View[ViewCur];
            m_frmViewPrv = TaxData.Frm[EDatZHN._00017].View[ViewPrv];

            var vItm = m_frmViewFrm;

            // Rows R01–R11 use the header format. R09 and R10 hold dates, and R11 holds a toggle
            // whose choices are set in Init.
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R01, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R02, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R03, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R04, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R05, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R06, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R07, ECellFmts.DLHdr);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R08, ECellFmts.DLHdr);
            vItm.InitItm<ValDateOnly>(vForm, EFrm_ZHN_HLG.R09, ECellFmts.DLHdr);
            // R10 also receives the sheet name as an extra argument, as do the current and
            // previous C016 and C021 columns below.
            vItm.InitItm<ValDateOnly>(vForm, EFrm_ZHN_HLG.R10, ECellFmts.DLHdr, null, vShtName);
            vItm.InitItm<ETaxToggle>(vForm, EFrm_ZHN_HLG.R11, ECellFmts.DLHdr);
            // R12–R31 use the default format. R12 and R14 hold text, R13 holds a date, and R15–R31
            // hold whole numbers.
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R12);
            vItm.InitItm<ValDateOnly>(vForm, EFrm_ZHN_HLG.R13);
            vItm.InitItm<string>(vForm, EFrm_ZHN_HLG.R14);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R15);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R16);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R17);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R18);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R19);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R20);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R21);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R22);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R23);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R24);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R25);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R26);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R27);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R28);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R29);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R30);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R31);
            // R32–R40 are whole numbers shown with a percent-style format. Init fills their S and
            // F columns separately.
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R32,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R33,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R34,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R35,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R36,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R37,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R38,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R39,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);
            vItm.InitItm<ValInt32>(vForm, EFrm_ZHN_HLG.R40,
                ECellFmts.DLPct | ECellFmts.IPct0 | ECellFmts.Int32_Val);

            // This loop covers exactly the current and previous views, because their indices are
            // consecutive (1–2 or 4–5). Both years therefore get the same column layout.
            for (var vViewIndex = ViewCur; vViewIndex <= ViewPrv; vViewIndex++)
            {
                var vItm01 = TaxData.Frm[EDatZHN._00017].View[vViewIndex];
                vItm01.InitItm<ETaxToggle>(vForm, ECol_ZHN_HLG.C001, ECellFmts.DataCell);
                vItm01.InitItm<ETaxToggle>(vForm, ECol_ZHN_HLG.C002, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C003, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C004, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C005, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C006, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C007, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C008, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C009, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C010, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C011, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C012, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C013, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C014, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C015, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C016, ECellFmts.DataCell, null, vShtName);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C017, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C018, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C019, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C020, ECellFmts.DataCell);
                vItm01.InitItm<ValInt32>(vForm, ECol_ZHN_HLG.C021, ECellFmts.DataCell, null, vShtName);

            }
        }

        /// <summary>
        /// Wires the calculations between the views. It uses the views that Setup cached, so it
        /// must run after Setup.
        /// </summary>
        public override void Init()
        {
            var vData = TaxData;
            var vTaxYear = TaxData.TaxYear;
            var vForm = TaxForm;

            var vFrmView = m_frmViewFrm;
            var vCurView = m_frmViewCur;
            var vPrvView = m_frmViewPrv;
            // The Default view of another data set, _00008, is used only for its R25 row at the
            // end of Init.
            var vExmView = vData.Frm[EDatZHN._00008].Default;

            // Despite its name, vR14 is the previous-year view's C014 cell, and it feeds R21
            // below.
            var vR14 = vPrvView.Itm[ECol_ZHN_HLG.C014];
            var vCurC16 = vCurView.Itm[ECol_ZHN_HLG.C016];
            var vCurC21 = vCurView.Itm[ECol_ZHN_HLG.C021];
            var vR31 = vFrmView.Itm[EFrm_ZHN_HLG.R31];
            var vER25 = vExmView.Itm[EFrm_ZHN_HFA.R25];
            // This constant is looked up for the current tax year and passed to CalcAvgPos0417 as
            // calcParams[0].
            decimal vC51 = (decimal)TaxConstants.GetCommon(ETaxConst.Ct00051_ZH_Avg_Days_In_Month, vTaxYear);

            // The toggle cells get the boolean choice list: R11 on the form, and C001 and C002 in
            // both year views.
            vFrmView.Itm[EFrm_ZHN_HLG.R11].CCol.SetChoicesList(ECellFmts.CBLBool);
            vCurView.Itm[ECol_ZHN_HLG.C001].CCol.SetChoicesList(ECellFmts.CBLBool);
            vCurView.Itm[ECol_ZHN_HLG.C002].CCol.SetChoicesList(ECellFmts.CBLBool);
            vPrvView.Itm[ECol_ZHN_HLG.C001].CCol.SetChoicesList(ECellFmts.CBLBool);
            vPrvView.Itm[ECol_ZHN_HLG.C002].CCol.SetChoicesList(ECellFmts.CBLBool);

            // This fetches the same view that m_frmViewFrm already holds, because ViewFrm is
            // unchanged since Setup.
            vFrmView = TaxData.Frm[EDatZHN._00017].View[ViewFrm];

            // R21 is the total of the previous year's C014, which is that year's C011 + C013 -
            // C012.
            vFrmView.Itm[EFrm_ZHN_HLG.R21].CCol.AddTotSum(vR14.CCol);
            // Each Calc method reads its inputs from calcCells starting at index 1, in the order
            // given to UseCells, and never reads index 0. Here R15 is calcCells[1].
            vFrmView.Itm[EFrm_ZHN_HLG.R28].CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcAvgPos0414))
                .UseCells(vFrmView.Itm[EFrm_ZHN_HLG.R15].CCol);
            // R29 averages R16–R20, less R21, over the non-zero cells among R16–R20 (see
            // CalcAvgPos0415).
            vFrmView.Itm[EFrm_ZHN_HLG.R29].CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcAvgPos0415))
                .UseCells(vFrmView.Itm[EFrm_ZHN_HLG.R16].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R17].CCol,
                    vFrmView.Itm[EFrm_ZHN_HLG.R18].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R19].CCol,
                    vFrmView.Itm[EFrm_ZHN_HLG.R20].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R21].CCol);
            // R30 is the plain sum of R22 through R27.
            vFrmView.Itm[EFrm_ZHN_HLG.R30].CCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R22].CCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R23].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R24].CCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R25].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R26].CCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R27].CCol);
            // R31 is R28 × R29 × the constant, less R30. It stays zero unless both R28 and R29 are
            // non-zero.
            vFrmView.Itm[EFrm_ZHN_HLG.R31].CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(CalcAvgPos0417), vC51)
                .UseCells(vFrmView.Itm[EFrm_ZHN_HLG.R28].CCol,
                    vFrmView.Itm[EFrm_ZHN_HLG.R29].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R30].CCol);
            // R32 takes the current year's C021 into its S column and C016 into its F column. R33
            // does the same for the previous year.
            vFrmView.Itm[EFrm_ZHN_HLG.R32].SCol.AddTotSum(vCurC21.CCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R32].FCol.AddTotSum(vCurC16.CCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R33].SCol.AddTotSum(vPrvView.Itm[ECol_ZHN_HLG.C021].CCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R33].FCol.AddTotSum(vPrvView.Itm[ECol_ZHN_HLG.C016].CCol);
            // R34 is R32 + R33, column by column.
            vFrmView.Itm[EFrm_ZHN_HLG.R34].SCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R32].SCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R33].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R34].FCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R32].FCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R33].FCol);
            // R37 is R34 − R35 − R36, separately for the S and F columns.
            vFrmView.Itm[EFrm_ZHN_HLG.R37].SCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R34].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R37].SCol.SubTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R35].SCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R36].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R37].FCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R34].FCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R37].FCol.SubTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R35].FCol,
                vFrmView.Itm[EFrm_ZHN_HLG.R36].FCol);
            // R38 copies R31 into both columns, so R39 = R37 − R31 in each column.
            vFrmView.Itm[EFrm_ZHN_HLG.R38].SCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R31].CCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R38].FCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R31].CCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R39].SCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R37].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R39].SCol.SubTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R38].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R39].FCol.AddTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R37].FCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R39].FCol.SubTotSum(vFrmView.Itm[EFrm_ZHN_HLG.R38].FCol);
            // R40 is the smaller of R31 and R37, per column. For example, R31 500 and R37 S 300
            // give an S value of 300.
            vFrmView.Itm[EFrm_ZHN_HLG.R40].SCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcAvgPos0509))
                .UseCells(vFrmView.Itm[EFrm_ZHN_HLG.R31].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R37].SCol);
            vFrmView.Itm[EFrm_ZHN_HLG.R40].FCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcAvgPos0509))
                .UseCells(vFrmView.Itm[EFrm_ZHN_HLG.R31].CCol, vFrmView.Itm[EFrm_ZHN_HLG.R37].FCol);

            // The same column formulas are wired into the current and the previous view.
            for (var vViewIndex = ViewCur; vViewIndex <= ViewPrv; vViewIndex++)
            {
                var vItem01 = TaxData.Frm[EDatZHN._00017].View[vViewIndex];

                // C011 = C003 + … + C009 − C010. For example, 100 in each of the seven columns and
                // C010 = 50 gives 650.
                vItem01.Itm[ECol_ZHN_HLG.C011].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C003].CCol, vItem01.Itm[ECol_ZHN_HLG.C004].CCol,
                        vItem01.Itm[ECol_ZHN_HLG.C005].CCol, vItem01.Itm[ECol_ZHN_HLG.C006].CCol,
                        vItem01.Itm[ECol_ZHN_HLG.C007].CCol, vItem01.Itm[ECol_ZHN_HLG.C008].CCol,
                        vItem01.Itm[ECol_ZHN_HLG.C009].CCol);
                vItem01.Itm[ECol_ZHN_HLG.C011].CCol
                    .SubTotSum(vItem01.Itm[ECol_ZHN_HLG.C010].CCol);
                // C014 = C011 + C013 − C012. This is the value the previous-year view passes on to
                // the form's R21.
                vItem01.Itm[ECol_ZHN_HLG.C014].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C011].CCol, vItem01.Itm[ECol_ZHN_HLG.C013].CCol);
                vItem01.Itm[ECol_ZHN_HLG.C014].CCol
                    .SubTotSum(vItem01.Itm[ECol_ZHN_HLG.C012].CCol);
                // C016 = C014 − C015. It feeds the F column of R32 or R33.
                vItem01.Itm[ECol_ZHN_HLG.C016].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C014].CCol);
                vItem01.Itm[ECol_ZHN_HLG.C016].CCol
                    .SubTotSum(vItem01.Itm[ECol_ZHN_HLG.C015].CCol);
                // C017 mirrors C011 and C020 mirrors C015, so C021 = C011 + C019 − C018 − C015.
                vItem01.Itm[ECol_ZHN_HLG.C017].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C011].CCol);
                vItem01.Itm[ECol_ZHN_HLG.C020].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C015].CCol);
                // C021 is the S-column source for R32 or R33.
                vItem01.Itm[ECol_ZHN_HLG.C021].CCol
                    .AddTotSum(vItem01.Itm[ECol_ZHN_HLG.C017].CCol, vItem01.Itm[ECol_ZHN_HLG.C019].CCol);
                vItem01.Itm[ECol_ZHN_HLG.C021].CCol
                    .SubTotSum(vItem01.Itm[ECol_ZHN_HLG.C018].CCol, vItem01.Itm[ECol_ZHN_HLG.C020].CCol);
            }

            // Only the current year's C021 and C016 are given reference info, pointing at R25's S
            // and F columns in _00008. This matches the S/F split they feed into R32.
            vCurC21.CCol.SetRefInfo(vER25.SCol);
            vCurC16.CCol.SetRefInfo(vER25.FCol);
        }

        public override void InitFocus()
        {
            SetInitCell();
        }

        public override void RunClear()
        {
            // Clears all three views of this instance, previous and current first, then the form
            // view.
            FrmClear(m_frmViewPrv, m_frmViewCur, m_frmViewFrm);
        }

        /// <summary>
        /// Clearing is offered only when EvalData last found data in one of the views.
        /// </summary>
        public override bool CanClear => HasData;

        public override void EvalData()
        {
            // HasData is true if any of the three views has data. The || stops checking the
            // remaining views as soon as one of them does.
            var vHasData = false;

            vHasData = vHasData || TaxData.Frm[EDatZHN._00017].View[ViewFrm].HasData;
            vHasData = vHasData || TaxData.Frm[EDatZHN._00017].View[ViewCur].HasData;
            vHasData = vHasData || TaxData.Frm[EDatZHN._00017].View[ViewPrv].HasData;

            HasData = vHasData;
        }

        /// <summary>
        /// Computes R28 from R15 (calcCells[1]). Only the part above 25 counts, capped at 40. For
        /// example, 30 gives 5, 80 gives 40, and 25 or less gives 0.
        /// </summary>
        public ValInt32 CalcAvgPos0414(ValInt32 curValue, Object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 vResult = ValInt32.Zero;
            Int32 vR15 = calcCells[1].Int32Val;

            if (vR15 > 25)
            {
                vResult = (ValInt32)Math.Min(vR15 - 25, 40);
            }

            return vResult;
        }

        /// <summary>
        /// Computes R29 from R16–R21 (calcCells[1..6]) using integer division, which truncates
        /// toward zero.
        /// </summary>
        public ValInt32 CalcAvgPos0415(ValInt32 curValue, Object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 vResult = ValInt32.Zero;
            Int32 vR29_16 = calcCells[1].Int32Val;
            Int32 vR29_17 = calcCells[2].Int32Val;
            Int32 vR29_18 = calcCells[3].Int32Val;
            Int32 vR29_19 = calcCells[4].Int32Val;
            Int32 vR29_20 = calcCells[5].Int32Val;
            Int32 vR29_21 = calcCells[6].Int32Val;
            // R21 is subtracted from the total, but it is not counted in the divisor.
            Int32 vTotR29 = vR29_16 + vR29_17 + vR29_18 + vR29_19 + vR29_20 - vR29_21;
            Int32 vCelCnt = 0;

            // The divisor counts only the non-zero cells among R16–R20. For example, R16 100, R17
            // 200, the rest 0 and R21 30 give 270 / 2 = 135.
            if (vR29_20 != 0)
            {
                vCelCnt += 1;
            }

            if (vR29_19 != 0)
            {
                vCelCnt += 1;
            }

            if (vR29_18 != 0)
            {
                vCelCnt += 1;
            }

            if (vR29_17 != 0)
            {
                vCelCnt += 1;
            }

            if (vR29_16 != 0)
            {
                vCelCnt += 1;
            }

            // If R16–R20 are all zero, the count is 0 and the result stays 0 even when R21 is
            // non-zero. This also prevents a division by zero.
            if (vTotR29 != 0 && vCelCnt > 0)
            {
                vResult = (ValInt32)(vTotR29 / vCelCnt);
            }

            return vResult;
        }

        /// <summary>
        /// Computes R31 from R28, R29 and R30 (calcCells[1..3]) and the per-year constant in
        /// calcParams[0].
        /// </summary>
        public ValInt32 CalcAvgPos0417(ValInt32 curValue, Object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 vResult = ValInt32.Zero;
            Decimal vR28 = calcCells[1].DecimalVal;
            Decimal vR29 = calcCells[2].DecimalVal;
            Decimal vR30 = calcCells[3].DecimalVal;
            Decimal vC51 = (Decimal)calcParams[0];

            // If either R28 or R29 is zero, the result is 0. In that case R30 is not subtracted.
            if (vR28 != Decimal.Zero && vR29 != Decimal.Zero)
            {
                // The decimal-to-Int32 cast truncates toward zero and throws OverflowException
                // outside the Int32 range. For example, R28 2, R29 100 and R30 50 give 200 × the
                // constant − 50, truncated. The result may be negative.
                vResult = (ValInt32)(Int32)(vR28 * vR29 * vC51 - vR30);
            }

            return vResult;
        }

        /// <summary>
        /// Computes R40 for one column. calcCells[1] is R31 and calcCells[2] is R37 of that column,
        /// despite the local variable names.
        /// </summary>
        public ValInt32 CalcAvgPos0509(ValInt32 curValue, Object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 vResult = ValInt32.Zero;
            Int32 vR39_1 = calcCells[1].Int32Val;
            Int32 vR31 = calcCells[2].Int32Val;

            // The smaller value wins. For example, R31 −20 and R37 300 give −20.
            return (ValInt32)Math.Min(vR39_1, vR31);
        }
    }
}

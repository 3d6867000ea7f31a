/*
 * Builds the deduction form for insurance premiums and savings interest. Setup registers 23 items
 * on a Tuvs form view. Init wires each item to a calculation or to cells on the PRG, VSP, PKH and
 * SEK forms and the person data, and GetXml0119 copies the results into an insurancePremiumsType.
 * Setup must run before Init, InitFocus, RunClear, EvalData or GetXml0119, because all of them use
 * m_frmView and only Setup assigns it. The four Calc methods are the callbacks Init hands to
 * SetCalcFunc; each reads its inputs from calcCells starting at index 1, in the order given to
 * UseCells.
 */
using IxmeFen.Defines;
using IxmeFen.eZH;
using IxmeFen.Value;
using IxmeFen.WpfTax;
using IxmeFen.TaxDefines;
using System.Collections.Generic;
using System.Linq;
using System;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_HVP : TaxFrmItem
    {

        //============================================================ |  
        // form Data Init 
        FrmView m_frmView;

        public VM_ZHN_HVP() : base(ETaxFrmDisplay.Data, EFrmZHN.SteHVP)
        {
        }

        public override void Setup()
        {
            Int32 tixY = TaxData.TaxYear;

            object iniForm = TaxForm;
            // DisplayName must already hold at least two characters when Setup runs, or
            // Substring(2) throws. The shortened text is passed only to item 22, as its last
            // InitItm argument.
            string iniText = DisplayName.Substring(2);

            // InitData is called for Tuvs with the EFrm_ZHN_HVP item layout. Its Default view is
            // the one every later method of this class works on.
            m_frmView = TaxData.Frm.InitData(EDatZHN.Tuvs, 1, typeof(EFrm_ZHN_HVP)).Default;

            // init details ZH TUVS >> FR_ZHN_HVP
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.TuLPRI, ECellFmts.NumIntP1, null, null); // dat HVP_001 from tu Tuvs.TuLPRI
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.tuLUNF, ECellFmts.NumIntP1, null, null); // dat HVP_002 from tu Tuvs.TuLUNF 
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.tuLZUS, ECellFmts.NumIntP1, null, null); // dat HVP_003 from tu Tuvs.TuLZUS
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs04, ECellFmts.NumIntP1, null, null); // dat HVP_004
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.tuFZWS, ECellFmts.NumIntP1, null, null); // dat HVP_005 from tu Tuvs.TuFZWS
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs06, ECellFmts.NumIntP1, null, null); // dat HVP_006
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs07, ECellFmts.NumIntP1, null, null); // dat HVP_007

            m_frmView.InitItm<string>(iniForm, EFrm_ZHN_HVP.tuFLKP, ECellFmts.TextSmallD, null, null); // dat HVP_008 from tu Tuvs.TuFLKP
            m_frmView.InitItm<string>(iniForm, EFrm_ZHN_HVP.tuFLK3, ECellFmts.TextSmallD, null, null); // dat HVP_009 from tu Tuvs.TuFLK3
            m_frmView.InitItm<string>(iniForm, EFrm_ZHN_HVP.TuFLKD, ECellFmts.TextSmallD, null, null); // dat HVP_010 from tu Tuvs.TuFLKD
            m_frmView.InitItm<string>(iniForm, EFrm_ZHN_HVP.TuFLKO, ECellFmts.TextSmallD, null, null); // dat HVP_011 from tu Tuvs.TuFLKO
            m_frmView.InitItm<ValBool>(iniForm, EFrm_ZHN_HVP.TuBMND, ECellFmts.TextSmallD, null, null); // dat HVP_012 from tu Tuvs.TuBMND

            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.TuP02P, ECellFmts.NumSmallN, null, null); // dat HVP_013
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs14, ECellFmts.NumSmallN, null, null); // dat HVP_014
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.TuRZ47, ECellFmts.NumSmallN, null, null); // dat HVP_015 from tu Tuvs.TuRZ47

            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs16, ECellFmts.NumIntP2, null, null); // dat HVP_016
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs17, ECellFmts.NumIntP3, null, null); // dat HVP_017
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.Tuvs18, ECellFmts.NumSmallN, null, null); // dat HVP_018

            m_frmView.InitItm<ValDblC01>(iniForm, EFrm_ZHN_HVP.TARZ77, ECellFmts.NumIntP1, null, null); // dat HVP_019 from ta Tarif.TARZ77
            m_frmView.InitItm<ValDblC01>(iniForm, EFrm_ZHN_HVP.TARZ75, ECellFmts.NumIntP1, null, null); // dat HVP_020 from ta Tarif.TARZ75
            m_frmView.InitItm<ValDblC01>(iniForm, EFrm_ZHN_HVP.TARZ74, ECellFmts.NumIntP1, null, null); // dat HVP_021 from ta Tarif.TARZ74
            // Item 22 uses an invisible text format and is the only item that receives the
            // shortened display name.
            m_frmView.InitItm<ValInt32>(iniForm, EFrm_ZHN_HVP.CH_Tuvs22, ECellFmts.InvisTxtN, null, iniText); // dat HVP_022
            m_frmView.InitItm<ValBool>(iniForm, EFrm_ZHN_HVP.Tuvs23, ECellFmts.NumIntP1, null, null); // dat HVP_023
        }

        public override void Init()
        {
            TaxData tix = TaxData;
            EAdm1CH adm = tix.TaxCanton;
            Int32 tixY = tix.TaxYear;

            PrsDict prs = tix.Prs;
            FrmView frmX = m_frmView; // data ZHN_HVP 

            // The source forms are read through their Default views. The PRG items feed items 13
            // to 17, and VSP, PKH and SEK supply the person, child and month counts.
            FrmView prgF = tix.Frm[EDatZHN.Prg].Default; // on ZHN_PRG typical
            FrmView vspF = tix.Frm[EDatZHN.Vsp].Default; // on ZHN_VSP: canton
            FrmView pkhF = tix.Frm[EDatZHN.Pkh].Default; // on ZHN_PKH: pkb - federal: canton
            FrmView sekF = tix.Frm[EDatZHN.Sek].Default; // on ZHN_SEK typical doubled 

            FrmItm dat001 = frmX.Itm[EFrm_ZHN_HVP.TuLPRI];
            FrmItm dat002 = frmX.Itm[EFrm_ZHN_HVP.tuLUNF];
            FrmItm dat003 = frmX.Itm[EFrm_ZHN_HVP.tuLZUS];
            FrmItm dat004 = frmX.Itm[EFrm_ZHN_HVP.Tuvs04];
            FrmItm dat005 = frmX.Itm[EFrm_ZHN_HVP.tuFZWS];
            FrmItm dat006 = frmX.Itm[EFrm_ZHN_HVP.Tuvs06];
            FrmItm dat007 = frmX.Itm[EFrm_ZHN_HVP.Tuvs07];
            FrmItm dat012 = frmX.Itm[EFrm_ZHN_HVP.TuBMND];

            FrmItm dat013 = frmX.Itm[EFrm_ZHN_HVP.TuP02P];
            FrmItm dat014 = frmX.Itm[EFrm_ZHN_HVP.Tuvs14];
            FrmItm dat015 = frmX.Itm[EFrm_ZHN_HVP.TuRZ47];

            FrmItm dat016 = frmX.Itm[EFrm_ZHN_HVP.Tuvs16];
            FrmItm dat017 = frmX.Itm[EFrm_ZHN_HVP.Tuvs17];
            FrmItm dat018 = frmX.Itm[EFrm_ZHN_HVP.Tuvs18];
            FrmItm dat019 = frmX.Itm[EFrm_ZHN_HVP.TARZ77];
            FrmItm dat020 = frmX.Itm[EFrm_ZHN_HVP.TARZ75];
            FrmItm dat021 = frmX.Itm[EFrm_ZHN_HVP.TARZ74];
            FrmItm dat022 = frmX.Itm[EFrm_ZHN_HVP.CH_Tuvs22];
            FrmItm dat023 = frmX.Itm[EFrm_ZHN_HVP.Tuvs23];


            // zh_Tuvs Felder
            FrmItm tuLPRI = prgF.Itm[EFrm_CHN_PGY.TGruben1]; // zH Tuil.GRUBEN1 lebensversicherung 
            FrmItm tuLUNF = prgF.Itm[EFrm_CHN_PGY.TGruben2];  // zH Tuil.GRUBEN2 unfallversicherung 
            FrmItm tuLZUS = prgF.Itm[EFrm_CHN_PGY.TGruben3]; // zH Tuil.GRUBEN3 zusatzversicherung 
            FrmItm tuFZWS = prgF.Itm[EFrm_CHN_PGY.tuPZSZ]; // zH Tuil.GZINSZ0 zinsen kantonale steuer
            FrmItm tuFLKP = vspF.Itm[EFrm_ZHN_HFE.tuFLKP]; // zH Tuvs.TuFLKP anzahl personen kantonal 
            FrmItm tuFLK3 = pkhF.Itm[EFrm_ZHN_HFA.TuFLK3]; // zH Tuvs TuFLK3 anzahl kinder 
            FrmItm tuFLKD = vspF.Itm[EFrm_ZHN_HFE.TuFLKD]; // zH Tuvs.TuFLKD anzahl personen bundessteuer
            FrmItm tuFLKO = sekF.Itm[EFrm_CHN_ICT.TuFLKO]; // zH Tuvs.TuFLKO anzahl monate 
            FrmItm tuRZ47 = prgF.Itm[EFrm_CHN_PGY.TRagenN]; // zH Tuil.RAGENN versicherungsprämien rabattfrei 

            // Three person cells. CalcPos616 reads the first as a marital status. CalcNumCount
            // reads the second as a flag and the third as a count prorated against 360.
            ITaxCell prPers0 = prs[EPrsZHN.HVP00A].P0Col; // person 0 items
            ITaxCell prPers1 = prs[EPrsZHN.HVP1A2].P0Col;
            ITaxCell prPers2 = prs[EPrsZHN.HVPChA].P0Col;

            // Divisors for items 19 to 21, looked up for the tax year. spc and spi come from the
            // canton tables and spf from the federal one. All three are cast to Int32 because
            // CalcNumCount unboxes its parameter as Int32.
            Int32 spc = (Int32)TaxConstants.GetCanton(ETaxConst.Rqp_ZH112, tixY, adm);
            Int32 spi = (Int32)TaxConstants.GetCanton(ETaxConst.Rqp_ZH115, tixY, adm);
            Int32 spf = (Int32)TaxConstants.GetFederal(ETaxConst.Rqp_ZH115, tixY);

            //>> 004 dat004 = IIF(dat012, tuFLKP - tuFLKD, tuFLKO)
            dat004.CCol
                .SetCalcFunc(true, CalcPos604)
                .UseCells(dat012.CCol, tuFLKP.CCol, tuFLKD.CCol, tuFLKO.CCol);

            //>> 007 dat007 = dat001 + dat002 + dat003 + dat004
            dat007.CCol
                .AddTotSum(dat001.CCol, dat002.CCol, dat003.CCol, dat004.CCol);

            //>> 006 dat006 = dat007 - dat005
            dat006.CCol
                .AddTotSum(dat007.CCol);
            // Item 6 is built in two steps on the same cell: item 7 is added, then item 5 is
            // subtracted. Item 7 totals items 1 to 4, so 4000, 1000, 500 and 300 give 5800, and
            // with item 5 at 800, item 6 is 5000.
            dat006.CCol
                .SubTotSum(dat005.CCol);

            //>> 013 - 017 from zH
            dat013.SCol
                .AddRefSum(true, tuLPRI.SCol);
            // Items 13 to 15 copy both the canton (S) and the federal (F) column from PRG, so each
            // tax keeps its own value.
            dat013.FCol
                .AddRefSum(true, tuLPRI.FCol);

            dat014.SCol
                .AddRefSum(true, tuLUNF.SCol);
            dat014.FCol
                .AddRefSum(true, tuLUNF.FCol);

            dat015.SCol
                .AddRefSum(true, tuLZUS.SCol);
            dat015.FCol
                .AddRefSum(true, tuLZUS.FCol);

            // Item 16 is filled only in the canton column and item 17 only in the federal column,
            // which is why item 18 takes 16 on S and 17 on F.
            dat016.SCol
                .AddRefSum(true, tuFZWS.SCol);

            dat017.FCol
                .AddRefSum(true, tuRZ47.FCol);

            //>> 018 dat018 = IIF(married, dat013, dat014) + dat015 + dat016 (canton) | dat017 (federal)
            dat018.SCol
                .SetCalcFunc(false, CalcPos616)
                .UseCells(prPers0, dat013.SCol, dat014.SCol, dat015.SCol, dat016.SCol);
            // Federal side of item 18: same callback, with federal item 17 in the last slot.
            dat018.FCol
                .SetCalcFunc(false, CalcPos616)
                .UseCells(prPers0, dat013.FCol, dat014.FCol, dat015.FCol, dat017.FCol);

            //>> 019: dat019 = round(dat015 / spc, 1)
            //>> 020: dat020 = round(dat016 / spi, 1)
            //>> 021: dat021 = round(dat017 / spf, 1)

            dat019.CCol
                .SetCalcFunc(true, CalcNumCount, spc)
                .UseCells(dat015.SCol, prPers1, prPers2);
            // Same proration, using the canton constant spi and item 16.
            dat020.CCol
                .SetCalcFunc(true, CalcNumCount, spi)
                .UseCells(dat016.SCol, prPers1, prPers2);
            // Federal count: the federal column of item 17 divided by spf.
            dat021.CCol
                .SetCalcFunc(true, CalcNumCount, spf)
                .UseCells(dat017.FCol, prPers1, prPers2);

            //>> 022 dat022 = IIF(dat023, dat018, MIN(dat006, dat018))
            dat022.SCol
                .SetCalcFunc(false, CalcPos270)
                .UseCells(dat023.CCol, dat006.CCol, dat018.SCol);
            // Federal side of item 22: the same dat023 flag and item 6, capped against federal
            // item 18.
            dat022.FCol
                .SetCalcFunc(false, CalcPos270)
                .UseCells(dat023.CCol, dat006.CCol, dat018.FCol);

            //>> ref notes
            dat022.SCol.SetRefInfo(new ITaxCell[] { tuFLK3.SCol });
            // Reference notes only: the PKH child-count cell is attached to item 22 without
            // entering its calculation.
            dat022.FCol.SetRefInfo(new ITaxCell[] { tuFLK3.FCol });
        }

        public override void InitFocus()
        {
            SetInitCell(m_frmView.Itm[EFrm_ZHN_HVP.TuLPRI].CCol);
        }

        public override void RunClear()
        {
            FrmClear(m_frmView, null);
        }

        public override bool CanClear
        {
            // Clearing is offered only after the last EvalData found data in the view.
            get { return HasData; }
        }

        public override void EvalData()
        {
            bool hasData = m_frmView.HasData;
            HasData = hasData;
        }

        /// <summary>
        /// Uses dat012 at index 1 as the switch. When it is set, item 4 is tuFLKP minus tuFLKD, so
        /// 5 and 2 give 3. Otherwise tuFLKO is copied unchanged.
        /// </summary>
        public ValInt32 CalcPos604(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;

            if (calcCells[1].BooleanVal)
            {
                Int32 ch = calcCells[2].Int32Val;
                Int32 cs = calcCells[3].Int32Val;
                result = (ValInt32)(ch - cs);
            }
            else
            {
                result = (ValInt32)calcCells[4].Int32Val;
            }
            return result;
        }

        /// <summary>
        /// Returns zero unless the amount at index 1 is positive. The divisor is prorated only when
        /// it is positive, the flag at index 2 is set and the count at index 3 lies strictly
        /// between 0 and 360. For example, divisor 2600 with 180 becomes 1300, so an amount of 3900
        /// gives 3.0. The division is done in double and rounded to one decimal with Math.Round's
        /// default to-even midpoint rule.
        /// </summary>
        public ValDblC01 CalcNumCount(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValDblC01 result = ValDblC01.Zero;
            Int32 count = calcCells[1].Int32Val;
            Boolean bky = calcCells[2].BooleanVal;
            Int32 bmt = calcCells[3].Int32Val;
            // Unboxed as Int32 first, so the parameter must be a boxed Int32; any other numeric
            // type throws InvalidCastException.
            Double ratio = (Int32)calcParams[0];

            if (count > 0)
            {
                if (ratio > 0 && bky && bmt > 0 && bmt < 360)
                {
                    ratio = ratio * bmt / 360;
                }
                result = (ValDblC01)(Math.Round(count / ratio, 1));
            }
            return result;
        }

        /// <summary>
        /// Reads the marital status at index 1, then items 13, 14 and 15, then item 16 (canton) or
        /// item 17 (federal). Married picks item 13 and anyone else item 14, each plus the last two
        /// values. With 2000, 1500, 700 and 300, married gives 3000 and single gives 2500.
        /// </summary>
        public ValInt32 CalcPos616(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;

            EPrsMarital marital = calcCells[1].GetEnumVal<EPrsMarital>();
            int hvp = calcCells[2].Int32Val;
            int anz = calcCells[3].Int32Val;
            int vers = calcCells[4].Int32Val;
            int zins = calcCells[5].Int32Val;

            if (marital == EPrsMarital.Verheiratet)
            {
                result = (ValInt32)(hvp + vers + zins);
            }
            else
            {
                result = (ValInt32)(anz + vers + zins);
            }
            return result;
        }

        /// <summary>
        /// With the dat023 flag set, item 18 passes through unchanged. Otherwise the result is
        /// capped at item 6, so item 6 at 2500 and item 18 at 3000 give 2500.
        /// </summary>
        public ValInt32 CalcPos270(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;

            Boolean bky = calcCells[1].BooleanVal;
            Int32 anz = calcCells[2].Int32Val;
            Int32 ref18 = calcCells[3].Int32Val;

            return (ValInt32)(bky ? ref18 : Math.Min(anz, ref18));
        }

        /// <summary>
        /// Fills the XML premiums block from the current cell values of this form plus one PKH
        /// item.
        /// </summary>
        public insurancePremiumsType GetXml0119(ref List<string> errResult, bool hasChildren)
        {
            insurancePremiumsType result = new insurancePremiumsType();

            TaxData tix = TaxData;
            Int32 tixY = tix.TaxYear;
            PrsDict prs = tix.Prs;

            FrmView frmHVP = m_frmView;

            FrmView frmFA = tix.Frm[EDatZHN.Pkh].Default;

            FrmItm itmAutoBer001 = frmHVP.Itm[EFrm_ZHN_HVP.TuLPRI];
            FrmItm itmAutoBer002 = frmHVP.Itm[EFrm_ZHN_HVP.tuLUNF];
            FrmItm itmAutoBer003 = frmHVP.Itm[EFrm_ZHN_HVP.tuLZUS];
            FrmItm itmAutoBer004 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs04];
            FrmItm itmAutoBer005 = frmHVP.Itm[EFrm_ZHN_HVP.tuFZWS];
            FrmItm itmAutoBer006 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs06];
            FrmItm itmAutoBer007 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs07];

            FrmItm itmX13 = frmHVP.Itm[EFrm_ZHN_HVP.TuP02P];
            FrmItm itmX14 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs14];
            FrmItm itmX15 = frmHVP.Itm[EFrm_ZHN_HVP.TuRZ47];
            FrmItm itmX16 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs16];
            FrmItm itmX17 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs17];
            FrmItm itmX18 = frmHVP.Itm[EFrm_ZHN_HVP.Tuvs18];
            FrmItm itmX19 = frmHVP.Itm[EFrm_ZHN_HVP.TARZ77];
            FrmItm itmX20 = frmHVP.Itm[EFrm_ZHN_HVP.TARZ75];
            FrmItm itmX21 = frmHVP.Itm[EFrm_ZHN_HVP.TARZ74];
            FrmItm itmX22 = frmHVP.Itm[EFrm_ZHN_HVP.CH_Tuvs22];
            FrmItm itm024 = frmFA.Itm[EFrm_ZHN_HFA.CH_Tuvs24];

            // Reads the same person cell that CalcPos616 uses, so the married or single branch
            // below matches item 18's choice between item 13 and item 14.
            Boolean isMarried = prs[EPrsZHN.HVP00A].P0Col.GetEnumVal<EPrsMarital>() == EPrsMarital.Verheiratet;
            Boolean isOptional = itmAutoBer006.CCol.IsEmpty && itmAutoBer001.CCol.IsEmpty && itm024.SCol.IsUsed;

            result.privateHealthInsurance = itmAutoBer001.CCol.GetXmlIntString(true);
            result.privateAccidentInsurance = itmAutoBer002.CCol.GetXmlIntString(false);
            result.privateLifeAndPensionInsurance = itmAutoBer003.CCol.GetXmlIntString(false);
            result.interestSavings = itmAutoBer004.CCol.GetXmlIntString(false);
            result.subtotalAmount = itmAutoBer007.CCol.GetXmlIntString(true);
            result.deductionsPremiumsReduction = itmAutoBer005.CCol.GetXmlIntString(false);
            result.paidInsuranceAndInterest = itmAutoBer006.CCol.GetXmlIntString(true);

            // Only one of the two marital fields is assigned; the other keeps whatever the new
            // instance holds.
            if (isMarried)
            {
                result.deductionInsuranceAndInterestMarried = taxAmountType.Create(itmX13, false);
            }
            else
            {
                result.deductionInsuranceAndInterestSingle = taxAmountType.Create(itmX14, false);
            }

            // hasChildren is passed to the child deduction and also sets
            // deductionChildNumberSpecified, so both child fields follow the same condition.
            result.deductionChild = taxAmountType.Create(itmX15, hasChildren);
            result.totalDeductionInsuranceAndInterest = taxAmountType.Create(itmX18, false);
            result.finalDeduction = taxAmountType.Create(itmX22, true);

            // Item 19 holds the one-decimal count produced by CalcNumCount, so it is read as
            // DecimalVal rather than as an integer string.
            result.deductionChildNumber = itmX19.CCol.DecimalVal;
            result.deductionChildNumberSpecified = hasChildren;

            // One shared flag: if either support-person count is used, all four canton and federal
            // support fields get the same argument.
            Boolean isUsed = itmX20.CCol.IsUsed || itmX21.CCol.IsUsed;

            result.cantonalTaxDeductionSupportPersonNumber = itmX20.CCol.GetXmlIntString(isUsed);
            result.cantonalTaxDeductionSupportPersonAmount = itmX16.SCol.GetXmlIntString(isUsed);
            result.federalTaxDeductionSupportPersonNumber = itmX21.CCol.GetXmlIntString(isUsed);
            result.federalTaxDeductionSupportPersonAmount = itmX17.FCol.GetXmlIntString(isUsed);

            return result;
        }
    }
}

/*
 * Setup builds the form's cells and keeps the form view in m_frmView, which Init, RunClear and
 * EvalData all read, so Setup has to run before them. Init then wires each result cell to its
 * sources: rate defaults from the tax constants, the municipal and church rates from the chosen
 * BFS number, and the chain of products and sums that ends in the provision. EvalData marks the
 * form as holding data from its two amount inputs only.
 */
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Tax provision of a company (Steuer Rückstellung): the profit and capital tax of the canton
    /// (simple tax times the canton's, the municipality's and the church's rates) and the federal
    /// profit tax, summed into the provision to book.
    /// </summary>
    public class VM_ZHL_RGR : TaxFrmItem
    {
        /// <summary>
        /// The default view of the form's data for the return's tax year, set in Setup; a null
        /// reference follows in Init, RunClear or EvalData if Setup has not run.
        /// </summary>
        private FrmView m_frmView;

        public VM_ZHL_RGR() : base(ETaxFrmDisplay.Form, EFrmZHL.SteRGR)
        {
            IsDocBackground = true;
        }

        public override void InitLabels()
        {
            FormLabels = new[] { $"Steuerrückstellung {TaxData.TaxYear}" };
            FormJumps = new object[0];
        }

        public override void Setup()
        {
            var frmForm = TaxForm;
            // Only one instance of this form is set up, and only its Default view is kept.
            var frm = m_frmView = TaxData.Frm.InitData(EDatZHL.SteRGR, 1, typeof(EFrm_ZHL_RGR)).Default;
            frm.InitItm<ValInt16>(frmForm, EFrm_ZHL_RGR.DayCount, ECellFmts.Input_TextHA);
            frm.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGR.KeyBFS, ECellFmts.Input_CountBaL);
            frm.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGR.ValIncSte, ECellFmts.Input_CountBaL);
            frm.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGR.ValCapSte, ECellFmts.Input_CountBaL);
            // The rounded profit and capital are result cells; Init fills them from ValIncSte and
            // ValCapSte, so they are not edited directly.
            frm.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGR.ValIncNet, ECellFmts.Result_Count);
            frm.InitItm<ValInt32>(frmForm, EFrm_ZHL_RGR.ValCapNet, ECellFmts.Result_Count);
            // The six rates share one value type and the seven partial amounts another; the total,
            // the provision and the three percentages below are set apart only by their display
            // formats.
            foreach (var prc in new[] { EFrm_ZHL_RGR.Prc3rdTax, EFrm_ZHL_RGR.PrcIncTax, EFrm_ZHL_RGR.PrcCapTax,
                EFrm_ZHL_RGR.PrcCanton, EFrm_ZHL_RGR.PrcCity, EFrm_ZHL_RGR.PrcRelLeg })
                frm.InitItm<ValDblC01>(frmForm, prc, ECellFmts.Result_Count);
            foreach (var tax in new[] { EFrm_ZHL_RGR.Val3rdTax, EFrm_ZHL_RGR.ValIncTax, EFrm_ZHL_RGR.ValCapTax,
                EFrm_ZHL_RGR.TaxSimple, EFrm_ZHL_RGR.TaxCanton, EFrm_ZHL_RGR.TaxCity, EFrm_ZHL_RGR.TaxRelLeg })
                frm.InitItm<ValDblC05>(frmForm, tax, ECellFmts.Result_Count);
            frm.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGR.TaxTotal, ECellFmts.Result_Money);
            frm.InitItm<ValDblC05>(frmForm, EFrm_ZHL_RGR.TaxAcrual, ECellFmts.Result_Money);
            foreach (var prc in new[] { EFrm_ZHL_RGR.ValBrtPrc, EFrm_ZHL_RGR.ValNetPrc, EFrm_ZHL_RGR.ValTotPrc })
                frm.InitItm<ValDblC01>(frmForm, prc, ECellFmts.Result_Pct);
            frm.InitItm<ValBool>(frmForm, EFrm_ZHL_RGR.ShowChart, ECellFmts.Input_OptBox);
            frm.InitItm<string>(frmForm, EFrm_ZHL_RGR.TxtComment, ECellFmts.Input_OptBox);
        }

        /// <summary>
        /// Profit rounded to 100 and capital to 1000 carry the canton's simple tax (profit in percent,
        /// capital in per mille); the canton, municipal and church taxes are that simple tax times
        /// their rates, the federal tax is a share of the profit, and their sum is the provision.
        /// </summary>
        public override void Init()
        {
            var taxYear = TaxData.TaxYear;
            var taxCanton = TaxData.TaxCanton;
            var frm = m_frmView;
            FrmItm Itm(EFrm_ZHL_RGR key) => frm.Itm[key];

            // These rates start from the year's constants of the return's canton, and the federal
            // rate from the federal constant of the same kind.
            Itm(EFrm_ZHL_RGR.PrcIncTax).CCol.SetDefault(false, (ValDblC01)TaxConstants.GetCanton(ETaxConst.LegIncomeRate, taxYear, taxCanton));
            Itm(EFrm_ZHL_RGR.PrcCapTax).CCol.SetDefault(false, (ValDblC01)TaxConstants.GetCanton(ETaxConst.LegAssetRate, taxYear, taxCanton));
            Itm(EFrm_ZHL_RGR.PrcCanton).CCol.SetDefault(false, (ValDblC01)TaxConstants.GetCanton(ETaxConst.CantonFixRate, taxYear, taxCanton));
            Itm(EFrm_ZHL_RGR.Prc3rdTax).CCol.SetDefault(false, (ValDblC01)TaxConstants.GetFederal(ETaxConst.LegIncomeRate, taxYear));
            // The BFS choices are the Zurich municipalities of the tax year, whatever the return's
            // canton is.
            Itm(EFrm_ZHL_RGR.KeyBFS).CCol.SetChoicesList(TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, taxYear));
            // The municipality's (1) and the church's (2) rate of the chosen BFS number.
            Itm(EFrm_ZHL_RGR.PrcCity).CCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(TaxHelper.CalcCityRate), taxYear, 1).UseCells(Itm(EFrm_ZHL_RGR.KeyBFS).CCol);
            Itm(EFrm_ZHL_RGR.PrcRelLeg).CCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(TaxHelper.CalcCityRate), taxYear, 2).UseCells(Itm(EFrm_ZHL_RGR.KeyBFS).CCol);

            // The profit is taken to a multiple of 100 and the capital, below, to a multiple of
            // 1000 before any rate is applied.
            Itm(EFrm_ZHL_RGR.ValIncNet).CCol.SetRounding(100, 0, false, 2);
            Itm(EFrm_ZHL_RGR.ValIncNet).CCol.SetRefVal(true, Itm(EFrm_ZHL_RGR.ValIncSte).CCol);
            Itm(EFrm_ZHL_RGR.ValCapNet).CCol.SetRounding(1000, 0, false, 2);
            Itm(EFrm_ZHL_RGR.ValCapNet).CCol.SetRefVal(true, Itm(EFrm_ZHL_RGR.ValCapSte).CCol);

            // Profit tax is rate in percent: 100,000 at a rate of 8 gives 100,000 × 8 × 0.01 =
            // 8,000. Capital tax is in per mille: 1,000,000 at 0.75 gives 1,000,000 × 0.75 × 0.001
            // = 750.
            Itm(EFrm_ZHL_RGR.ValIncTax).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.ValIncNet).CCol, Itm(EFrm_ZHL_RGR.PrcIncTax).CCol, 0.01M);
            Itm(EFrm_ZHL_RGR.ValCapTax).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.ValCapNet).CCol, Itm(EFrm_ZHL_RGR.PrcCapTax).CCol, 0.001M);
            // The simple tax is the sum of both, 8,750 in the example above.
            Itm(EFrm_ZHL_RGR.TaxSimple).CCol.AddTotSum(Itm(EFrm_ZHL_RGR.ValIncTax).CCol, Itm(EFrm_ZHL_RGR.ValCapTax).CCol);
            // The canton, municipal and church taxes all multiply that simple tax by their
            // percentage: at a rate of 100 the canton tax is 8,750 × 100 × 0.01 = 8,750.
            Itm(EFrm_ZHL_RGR.TaxCanton).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.TaxSimple).CCol, Itm(EFrm_ZHL_RGR.PrcCanton).CCol, 0.01M);
            Itm(EFrm_ZHL_RGR.TaxCity).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.TaxSimple).CCol, Itm(EFrm_ZHL_RGR.PrcCity).CCol, 0.01M);
            Itm(EFrm_ZHL_RGR.TaxRelLeg).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.TaxSimple).CCol, Itm(EFrm_ZHL_RGR.PrcRelLeg).CCol, 0.01M);
            // The federal tax uses the rounded profit itself, not the simple tax, so capital never
            // enters it.
            Itm(EFrm_ZHL_RGR.Val3rdTax).CCol.SetMltVal(false, Itm(EFrm_ZHL_RGR.ValIncNet).CCol, Itm(EFrm_ZHL_RGR.Prc3rdTax).CCol, 0.01M);

            // The four taxes summed here are canton, municipal, church and federal; the simple tax
            // is not in the sum, because each of the first three already builds on it.
            var taxTotal = Itm(EFrm_ZHL_RGR.TaxTotal).CCol;
            taxTotal.AddTotSum(Itm(EFrm_ZHL_RGR.TaxCanton).CCol, Itm(EFrm_ZHL_RGR.TaxCity).CCol,
                Itm(EFrm_ZHL_RGR.TaxRelLeg).CCol, Itm(EFrm_ZHL_RGR.Val3rdTax).CCol);
            // The provision is a total of the tax total alone, so it carries the same amount in a
            // money cell.
            Itm(EFrm_ZHL_RGR.TaxAcrual).CCol.AddTotSum(taxTotal);
            // The provision as a share of the profit before and after tax and of the capital.
            Itm(EFrm_ZHL_RGR.ValBrtPrc).CCol.SetDivVal(true, taxTotal, Itm(EFrm_ZHL_RGR.ValIncSte).CCol, 100.0M);
            // All three shares are the tax total over a base times 100: a total of 20,000 on a
            // profit of 100,000 gives 20.
            Itm(EFrm_ZHL_RGR.ValNetPrc).CCol.SetDivVal(true, taxTotal, Itm(EFrm_ZHL_RGR.ValIncNet).CCol, 100.0M);
            Itm(EFrm_ZHL_RGR.ValTotPrc).CCol.SetDivVal(true, taxTotal, Itm(EFrm_ZHL_RGR.ValCapSte).CCol, 100.0M);
        }

        public override void InitFocus() => SetInitCell(null);

        /// <summary>
        /// Clearing resets the cells of the kept form view.
        /// </summary>
        public override void RunClear() => FrmClear(m_frmView);

        /// <summary>
        /// Clearing is offered only while the profit or the capital input is non-zero.
        /// </summary>
        public override bool CanClear => HasData;

        public override void EvalData()
        {
            // Rates and the BFS number alone never count as data; setting HasData also
            // re-evaluates IsFrmData in the base item.
            HasData = m_frmView.Itm[EFrm_ZHL_RGR.ValIncSte].CCol.Int32Val != 0 ||
                m_frmView.Itm[EFrm_ZHL_RGR.ValCapSte].CCol.Int32Val != 0;
        }
    }
}

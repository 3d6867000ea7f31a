/*
 * Builds the summary form that totals state, municipal, church and federal income and wealth tax,
 * and feeds two chart collections from the results. Setup registers the form's cells and keeps the
 * ones the chart handler needs in fields. Init then wires each cell to other documents, person
 * data, tax constants and helper calculations, so the values flow from tariffs and bases through
 * rates and shares to totals and balances. A change of the combined total raises
 * OnTaxTotal_ValueChanged, which turns the stored cells into percentages for the charts. ShutDown
 * removes that handler again. Setup has to run before Init, and Init before the handler.
 */
using System;
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.GeoData;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// Steuerformular - Steuerberechnung.
    /// </summary>
    public class VM_ZHN_RGD : TaxFrmItem
    {
        // Formularvariablen.
        private const string cTxtRateVal = "tax";
        private const string cTxtRateInc = "inc";
        private const int cTaxRateVal = 0;
        private const int cTaxRateInc = 1;
        private const int cTaxRateCount = 2;

        /// <summary>
        /// Labels and slot indexes of the amount chart, one slot for each level of tax; Setup adds
        /// them in the same order as the indexes.
        /// </summary>
        private const string cTxtValFed = "Bund";
        private const string cTxtValCanton = "Kanton";
        private const string cTxtValCity = "Gemeinde";
        private const string cTxtValRel = "Kirche";
        private const int cTaxValFed = 0;
        private const int cTaxValCanton = 1;
        private const int cTaxValCity = 2;
        private const int cTaxValRel = 3;
        private const int cTaxValCount = 4;

        // Form-Viewer.
        private FrmView m_frmView = null;

        // Formularbedingende Dokumentenzellen.
        private FrmItm m_hfeVal199;
        
        // Formularbedingende Berechnungszellen.
        private FrmItm m_rgxTaxTotal;
        /// <summary>
        /// Cells kept by Setup so that Init and the chart handler can reach them without looking
        /// them up again.
        /// </summary>
        private FrmItm m_rgxTaxCanton;
        private FrmItm m_rgxTaxCity;
        private FrmItm m_rgxTaxRelP1;
        private FrmItm m_rgxTaxRelP2;
        private FrmItm m_rgxTaxPerson;

        // Diagrammdaten.
        public NotifyUICollection<KeyValuePropItem> ChartTaxRates { get; private set; }
        /// <summary>
        /// Both collections start empty and are filled by Setup, so the update methods do nothing
        /// until Setup has run, because their count checks fail before that.
        /// </summary>
        public NotifyUICollection<KeyValuePropItem> ChartTaxValues { get; private set; }

        // Konstruktor.
        public VM_ZHN_RGD() : base(ETaxFrmDisplay.Summary, EFrmZHN.SteRGD)
        {
            // The form is marked permanent and document-backed; CanClear also reports false for
            // it.
            IsFormPermanent = true;
            IsDocBackground = true;

            this.ChartTaxRates = new NotifyUICollection<KeyValuePropItem>(false);
            this.ChartTaxValues = new NotifyUICollection<KeyValuePropItem>(false);
        }

        /// <summary>
        /// Initialisiert die Bezeichnungseinträge für Formularsprung.
        /// </summary>
        public override void InitLabels()
        {
            int taxYear = this.TaxData.TaxYear;

            List<string> listForms = new List<string>();
            // No jump targets are added, so FormJumps is an empty array while FormLabels holds two
            // entries built from the tax year.
            List<object> listJumps = new List<object>();

            listForms.Add($"Steuerberechnung {taxYear}");
            listForms.Add($"Basis Steuererklärung {taxYear}");

            this.FormLabels = listForms.ToArray();
            this.FormJumps = listJumps.ToArray();
        }

        /// <summary>
        /// Initialisiert alle Elemente des Formulars einmalig.
        /// </summary>
        public override void Setup()
        {
            TaxData taxData = this.TaxData;
            object taxForm = this.TaxForm;
            // Substring(2) throws if DisplayName has fewer than two characters; the remainder is
            // handed to the dividend income cell as its extra text.
            string info0 = this.DisplayName.Substring(2);
            FrmView view;

            // Hauptdokument initialisieren.
            view = this.m_frmView = taxData.Frm.InitData(EDatZHN.dbcRGD, 1, typeof(EFrm_ZHN_RGD)).Default;
            // Registers every cell of the main document with its value type and display format;
            // Init later fetches these items by the same enum keys, so a key missing here leaves
            // Init without its item.
            view.InitItm<ValInt16>(taxForm, EFrm_ZHN_RGD.idYear, ECellFmts.YearVal);
            view.InitItm<ETaxTariffCH>(taxForm, EFrm_ZHN_RGD.idTarFed, ECellFmts.TariffVal);
            view.InitItm<ETaxTariffZH>(taxForm, EFrm_ZHN_RGD.idTarZH, ECellFmts.CodeRes);
            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.popMunicipality, ECellFmts.ValIncome, null, null);
            view.InitItm<ValByte>(taxForm, EFrm_ZHN_RGD.popCityCode, ECellFmts.CodeRes);
            view.InitItm<EConfession>(taxForm, EFrm_ZHN_RGD.inpKonfessionP1, ECellFmts.CodeRes);
            view.InitItm<EConfession>(taxForm, EFrm_ZHN_RGD.inpKonfessionP2, ECellFmts.CodeRes);
            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.qtyIncomeRate, ECellFmts.CodeWide, null, null);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.qtyPersonRate, ECellFmts.CodeWide);
            view.InitItm<ValDecK10>(taxForm, EFrm_ZHN_RGD.qtyIncomeStep, ECellFmts.CodeWide);
            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.qtyIncomeTax, ECellFmts.CodeWide);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxIncome, ECellFmts.CodeWideDbl);

            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.qtyIncomeDiv, ECellFmts.CodeRes, null, info0);
            view.InitItm<ValDecK10>(taxForm, EFrm_ZHN_RGD.qtyRateDiv, ECellFmts.CodeRes);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxDiv, ECellFmts.CodeRes);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxState, ECellFmts.ValIncomeWide);
            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.qtyWealthRate, ECellFmts.CodeRes);
            view.InitItm<ValDecK100>(taxForm, EFrm_ZHN_RGD.qtyWealthStep, ECellFmts.CodeRes);
            view.InitItm<ValInt32>(taxForm, EFrm_ZHN_RGD.qtyWealthTax, ECellFmts.CodeRes);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxWealth, ECellFmts.ValIncomeWide);

            // The returned items are kept in fields because Init and OnTaxTotal_ValueChanged read
            // their columns directly.
            this.m_rgxTaxCanton = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxCanton, ECellFmts.CodeRes);
            this.m_rgxTaxCity = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxCity, ECellFmts.CodeRes);
            this.m_rgxTaxRelP1 = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxRelP1, ECellFmts.CodeRes);
            this.m_rgxTaxRelP2 = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxRelP2, ECellFmts.CodeRes);

            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgTaxMulCanton, ECellFmts.ValPercent);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgTaxMulCity, ECellFmts.CodeRes);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgTaxMulRelP1, ECellFmts.CodeRes);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgTaxMulRelP2, ECellFmts.CodeRes);

            // The person tax and the total are also kept, since the chart handler compares and
            // divides by them.
            this.m_rgxTaxPerson = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxPerson, ECellFmts.ValPercent);
            this.m_rgxTaxTotal = view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxTotal, ECellFmts.ValTotal);

            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.rgxTaxCredit, ECellFmts.CodeRes);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.inpTaxAdjust, ECellFmts.CodeWide);

            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGP.qtyTaxBaseAdjST, ECellFmts.ValTotal);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgFedFactor, ECellFmts.YearVal);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxPersonFed, ECellFmts.TariffVal);
            view.InitItm<ValDblC05>(taxForm, EFrm_ZHN_RGD.rgxTaxBalance, ECellFmts.ValTotal);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgRateIncome, ECellFmts.IndexVal);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgRateTaxable, ECellFmts.IndexVal);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgRateShare, ECellFmts.CodeWide);
            view.InitItm<ValDblC01>(taxForm, EFrm_ZHN_RGD.ptgRateMarginal, ECellFmts.IndexVal);
            view.InitItm<string>(taxForm, EFrm_ZHN_RGD.qtyTarifCodeP1, ECellFmts.CodeRes);
            view.InitItm<string>(taxForm, EFrm_ZHN_RGD.qtyTarifCodeP2, ECellFmts.CodeWide);
            view.InitItm<ValBool>(taxForm, EFrm_ZHN_RGD.valTarifPersonP1, ECellFmts.CodeNarr);
            view.InitItm<string>(taxForm, EFrm_ZHN_RGD.valTarifPersonP2, ECellFmts.CodeNarr);

            // Zusätzliche Konfiguration.
            this.ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal, 0.00));
            // Items must be added in the order of the index constants: "tax" goes in slot 0 and
            // "inc" in slot 1, as UpdateChartTaxRates expects.
            this.ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc, 0.00));

            // Four items in the order federal, canton, municipality, church, matching the cTaxVal*
            // indexes used by UpdateChartTaxValues.
            this.ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed, 0.00));
            this.ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton, 0.00));
            this.ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity, 0.00));
            this.ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel, 0.00));
        }

        /// <summary>
        /// Initialisiert alle Elemente des Formulars.
        /// </summary>
        public override void Init()
        {
            TaxData taxData = this.TaxData;
            EAdm1CH taxCanton = this.TaxData.TaxCanton;
            int taxYear = taxData.TaxYear;

            // Dokumente initialisieren.
            PrsDict prsDict = taxData.Prs;
            // Views of six documents are read: this form's own document plus the sources of
            // investment, asset, property, municipality and tariff values.
            FrmView view0 = taxData.Frm[EDatZHN.dbcRGD].Default;
            FrmView view1 = taxData.Frm[EDatZHN.dbcHFE].Default;
            FrmView view2 = taxData.Frm[EDatZHN.dbcHFA].Default;
            FrmView view3 = taxData.Frm[EDatZHN.dbcHFV].Default;
            FrmView view4 = taxData.Frm[EDatZHN.dbcNCT].Default;
            FrmView view5 = taxData.Frm[EDatZHN.dbcPGY].Default;

            // Form-Elemente initialisieren.
            FrmItm rgYear = view0.Itm[EFrm_ZHN_RGD.idYear];
            FrmItm rgTarFed = view0.Itm[EFrm_ZHN_RGD.idTarFed];
            FrmItm rgTarZH = view0.Itm[EFrm_ZHN_RGD.idTarZH];
            FrmItm rgMunicipality = view0.Itm[EFrm_ZHN_RGD.popMunicipality];
            FrmItm rgCityCode = view0.Itm[EFrm_ZHN_RGD.popCityCode];
            FrmItm rgConfP1 = view0.Itm[EFrm_ZHN_RGD.inpKonfessionP1];
            FrmItm rgConfP2 = view0.Itm[EFrm_ZHN_RGD.inpKonfessionP2];
            FrmItm rgIncomeRate = view0.Itm[EFrm_ZHN_RGD.qtyIncomeRate];
            FrmItm rgPersonRate = view0.Itm[EFrm_ZHN_RGD.qtyPersonRate];
            FrmItm rgIncomeStep = view0.Itm[EFrm_ZHN_RGD.qtyIncomeStep];
            FrmItm rgIncomeTax = view0.Itm[EFrm_ZHN_RGD.qtyIncomeTax];
            FrmItm rgTaxIncome = view0.Itm[EFrm_ZHN_RGD.rgxTaxIncome];
            FrmItm rgIncomeDiv = view0.Itm[EFrm_ZHN_RGD.qtyIncomeDiv];
            FrmItm rgRateDiv = view0.Itm[EFrm_ZHN_RGD.qtyRateDiv];
            FrmItm rgTaxDiv = view0.Itm[EFrm_ZHN_RGD.rgxTaxDiv];
            FrmItm rgTaxState = view0.Itm[EFrm_ZHN_RGD.rgxTaxState];
            FrmItm rgWealthRate = view0.Itm[EFrm_ZHN_RGD.qtyWealthRate];
            FrmItm rgWealthStep = view0.Itm[EFrm_ZHN_RGD.qtyWealthStep];
            FrmItm rgWealthTax = view0.Itm[EFrm_ZHN_RGD.qtyWealthTax];
            FrmItm rgTaxWealth = view0.Itm[EFrm_ZHN_RGD.rgxTaxWealth];
            // These locals reuse the items stored by Setup, so Setup must have run before Init or
            // they are null.
            FrmItm rgxTaxCanton = this.m_rgxTaxCanton;
            FrmItm rgxTaxCity = this.m_rgxTaxCity;
            FrmItm rgxTaxRelP1 = this.m_rgxTaxRelP1;
            FrmItm rgxTaxRelP2 = this.m_rgxTaxRelP2;
            FrmItm rgxCantonMul = view0.Itm[EFrm_ZHN_RGD.ptgTaxMulCanton];
            FrmItm rgxCityMul = view0.Itm[EFrm_ZHN_RGD.ptgTaxMulCity];
            FrmItm rgxRelMulP1 = view0.Itm[EFrm_ZHN_RGD.ptgTaxMulRelP1];
            FrmItm rgxRelMulP2 = view0.Itm[EFrm_ZHN_RGD.ptgTaxMulRelP2];
            FrmItm rgxTaxPerson = this.m_rgxTaxPerson;
            FrmItm rgxTaxTotal = this.m_rgxTaxTotal;
            FrmItm rgxTaxCredit = view0.Itm[EFrm_ZHN_RGD.rgxTaxCredit];
            FrmItm rgTaxAdjust = view0.Itm[EFrm_ZHN_RGD.inpTaxAdjust];
            FrmItm rgxTaxBalance = view0.Itm[EFrm_ZHN_RGD.rgxTaxBalance];
            FrmItm rgFedFactor = view0.Itm[EFrm_ZHN_RGD.ptgFedFactor];
            FrmItm rgxTaxPersonFed = view0.Itm[EFrm_ZHN_RGD.rgxTaxPersonFed];
            FrmItm rgRateIncome = view0.Itm[EFrm_ZHN_RGD.ptgRateIncome];
            FrmItm rgRateTaxable = view0.Itm[EFrm_ZHN_RGD.ptgRateTaxable];
            FrmItm rgRateShare = view0.Itm[EFrm_ZHN_RGD.ptgRateShare];
            FrmItm rgRateMarginal = view0.Itm[EFrm_ZHN_RGD.ptgRateMarginal];
            FrmItm rgxInvestVal = view1.Itm[EFrm_ZHN_HFE.rgxLowestInvest];
            FrmItm renIncomeVal = view1.Itm[EFrm_ZHN_HFE.idHomeFlexEquNormal];
            // The normal income item from the HFE document is kept for the chart handler, which
            // divides the total tax by its combined column.
            this.m_hfeVal199 = renIncomeVal;
            FrmItm renAssetsLimit = view2.Itm[EFrm_ZHN_HFA.idContributionExemption];
            FrmItm renAssetsLimit1000 = view2.Itm[EFrm_ZHN_HFA.idMaxNetFortune];
            FrmItm renPropsMax = view3.Itm[EFrm_ZHN_HFV.rgxMaxPropertyShare];
            FrmItm renPropVal = view3.Itm[EFrm_ZHN_HFV.idWealthContributionExemption];
            FrmItm renMunicipality = view4.Itm[EFrm_CHN_ICT.qtyMunicipality];
            FrmItm renFedFactor = view5.Itm[EFrm_CHN_PGY.qtyFedFactor];
            FrmItm renTariffCH = view5.Itm[EFrm_CHN_PGY.popTariffCH];
            FrmItm renTariffZH = view5.Itm[EFrm_CHN_PGY.popTariffZH];

            // Personendaten initialisieren.
            ITaxCell intNatRel01 = prsDict[EPrsZHN.ptgRelGlobalTax].P0Col;
            // Person data: the tariff cell exists separately for each person, while the other
            // values are read from the P0 column.
            ITaxCell intCantonP1 = prsDict[EPrsZHN.ptgRelTariffPers].P1Col;
            ITaxCell intCantonP2 = prsDict[EPrsZHN.ptgRelTariffPers].P2Col;
            ITaxCell intCantonPrv = prsDict[EPrsZHN.ptgRelTariffPriv].P0Col;
            ITaxCell intCantonCor = prsDict[EPrsZHN.ptgRelTariffCorp].P0Col;
            ITaxCell intRelCantonP1 = prsDict[EPrsZHN.dpvStateTax].P0Col;
            ITaxCell intAssetOwner = prsDict[EPrsZHN.inpStateAssetOwner].P0Col;

            // Standardwerte festsetzen.
            ValDblC01 valCanton = (ValDblC01)TaxConstants.GetCanton(ETaxConst.TaxTarifCantonMultiply, taxYear, taxCanton);
            decimal intStateInvestorRateZH = (decimal)TaxConstants.GetCanton(ETaxConst.TaxInvestMiscRateZH, taxYear, taxCanton);
            // The federal factor is negated with decimal.MinusOne before it is used for the
            // federal person rate at the end of the wiring.
            decimal intStateBusinessRateZH = (decimal)TaxConstants.GetFederal(ETaxConst.TaxCorpRateExcessFactor, taxYear) * decimal.MinusOne;
            ValDblC05 taxMinStateCapitalZH = (ValDblC05)TaxConstants.GetCanton(ETaxConst.TaxExemptYmaxStateZH, taxYear, taxCanton);
            ValDblC05 taxMinStateCorporateZH = (ValDblC05)TaxConstants.GetCanton(ETaxConst.TaxExemptYmaxRelZH, taxYear, taxCanton);

            // Voreinstellungen festlegen.
            object[] calcParams1 = new object[] { EAdm1CH.ZH.ToString(), true };
            object[] calcParams2 = new object[] { EAdm1CH.ZH.ToString(), false };
            IEnumItem[] municipalities = TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, taxYear);

            // The federal and cantonal tariffs are taken from the PGY document, and the
            // municipality choice list comes from the rate storage for the tax year.
            rgTarFed.FCol.AddRefSum(true, renTariffCH.FCol);
            rgTarZH.SCol.AddRefSum(true, renTariffZH.SCol);

            rgTarFed.FCol.SetChoicesList(ECellFmts.CodeBlock);
            rgTarZH.SCol.SetChoicesList(ECellFmts.CodeBlock);
            rgMunicipality.SCol.SetChoicesList(municipalities);
            // Municipality, city code and both confessions are linked to person data cells, so the
            // city and church multipliers below follow them.
            rgMunicipality.SCol.AddRefSum(true, intCantonPrv);
            rgCityCode.SCol.AddRefSum(true, intCantonCor);
            rgConfP1.SCol.AddRefSum(true, intCantonP1);
            rgConfP2.SCol.AddRefSum(true, intCantonP2);

            rgConfP1.SCol.SetChoicesList(ECellFmts.CodeBlock);
            rgConfP2.SCol.SetChoicesList(ECellFmts.CodeBlock);

            rgYear.CCol.SetRefVal(false, intAssetOwner);
            // Both columns of the income rate come from the HFA asset-limit cell and use the
            // rounding parameter 100, the same as the other income cells.
            rgIncomeRate.SCol.SetRefVal(true, renAssetsLimit.SCol)
                                 .SetRounding(100, 0, false, 2);
            rgIncomeRate.FCol.SetRefVal(true, renAssetsLimit.FCol)
                                 .SetRounding(100, 0, false, 2);
            // The dividend income and the income tax base are kept between zero and the Int32
            // maximum, so a negative source sum cannot reach the tariff calculation.
            rgIncomeDiv.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            rgIncomeDiv.SCol.SetRounding(100, 0, false, 2);
            rgIncomeDiv.SCol.AddRefSum(true, rgxInvestVal.CCol);
            rgIncomeTax.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            rgIncomeTax.SCol.SetRounding(100, 0, false, 2);
            rgIncomeTax.SCol.AddRefSum(true, renAssetsLimit1000.SCol);
            // Before 2020 the dividend income is subtracted from the state income base, because it
            // gets its own rate and tax cell below; from 2020 on it stays in the base.
            if (taxYear < 2020)
                rgIncomeTax.SCol.SubRefSum(true, rgIncomeDiv.SCol);

            rgIncomeTax.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            rgIncomeTax.FCol.SetRounding(100, 0, false, 2);
            rgIncomeTax.FCol.AddRefSum(true, renAssetsLimit1000.FCol);

            // The wealth cells use the rounding parameter 1000 instead of 100, and they exist only
            // in the state column.
            rgWealthRate.SCol.SetRefVal(true, renPropsMax.SCol)
                               .SetRounding(1000, 0, false, 2);
            rgWealthTax.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
            rgWealthTax.SCol.SetRounding(1000, 0, false, 2);
            rgWealthTax.SCol.AddRefSum(true, renPropVal.SCol);
            // Each step cell depends on the matching tariff and rate cell, so changing the tariff
            // or the rate recalculates the step for that column.
            rgIncomeStep.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepState, calcParams1)
                                 .UseCells(rgTarZH.SCol, rgIncomeRate.SCol);
            rgIncomeStep.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepFed, Array.Empty<object>())
                                 .UseCells(rgTarFed.FCol, rgIncomeRate.FCol);
            rgIncomeStep.SCol.SetValFmt(ETaxValString.Dec005);
            rgIncomeStep.FCol.SetValFmt(ETaxValString.Dec005);

            // The dividend rate is only wired for years before 2020; for later years
            // ApplyDataForwarded clears it instead.
            if (taxYear < 2020)
            {
                rgRateDiv.SCol.SetCalcFunc(false, TaxHelper.CalcIncomeDivState, new object[] { intStateInvestorRateZH })
                                     .UseCells(rgIncomeDiv.SCol, rgIncomeStep.SCol);
                rgRateDiv.SCol.SetValFmt(ETaxValString.Dec005);
            }

            rgWealthStep.SCol.SetCalcFunc(true, TaxHelper.CalcWealthStepState, calcParams2)
                                 .UseCells(rgTarZH.SCol, rgWealthRate.SCol);
            rgWealthStep.SCol.SetValFmt(ETaxValString.Dec005);
            rgTaxIncome.SCol.SetRounding(0, 0, true, 0);
            // The state income tax is computed by the helper from tariff, base, rate and step; the
            // federal tax is built from base and step with the factor 0.01.
            rgTaxIncome.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, calcParams1)
                                .UseCells(rgTarZH.SCol, rgIncomeTax.SCol, rgIncomeRate.SCol, rgIncomeStep.SCol);
            rgTaxIncome.FCol.SetMltVal(false, rgIncomeTax.FCol, rgIncomeStep.FCol, new decimal(0.01D));

            if (taxYear < 2020)
            {
                rgTaxDiv.SCol.SetRounding(0, 0, true, 0);
                rgTaxDiv.SCol.SetMltVal(false, rgIncomeDiv.SCol, rgRateDiv.SCol, new decimal(0.01D));
            }

            rgTaxWealth.SCol.SetRounding(0, 0, true, 0);
            // The wealth tax also depends on the state tax person cell and the asset owner cell,
            // besides tariff, base, rate and step.
            rgTaxWealth.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, calcParams2)
                               .UseCells(rgTarZH.SCol, rgWealthTax.SCol, rgWealthRate.SCol, rgWealthStep.SCol, intRelCantonP1, intAssetOwner);

            // The simple state tax sums income, dividend and wealth tax before 2020, and only
            // income and wealth tax from 2020 on, matching the dividend wiring above.
            if (taxYear < 2020)
                rgTaxState.SCol.AddTotSum(rgTaxIncome.SCol, rgTaxDiv.SCol, rgTaxWealth.SCol);
            else
                rgTaxState.SCol.AddTotSum(rgTaxIncome.SCol, rgTaxWealth.SCol);

            // The canton multiplier gets the constant as its default, while the city and church
            // multipliers are calculated from the municipality and the city code or confession.
            rgxCantonMul.SCol.SetDefault(false, valCanton);
            rgxCityMul.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, new object[] { taxYear, 1 })
                                     .UseCells(rgMunicipality.SCol, rgCityCode.SCol);
            rgxRelMulP1.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, new object[] { taxYear })
                                   .UseCells(rgMunicipality.SCol, rgConfP1.SCol, intNatRel01);
            rgxRelMulP2.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, new object[] { taxYear })
                                   .UseCells(rgMunicipality.SCol, rgConfP2.SCol, intNatRel01);

            rgxCantonMul.SCol.SetValFmt(ETaxValString.Pct01);
            rgxCityMul.SCol.SetValFmt(ETaxValString.Pct01);
            rgxRelMulP1.SCol.SetValFmt(ETaxValString.Pct01);
            rgxRelMulP2.SCol.SetValFmt(ETaxValString.Pct01);
            // Each share is the simple state tax with its own multiplier and the factor 0.01; for
            // example 5000 with a multiplier of 98 gives 4900.
            rgxTaxCanton.SCol.SetMltVal(false, rgTaxState.SCol, rgxCantonMul.SCol, new decimal(0.01D));
            rgxTaxCity.SCol.SetMltVal(false, rgTaxState.SCol, rgxCityMul.SCol, new decimal(0.01D));
            rgxTaxRelP1.SCol.SetMltVal(false, rgTaxState.SCol, rgxRelMulP1.SCol, new decimal(0.01D));
            rgxTaxRelP2.SCol.SetMltVal(false, rgTaxState.SCol, rgxRelMulP2.SCol, new decimal(0.01D));

            // The person rate takes one of the two constants depending on whether intNatRel01
            // equals true; the person tax is then computed from it and the year.
            ITaxCell intStateP1Hlf = rgPersonRate.SCol;
            intStateP1Hlf.SetCndVal(false, intNatRel01, ETaxValCheck.Equal, ValBool.True.Int32Val, taxMinStateCorporateZH, taxMinStateCapitalZH);
            rgxTaxPerson.SCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl, Array.Empty<object>())
                                  .UseCells(rgPersonRate.SCol, intRelCantonP1, rgYear.CCol);
            // The state total adds the canton, city, both church shares and the person tax; the
            // chart handler splits the percentages with these same cells.
            rgxTaxTotal.SCol.AddTotSum(rgxTaxCanton.SCol, rgxTaxCity.SCol, rgxTaxRelP1.SCol, rgxTaxRelP2.SCol, rgxTaxPerson.SCol);

            // Ergebnisse berechnen.
            rgxTaxCredit.SCol.AddRefSum(true, renMunicipality.CCol);
            rgxTaxBalance.SCol.AddTotSum(rgxTaxTotal.SCol);
            rgxTaxBalance.SCol.SubTotSum(rgxTaxCredit.SCol, rgTaxAdjust.SCol);

            // The federal person rate is the federal factor times the negated constant, and the
            // federal person tax uses the same helper as the state column.
            rgFedFactor.CCol.SetRefVal(true, renFedFactor.CCol);
            rgPersonRate.FCol.SetMltVal(true, rgFedFactor.CCol, intStateBusinessRateZH);
            rgxTaxPersonFed.FCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl, Array.Empty<object>()).UseCells(rgPersonRate.FCol, intRelCantonP1, rgYear.CCol);
            // The federal total is kept between zero and the maximum before the income tax and the
            // federal person tax are added.
            rgxTaxTotal.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
            rgxTaxTotal.FCol.AddTotSum(rgTaxIncome.FCol, rgxTaxPersonFed.FCol);
            rgxTaxBalance.FCol.AddTotSum(rgxTaxTotal.FCol);
            rgxTaxBalance.FCol.SubTotSum(rgTaxAdjust.FCol);
            // The combined columns add the state and federal values of balance and total.
            rgxTaxBalance.CCol.AddTotSum(rgxTaxBalance.SCol, rgxTaxBalance.FCol);
            rgxTaxTotal.CCol.AddTotSum(rgxTaxTotal.SCol, rgxTaxTotal.FCol);
            // The combined total is delayed and then raises the chart handler; ShutDown removes
            // this handler again.
            rgxTaxTotal.CCol.SetDelay(100);
            rgxTaxTotal.CCol.ValueChanged.AddHandler(OnTaxTotal_ValueChanged);

            // The ratio cells divide a total by a base with the factor 100; the income base is the
            // HFE cell kept in m_hfeVal199, the taxable base is the state income rate.
            rgRateIncome.CCol.SetDivVal(true, rgxTaxTotal.CCol, renIncomeVal.CCol, new decimal(100.0D));
            rgRateIncome.SCol.SetDivVal(true, rgxTaxTotal.SCol, renIncomeVal.CCol, new decimal(100.0D));
            rgRateIncome.FCol.SetDivVal(true, rgxTaxTotal.FCol, renIncomeVal.CCol, new decimal(100.0D));
            rgRateTaxable.CCol.SetDivVal(true, rgxTaxTotal.CCol, rgIncomeRate.SCol, new decimal(100.0D));
            rgRateTaxable.SCol.SetDivVal(true, rgxTaxTotal.SCol, rgIncomeRate.SCol, new decimal(100.0D));
            rgRateTaxable.FCol.SetDivVal(true, rgxTaxTotal.FCol, rgIncomeRate.SCol, new decimal(100.0D));
            // The share cells set each column against the combined total; m_rgxTaxTotal is the
            // same item as the local rgxTaxTotal.
            rgRateShare.SCol.SetDivVal(true, rgxTaxTotal.SCol, rgxTaxTotal.CCol, new decimal(100.0D));
            rgRateShare.FCol.SetDivVal(true, m_rgxTaxTotal.FCol, m_rgxTaxTotal.CCol, new decimal(100.0D));
            // The state marginal rate depends on tariff, rate and all four multipliers; the
            // federal one depends only on its tariff and rate, and the combined column adds them.
            rgRateMarginal.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextState, calcParams1)
                                   .UseCells(rgTarZH.SCol, rgIncomeRate.SCol, rgxCantonMul.SCol, rgxCityMul.SCol, rgxRelMulP1.SCol, rgxRelMulP2.SCol);
            rgRateMarginal.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextFed, Array.Empty<object>())
                                   .UseCells(rgTarFed.FCol, rgIncomeRate.FCol);
            rgRateMarginal.CCol.AddTotSum(rgRateMarginal.SCol, rgRateMarginal.FCol);

            // All ratio cells are shown with the same percent format.
            rgRateIncome.CCol.SetValFmt(ETaxValString.Pct00);
            rgRateIncome.SCol.SetValFmt(ETaxValString.Pct00);
            rgRateIncome.FCol.SetValFmt(ETaxValString.Pct00);
            rgRateTaxable.CCol.SetValFmt(ETaxValString.Pct00);
            rgRateTaxable.SCol.SetValFmt(ETaxValString.Pct00);
            rgRateTaxable.FCol.SetValFmt(ETaxValString.Pct00);
            rgRateShare.SCol.SetValFmt(ETaxValString.Pct00);
            rgRateShare.FCol.SetValFmt(ETaxValString.Pct00);
            rgRateMarginal.SCol.SetValFmt(ETaxValString.Pct00);
            rgRateMarginal.FCol.SetValFmt(ETaxValString.Pct00);
            rgRateMarginal.CCol.SetValFmt(ETaxValString.Pct00);
        }

        /// <summary>
        /// Setzt die Zellenfokussierung.
        /// </summary>
        public override void InitFocus()
        {
            // No cell is chosen for initial focus.
            this.SetInitCell(null);
        }

        /// <summary>
        /// Setzt die beweglichen Daten des Formulars zurück.
        /// </summary>
        public override void RunClear()
        {
            // FrmClear is given null, and CanClear reports false for this form.
            FrmClear(null);
        }

        /// <summary>
        /// Gibt an, ob das Formular gelöscht werden kann.
        /// </summary>
        public override bool CanClear
        { get { return false; } }

        /// <summary>
        /// Beendet die Formularverarbeitung und trennt notwendige Daten.
        /// </summary>
        public override void ShutDown()
        {
            // Removes the handler that Init added to the combined total, so that it no longer
            // fires after the form has been shut down.
            this.m_rgxTaxTotal.CCol.ValueChanged.DelHandler(OnTaxTotal_ValueChanged);

            base.ShutDown();
        }

        /// <summary>
        /// Gibt die Variante des Formulars zurück.
        /// </summary>
        /// <param name="formName">Namendarstellung des Formulars.</param>
        public override ETaxFormCode GetYearCode(string formName)
        {
            // The variant depends on FormYear, not on TaxYear: up to 2020 it is AA, from 2021 on
            // AL; formName is not used.
            if (this.FormYear < 2021)
                return ETaxFormCode.AA;
            else
                return ETaxFormCode.AL;
        }

        /// <summary>
        /// Wendet empfangene Daten auf das Steuerformular an.
        /// </summary>
        public override void ApplyDataForwarded()
        {
            TaxData taxData = this.TaxData;
            int taxYear = taxData.TaxYear;
            FrmView input = taxData.Frm[EDatZHN.dbcRGD].Default;
            FrmView patts = taxData.Frm[EDatZHN.dbcRGP].Default;

            // Anpassung Steuersätze ab 2020.
            if (taxYear > 2019)
            {
                input.Itm[EFrm_ZHN_RGD.qtyRateDiv].SCol.ClearValue();
                input.Itm[EFrm_ZHN_RGD.rgxTaxDiv].SCol.ClearValue();
            }

            // Unless IsTaxNoCopyRGP is set, both columns of the adjustment input are copied from
            // the RGP adjustment cell; base.ApplyDataForwarded runs after these changes.
            if (!taxData.IsTaxNoCopyRGP)
            {
                FrmItm rInteplInput = input.Itm[EFrm_ZHN_RGD.inpTaxAdjust];
                FrmItm rTaxBaseTaxp = patts.Itm[EFrm_ZHN_RGP.qtyTaxBaseAdjST];

                rInteplInput.SCol.SetTaxVal(rTaxBaseTaxp.SCol.GetTaxVal());
                rInteplInput.FCol.SetTaxVal(rTaxBaseTaxp.FCol.GetTaxVal());
            }

            base.ApplyDataForwarded();
        }

        /// <summary>
        /// Initialisiert das Formular für Vorgabewertesetzung.
        /// </summary>
        public override void InitFrmDefaults()
        {
            // Runs the chart handler once with null arguments; the handler ignores them, so the
            // charts get values without any change of the total.
            this.OnTaxTotal_ValueChanged(null, null);
        }

        /// <summary>
        /// Prüft die Datengrundlage des Steuerformulars.
        /// </summary>
        public override void EvalData()
        {
            // HasData follows the main document of this form only.
            bool hasData = this.TaxData.Frm[EDatZHN.dbcRGD].HasData;

            this.HasData = hasData;
        }

        /// <summary>
        /// Behandelt geänderte Defaultwerte im Formular.
        /// </summary>
        private void OnTaxTotal_ValueChanged(object sender, ValueChangedArgs e)
        {
            // While the tax data is suspended the charts keep their previous values.
            if (this.TaxData.IsSuspended)
                return;

            // Both values come from combined columns; the taxable amount is the HFE income cell
            // kept by Init, so Init must have run first.
            double amountTaxable = this.m_hfeVal199.CCol.DoubleVal;
            double amountTaxTotal = this.m_rgxTaxTotal.CCol.DoubleVal;
            double taxRateVal = 0.00;
            double taxRateInc = 0.00;
            double taxValFed = 0.00;
            double taxValCanton = 0.00;
            double taxValCity = 0.00;
            double taxValRel = 0.00;

            // If either amount is zero or less, both rates stay 0; for example 20000 tax on 100000
            // income gives 20 for tax and 80 for the rest.
            if (amountTaxable > 0.00 && amountTaxTotal > 0.00)
            {
                taxRateVal = (amountTaxTotal * 100.00) / amountTaxable;
                taxRateInc = 100.00 - taxRateVal;
            }

            // The shares are only computed when the total exceeds the person tax, which also rules
            // out dividing by zero; otherwise all four stay 0.
            if (amountTaxTotal > this.m_rgxTaxPerson.SCol.DoubleVal)
            {
                // City includes the person tax, church adds both persons, and federal is the
                // remainder; with a total of 20000, canton 6000, city 5000, person 1000 and church
                // 1000 this gives 30, 30, 5 and 35.
                taxValCanton = (this.m_rgxTaxCanton.SCol.DoubleVal * 100.00) / amountTaxTotal;
                taxValCity = ((this.m_rgxTaxCity.SCol.DoubleVal + this.m_rgxTaxPerson.SCol.DoubleVal) * 100.00) / amountTaxTotal;
                taxValRel = ((this.m_rgxTaxRelP1.SCol.DoubleVal + this.m_rgxTaxRelP2.SCol.DoubleVal) * 100.00) / amountTaxTotal;
                taxValFed = 100.00 - (taxValCanton + taxValCity + taxValRel);
            }

            this.UpdateChartTaxRates(taxRateVal, taxRateInc);
            this.UpdateChartTaxValues(taxValFed, taxValCanton, taxValCity, taxValRel);
        }

        /// <summary>
        /// Aktualisiert die Diagrammdaten für Besteuerungssätze.
        /// </summary>
        public void UpdateChartTaxRates(double taxRateVal, double taxRateInc)
        {
            // Does nothing unless the collection holds exactly two items, as after Setup; the ?.
            // check also gives false when the collection is null.
            if (this.ChartTaxRates?.Count == cTaxRateCount)
            {
                this.ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
                this.ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;

                // The items are changed in place, so a reset notice is sent for the bound chart to
                // read them again.
                this.ChartTaxRates.NotifyReset();
            }
        }

        /// <summary>
        /// Aktualisiert die Diagrammdaten für Besteuerungsbeträge.
        /// </summary>
        public void UpdateChartTaxValues(double taxValFed, double taxValCanton, double taxValCity, double taxValRel)
        {
            // Same count guard as the rate chart, requiring the four items that Setup adds; the
            // values are written in the order of the index constants and followed by one reset
            // notice.
            if (this.ChartTaxValues?.Count == cTaxValCount)
            {
                this.ChartTaxValues[cTaxValFed].ItemValue = taxValFed;
                this.ChartTaxValues[cTaxValCanton].ItemValue = taxValCanton;
                this.ChartTaxValues[cTaxValCity].ItemValue = taxValCity;
                this.ChartTaxValues[cTaxValRel].ItemValue = taxValRel;

                this.ChartTaxValues.NotifyReset();
            }
        }
    }
}

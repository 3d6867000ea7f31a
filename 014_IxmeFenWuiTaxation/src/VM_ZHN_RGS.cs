/*
 * Drives a tax-calculation form with a simulation page and two chart collections. Setup registers
 * every form item with its value type and cell format, and keeps several items in fields. It also
 * seeds the two charts with fixed keys. Init links those items into a network of cell formulas
 * that read other forms, person data and cantonal and federal constants, with separate branches
 * for years before 2020. A change handler on the combined tax total turns the totals into
 * percentages and writes them into the charts. Setup must run before Init, and Init before the
 * handler, because each relies on fields the step before it sets.
 */
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;
using IxmeFen.Events;
using IxmeFen.Value;
using IxmeFen.List;
using IxmeFen.Mvvm;

namespace IxmeFen.WuiTaxation;


public class VM_ZHN_RGS: TaxFrmItem
{	private const string cTxtRateVal = "tax";
	private const string cTxtRateInc = "inc";
    private const int cTaxRateVal = 0;
    private const int cTaxRateInc = 1;
    private const int cTaxRateCount = 2;

	/// <summary>
	/// Keys and indexes of the four ChartTaxValues entries, in the same order Setup adds them;
	/// UpdateChartTaxValues writes only when the count equals cTaxValCount.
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

    /// <summary>
    /// Items kept from Setup so that Init and the chart handler can use them without a lookup;
    /// m_hfeVal199 comes from another form and is only assigned in Init.
    /// </summary>
    private FrmView m_frmView;
    private FrmItm m_hfeVal199;
    private FrmItm m_rgxTaxTotal;
    private FrmItm m_rgxTaxCanton;
    private FrmItm m_rgxTaxCity;
    private FrmItm m_rgxTaxRelP1;
    private FrmItm m_rgxTaxRelP2;
    private FrmItm m_rgxTaxPerson;

    /// <summary>
    /// Both collections are created empty in the constructor and filled once in Setup; later
    /// updates overwrite the item values in place and never add or remove entries.
    /// </summary>
    public NotifyUICollection<KeyValuePropItem> ChartTaxRates { get; private set; }
	public NotifyUICollection<KeyValuePropItem> ChartTaxValues { get; private set; }

    public VM_ZHN_RGS() : base(ETaxFrmDisplay.UsrGrd, EFrmZHN.SteRGS)
    {	IsDocBackground = true;
		ChartTaxRates = new NotifyUICollection<KeyValuePropItem>(false);
		ChartTaxValues = new NotifyUICollection<KeyValuePropItem>(false);
	}

    /// <summary>
    /// Builds two page labels, the first showing the tax year; no jump targets are added, so
    /// FormJumps is an empty array.
    /// </summary>
    public override void InitLabels()
    {   int year = TaxData.TaxYear;
        List<string> titles = new List<string>();
        List<object> jumps = new List<object>();
        titles.Add($"Steuerberechnung {year}");
		titles.Add("Simulation");
		FormLabels = titles.ToArray();
		FormJumps = jumps.ToArray();
    }

    /// <summary>
    /// Registers the form's items in the data store; the order of InitItm calls does not feed any
    /// formula, but the seeding of the chart entries at the end does matter.
    /// </summary>
    public override void Setup()
    {   {   object frm = TaxForm;
            // DisplayName must have at least two characters or Substring throws; the remainder is
            // passed only to the TaxVal014 item below.
            string name = DisplayName.Substring(2);
            m_frmView = TaxData.Frm.InitData(EDatZHN.Rgs, 1, typeof(EFrm_ZHN_RGS)).Default;
            m_frmView.InitItm<ValInt16>(frm, EFrm_ZHN_RGS.Mnr, ECellFmts.TxCor);
            m_frmView.InitItm<ETaxTariffCH>(frm, EFrm_ZHN_RGS.Tarif, ECellFmts.SelChk);
            m_frmView.InitItm<ETaxTariffZH>(frm, EFrm_ZHN_RGS.FincType, ECellFmts.AnGrn);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal001, ECellFmts.AnSum);
            m_frmView.InitItm<ValByte>(frm, EFrm_ZHN_RGS.Pchildren, ECellFmts.AnGrn);
            m_frmView.InitItm<EConfession>(frm, EFrm_ZHN_RGS.Confession0, ECellFmts.AnGrn);
            m_frmView.InitItm<EConfession>(frm, EFrm_ZHN_RGS.Confession12, ECellFmts.AnGrn);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal009, ECellFmts.FinNor);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxVal010, ECellFmts.FinNor);
            m_frmView.InitItm<ValDecK10>(frm, EFrm_ZHN_RGS.TaxVal011, ECellFmts.FinNor);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal012, ECellFmts.FinNor);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxVal013, ECellFmts.SumExt);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal014, ECellFmts.AnGrn, null, name);
            m_frmView.InitItm<ValDecK10>(frm, EFrm_ZHN_RGS.TaxVal016, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxVal017, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDecC01>(frm, EFrm_ZHN_RGS.TaxRtFed, ECellFmts.FinTrm);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal018, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDecK100>(frm, EFrm_ZHN_RGS.TaxVal020, ECellFmts.AnGrn);
            m_frmView.InitItm<ValInt32>(frm, EFrm_ZHN_RGS.TaxVal021, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxVal022, ECellFmts.FinTrm);
            // The return values of these InitItm calls are stored because Init and
            // OnTaxTotal_ValueChanged read these items directly.
            m_rgxTaxCanton = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxCanton, ECellFmts.AnGrn);
            m_rgxTaxCity = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxCity, ECellFmts.AnGrn);
            m_rgxTaxRelP1 = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxRelP1, ECellFmts.AnGrn);
            m_rgxTaxRelP2 = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxRelP2, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxPKtFed, ECellFmts.FinRte);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxPKtCanton, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxPKtCity, ECellFmts.AnGrn);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxPKtRel, ECellFmts.AnGrn);
            m_rgxTaxPerson = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxPTotal, ECellFmts.FinRte);
            m_rgxTaxTotal = m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxTotal, ECellFmts.FinKey);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxFinVal, ECellFmts.FinKey);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxCtFed, ECellFmts.TxCor);
            m_frmView.InitItm<ValDblC05>(frm, EFrm_ZHN_RGS.TaxFinCant, ECellFmts.SelChk);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxCtCanton, ECellFmts.AnFin);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxCtCity, ECellFmts.AnFin);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxCtShare, ECellFmts.FinNor);
            m_frmView.InitItm<ValDblC01>(frm, EFrm_ZHN_RGS.TaxCtNext, ECellFmts.AnFin);
            m_frmView.InitItm<ValBool>(frm, EFrm_ZHN_RGS.FlgDidtax, ECellFmts.TxFin);
            m_frmView.InitItm<string>(frm, EFrm_ZHN_RGS.TextVal005, ECellFmts.TxFin);

            // Entries are added in index order (rate 0, inc 1; then Bund 0 to Kirche 3) so the
            // index constants address the right entry.
            ChartTaxRates.Add(new KeyValuePropItem(cTxtRateVal, 0.0));
            ChartTaxRates.Add(new KeyValuePropItem(cTxtRateInc, 0.0));

			ChartTaxValues.Add(new KeyValuePropItem(cTxtValFed, 0.0));
			ChartTaxValues.Add(new KeyValuePropItem(cTxtValCanton, 0.0));
			ChartTaxValues.Add(new KeyValuePropItem(cTxtValCity, 0.0));
			ChartTaxValues.Add(new KeyValuePropItem(cTxtValRel, 0.0));
        }}

    /// <summary>
    /// Wires the formulas: inputs are linked to person data and to other forms, the income and
    /// wealth steps and simple taxes are computed per column, and the canton, city and church parts
    /// are multiplied out from the simple tax. All parts are then summed into totals and related to
    /// the tax base as rates. Setup must have run, since m_rgxTaxCanton and the other kept items
    /// are used here.
    /// </summary>
    public override void Init()
    {   TaxData data = TaxData;
        EAdm1CH canton = TaxData.TaxCanton;
        int yearFiscal = TaxData.TaxYear;
        // yearTarif stays equal to yearFiscal, so the checks below against either year select the
        // same branch.
        int yearTarif = yearFiscal;
        PrsDict prs = TaxData.Prs;
        FrmView frmRG = data.Frm[EDatZHN.Rgs].Default;
        FrmView frmFE = data.Frm[EDatZHN.Fen].Default;
        FrmView frmAD = data.Frm[EDatZHN.Had].Default;
        FrmView frmVA = data.Frm[EDatZHN.HVers].Default;
        FrmView frmIC = data.Frm[EDatZHN.Ict].Default;
        FrmView frmPG = data.Frm[EDatZHN.Pgen].Default;
        FrmItm itmMnr                               = frmRG.Itm[EFrm_ZHN_RGS.Mnr];
        FrmItm itmTariffFed                         = frmRG.Itm[EFrm_ZHN_RGS.Tarif];
        FrmItm itmTariffState                       = frmRG.Itm[EFrm_ZHN_RGS.FincType];
        FrmItm itmCity                              = frmRG.Itm[EFrm_ZHN_RGS.TaxVal001];
        FrmItm itmChildren                          = frmRG.Itm[EFrm_ZHN_RGS.Pchildren];
        FrmItm itmConfessionP1                      = frmRG.Itm[EFrm_ZHN_RGS.Confession0];
        FrmItm itmConfessionP2                      = frmRG.Itm[EFrm_ZHN_RGS.Confession12];
        FrmItm itmIncomeTax                         = frmRG.Itm[EFrm_ZHN_RGS.TaxVal009];
        FrmItm itmFactor                            = frmRG.Itm[EFrm_ZHN_RGS.TaxVal010];
        FrmItm itmIncomeStep                        = frmRG.Itm[EFrm_ZHN_RGS.TaxVal011];
        FrmItm itmIncomeRate                        = frmRG.Itm[EFrm_ZHN_RGS.TaxVal012];
        FrmItm itmIncomeSimple                      = frmRG.Itm[EFrm_ZHN_RGS.TaxVal013];
        FrmItm itmIncomeSep                         = frmRG.Itm[EFrm_ZHN_RGS.TaxVal014];
        FrmItm itmIncomeSepRate                     = frmRG.Itm[EFrm_ZHN_RGS.TaxVal016];
        FrmItm itmIncomeSepTax                      = frmRG.Itm[EFrm_ZHN_RGS.TaxVal017];
        FrmItm itmSimpleTax                         = frmRG.Itm[EFrm_ZHN_RGS.TaxRtFed];
        FrmItm itmWealthTax                         = frmRG.Itm[EFrm_ZHN_RGS.TaxVal018];
        FrmItm itmWealthStep                        = frmRG.Itm[EFrm_ZHN_RGS.TaxVal020];
        FrmItm itmWealthRate                        = frmRG.Itm[EFrm_ZHN_RGS.TaxVal021];
        FrmItm itmWealthSimple                      = frmRG.Itm[EFrm_ZHN_RGS.TaxVal022];
        FrmItm itmCantonBaseTax                     = m_rgxTaxCanton;
        FrmItm itmCityBaseTax                       = m_rgxTaxCity;
        FrmItm itmRelPersBase1                      = m_rgxTaxRelP1;
        FrmItm itmRelPersBase2                      = m_rgxTaxRelP2;
        FrmItm itmRateCanton                        = frmRG.Itm[EFrm_ZHN_RGS.TaxPKtFed];
        FrmItm itmRateCity                          = frmRG.Itm[EFrm_ZHN_RGS.TaxPKtCanton];
        FrmItm itmRateRelP1                         = frmRG.Itm[EFrm_ZHN_RGS.TaxPKtCity];
        FrmItm itmRateRelP2                         = frmRG.Itm[EFrm_ZHN_RGS.TaxPKtRel];
        FrmItm itmTaxPers                           = m_rgxTaxPerson;
        FrmItm itmTaxTotal                          = m_rgxTaxTotal;
        FrmItm itmTaxFinal                          = frmRG.Itm[EFrm_ZHN_RGS.TaxFinVal];
        FrmItm itmCtFed                             = frmRG.Itm[EFrm_ZHN_RGS.TaxCtFed];
        FrmItm itmFinCant                           = frmRG.Itm[EFrm_ZHN_RGS.TaxFinCant];
        FrmItm itmRateIncome                        = frmRG.Itm[EFrm_ZHN_RGS.TaxCtCanton];
        FrmItm itmRateTaxable                       = frmRG.Itm[EFrm_ZHN_RGS.TaxCtCity];
        FrmItm itmRateShare                         = frmRG.Itm[EFrm_ZHN_RGS.TaxCtShare];
        FrmItm itmRateNext                          = frmRG.Itm[EFrm_ZHN_RGS.TaxCtNext];
        FrmItm itmIncomeSpNetFE                     = frmFE.Itm[EFrm_ZHN_HFE.FincNet];
        FrmItm itmTaxBaseFE                         = frmFE.Itm[EFrm_ZHN_HFE.TaxVal199];
        m_hfeVal199 = itmTaxBaseFE;
        FrmItm itmIncomeAmtNetAD                    = frmAD.Itm[EFrm_ZHN_HFA.TaxVal159];
        _ = frmAD.Itm[EFrm_ZHN_HFA.PosVal006];
        FrmItm itmIncomeAmtFinAD                    = frmAD.Itm[EFrm_ZHN_HFA.PosVal009];
        FrmItm itmWealthSpNetVA                     = frmVA.Itm[EFrm_ZHN_HFV.TaxVal115];
        FrmItm itmWealthSpTaxVA                     = frmVA.Itm[EFrm_ZHN_HFV.TaxVal118];
        _ = frmIC.Itm[EFrm_CHN_ICT.PosVal002];
        FrmItm itmMinTax                            = frmPG.Itm[EFrm_CHN_PGY.CtBsCanton];
        FrmItm itmCityRate                          = frmPG.Itm[EFrm_CHN_PGY.CtBsCommune];
        FrmItm itmRelRate                           = frmPG.Itm[EFrm_CHN_PGY.CtBsChurch];
        ITaxCell cellCivilState                     = prs[EPrsZHN.CivilState].P0Col;
        ITaxCell cellConfessionP1                   = prs[EPrsZHN.Confession].P1Col;
        ITaxCell cellConfessionP2                   = prs[EPrsZHN.Confession].P2Col;
        ITaxCell cellCity                           = prs[EPrsZHN.Address].P0Col;
        ITaxCell cellChilrenCount                   = prs[EPrsZHN.YearDep].P0Col;
        ITaxCell cellTaxBase                        = prs[EPrsZHN.TaxBase].P0Col;
        ITaxCell cellMnr                            = prs[EPrsZHN.BirthDate].P0Col;
        ValDblC01 cantonRate                        = (ValDblC01)TaxConstants.GetCanton(ETaxConst.IwPercMin, yearTarif, canton);
        decimal defRoundFactor                      = (decimal)TaxConstants.GetCanton(ETaxConst.IwBaseDiv, yearFiscal, canton);
        // The federal minimum base is negated here before it becomes the factor for itmFactor.FCol
        // further down.
        decimal minBaseDirFed                       = (decimal)TaxConstants.GetFederal(ETaxConst.IdMinBase, yearTarif) * -1m;
        ValDblC05 factorD1                          = (ValDblC05)TaxConstants.GetCanton(ETaxConst.IdFactorSp, yearTarif, canton);
        ValDblC05 factorD2                          = (ValDblC05)TaxConstants.GetCanton(ETaxConst.IdFactorCfg, yearTarif, canton);
        // Shared argument arrays for the calculation functions; the trailing flag is true for the
        // income calculations and false for the wealth ones.
        object[] calcParamsStepState = new object[] { EAdm1CH.ZH.ToString(), true };
        object[] calcParamsStepWealth = new object[] { EAdm1CH.ZH.ToString(), false };
        IEnumItem[] rateList = GeoData.TaxRateStorage.Current.GetBFSList(EAdm1CH.ZH, yearTarif);   // (list of all city rates)

        // The two tariff items take their defaults from items of the frmPG form and offer a
        // selection list.
        itmTariffFed.FCol.AddRefSum(true, itmCityRate.FCol);
        itmTariffState.SCol.AddRefSum(true, itmRelRate.SCol);
        itmTariffFed.FCol.SetChoicesList(ECellFmts.SelLst, null);
        itmTariffState.SCol.SetChoicesList(ECellFmts.SelLst, null);
        // The city choices come from the stored rate list for the tariff year; the selected value
        // also follows the person's address cell.
        itmCity.SCol.SetChoicesList(rateList);
        itmCity.SCol.AddRefSum(true, cellCity);
        itmChildren.SCol.AddRefSum(true, cellChilrenCount);
        itmConfessionP1.SCol.AddRefSum(true, cellConfessionP1);
        itmConfessionP2.SCol.AddRefSum(true, cellConfessionP2);
        itmConfessionP1.SCol.SetChoicesList(ECellFmts.SelLst, null);
        itmConfessionP2.SCol.SetChoicesList(ECellFmts.SelLst, null);
        // The CCol of itmMnr refers to the birth-date cell; it later feeds both CalcPartTaxDbl
        // calls and the wealth calculation.
        itmMnr.CCol.SetRefVal(false, cellMnr);
        // Taxable income copies the net income of the frmAD form in both columns, with the same
        // rounding parameters applied.
        itmIncomeTax.SCol.SetRefVal(true, itmIncomeAmtNetAD.SCol).SetRounding(100, 0, false, 2);
        itmIncomeTax.FCol.SetRefVal(true, itmIncomeAmtNetAD.FCol).SetRounding(100, 0, false, 2);
        // Separate income is held between zero and ValInt32.Max and summed from the CCol of the
        // frmFE net item.
        itmIncomeSep.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
        itmIncomeSep.SCol.SetRounding(100, 0, false, 2);
        itmIncomeSep.SCol.AddRefSum(true, itmIncomeSpNetFE.CCol);
        itmIncomeRate.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
        itmIncomeRate.SCol.SetRounding(100, 0, false, 2);
        // Rate-determining income is summed from frmAD; for tariff years before 2020 the block
        // that follows also subtracts the separate income in the S column only.
        itmIncomeRate.SCol.AddRefSum(true, itmIncomeAmtFinAD.SCol);
        {{if( yearTarif<2020 )
        {   itmIncomeRate.SCol.SubRefSum(true, itmIncomeSep.SCol);
        }}}
        itmIncomeRate.FCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
        itmIncomeRate.FCol.SetRounding(100, 0, false, 2);
        itmIncomeRate.FCol.AddRefSum(true, itmIncomeAmtFinAD.FCol);
        itmWealthTax.SCol.SetRefVal(true, itmWealthSpNetVA.SCol).SetRounding(1000, 0, false, 2);
        itmWealthRate.SCol.SetMinMax(ValInt32.Zero, ValInt32.Max, true);
        itmWealthRate.SCol.SetRounding(1000, 0, false, 2);
        itmWealthRate.SCol.AddRefSum(true, itmWealthSpTaxVA.SCol);
        // The income step of each column is computed from that column's tariff and taxable income,
        // and the tariff-specific calculation is used for each.
        itmIncomeStep.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepState, calcParamsStepState)
            .UseCells(itmTariffState.SCol, itmIncomeTax.SCol);
        itmIncomeStep.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeStepFed)
            .UseCells(itmTariffFed.FCol, itmIncomeTax.FCol);
        itmIncomeStep.SCol.SetValFmt(ETaxValString.Money);
        itmIncomeStep.FCol.SetValFmt(ETaxValString.Money);
        // The separate-income rate and, below, its tax exist only before 2020; for later years
        // these cells have no formula and ApplyDataForwarded clears them.
        if( yearFiscal<2020 )
        {   itmIncomeSepRate.SCol.SetCalcFunc(false, TaxHelper.CalcIncomeDivState, new object[] { defRoundFactor })
                .UseCells(itmIncomeSep.SCol, itmIncomeStep.SCol);
            itmIncomeSepRate.SCol.SetValFmt(ETaxValString.Money);
        }
        itmWealthStep.SCol.SetCalcFunc(true, TaxHelper.CalcWealthStepState, calcParamsStepWealth).UseCells(itmTariffState.SCol, itmWealthTax.SCol);
        itmWealthStep.SCol.SetValFmt(ETaxValString.Money);
        // The simple income tax in the S column is calculated from tariff, rate income, taxable
        // income and step; the F column multiplies rate income by step with the factor 0.01m.
        itmIncomeSimple.SCol.SetRounding(0,0, true, 0);
        itmIncomeSimple.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, calcParamsStepState).UseCells(itmTariffState.SCol, itmIncomeRate.SCol, itmIncomeTax.SCol, itmIncomeStep.SCol);
        itmIncomeSimple.FCol.SetMltVal(false, itmIncomeRate.FCol, itmIncomeStep.FCol, 0.01m);
        if( yearFiscal<2020 )
        {   itmIncomeSepTax.SCol.SetRounding(0,0, true, 0);
            itmIncomeSepTax.SCol.SetMltVal(false, itmIncomeSep.SCol, itmIncomeSepRate.SCol, 0.01m);
        }
        itmWealthSimple.SCol.SetRounding(0,0, true, 0);
        // The wealth calculation also takes the tax-base and birth-date cells, which the income
        // calculation does not use.
        itmWealthSimple.SCol.SetCalcFunc(false, TaxHelper.CalcStateTax, calcParamsStepWealth).UseCells(
               itmTariffState.SCol, itmWealthRate.SCol, itmWealthTax.SCol, itmWealthStep.SCol, cellTaxBase, cellMnr);

        // The simple tax includes the separate-income tax only in the years before 2020, the same
        // years in which that tax has a formula.
        if( yearFiscal<2020 )
        {   itmSimpleTax.SCol.AddTotSum(itmIncomeSimple.SCol, itmIncomeSepTax.SCol, itmWealthSimple.SCol);
        }
        else
        {   itmSimpleTax.SCol.AddTotSum(itmIncomeSimple.SCol, itmWealthSimple.SCol);
        }
        // Only the first rate is a fixed default from the canton constant; the city and church
        // rates are calculated from the selected city, children, confessions and civil state.
        itmRateCanton.SCol.SetDefault(false, cantonRate);
        itmRateCity.SCol.SetCalcFunc(true, TaxHelper.CalcCityRate, yearTarif, 1).UseCells(itmCity.SCol, itmChildren.SCol);
        itmRateRelP1.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, yearTarif).UseCells(itmCity.SCol, itmConfessionP1.SCol, cellCivilState);
        itmRateRelP2.SCol.SetCalcFunc(true, TaxHelper.CalcRelRateNat, yearTarif).UseCells(itmCity.SCol, itmConfessionP2.SCol, cellCivilState);
        itmRateCanton.SCol.SetValFmt(ETaxValString.Percent);
        itmRateCity.SCol.SetValFmt(ETaxValString.Percent);
        itmRateRelP1.SCol.SetValFmt(ETaxValString.Percent);
        itmRateRelP2.SCol.SetValFmt(ETaxValString.Percent);
        // Each base tax is the simple tax multiplied by its rate with the factor 0.01m, so a rate
        // of 100 returns the simple tax itself.
        itmCantonBaseTax.SCol.SetMltVal(false, itmSimpleTax.SCol, itmRateCanton.SCol, 0.01m);
        itmCityBaseTax.SCol.SetMltVal(false, itmSimpleTax.SCol, itmRateCity.SCol, 0.01m);
        itmRelPersBase1.SCol.SetMltVal(false, itmSimpleTax.SCol, itmRateRelP1.SCol, 0.01m);
        itmRelPersBase2.SCol.SetMltVal(false, itmSimpleTax.SCol, itmRateRelP2.SCol, 0.01m);
        ITaxCell cellMinTax = itmFactor.SCol;
        // The factor takes factorD2 or factorD1 depending on whether the civil-state cell equals
        // the integer value of ValBool.True.
        cellMinTax.SetCndVal(false, cellCivilState, ETaxValCheck.Int32Equ, ValBool.True.Int32Val, factorD2, factorD1);
        // The personal tax uses that factor together with the tax base and birth date.
        itmTaxPers.SCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl).UseCells(itmFactor.SCol, cellTaxBase, itmMnr.CCol);
        // The S total adds the four base taxes and the personal tax; OnTaxTotal_ValueChanged
        // splits the chart shares along these same parts.
        itmTaxTotal.SCol.AddTotSum(itmCantonBaseTax.SCol, itmCityBaseTax.SCol, itmRelPersBase1.SCol, itmRelPersBase2.SCol, itmTaxPers.SCol);
        itmTaxFinal.SCol.AddTotSum(itmTaxTotal.SCol);
        // In the F column the factor is the CtBsCanton value of frmPG times the negated federal
        // minimum base, and it feeds CalcPartTaxDbl to give itmFinCant.
        itmCtFed.CCol.SetRefVal(true, itmMinTax.CCol);
        itmFactor.FCol.SetMltVal(true, itmCtFed.CCol, minBaseDirFed);
        itmFinCant.FCol.SetCalcFunc(false, TaxHelper.CalcPartTaxDbl).UseCells(itmFactor.FCol, cellTaxBase, itmMnr.CCol);
        // The F total is kept at zero or above and combines the simple income tax with itmFinCant.
        itmTaxTotal.FCol.SetMinMax(ValDblC05.Zero, ValDblC05.Max, true);
        itmTaxTotal.FCol.AddTotSum(itmIncomeSimple.FCol, itmFinCant.FCol);
        itmTaxFinal.FCol.AddTotSum(itmTaxTotal.FCol);
        // Each CCol total is the sum of its S and F columns; the chart handler reads the combined
        // total.
        itmTaxFinal.CCol.AddTotSum(itmTaxFinal.SCol, itmTaxFinal.FCol);
        itmTaxTotal.CCol.AddTotSum(itmTaxTotal.SCol, itmTaxTotal.FCol);
        // The combined total is delayed before it reports changes, and its handler is removed
        // again in ShutDown.
        itmTaxTotal.CCol.SetDelay(100);
        itmTaxTotal.CCol.ValueChanged.AddHandler(OnTaxTotal_ValueChanged);
        // These rates divide each total by the frmFE TaxVal199 base or by the S taxable income,
        // using the factor 100.0m.
        itmRateIncome.CCol.SetDivVal(true, itmTaxTotal.CCol, itmTaxBaseFE.CCol, 100.0m);
        itmRateIncome.SCol.SetDivVal(true, itmTaxTotal.SCol, itmTaxBaseFE.CCol, 100.0m);
        itmRateIncome.FCol.SetDivVal(true, itmTaxTotal.FCol, itmTaxBaseFE.CCol, 100.0m);
        itmRateTaxable.CCol.SetDivVal(true, itmTaxTotal.CCol, itmIncomeTax.SCol, 100.0m);
        itmRateTaxable.SCol.SetDivVal(true, itmTaxTotal.SCol, itmIncomeTax.SCol, 100.0m);
        itmRateTaxable.FCol.SetDivVal(true, itmTaxTotal.FCol, itmIncomeTax.SCol, 100.0m);
        // The share rates relate each column total to the combined total.
        itmRateShare.SCol.SetDivVal(true, itmTaxTotal.SCol, itmTaxTotal.CCol, 100.0m);
        itmRateShare.FCol.SetDivVal(true, itmTaxTotal.FCol, itmTaxTotal.CCol, 100.0m);
        // The next-step rates use each column's tariff and taxable income; the S column also takes
        // the four rates, and CCol adds both columns.
        itmRateNext.SCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextState, calcParamsStepState).UseCells(itmTariffState.SCol, itmIncomeTax.SCol, itmRateCanton.SCol, itmRateCity.SCol, itmRateRelP1.SCol, itmRateRelP2.SCol);
        itmRateNext.FCol.SetCalcFunc(true, TaxHelper.CalcIncomeNextFed).UseCells(itmTariffFed.FCol, itmIncomeTax.FCol);
        itmRateNext.CCol.AddTotSum(itmRateNext.SCol, itmRateNext.FCol);
        itmRateIncome.CCol.SetValFmt(ETaxValString.Number);
        itmRateIncome.SCol.SetValFmt(ETaxValString.Number);
        itmRateIncome.FCol.SetValFmt(ETaxValString.Number);
        itmRateTaxable.CCol.SetValFmt(ETaxValString.Number);
        itmRateTaxable.SCol.SetValFmt(ETaxValString.Number);
        itmRateTaxable.FCol.SetValFmt(ETaxValString.Number);
        itmRateShare.SCol.SetValFmt(ETaxValString.Number);
        itmRateShare.FCol.SetValFmt(ETaxValString.Number);
        itmRateNext.SCol.SetValFmt(ETaxValString.Number);
        itmRateNext.FCol.SetValFmt(ETaxValString.Number);
        itmRateNext.CCol.SetValFmt(ETaxValString.Number);
    }

    public override void InitFocus()
    {   SetInitCell(null);
    }

    /// <summary>
    /// FrmClear is called with null even though CanClear reports false.
    /// </summary>
    public override void RunClear()
    {   FrmClear(null);
    }

    public override bool CanClear
    {   get { return false; }
    }
    
    /// <summary>
    /// Removes the handler that Init added to the same item's combined total, so no chart updates
    /// arrive after shutdown.
    /// </summary>
    public override void ShutDown()
    {   base.ShutDown();
        m_rgxTaxTotal.CCol.ValueChanged.DelHandler(OnTaxTotal_ValueChanged); 
    }

    /// <summary>
    /// Form years before 2021 map to AA and all later years map to AL.
    /// </summary>
    public override ETaxFormCode GetYearCode(string formName)
    {   if( FormYear<2021 ) return ETaxFormCode.AA;
        return ETaxFormCode.AL;
    }

    /// <summary>
    /// From 2020 on, the separate-income rate and tax have no formula, so any values forwarded into
    /// them are cleared before the base class applies the forwarded data.
    /// </summary>
    public override void ApplyDataForwarded()
    {   TaxData data = TaxData;
        int year = data.TaxYear;
        FrmView frmRG = data.Frm[EDatZHN.Rgs].Default;
        if( year>2019 )
        {   frmRG.Itm[EFrm_ZHN_RGS.TaxVal016].SCol.ClearValue();
            frmRG.Itm[EFrm_ZHN_RGS.TaxVal017].SCol.ClearValue();
        }
        base.ApplyDataForwarded();
    }

    /// <summary>
    /// Calls the handler with null arguments, which it never reads, to fill the charts once from
    /// the current totals.
    /// </summary>
    public override void InitFrmDefaults()
    {   OnTaxTotal_ValueChanged(null, null);
    }

    /// <summary>
    /// HasData is always set to false.
    /// </summary>
    public override void EvalData()
    {   bool hasData = false;
        HasData = hasData;
    }

    /// <summary>
    /// Skips all work while TaxData is suspended. Otherwise it computes two sets of chart values:
    /// the combined total as a percent of the frmFE base together with its remainder to 100, and
    /// the share of each part in the combined total. When a guard fails, the matching values stay
    /// zero.
    /// </summary>
    private void OnTaxTotal_ValueChanged(object sender, ValueChangedArgs e)
    {   if( TaxData.IsSuspended ) return;
        double hvTaxAmount = m_hfeVal199.CCol.DoubleVal;
        double rgTaxTotal = m_rgxTaxTotal.CCol.DoubleVal;
        double taxRateVal = 0;
        double taxRateInc = 0;
        double taxValFed = 0;
        double taxValCanton = 0;
        double taxValCity = 0;
        double taxValRel = 0;
        // Both amounts must be positive, which also prevents division by zero. Example: base 80000
        // and total 12000 give 15 and 85.
        if( hvTaxAmount>0.0 && rgTaxTotal>0.0 )
        {   taxRateVal = rgTaxTotal * 100.0 / hvTaxAmount;
            taxRateInc = 100.0 - taxRateVal;
        }
        // The total must exceed the personal tax; this skips the shares when the total is zero.
        // Example: combined total 12000, canton 4000, city 4500 plus person 100, church 200+200
        // gives 33.33, 38.33 and 3.33.
        if( rgTaxTotal > m_rgxTaxPerson.SCol.DoubleVal )
        {   taxValCanton = m_rgxTaxCanton.SCol.DoubleVal * 100.0 / rgTaxTotal;
            taxValCity = (m_rgxTaxCity.SCol.DoubleVal+m_rgxTaxPerson.SCol.DoubleVal) * 100.0 / rgTaxTotal;
            taxValRel = (m_rgxTaxRelP1.SCol.DoubleVal+m_rgxTaxRelP2.SCol.DoubleVal) * 100.0 / rgTaxTotal;
            // The Bund share is the remainder to 100, which covers the F column; in the example it
            // is 100 - 75 = 25.
            taxValFed = 100 - (taxValCanton + taxValCity + taxValRel);
        }
        UpdateChartTaxRates(taxRateVal, taxRateInc);
		UpdateChartTaxValues(taxValFed, taxValCanton, taxValCity, taxValRel);
    }

	/// <summary>
	/// Writes only when the collection has exactly cTaxRateCount entries, so calls made before
	/// Setup are ignored; NotifyReset tells bound views to refresh once after both values are set.
	/// </summary>
	public void UpdateChartTaxRates(double taxRateVal, double taxRateInc)
	{   if( ChartTaxRates?.Count == cTaxRateCount )
		{	ChartTaxRates[cTaxRateVal].ItemValue = taxRateVal;
			ChartTaxRates[cTaxRateInc].ItemValue = taxRateInc;
			ChartTaxRates.NotifyReset();
		}}

	/// <summary>
	/// Same guard and refresh as UpdateChartTaxRates, for the four entries whose order Setup fixed.
	/// </summary>
	public void UpdateChartTaxValues(double taxValFed, double taxValCanton, double taxValCity, double taxValRel)
	{   if( ChartTaxValues?.Count == cTaxValCount )
		{	ChartTaxValues[cTaxValFed].ItemValue = taxValFed;
			ChartTaxValues[cTaxValCanton].ItemValue = taxValCanton;
			ChartTaxValues[cTaxValCity].ItemValue = taxValCity;
			ChartTaxValues[cTaxValRel].ItemValue = taxValRel;
			ChartTaxValues.NotifyReset();
		}}
}

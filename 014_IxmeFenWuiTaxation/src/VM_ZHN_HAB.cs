/*
 * Holds the view model for one person's simplified self-employment sheet, with one instance per
 * person; personIndex 1 or 2 selects the form view, the amortization table view and the
 * person-specific cells on other sheets. Setup registers every form item and the amortization
 * table view. Init then wires sums, copies and calculation callbacks between those cells and cells
 * of the HFE, HFA, HFV, ICT and EST sheets. InitFrmDefaults fills the fiscal dates and the
 * income-type checkbox, and ApplyDataForwarded shifts the fiscal year when data is carried into a
 * new tax year. GetXml0119 reads the same cells and five rows of the amortization table into one
 * export record, so Setup must run before Init and before the export, because both use the
 * checkbox cells and the table view that Setup stores.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Defs       = IxmeFen.Defines;
using TaxDefs    = IxmeFen.TaxDefines;
using IxmeFenValue   = IxmeFen.Value;

using IxmeFen.Value;
using IxmeFen.Mvvm;
using IxmeFen.List;
using IxmeFen.XamlControls;

using IxmeFen.WpfTax;
using IxmeFen.eZH;

using FmItm = IxmeFen.TaxDefines.EFrm_ZHN_HAB;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_HAB : TaxFrmItem
    {
        /// <summary>
        /// Added to TableIndex to get this person's view in the amortization table: person 1 uses
        /// view 2 and person 2 uses view 3. Setup and ResolveTblView both add it, so they stay in
        /// step only if both keep using this constant; Setup also passes it to InitData for the
        /// form sheet.
        /// </summary>
        private const int cHAA_Offset = 2;
        private const int cHAA        = 0;

        /// <summary>
        /// Checkbox cells kept from Setup, because Init toggles them against each other and feeds
        /// them to InheritIncome, and InitFrmDefaults checks and sets them.
        /// </summary>
        private ITaxCell m_cellChkMain;
        private ITaxCell m_cellChkSide;

        private FrmView  m_frmView;
        /// <summary>
        /// Single-element array holding the amortization table view; GetXml0119 reads its rows and
        /// ExeAmortForwardCmd walks the lines of its calculation.
        /// </summary>
        private TblView[] m_tblView;

        /// <summary>
        /// Command bound to ExeAmortForwardCmd; its can-execute handler always returns true, so the
        /// command is never disabled.
        /// </summary>
        public VMCommand AmortForwardCmd { get; private set; }

        /// <summary>
        /// personIndex is 1 for the first person and 2 for the partner; the second base argument
        /// steps one enum member down per index, so person 2 passes the member one below SteAB1.
        /// </summary>
        public VM_ZHN_HAB(int personIndex)
            : base(
                     TaxDefs.ETaxFrmDisplay.Default,
                     TaxDefs.EFrmZHN.SteAB1 - (personIndex - 1),
                     TaxDefs.EFrmZHN.SteHAB1,
                     2, 1)
        {
            // TableIndex is 0 or 1 and selects this person's view in the shared sheet data; plus
            // cHAA_Offset it also selects the table view.
            TableIndex      = personIndex - 1;
            // Only index 1 counts as the first person; any other index makes the instance the
            // partner form.
            IsFormPerson    = (personIndex == 1);
            IsFormPartner   = !IsFormPerson;
            PrintDuplex     = true;

            // The command is created once per instance, so each person's form forwards its own
            // amortization table.
            AmortForwardCmd = new VMCommand(ExeAmortForwardCmd, CanAmortForwardCmd);
        }


        /// <summary>
        /// No label strings are added, so FormLabels ends up as an empty array; the single jump
        /// target is this person's item on the HFE sheet, HAB for the first person and HAB2 for the
        /// partner.
        /// </summary>
        public override void InitLabels()
        {
            List<string> labels = new List<string>();
            List<object> jumps  = new List<object>();

            if (IsFormPerson)
            { 
                jumps.Add(TaxDefs.EFrm_ZHN_HFE.HAB);
            }
            else
            {
                jumps.Add(TaxDefs.EFrm_ZHN_HFE.HAB2);
            }

            FormLabels = labels.ToArray();
            FormJumps  = jumps.ToArray();
        }

        public override void Setup()
        {
            TaxData   taxData = TaxData;
            FrmView      view = null;

            object    taxForm = TaxForm;
            // Drops the first two characters of DisplayName and appends P1 or P2; Substring throws
            // ArgumentOutOfRangeException if DisplayName is shorter than two characters.
            string personCol  = $"{DisplayName.Substring(2)} P{(IsFormPerson ? 1 : 2)}";

            // Only the first person's instance calls InitData for the shared sheet; the partner's
            // instance only reads its view at index 1 from that same sheet.
            if (TableIndex == 0)
            {
                taxData.Frm.InitData(TaxDefs.EDatZHN.SheetAHAB, cHAA_Offset, typeof(FmItm), typeof(FmItm));
            }

            // view and m_frmView end up as the same object, the per-person view of the shared
            // sheet.
            m_frmView = view = taxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex];

            // The two checkbox items get a code string that differs between person and partner,
            // and the CCol of each returned item is kept in a field for Init, InitFrmDefaults and
            // InheritIncome.
            m_cellChkMain = view.InitItm<ValBool>(taxForm, FmItm.ChkMain, (ECellFmts.Default | ECellFmts.Wide), IsFormPerson ? "1690" : "1691", null).CCol;
            m_cellChkSide = view.InitItm<ValBool>(taxForm, FmItm.ChkSide, (ECellFmts.Default | ECellFmts.Wide), IsFormPerson ? "1692" : "1693", null).CCol;

            // The income items carry personCol as their last argument, like the personal
            // deduction, equity and buy-in items further down; Init fills them through
            // InheritIncome.
            view.InitItm<ValInt32>(taxForm, FmItm.IncomeMain, ECellFmts.Default, null, personCol);
            view.InitItm<ValInt32>(taxForm, FmItm.IncomeSide, ECellFmts.Default, null, personCol);

            view.InitItm<string>(taxForm, FmItm.UidNumber, ECellFmts.Default, "1695", null);

            view.InitItm<string>(taxForm, FmItm.CompanyLine1, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.CompanyLine2, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.CompanyLine3, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.BusinessSector, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.IdentityPartnerLine1, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.IdentityPartnerLine2, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<string>(taxForm, FmItm.BusinessPlace, (ECellFmts.Default | ECellFmts.Wide), null, null);
            // The fiscal year dates get defaults in InitFrmDefaults, are shifted by
            // ApplyDataForwarded and are range-checked by GetXml0119.
            view.InitItm<ValDateOnly>(taxForm, FmItm.FisYearFirstDay2, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValDateOnly>(taxForm, FmItm.FisYearLastDay2, (ECellFmts.Default | ECellFmts.Wide), null, null);

            // Start and end pairs: Init derives the Under* values from cost minus declaration
            // value and the percentage items from those, and the export sends them as fiscal-year
            // pairs.
            view.InitItm<ValInt32>(taxForm, FmItm.CostProdStart, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.CostProdEnd, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.DeclValueStart, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.DeclValueEnd, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.UnderEvalStart, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.UnderEvalEnd, ECellFmts.Default, null, null);
            view.InitItm<ValDblC01>(taxForm, FmItm.UnderEvalPrcStart, ECellFmts.Default, null, null);
            view.InitItm<ValDblC01>(taxForm, FmItm.UnderEvalPrcEnd, ECellFmts.Default, null, null);

            // Income statement items; Init sums most of these into IncomeSubTotalAHV and
            // IncomeSelfEmployedTotal, so adding an item here does not by itself include it in any
            // total.
            view.InitItm<ValInt32>(taxForm, FmItm.GrossRevenues, ECellFmts.Default, "1800", null);
            view.InitItm<ValInt32>(taxForm, FmItm.CostMaterialUse, ECellFmts.Default, "1801", null);
            view.InitItm<ValInt32>(taxForm, FmItm.InterestDebtProfitLoss, ECellFmts.Default, "1802", null);
            view.InitItm<string> (taxForm, FmItm.InterestDebtText, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.InterestDebtOther, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.InterestDebtSheetG, ECellFmts.Default, null, "Schuldzinsen Lsch «G»");
            view.InitItm<ValInt32>(taxForm, FmItm.NetProfitLoss, ECellFmts.Default, "1810", null);
            view.InitItm<ValInt32>(taxForm, FmItm.ChargingCashPayout, ECellFmts.Default, "1811", null);
            view.InitItm<ValInt32>(taxForm, FmItm.ChargingPersonalColumns, ECellFmts.Default, "1812", null);
            view.InitItm<string> (taxForm, FmItm.FurtherChargingText, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.FurtherCharging, ECellFmts.Default, "1813", null);
            view.InitItm<ValInt32>(taxForm, FmItm.ChargingInKind, ECellFmts.Default, "1814", null);
            view.InitItm<string> (taxForm, FmItm.FurtherCorrectionText, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.FurtherCorrection, ECellFmts.Default, "1815", null);
            // Each Sign and Abs item is computed in Init from the signed value just above it; the
            // same pattern repeats for the two equity differences below.
            view.InitItm<string> (taxForm, FmItm.FurtherCorrectionSign, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.FurtherCorrectionAbs, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.IncomeSubTotalAHV, ECellFmts.Default, "1740", null);
            view.InitItm<ValInt32>(taxForm, FmItm.DeductionPersonalAHV, ECellFmts.Default, "1741", personCol);
            view.InitItm<ValInt32>(taxForm, FmItm.DeductionGrossEarnings, ECellFmts.Default, "1742", null);
            view.InitItm<string> (taxForm, FmItm.FurtherDeductionsText, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.FurtherDeductions, ECellFmts.Default, "1743", null);
            view.InitItm<ValInt32>(taxForm, FmItm.IncomeSelfEmployedTotal, ECellFmts.Default, "1750", null);

            // Balance-sheet items; Init derives the totals, the securities-free assets and the two
            // equity figures from these.
            view.InitItm<ValInt32>(taxForm, FmItm.AssetsBalanceSheet, ECellFmts.Default, "1850", null);
            view.InitItm<ValInt32>(taxForm, FmItm.AssetsReservesTaxed, ECellFmts.Default, "1851", null);
            view.InitItm<ValInt32>(taxForm, FmItm.AssetsTotal, ECellFmts.Default, "1852", null);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvAssetsTotal, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.AssetsSecurities, ECellFmts.Default, "1771", null);
            view.InitItm<ValInt32>(taxForm, FmItm.AssetsTotalNoSecurities, ECellFmts.Default, "1855", null);
            view.InitItm<ValInt32>(taxForm, FmItm.EquityAssetsNoSecurities, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.DebtsBalanceSheet, ECellFmts.Default, "1860", null);
            view.InitItm<ValInt32>(taxForm, FmItm.DebtsReservesTaxed, ECellFmts.Default, "1861", null);
            view.InitItm<ValInt32>(taxForm, FmItm.DebtsTotal, ECellFmts.Default, "1865", null);
            view.InitItm<ValInt32>(taxForm, FmItm.EquityDebtsTotal, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvDebtsTotal, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.EquityDiffTaxValue, ECellFmts.Default, "1866", null);
            view.InitItm<string> (taxForm, FmItm.EquityDiffTaxValueSign, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.EquityDiffTaxValueAbs, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.EquityNoSecurities, ECellFmts.Default, "1780", personCol);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvReserves, ECellFmts.Default, "1852", null);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvDiffRepartition, ECellFmts.Default, "1867", null);
            view.InitItm<string> (taxForm, FmItm.AhvDiffRepartitionSign, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvDiffRepartitionAbs, (ECellFmts.Default | ECellFmts.Wide), null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.AhvInvestedEquity, ECellFmts.Default, "1790", personCol);
            view.InitItm<ValInt32>(taxForm, FmItm.PensionBuyIn, ECellFmts.Default, "1795", personCol);

            // Write-down items; Init mirrors each of them from one person-specific cell on the EST
            // sheet.
            view.InitItm<ValInt32>(taxForm, FmItm.WdValueFYBegin, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WdEntry, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WdDebitEntry, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WdValueBeforeWritedown, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WdBookedWritedown, ECellFmts.Default, null, null);
            view.InitItm<ValDblK1>(taxForm, FmItm.WdPercentBusinessProperty, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WdValueFYEnd, ECellFmts.Default, null, null);
            view.InitItm<ValInt32>(taxForm, FmItm.WePayAll_24, ECellFmts.Default, null, "Total Zahlungen");

            // init views
            m_tblView = new TblView[1];
            // View index is TableIndex + cHAA_Offset, the same value ResolveTblView returns for
            // this table, so the two must change together.
            m_tblView[0] = taxData.Tbl[TaxDefs.ETblZHN.AmortizationInventionSheetA].View[TableIndex + cHAA_Offset];
            // GetXml0119 reads rows 0 to 4 of this view and ExeAmortForwardCmd its calculation
            // lines; BlockMoveLines is set on the object InitView returns.
            m_tblView[0].InitView<TCalc_ZHN_AAB>(taxForm, 5, null, 0, TaxDefs.ECol_CHN_AAB.ValueFYEnd, TaxDefs.ECol_CHN_AAB.WriteOffTot).BlockMoveLines = true;
        }

        /// <summary>
        /// Fetches the views again by key instead of using m_frmView; only this sheet is per
        /// person, while the other sheets are read through their Default view, shared by both
        /// instances.
        /// </summary>
        public override void Init()
        {
            TaxData   taxData = TaxData;

            FrmView view    = taxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex];
            FrmView viewHFE = taxData.Frm[TaxDefs.EDatZHN.SheetHFE].Default;
            FrmView viewHFA = taxData.Frm[TaxDefs.EDatZHN.SheetHFA].Default;
            FrmView viewHFV = taxData.Frm[TaxDefs.EDatZHN.SheetHFV].Default;
            FrmView viewICT = taxData.Frm[TaxDefs.EDatZHN.SheetICT].Default;
            FrmView viewEST = taxData.Frm[TaxDefs.EDatZHN.SheetEST].Default;

            FrmItm itmInterest        = view.Itm[FmItm.InterestDebtProfitLoss];
            FrmItm itmInterestText    = view.Itm[FmItm.InterestDebtText];
            FrmItm itmInterestOther   = view.Itm[FmItm.InterestDebtOther];
            FrmItm itmInterestG       = view.Itm[FmItm.InterestDebtSheetG];
            FrmItm itmNetProfit       = view.Itm[FmItm.NetProfitLoss];
            FrmItm itmCashPayout      = view.Itm[FmItm.ChargingCashPayout];
            FrmItm itmPersonal        = view.Itm[FmItm.ChargingPersonalColumns];
            FrmItm itmFurtherCharging = view.Itm[FmItm.FurtherCharging];
            FrmItm itmInKind          = view.Itm[FmItm.ChargingInKind];
            FrmItm itmCorrection      = view.Itm[FmItm.FurtherCorrection];
            FrmItm itmCorrectionSign  = view.Itm[FmItm.FurtherCorrectionSign];
            FrmItm itmCorrectionAbs   = view.Itm[FmItm.FurtherCorrectionAbs];
            FrmItm itmSubTotalAHV     = view.Itm[FmItm.IncomeSubTotalAHV];
            FrmItm itmDeductPersonal  = view.Itm[FmItm.DeductionPersonalAHV];
            FrmItm itmDeductGross     = view.Itm[FmItm.DeductionGrossEarnings];
            FrmItm itmFurtherDeduct   = view.Itm[FmItm.FurtherDeductions];
            FrmItm itmIncomeTotal     = view.Itm[FmItm.IncomeSelfEmployedTotal];
            FrmItm itmCostStart       = view.Itm[FmItm.CostProdStart];
            FrmItm itmCostEnd         = view.Itm[FmItm.CostProdEnd];
            FrmItm itmDeclStart       = view.Itm[FmItm.DeclValueStart];
            FrmItm itmDeclEnd         = view.Itm[FmItm.DeclValueEnd];
            FrmItm itmUnderStart      = view.Itm[FmItm.UnderEvalStart];
            FrmItm itmUnderEnd        = view.Itm[FmItm.UnderEvalEnd];
            FrmItm itmUnderPrcStart   = view.Itm[FmItm.UnderEvalPrcStart];
            FrmItm itmUnderPrcEnd     = view.Itm[FmItm.UnderEvalPrcEnd];
            FrmItm itmAssetsBalance   = view.Itm[FmItm.AssetsBalanceSheet];
            FrmItm itmAssetsReserves  = view.Itm[FmItm.AssetsReservesTaxed];
            FrmItm itmAssetsTotal     = view.Itm[FmItm.AssetsTotal];
            FrmItm itmAhvAssets       = view.Itm[FmItm.AhvAssetsTotal];
            FrmItm itmAssetsSecurities = view.Itm[FmItm.AssetsSecurities];
            FrmItm itmAssetsNoSec     = view.Itm[FmItm.AssetsTotalNoSecurities];
            FrmItm itmEquityAssets    = view.Itm[FmItm.EquityAssetsNoSecurities];
            FrmItm itmDebtsBalance    = view.Itm[FmItm.DebtsBalanceSheet];
            FrmItm itmDebtsReserves   = view.Itm[FmItm.DebtsReservesTaxed];
            FrmItm itmDebtsTotal      = view.Itm[FmItm.DebtsTotal];
            FrmItm itmEquityDebts     = view.Itm[FmItm.EquityDebtsTotal];
            FrmItm itmAhvDebts        = view.Itm[FmItm.AhvDebtsTotal];
            FrmItm itmDiffTax         = view.Itm[FmItm.EquityDiffTaxValue];
            FrmItm itmDiffTaxSign     = view.Itm[FmItm.EquityDiffTaxValueSign];
            FrmItm itmDiffTaxAbs      = view.Itm[FmItm.EquityDiffTaxValueAbs];
            FrmItm itmEquityNoSec     = view.Itm[FmItm.EquityNoSecurities];
            FrmItm itmAhvDiff         = view.Itm[FmItm.AhvDiffRepartition];
            FrmItm itmAhvDiffSign     = view.Itm[FmItm.AhvDiffRepartitionSign];
            FrmItm itmAhvDiffAbs      = view.Itm[FmItm.AhvDiffRepartitionAbs];
            FrmItm itmAhvEquity       = view.Itm[FmItm.AhvInvestedEquity];
            FrmItm itmBuyIn           = view.Itm[FmItm.PensionBuyIn];
            FrmItm itmWdBegin         = view.Itm[FmItm.WdValueFYBegin];
            FrmItm itmWdEntry         = view.Itm[FmItm.WdEntry];
            FrmItm itmWdDebit         = view.Itm[FmItm.WdDebitEntry];
            FrmItm itmWdBefore        = view.Itm[FmItm.WdValueBeforeWritedown];
            FrmItm itmWdBooked        = view.Itm[FmItm.WdBookedWritedown];
            FrmItm itmWdPercent       = view.Itm[FmItm.WdPercentBusinessProperty];
            FrmItm itmWdEnd           = view.Itm[FmItm.WdValueFYEnd];
            FrmItm itmIncomeMain      = view.Itm[FmItm.IncomeMain];
            FrmItm itmIncomeSide      = view.Itm[FmItm.IncomeSide];

            // References for both persons are fetched from HFE, but only the pair matching
            // IsFormPerson is linked further down.
            FrmItm refMainP1          = viewHFE.Itm[TaxDefs.EFrm_ZHN_HFE.HAB];
            FrmItm refMainP2          = viewHFE.Itm[TaxDefs.EFrm_ZHN_HFE.HAB2];
            FrmItm refSideP1          = viewHFE.Itm[TaxDefs.EFrm_ZHN_HFE.HABSide];
            FrmItm refSideP2          = viewHFE.Itm[TaxDefs.EFrm_ZHN_HFE.HABSide2];
            // Each of these cross-sheet references is chosen by IsFormPerson, so the partner
            // instance reads only the P2 cells and never the first person's values.
            FrmItm refAhvDeduct       = viewHFA.Itm[IsFormPerson ? TaxDefs.EFrm_ZHN_HFA.AhvContributionP1 : TaxDefs.EFrm_ZHN_HFA.AhvContributionP2];
            FrmItm refBuyIn           = viewHFA.Itm[IsFormPerson ? TaxDefs.EFrm_ZHN_HFA.PensionBuyInP1 : TaxDefs.EFrm_ZHN_HFA.PensionBuyInP2];
            FrmItm refDebts           = viewHFV.Itm[TaxDefs.EFrm_ZHN_HFV.DebtsBusiness];
            FrmItm refSecIncome       = viewICT.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_ICT.SecuritiesIncomeBusinessP1 : TaxDefs.EFrm_CHN_ICT.SecuritiesIncomeBusinessP2];
            FrmItm refSecValue        = viewICT.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_ICT.SecuritiesValueBusinessP1 : TaxDefs.EFrm_CHN_ICT.SecuritiesValueBusinessP2];
            FrmItm refWdBegin         = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortValueFYBeginP1 : TaxDefs.EFrm_CHN_EST.AmortValueFYBeginP2];
            FrmItm refWdEntry         = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortEntryP1 : TaxDefs.EFrm_CHN_EST.AmortEntryP2];
            FrmItm refWdDebit         = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortDebitEntryP1 : TaxDefs.EFrm_CHN_EST.AmortDebitEntryP2];
            FrmItm refWdBefore        = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortValueBeforeP1 : TaxDefs.EFrm_CHN_EST.AmortValueBeforeP2];
            FrmItm refWdBooked        = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortBookedP1 : TaxDefs.EFrm_CHN_EST.AmortBookedP2];
            FrmItm refWdPercent       = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortPercentP1 : TaxDefs.EFrm_CHN_EST.AmortPercentP2];
            FrmItm refWdEnd           = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.AmortValueFYEndP1 : TaxDefs.EFrm_CHN_EST.AmortValueFYEndP2];
            FrmItm refDiffTax         = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.DiffTaxValueP1 : TaxDefs.EFrm_CHN_EST.DiffTaxValueP2];
            FrmItm refDiffAhv         = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.DiffAhvValueP1 : TaxDefs.EFrm_CHN_EST.DiffAhvValueP2];
            FrmItm refDebtInterest    = viewEST.Itm[IsFormPerson ? TaxDefs.EFrm_CHN_EST.DebtInterestP1 : TaxDefs.EFrm_CHN_EST.DebtInterestP2];

            ITaxCell[] editText, editSum;

            // main and side income exclude each other
            m_cellChkMain.ApplyToggleTo(true, m_cellChkSide);
            // The toggle is registered on each cell toward the other, so the main and side choice
            // stays exclusive whichever box is changed.
            m_cellChkSide.ApplyToggleTo(true, m_cellChkMain);

            // sign and absolute value
            itmCorrectionSign.CCol.SetCalcFunc(false, new CalcFunc<string>(InheritValSign)).UseCells(itmCorrection.CCol);
            // The handlers read the cells given to UseCells starting at calcCells[1], in the order
            // passed; here the signed correction is the only input for both its sign and its
            // absolute value.
            itmCorrectionAbs .CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(InheritAbsVal)).UseCells(itmCorrection.CCol);
            itmDiffTaxSign   .CCol.SetCalcFunc(false, new CalcFunc<string>(InheritValSign)).UseCells(itmDiffTax.CCol);
            itmDiffTaxAbs    .CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(InheritAbsVal)).UseCells(itmDiffTax.CCol);
            itmAhvDiffSign   .CCol.SetCalcFunc(false, new CalcFunc<string>(InheritValSign)).UseCells(itmAhvDiff.CCol);
            itmAhvDiffAbs    .CCol.SetCalcFunc(false, new CalcFunc<ValInt32>(InheritAbsVal)).UseCells(itmAhvDiff.CCol);

            // interest on debt
            itmInterestG.CCol.AddRefSum(true, refDebtInterest.CCol);

            // Pairs the free text with InterestOther in the first slot and leaves the text slot of
            // InterestSheetG empty; the five two-slot arrays are empty, so no cells are passed for
            // the remaining parameters.
            editText = new ITaxCell[] { itmInterestText.CCol, null };
            editSum  = new ITaxCell[] { itmInterestOther.CCol, itmInterestG.CCol };

            // InterestDebtProfitLoss = InterestOther + InterestSheetG, where the G value is the
            // debt interest copied from this person's EST cell; for example 1200 + 800 gives 2000.
            itmInterest.CCol.AddTotSum(editSum);
            itmInterest.CCol.SetEditCells(editText, editSum, new ITaxCell[2], new ITaxCell[2], new ITaxCell[2], new ITaxCell[2], new ITaxCell[2]);

            // income
            itmSubTotalAHV.CCol.AddTotSum(itmNetProfit.CCol, itmCashPayout.CCol, itmPersonal.CCol, itmFurtherCharging.CCol, itmInKind.CCol, itmCorrection.CCol);
            // DeductionGrossEarnings is filled from this person's business securities income on
            // the ICT sheet, and IncomeSubTotalAHV is the sum of net profit, cash payout,
            // personal, further and in-kind charges and the correction.
            itmDeductGross.CCol.AddRefSum(true, refSecIncome.CCol);
            // IncomeSelfEmployedTotal = SubTotalAHV + DeductionPersonalAHV -
            // DeductionGrossEarnings - FurtherDeductions; with 81000, 0, 3000 and 500 the total is
            // 77500.
            itmIncomeTotal.CCol.AddTotSum(itmSubTotalAHV.CCol, itmDeductPersonal.CCol);
            itmIncomeTotal.CCol.SubTotSum(itmDeductGross.CCol, itmFurtherDeduct.CCol);

            // InheritIncome receives the checkbox as calcCells[1] and the total as calcCells[2],
            // so IncomeMain holds the total only while the main box is checked and 0 otherwise;
            // IncomeSide works the same with the side box.
            itmIncomeMain.CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome)).UseCells(m_cellChkMain, itmIncomeTotal.CCol);
            itmIncomeSide.CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome)).UseCells(m_cellChkSide, itmIncomeTotal.CCol);

            // underevaluation
            itmUnderStart.CCol.AddTotSum(itmCostStart.CCol);
            // UnderEvalStart = CostProdStart - DeclValueStart, and InheritCalcPrc turns it into a
            // percentage of the cost; cost 50000 and declaration value 40000 give 10000 and 20.00
            // percent. The end values follow the same steps.
            itmUnderStart.CCol.SubTotSum(itmDeclStart.CCol);
            itmUnderPrcStart.CCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(InheritCalcPrc)).UseCells(itmUnderStart.CCol, itmCostStart.CCol);
            itmUnderEnd.CCol.AddTotSum(itmCostEnd.CCol);
            itmUnderEnd.CCol.SubTotSum(itmDeclEnd.CCol);
            itmUnderPrcEnd.CCol.SetCalcFunc(true, new CalcFunc<ValDblC01>(InheritCalcPrc)).UseCells(itmUnderEnd.CCol, itmCostEnd.CCol);

            // write-downs
            itmWdBegin  .CCol.AddTotSum(refWdBegin.CCol);
            // Each write-down item is a plain sum of a single EST cell, so on this sheet these
            // items only repeat the values from EST.
            itmWdEntry  .CCol.AddTotSum(refWdEntry.CCol);
            itmWdDebit  .CCol.AddTotSum(refWdDebit.CCol);
            itmWdBefore .CCol.AddTotSum(refWdBefore.CCol);
            itmWdBooked .CCol.AddTotSum(refWdBooked.CCol);
            itmWdPercent.CCol.AddTotSum(refWdPercent.CCol);
            itmWdEnd    .CCol.AddTotSum(refWdEnd.CCol);

            // assets, debts and equity
            itmAssetsTotal.CCol.AddTotSum(itmAssetsBalance.CCol, itmAssetsReserves.CCol);
            // AssetsTotal = balance-sheet assets + taxed reserves, and AhvAssetsTotal repeats that
            // total.
            itmAhvAssets.CCol.AddTotSum(itmAssetsTotal.CCol);
            itmAssetsSecurities.CCol.AddRefSum(true, refSecValue.CCol);
            // AssetsTotalNoSecurities = AssetsTotal - securities, where the securities value comes
            // from this person's ICT cell; 210000 - 30000 gives 180000, which
            // EquityAssetsNoSecurities repeats.
            itmAssetsNoSec.CCol.AddTotSum(itmAssetsTotal.CCol);
            itmAssetsNoSec.CCol.SubTotSum(itmAssetsSecurities.CCol);
            itmEquityAssets.CCol.AddTotSum(itmAssetsNoSec.CCol);
            // DebtsTotal subtracts the taxed reserves from the balance-sheet debts, whereas for
            // the assets they are added; 120000 - 5000 gives 115000, and both equity and AHV debt
            // totals repeat it.
            itmDebtsTotal.CCol.AddTotSum(itmDebtsBalance.CCol);
            itmDebtsTotal.CCol.SubTotSum(itmDebtsReserves.CCol);
            itmEquityDebts.CCol.AddTotSum(itmDebtsTotal.CCol);
            itmAhvDebts.CCol.AddTotSum(itmDebtsTotal.CCol);
            itmDiffTax.CCol.AddRefSum(true, refDiffTax.CCol);
            // EquityNoSecurities = AssetsTotalNoSecurities + EquityDiffTaxValue - DebtsTotal; with
            // 180000, 2000 and 115000 it is 67000.
            itmEquityNoSec.CCol.AddTotSum(itmAssetsNoSec.CCol, itmDiffTax.CCol);
            itmEquityNoSec.CCol.SubTotSum(itmDebtsTotal.CCol);
            itmAhvDiff.CCol.AddRefSum(true, refDiffAhv.CCol);
            // AhvInvestedEquity starts from AssetsTotal, which still includes the securities, plus
            // the AHV difference from EST and minus DebtsTotal; with 210000, 0 and 115000 it is
            // 95000.
            itmAhvEquity.CCol.AddTotSum(itmAssetsTotal.CCol, itmAhvDiff.CCol);
            itmAhvEquity.CCol.SubTotSum(itmDebtsTotal.CCol);

            // Links the income cells to this person's main and side income items on HFE.
            if (IsFormPerson)
            {
                itmIncomeMain.CCol.SetRefInfo(refMainP1.CCol);
                itmIncomeSide.CCol.SetRefInfo(refSideP1.CCol);
            }
            else
            {
                itmIncomeMain.CCol.SetRefInfo(refMainP2.CCol);
                itmIncomeSide.CCol.SetRefInfo(refSideP2.CCol);
            }

            // SetRefInfo is called on the personal deduction with the SCol and then the FCol of
            // this person's HFA contribution item.
            itmDeductPersonal.CCol.SetRefInfo(refAhvDeduct.SCol);
            itmDeductPersonal.CCol.SetRefInfo(refAhvDeduct.FCol);
            itmBuyIn.CCol.SetRefInfo(refBuyIn.SCol);
            itmBuyIn.CCol.SetRefInfo(refBuyIn.SCol);
            // The equity cell is linked to the business debts item of the HFV sheet.
            itmEquityNoSec.CCol.SetRefInfo(refDebts.SCol);
        }

        /// <summary>
        /// Passes null, so no specific cell is named as the first focus.
        /// </summary>
        public override void InitFocus() => SetInitCell(null);

        /// <summary>
        /// Clears the form through FrmClear with a null argument.
        /// </summary>
        public override void RunClear()  => FrmClear(null);

        /// <summary>
        /// Always reports false, so this form does not offer clearing.
        /// </summary>
        public override bool CanClear => false;

        /// <summary>
        /// HasData simply mirrors HasData of this person's view on the shared sheet.
        /// </summary>
        public override void EvalData()
        {
            bool hasData = TaxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex].HasData;

            HasData = hasData;
        }

        /// <summary>
        /// Maps a table key to a view index: the amortization table gives TableIndex + cHAA_Offset,
        /// so 2 for the first person and 3 for the partner; any other key or object type gives -1.
        /// </summary>
        public override int ResolveTblView(object tblData)
        {
            int result = -1;

            if (tblData is TaxDefs.ETblZHN)
            {
                TaxDefs.ETblZHN tableKey = (TaxDefs.ETblZHN)tblData;

                if (tableKey == TaxDefs.ETblZHN.AmortizationInventionSheetA)
                {
                    result = TableIndex + cHAA_Offset;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs when data is carried forward into a new tax year: the fiscal dates are shifted
        /// before the base handling runs, and only when the fiscal year ended in the previous year.
        /// </summary>
        public override void ApplyDataForwarded()
        {
            TaxData   taxData = TaxData;
            int       taxYear = taxData.TaxYear;

            FrmView        view = taxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex];
            ITaxCell cellFYFirst = view.Itm[FmItm.FisYearFirstDay2].CCol;
            ITaxCell  cellFYLast = view.Itm[FmItm.FisYearLastDay2].CCol;

            /* shift the fiscal year only when it ends in the previous year */
            Int32 taxPrevYear = taxYear - 1;
            // With tax year Y, the dates move only if a last day is set and falls in Y-1; a last
            // day already in Y or later leaves both dates as they are, whatever the first day
            // holds.
            if (cellFYLast.IsUsed && cellFYLast.DateOnlyVal.Year == taxPrevYear)
            {
                // DateOnly.AddYears(1) keeps month and day except for 29 February, which becomes
                // 28 February; clearing IsForwarded marks the shifted value as no longer
                // forwarded.
                cellFYLast.SetTaxVal((ValDateOnly)cellFYLast.DateOnlyVal.AddYears(1));
                cellFYLast.IsForwarded = false;
                // The first day moves only together with the last day, and only if its year is Y-1
                // or earlier; a first day in Y-1 then lands in Y.
                if (cellFYFirst.IsUsed && cellFYFirst.DateOnlyVal.Year <= taxPrevYear)
                {
                    cellFYFirst.SetTaxVal((ValDateOnly)cellFYFirst.DateOnlyVal.AddYears(1));
                    cellFYFirst.IsForwarded = false;
                }
            }

            // Called after the shift, so the base handling already sees the moved dates.
            base.ApplyDataForwarded();
        }


        /// <summary>
        /// Fills form defaults: the fiscal year defaults to the whole tax year, and the income type
        /// to main when neither box is checked.
        /// </summary>
        public override void InitFrmDefaults()
        {
            TaxData   taxData = TaxData;

            FrmView        view = taxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex];
            ITaxCell cellFYFirst = view.Itm[FmItm.FisYearFirstDay2].CCol;
            ITaxCell  cellFYLast = view.Itm[FmItm.FisYearLastDay2].CCol;

            // The date cells notify the UI only outside an import.
            if (!taxData.IsImporting)
            {
                cellFYFirst .NotifyUI();
                cellFYLast  .NotifyUI();
            }

            // Only an empty cell gets the default, so a date entered by the user or shifted by
            // ApplyDataForwarded is kept.
            if (cellFYFirst.IsEmpty)
            { 
                cellFYFirst.SetTaxVal((ValDateOnly)new DateOnly(TaxData.TaxYear, 1, 1));
            }

            if (cellFYLast.IsEmpty)
            { 
                cellFYLast.SetTaxVal((ValDateOnly)new DateOnly(TaxData.TaxYear, 12, 31));
            }

            // With neither box checked the main box is set; if either box is checked nothing
            // changes.
            if (m_cellChkMain.NotChecked && m_cellChkSide.NotChecked)
            {
                m_cellChkMain.SetTaxVal(ValBool.True);
            }
        }

        /// <summary>
        /// Calculation callback for the Sign items: it returns null when the source cell holds no
        /// value, "+" only for a value above zero and "-" for zero or below, so 0 yields "-" while
        /// -500 and 500 yield "-" and "+".
        /// </summary>
        public string InheritValSign(string curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            string     result = null;
            ValInt32   prefix = (calcCells[1] as ITaxCell<ValInt32>).GetValue();

            if (prefix.IsValue)
            {
                result = (prefix > ValInt32.Zero) ? "+" : "-";
            }
     
            return result;
        }

        /// <summary>
        /// Calculation callback for the Abs items: it returns the absolute value of the source cell
        /// as an Int32, so -1200 becomes 1200.
        /// </summary>
        public ValInt32 InheritAbsVal(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32 result = ValInt32.Zero;

            result = (ValInt32)Math.Abs((Int32)(calcCells[1] as ITaxCell<ValInt32>).GetValue());

            return result;
        }

        /// <summary>
        /// Calculation callback for the underevaluation percentages: result = calcCells[1] * 100 /
        /// calcCells[2] in double; 10000 and 50000 give 20. If either cell has no value the result
        /// is zero.
        /// </summary>
        public ValDblC01 InheritCalcPrc(ValDblC01 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValDblC01  result = ValDblC01.Zero;
            ValInt32   valSum = (calcCells[1] as ITaxCell<ValInt32>).GetValue();
            ValInt32   valTot = (calcCells[2] as ITaxCell<ValInt32>).GetValue();

            if (valSum.IsValue && valTot.IsValue)
            {
                result = (ValDblC01)(valSum.DoubleVal * 100 / valTot.DoubleVal);
            }

            return result;
        }

        /// <summary>
        /// Calculation callback for the main and side income: it returns the total from
        /// calcCells[2] while the checkbox in calcCells[1] is set and zero otherwise, so an
        /// unchecked type reports 0 rather than an empty cell.
        /// </summary>
        public ValInt32 InheritIncome(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            ValInt32  result = ValInt32.Zero;
            ValBool  isUsed  = (calcCells[1] as ITaxCell<ValBool>).GetValue();
            ValInt32 income  = (calcCells[2] as ITaxCell<ValInt32>).GetValue();

            if (isUsed)
            {
                result = income;
            }

            return result;
        }


        /// <summary>
        /// Builds the one export record for this person's sheet from the form cells and the
        /// amortization table; validation messages are appended to errResult, and the return value
        /// is null when the record ends up unused.
        /// </summary>
        public supportSheetAWithType[] GetXml0119(ref List<string> errResult)
        {
            supportSheetAWithType  result = new supportSheetAWithType();

            // Prefix for every message added to errResult, so each error names the person and the
            // sheet.
            String          methodName    = "- [" + PersonDisplay + " HbA vereinfacht]";

            TaxData        taxData        = TaxData;
            Int32           taxYear       = taxData.TaxYear;
            FrmView             view      = taxData.Frm[TaxDefs.EDatZHN.SheetAHAB].View[TableIndex];
            // The same table view that Setup stored; its rows 0 to 4 give the write-down
            // percentages.
            TblView            tableHAA   = m_tblView[0];

            FrmItm          frmChkMain         = view.Itm[FmItm.ChkMain];
            FrmItm          frmUidNum          = view.Itm[FmItm.UidNumber];
            FrmItm          frmLine1           = view.Itm[FmItm.CompanyLine1];
            FrmItm          frmLine2           = view.Itm[FmItm.CompanyLine2];
            FrmItm          frmLine3           = view.Itm[FmItm.CompanyLine3];
            FrmItm          frmSector          = view.Itm[FmItm.BusinessSector];
            FrmItm          frmID1             = view.Itm[FmItm.IdentityPartnerLine1];
            FrmItm          frmID2             = view.Itm[FmItm.IdentityPartnerLine2];
            FrmItm          frmFirstDay        = view.Itm[FmItm.FisYearFirstDay2];
            FrmItm          frmLastDay         = view.Itm[FmItm.FisYearLastDay2];
            FrmItm          frmCostStart       = view.Itm[FmItm.CostProdStart];
            FrmItm          frmCostEnd         = view.Itm[FmItm.CostProdEnd];
            FrmItm          frmDeclStart       = view.Itm[FmItm.DeclValueStart];
            FrmItm          frmDeclEnd         = view.Itm[FmItm.DeclValueEnd];
            FrmItm          frmUnderStart      = view.Itm[FmItm.UnderEvalStart];
            FrmItm          frmUnderEnd        = view.Itm[FmItm.UnderEvalEnd];
            FrmItm          frmUnderPrcStart   = view.Itm[FmItm.UnderEvalPrcStart];
            FrmItm          frmUnderPrcEnd     = view.Itm[FmItm.UnderEvalPrcEnd];
            FrmItm          frmRevenue         = view.Itm[FmItm.GrossRevenues];
            FrmItm          frmExpense         = view.Itm[FmItm.CostMaterialUse];
            FrmItm          frmOther           = view.Itm[FmItm.InterestDebtProfitLoss];
            FrmItm          frmResult          = view.Itm[FmItm.NetProfitLoss];
            FrmItm          frmCashPayout      = view.Itm[FmItm.ChargingCashPayout];
            FrmItm          frmPersonal        = view.Itm[FmItm.ChargingPersonalColumns];
            FrmItm          frmFurtherText     = view.Itm[FmItm.FurtherChargingText];
            FrmItm          frmFurther         = view.Itm[FmItm.FurtherCharging];
            FrmItm          frmInKind          = view.Itm[FmItm.ChargingInKind];
            FrmItm          frmCorrectionText  = view.Itm[FmItm.FurtherCorrectionText];
            FrmItm          frmCorrection      = view.Itm[FmItm.FurtherCorrection];
            FrmItm          frmSubTotalAHV     = view.Itm[FmItm.IncomeSubTotalAHV];
            FrmItm          frmDeductPersonal  = view.Itm[FmItm.DeductionPersonalAHV];
            FrmItm          frmDeductGross     = view.Itm[FmItm.DeductionGrossEarnings];
            FrmItm          frmFurtherDeductText = view.Itm[FmItm.FurtherDeductionsText];
            FrmItm          frmFurtherDeduct   = view.Itm[FmItm.FurtherDeductions];
            FrmItm          frmAssetsBalance   = view.Itm[FmItm.AssetsBalanceSheet];
            FrmItm          frmAssetsReserves  = view.Itm[FmItm.AssetsReservesTaxed];
            FrmItm          frmAssetsTotal     = view.Itm[FmItm.AssetsTotal];
            FrmItm          frmAssetsSecurities = view.Itm[FmItm.AssetsSecurities];
            FrmItm          frmAssetsNoSec     = view.Itm[FmItm.AssetsTotalNoSecurities];
            FrmItm          frmDebtsBalance    = view.Itm[FmItm.DebtsBalanceSheet];
            FrmItm          frmDebtsReserves   = view.Itm[FmItm.DebtsReservesTaxed];
            FrmItm          frmDebtsTotal      = view.Itm[FmItm.DebtsTotal];
            FrmItm          frmEquityAssets    = view.Itm[FmItm.EquityAssetsNoSecurities];
            FrmItm          frmEquityDebts     = view.Itm[FmItm.EquityDebtsTotal];
            FrmItm          frmDiffTax         = view.Itm[FmItm.EquityDiffTaxValue];
            FrmItm          frmEquityNoSec     = view.Itm[FmItm.EquityNoSecurities];
            FrmItm          frmAhvAssets       = view.Itm[FmItm.AhvAssetsTotal];
            FrmItm          frmAhvDebts        = view.Itm[FmItm.AhvDebtsTotal];
            FrmItm          frmAhvDiff         = view.Itm[FmItm.AhvDiffRepartition];
            FrmItm          frmAhvEquity       = view.Itm[FmItm.AhvInvestedEquity];
            FrmItm          frmBuyIn           = view.Itm[FmItm.PensionBuyIn];
            FrmItm          frmWdBegin         = view.Itm[FmItm.WdValueFYBegin];
            FrmItm          frmWdEntry         = view.Itm[FmItm.WdEntry];
            FrmItm          frmWdDebit         = view.Itm[FmItm.WdDebitEntry];
            FrmItm          frmWdBefore        = view.Itm[FmItm.WdValueBeforeWritedown];
            FrmItm          frmWdBooked        = view.Itm[FmItm.WdBookedWritedown];
            FrmItm          frmWdPercent       = view.Itm[FmItm.WdPercentBusinessProperty];
            FrmItm          frmWdEnd           = view.Itm[FmItm.WdValueFYEnd];
            FrmItm          frmIncomeMain      = view.Itm[FmItm.IncomeMain];
            FrmItm          frmIncomeSide      = view.Itm[FmItm.IncomeSide];

            // Nothing is filled when IsFrmData is false; the record is then judged by the IsUsed
            // check at the end.
            if (IsFrmData)
            {
                // An unchecked main box is exported as side income; InitFrmDefaults sets the main
                // box when neither box is checked.
                bool          isMain         = frmChkMain.CCol.BooleanVal;

                // Exactly one of four revenue-source fields is set, chosen by person or partner
                // and by main or side, and its Specified flag is raised with it.
                if (IsFormPerson)
                {
                    if (isMain)
                    {
                        result.mainRevenueSourcePartner1 = supportSheetAWithTypeMainRevenueSourcePartner1.Item1;
                        result.mainRevenueSourcePartner1Specified = true;
                    }
                    else
                    {

                        result.sidelineRevenueSourcePartner1 = supportSheetAWithTypeSidelineRevenueSourcePartner1.Item1;
                        result.sidelineRevenueSourcePartner1Specified = true;
                    }
                }
                else
                {
                    if (isMain)
                    {
                        result.mainRevenueSourcePartner2 = supportSheetAWithTypeMainRevenueSourcePartner2.Item1;
                        result.mainRevenueSourcePartner2Specified = true;
                    }
                    else
                    {

                        result.sidelineRevenueSourcePartner2 = supportSheetAWithTypeSidelineRevenueSourcePartner2.Item1;
                        result.sidelineRevenueSourcePartner2Specified = true;
                    }

                }

                // The UID is reduced to its digits with TrimToDigitString before export.
                result.uid                  = frmUidNum.CCol.StringVal.TrimToDigitString();
                result.companyNameLine1     = frmLine1.CCol.StringVal;
                result.companyNameLine2     = frmLine2.CCol.StringVal;
                result.companyNameLine3     = frmLine3.CCol.StringVal;
                result.identityFellowPartnerLine1 = frmID1.CCol.StringVal;
                result.identityFellowPartnerLine2 = frmID2.CCol.StringVal;
                result.businessSector       = frmSector.CCol.StringVal;

                if (frmFirstDay.CCol.IsUsed)
                {
                    // With tax year Y the start date is accepted when its year lies between Y-1
                    // and Y; otherwise the field stays unspecified and a message is added.
                    if (frmFirstDay.CCol.DateOnlyVal.Year.IsWithin((taxYear - 1), taxYear))
                    {
                        result.fiscalYearStartDate = frmFirstDay.CCol.GetXmlDateTime();
                        result.fiscalYearStartDateSpecified = true;
                    }
                    else { errResult.Add(methodName + " Datum Geschäftsjahr von: ungültiges Datum"); }
                }
                if (frmLastDay.CCol.IsUsed)
                {
                    // The end date must fall in the tax year itself; any other year adds a message
                    // and leaves the field unspecified.
                    if (frmLastDay.CCol.DateOnlyVal.Year.Equals(taxYear))
                    {
                        result.fiscalYearEndDate = frmLastDay.CCol.GetXmlDateTime();
                        result.fiscalYearEndDateSpecified = true;
                    }
                    else { errResult.Add(methodName + " Datum Geschäftsjahr bis: ungültiges Datum"); }
                }

                result.grossTurnover = frmRevenue.CCol.GetXmlIntString(false);
                result.costsForMaterialGoods3rdServices = frmExpense.CCol.GetXmlIntString(false);
                result.interestOnDebtIncomeStatement    = frmOther.CCol.GetXmlIntString(false);
                result.earningsNetProfit = frmResult.CCol.GetXmlIntString(false);
                result.chargingCashPayout = frmCashPayout.CCol.GetXmlIntString(false);
                result.chargingPersonalColumns = frmPersonal.CCol.GetXmlIntString(false);
                result.chargingFurtherChargingText = frmFurtherText.CCol.GetXmlString();
                result.chargingFurtherCharging = frmFurther.CCol.GetXmlIntString(false);
                result.chargingInKind = frmInKind.CCol.GetXmlIntString(false);
                result.chargingFurtherCorrectionText = frmCorrectionText.CCol.GetXmlString();
                // The sign is Item for a value above zero and Item1 otherwise, and it is flagged
                // as specified only for a non-zero value, so a zero correction carries no sign.
                result.chargingFurtherCorrectionSign = frmCorrection.CCol.Int32Val > 0 ? supportSheetAWithTypeChargingFurtherCorrectionSign.Item :
                                                                                         supportSheetAWithTypeChargingFurtherCorrectionSign.Item1;
                result.chargingFurtherCorrectionSignSpecified = (frmCorrection.CCol.Int32Val != 0);
                result.chargingFurtherCorrection = frmCorrection.CCol.GetXmlIntString(false);
                result.incomeSelfEmployedSubTotalAHV = frmSubTotalAHV.CCol.GetXmlIntString(false);
                result.deductionPersonalAHV = frmDeductPersonal.CCol.GetXmlIntString(false);
                result.deductionGrossEarningsBusinessAssets = frmDeductGross.CCol.GetXmlIntString(false);
                result.furtherDeductionsText = frmFurtherDeductText.CCol.GetXmlString();
                result.furtherDeductions = frmFurtherDeduct.CCol.GetXmlIntString(false);

                // Only the cell matching isMain is exported, so the total comes from the income
                // cell that InheritIncome filled for the chosen income type.
                result.incomeSelfEmployedTotal = isMain ? frmIncomeMain.CCol.GetXmlIntString(false) : frmIncomeSide.CCol.GetXmlIntString(false);
                // Each fiscalYearType pairs the start and end cells of one quantity.
                result.costOfProduction = fiscalYearType.Create(frmCostStart.CCol, frmCostEnd.CCol);
                result.declarationValue = fiscalYearType.Create(frmDeclStart.CCol, frmDeclEnd.CCol);
                result.underevaluation = fiscalYearType.Create(frmUnderStart.CCol, frmUnderEnd.CCol);

                // The percentages are flagged as specified only when non-zero, so 0 percent is
                // left out of the record.
                result.underevaluationPercentageStart = frmUnderPrcStart.CCol.DecimalVal;
                result.underevaluationPercentageStartSpecified = (result.underevaluationPercentageStart != Decimal.Zero);
                result.underevaluationPercentageEnd = frmUnderPrcEnd.CCol.DecimalVal;
                result.underevaluationPercentageEndSpecified = (result.underevaluationPercentageEnd != Decimal.Zero);

                // Each write-down value combines the form cell with one column of the amortization
                // table.
                result.valueFiscalYearStart                 = writedownType.Create(frmWdBegin.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.CostValueFYBegin);
                result.entry                                = writedownType.Create(frmWdEntry.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.Additions);
                result.debitEntry                           = writedownType.Create(frmWdDebit.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.Disposals);
                result.valueBeforeWritedown                 = writedownType.Create(frmWdBefore.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.ValueBeforeWriteOff);

                result.bookedWritedown                      = writedownType.Create(frmWdBooked.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.WriteOffTot);
                result.valueFiscalYearEnd                   = writedownType.Create(frmWdEnd.CCol, tableHAA, TaxDefs.ECol_CHN_AAB.ValueFYEnd);

                // Rounded to the DecimalsFinance precision with MidpointRounding.ToZero, and
                // flagged as specified only when non-zero.
                result.writedownPercentageBusinessProperty  = frmWdPercent.CCol.DecimalVal.RoundTo(Defs.ENumRound.DecimalsFinance, MidpointRounding.ToZero);
                result.writedownPercentageBusinessPropertySpecified = (result.writedownPercentageBusinessProperty != Decimal.Zero);

                // Rows 0 to 4 are read in fixed order for vehicles, tools, facilities, movable
                // goods and the free option; when GetColCell returns no cell the value is 0, which
                // also leaves the Specified flag false.
                result.writedownPercentageVehicles          = tableHAA.Row[0].GetColCell(TaxDefs.ECol_CHN_AAB.PercentageV, false)?.DecimalVal??0M;
                result.writedownPercentageVehiclesSpecified = (result.writedownPercentageVehicles != Decimal.Zero);

                result.writedownPercentageTools             = tableHAA.Row[1].GetColCell(TaxDefs.ECol_CHN_AAB.PercentageV, false)?.DecimalVal??0M;
                result.writedownPercentageToolsSpecified    = (result.writedownPercentageTools != Decimal.Zero);

                result.writedownPercentageFacilities        = tableHAA.Row[2].GetColCell(TaxDefs.ECol_CHN_AAB.PercentageV, false)?.DecimalVal??0M;
                result.writedownPercentageFacilitiesSpecified = (result.writedownPercentageFacilities != Decimal.Zero);

                result.writedownPercentageMovableGoods      = tableHAA.Row[3].GetColCell(TaxDefs.ECol_CHN_AAB.PercentageV, false)?.DecimalVal??0M;
                result.writedownPercentageMovableGoodsSpecified = (result.writedownPercentageMovableGoods != Decimal.Zero);

                result.writedownPercentageFreeOption        = tableHAA.Row[4].GetColCell(TaxDefs.ECol_CHN_AAB.PercentageV, false)?.DecimalVal??0M;
                result.writedownPercentageFreeOptionSpecified = (result.writedownPercentageFreeOption != Decimal.Zero);

                // The free option's text comes from the Comment column of row 4, the same row as
                // its percentage.
                result.textFreeOption                       = tableHAA.Row[4].GetXmlString(TaxDefs.ECol_CHN_AAB.Comment);
                result.businessAssetsAccordingToBalanceSheet = frmAssetsBalance.CCol.GetXmlIntString(false);
                result.businessAssetsUndisclosedReservesTaxedAsIncome = frmAssetsReserves.CCol.GetXmlIntString(false);
                result.businessAssetsTotalAssets            = frmAssetsTotal.CCol.GetXmlIntString(true);
                result.businessAssetsBusinessSecurities     = frmAssetsSecurities.CCol.GetXmlIntString(false);
                result.businessAssetsTotalAssetsWithoutSecurities = frmAssetsNoSec.CCol.GetXmlIntString(true);
                result.debtsAccordingToBalanceSheet         = frmDebtsBalance.CCol.GetXmlIntString(false);
                result.debtsUndisclosedReservesTaxedAsIncome = frmDebtsReserves.CCol.GetXmlIntString(false);
                result.debtsTotalDebts                      = frmDebtsTotal.CCol.GetXmlIntString(true);
                result.equityTotalBusinessAssetsWithoutSecurities = frmEquityAssets.CCol.GetXmlIntString(false);
                result.equityTotalDebts                     = frmEquityDebts.CCol.GetXmlIntString(true);
                // Same sign rule as for the correction: Item above zero and Item1 otherwise,
                // specified only for a non-zero difference.
                result.equityDiffIncomeAssetTaxValueBusinessPropertiesSign = frmDiffTax.CCol.Int32Val > 0 ? supportSheetAWithTypeEquityDiffIncomeAssetTaxValueBusinessPropertiesSign.Item :
                                                                                                             supportSheetAWithTypeEquityDiffIncomeAssetTaxValueBusinessPropertiesSign.Item1;
                result.equityDiffIncomeAssetTaxValueBusinessPropertiesSignSpecified = (frmDiffTax.CCol.Int32Val != 0);
                result.equityDiffIncomeAssetTaxValueBusinessProperties = frmDiffTax.CCol.GetXmlIntString(false);
                // The flag passed here is the IsUsed of EquityAssetsNoSecurities, where the other
                // totals pass a constant.
                result.equitySelfEmployedEquityWithoutSecurities = frmEquityNoSec.CCol.GetXmlIntString(frmEquityAssets.CCol.IsUsed);
                result.equityAHVTotalBusinessAssets         = frmAhvAssets.CCol.GetXmlIntString(false); 
                result.equityAHVTotalDebts                  = frmAhvDebts.CCol.GetXmlIntString(true);
                // The AHV difference follows the same sign rule as the other two differences.
                result.equityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign = frmAhvDiff.CCol.Int32Val > 0 ? supportSheetAWithTypeEquityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign.Item :
                                                                                                                      supportSheetAWithTypeEquityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign.Item1;

                result.equityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSignSpecified = (frmAhvDiff.CCol.Int32Val != 0);
                result.equityAHVDiffIncomeTaxRepartitionValueBusinessProperties = frmAhvDiff.CCol.GetXmlIntString(false);
                result.equityAHVInvestedEquity              = frmAhvEquity.CCol.GetXmlIntString(false);
                result.buyInContributionProprietorPensionPlan = frmBuyIn.CCol.GetXmlIntString(false);
            }

            // Callers get null rather than an empty record; otherwise the result is a
            // single-element array.
            if (!result.IsUsed) { return null; }

            return new supportSheetAWithType[] { result };
        }

        /// <summary>
        /// After the user confirms the dialog, every active line of the amortization calculation is
        /// forwarded through Forward(false); inactive lines are skipped, and cancelling changes
        /// nothing.
        /// </summary>
        public void ExeAmortForwardCmd(object param)
        {
            if (DxDialog.AskConfirmation(@"Alle Eingangswerte (ohne Lsch G) auf Vorjahreswert setzen?", "Abschreibungen", default(System.Windows.Size)))
            {

                // ToArray takes a snapshot of the lines first, so the loop walks a fixed array
                // while the lines are being forwarded.
                ITblLine[]  calcLines     = m_tblView[0].Calc.TblLines.ToArray();
                for (Int32 iLine = 0; iLine < calcLines.Length; iLine++)
                {
                    if (calcLines[iLine].IsActive)
                    {

                        (calcLines[iLine] as TLine_CHN_AAB).Forward(false);
                    }
                }

            }
        }

        /// <summary>
        /// Always true, so the command stays enabled whatever the table holds.
        /// </summary>
        public bool CanAmortForwardCmd(object param) { return true; }


    }

}

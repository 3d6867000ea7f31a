/*
 * Models one table row of asset data whose behavior depends on an input kind (Account, Valor,
 * MTBond, Bullion or SBE) and a type code, each kept in a key cell and mirrored in a field. Cells
 * are created in InitLineCells, wired with calc and check functions and change handlers in
 * InitLineFunc, reached through lazily cached Cell properties, and released in ShutLineFunc.
 * Setting ValorInput shuts the active view object and initializes the one for the new kind with
 * this line, while setting ValorCode clears cells that only some codes use. Foreign-currency cells
 * are added on demand, and two handler methods switch the tax amounts between being bound to the
 * foreign amounts and a rate and holding plain values.
 */
using System;
using System.Collections.Generic;
using Perst;

using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Value;
using IxmeFen.Events;

using IxmeFen.TaxDefines;
using static IxmeFen.TaxDefines.ECol_CHN_ICT;
using static IxmeFen.TaxDefines.EDA1Type_ZHN_ICT;
using static IxmeFen.TaxDefines.EBizForm_ZHN_ICT;
using static IxmeFen.TaxDefines.EValType_ZHN_ICT;
using static IxmeFen.TaxDefines.ETaxValorInput;
using static IxmeFen.Defines.ECurrency;

namespace IxmeFen.WpfTax
{
    // Designates an annotation line within the asset section
    public class TLine_CHN_ICT : TblLine {
        /// <summary>
        /// Cache fields for the Cell properties below. Each starts null, is filled on first access
        /// through the ref argument to GetColValCell, and is reset to null in ShutLineFunc so the
        /// next access fetches the cell again.
        /// </summary>
        private ITaxCell<ETaxValorInput>        m_cellInput;
        private ITaxCell<EValType_ZHN_ICT>      m_cellCode;
        private ITaxCell<EBizForm_ZHN_ICT>      m_cellBizForm;
        private ITaxCell<ValBool>               m_cellIsSrcETax;
        private ITaxCell<ValBool>               m_cellIsOverwrite;
        private ITaxCell<ValBool>               m_cellIsSaving;
        private ITaxCell<ValBool>               m_cellIsExternal;

        /// <summary>
        /// Currency and quantity cells; the foreign-amount and rate cells in this group are only
        /// created by LoadCurrencyFields, not by InitLineCells.
        /// </summary>
        private ITaxCell<ECurrency>             m_cellCurrency;
        private ITaxCell<ValDblK100>            m_cellNominal;
        private ITaxCell<ValDblK1>              m_cellCount;
        private ITaxCell<string>                m_cellValorSearch;
        private ITaxCell<string>                m_cellKeyTitle;
        private ITaxCell<string>                m_cellTxtTitle;
        private ITaxCell<string>                m_cellKeyETax;
        private ITaxCell<ValDblK1>              m_cellInterest;
        private ITaxCell<ValDblC01>             m_cellPartP2;
        private ITaxCell<ValDblK1>              m_cellOrgValue;
        private ITaxCell<ValInt32>              m_cellOrgIncA;
        private ITaxCell<ValInt32>              m_cellOrgIncB;
        private ITaxCell<ValInt32>              m_cellTaxValue;
        private ITaxCell<ValInt32>              m_cellTaxIncA;
        private ITaxCell<ValInt32>              m_cellTaxIncB;
        private ITaxCell<ValInt32>              m_cellTaxIncTot;
        private ITaxCell<ValInt32>              m_cellTaxIncFree;
        private ITaxCell<ValDblK1>              m_cellTitPercent;
        private ITaxCell<ValDblK1>              m_cellTitValue;
        private ITaxCell<string>                m_cellTitDescr;
        private ITaxCell<ValDblMicro>           m_cellItmRate;
        private ITaxCell<ValDateOnly>           m_cellDateStart;
        private ITaxCell<ValDateOnly>           m_cellDateEnd;
        private ITaxCell<ValDateOnly>           m_cellDatePay;
        private ITaxCell<ECountry>              m_cellDA1Country;
        private ITaxCell<ValDblK1>              m_cellDA1Percent;
        private ITaxCell<ValInt32>              m_cellDA1ValueTax;
        private ITaxCell<ValInt32>              m_cellDA1HoldUSA;
        private ITaxCell<EDA1Type_ZHN_ICT>      m_cellDA1IncType;
        private ITaxCell<ValInt32>              m_cellQBPercent;
        private ITaxCell<ValInt32>              m_cellQBBNominal;

        /// <summary>
        /// Flags that switch the stock-change block and the SBE valuation block on; GetInfoLines
        /// and ApplyDataForwarded test them.
        /// </summary>
        private ITaxCell<ValBool>               m_cellStockActive;
        private ITaxCell<ValBool>               m_cellSbeActive;

        /// <summary>
        /// Stock count and date pairs for the Valor input; ApplyDataForwarded zeroes all of them
        /// together with the active flag.
        /// </summary>
        private ITaxCell<ValDblK1>              m_cellStockCount0;
        private ITaxCell<ValDateOnly>           m_cellStockDate1;
        private ITaxCell<ValDblK1>              m_cellStockCount1;
        private ITaxCell<ValDateOnly>           m_cellStockDate2;
        private ITaxCell<ValDblK1>              m_cellStockCount2;
        private ITaxCell<ValDateOnly>           m_cellStockDate3;
        private ITaxCell<ValDblK1>              m_cellStockCount3;
        private ITaxCell<ValDateOnly>           m_cellStockDate4;
        private ITaxCell<ValDblK1>              m_cellStockCount4;
        private ITaxCell<ValDateOnly>           m_cellStockDate5;
        private ITaxCell<ValDblK1>              m_cellStockCount5;

        /// <summary>
        /// Cells of the SBE company valuation; GetInfoLines reads the company value and the gross
        /// share value from this group.
        /// </summary>
        private ITaxCell<string>                m_cellSbeCompanyName;
        private ITaxCell<ValInt32>              m_cellSbeCapital;
        private ITaxCell<ValInt32>              m_cellSbeReserves;
        private ITaxCell<ValInt32>              m_cellSbeValOther;
        private ITaxCell<ValInt32>              m_cellSbeValFwd;
        private ITaxCell<ValInt32>              m_cellSbeBrtSubstVal;
        private ITaxCell<ValInt32>              m_cellSbeAdjSubstVal;
        private ITaxCell<ValInt32>              m_cellSbeNetSubstVal;
        private ITaxCell<ValInt16>              m_cellSbeCYEndYear;
        private ITaxCell<ValInt32>              m_cellSbeCYBrtProfit;
        private ITaxCell<ValInt32>              m_cellSbeCYAdjProfit;
        private ITaxCell<ValInt32>              m_cellSbeCYNetProfit;
        private ITaxCell<ValInt16>              m_cellSbePYEndYear;
        private ITaxCell<ValInt32>              m_cellSbePYBrtProfit;
        private ITaxCell<ValInt32>              m_cellSbePYAdjProfit;
        private ITaxCell<ValInt32>              m_cellSbePYNetProfit;
        private ITaxCell<ValDblK1>              m_cellSbeInterest;
        private ITaxCell<ValInt32>              m_cellSbeShareCount;
        private ITaxCell<ValInt32>              m_cellSbeAvgProfit;
        private ITaxCell<ValInt32>              m_cellSbeCapProfit;
        private ITaxCell<ValInt32>              m_cellSbeValCompany;
        private ITaxCell<ValInt32>              m_cellSbeNomShare;
        private ITaxCell<ValInt32>              m_cellSbeBrtShare;
        private ITaxCell<ValInt32>              m_cellSbeAdjShare;
        private ITaxCell<ValInt32>              m_cellSbeNetShare;
        private ITaxCell<ValInt32>              m_cellSbeNetValue;

        /// <summary>
        /// View object initialized for the current ValorInput; null while the input is None or
        /// after ShutLineFunc.
        /// </summary>
        private ITblEditView                    m_curView;
        /// <summary>
        /// Mirrors of the KeyInput and KeyCode cells, kept so the setters can tell whether a value
        /// really changed.
        /// </summary>
        private ETaxValorInput                  m_valorInput;
        private EValType_ZHN_ICT                m_valorCode;

        /// <summary>
        /// One view object per input kind, created in InitLineFunc; only the one in m_curView is
        /// initialized at any time.
        /// </summary>
        public IctViewAccount                   ViewAccount { get; private set; }
        public IctViewValor                     ViewValor { get; private set; }
        public IctViewMTBond                    ViewMTBond { get; private set; }
        public IctViewBuillon                   ViewBuillon { get; private set; }
        public IctViewSBEval                    ViewSBEval { get; private set; }

        /// <summary>
        /// Each property passes its backing field by ref, so the cell lookup runs once and later
        /// reads return the cached reference.
        /// </summary>
        public ITaxCell<ETaxValorInput>         CellKeyInput { get { return GetColValCell(ref m_cellInput,     KeyInput    );} }
        public ITaxCell<EValType_ZHN_ICT>       CellKeyCode { get { return GetColValCell(ref m_cellCode,       KeyCode     );} }
        public ITaxCell<EBizForm_ZHN_ICT>       CellKeyBizForm { get { return GetColValCell(ref m_cellBizForm, KeyBizForm  );} }
        public ITaxCell<ValBool>                CellIsSrcETax { get { return GetColValCell(ref m_cellIsSrcETax,IsDocETax   );} }
        public ITaxCell<ValBool>                CellIsOverwrite { get { return GetColValCell(ref m_cellIsOverwrite,IsOverwrite);} }
        public ITaxCell<ValBool>                CellIsSavings { get { return GetColValCell(ref m_cellIsSaving, IsSavings   );} }
        public ITaxCell<ValBool>                CellIsExternal { get { return GetColValCell(ref m_cellIsExternal,IsExternal );} }

        public ITaxCell<ECurrency>              CellCurrency { get { return GetColValCell(ref m_cellCurrency,  KeyCurrency );} }
        public ITaxCell<ValDblK100>             CellNominal { get { return GetColValCell(ref m_cellNominal,  ValNominal  );} }
        public ITaxCell<ValDblK1>               CellCount { get { return GetColValCell(ref m_cellCount,      ValCount    );} }

        public ITaxCell<string>                 CellValorSearch { get { return GetColValCell(ref m_cellValorSearch,ValorSearch);} }
        public ITaxCell<string>                 CellKeyTitle { get { return GetColValCell(ref m_cellKeyTitle,  KeyTitle    );} }
        public ITaxCell<string>                 CellTxtTitle { get { return GetColValCell(ref m_cellTxtTitle,  TxtTitle    );} }

        public ITaxCell<string>                 CellKeyETax { get { return GetColValCell(ref m_cellKeyETax, DocETax     );} }

        public ITaxCell<ValDblK1>               CellInterest { get { return GetColValCell(ref m_cellInterest, PrcInterest  );} }
        public ITaxCell<ValDblC01>              CellPartP2 { get { return GetColValCell(ref m_cellPartP2,  PrcPartP2    );} }

        /// <summary>
        /// The FC properties are backed by the m_cellOrg* fields and by m_cellItmRate;
        /// LoadCurrencyFields tests these fields to decide whether the cells still need creating.
        /// </summary>
        public ITaxCell<ValDblK1>               CellFCValue { get { return GetColValCell(ref m_cellOrgValue, FCValue    );} }
        public ITaxCell<ValInt32>               CellFCIncA { get { return GetColValCell(ref m_cellOrgIncA, FCIncA      );} }
        public ITaxCell<ValInt32>               CellFCIncB { get { return GetColValCell(ref m_cellOrgIncB, FCIncB      );} }
        public ITaxCell<ValInt32>               CellTaxValue { get { return GetColValCell(ref m_cellTaxValue,TaxValue);} }
        public ITaxCell<ValInt32>               CellTaxIncA { get { return GetColValCell(ref m_cellTaxIncA,  TaxIncA   );} }
        public ITaxCell<ValInt32>               CellTaxIncB { get { return GetColValCell(ref m_cellTaxIncB,  TaxIncB   );} }
        public ITaxCell<ValInt32>               CellTaxIncTot { get { return GetColValCell(ref m_cellTaxIncTot,TaxIncTot);} }
        public ITaxCell<ValInt32>               CellTaxIncFree { get { return GetColValCell(ref m_cellTaxIncFree,TaxIncFree);} }
        public ITaxCell<ValDblK1>               CellTitPercent { get { return GetColValCell(ref m_cellTitPercent,TitPercent);} }
        public ITaxCell<ValDblK1>               CellTitValue { get { return GetColValCell(ref m_cellTitValue, TitValue  );} }
        public ITaxCell<string>                 CellTitDescr { get { return GetColValCell(ref m_cellTitDescr, TitDescription  );} }
        public ITaxCell<ValDblMicro>            CellFCRate { get { return GetColValCell(ref m_cellItmRate,   FCRate     );} }
        public ITaxCell<ValDateOnly>            CellDateStart { get { return GetColValCell(ref m_cellDateStart,TitDateStart);} }
        public ITaxCell<ValDateOnly>            CellDateEnd { get { return GetColValCell(ref m_cellDateEnd,  TitDateEnd);} }
        public ITaxCell<ValDateOnly>            CellDatePay { get { return GetColValCell(ref m_cellDatePay,  TitDatePay     );} }

        public ITaxCell<ECountry>               CellDA1Country { get { return GetColValCell(ref m_cellDA1Country, DA1Country           );} }
        public ITaxCell<ValDblK1>               CellDA1Percent { get { return GetColValCell(ref m_cellDA1Percent, DA1Percent           );} }
        public ITaxCell<ValInt32>               CellDA1ValueTax { get { return GetColValCell(ref m_cellDA1ValueTax,DA1ValueTax          );} }
        public ITaxCell<ValInt32>               CellDA1HoldUSA { get { return GetColValCell(ref m_cellDA1HoldUSA, DA1HoldUSA           );} }
        public ITaxCell<EDA1Type_ZHN_ICT>       CellDA1IncType { get { return GetColValCell(ref m_cellDA1IncType, DA1IncType           );} }

        public ITaxCell<ValInt32>               CellQBPercent { get { return GetColValCell(ref m_cellQBPercent,   QBPercent      );} }
        public ITaxCell<ValInt32>               CellQBBNominal { get { return GetColValCell(ref m_cellQBBNominal, QBBNominal     );} }

        public ITaxCell<ValBool>                CellStockActive { get { return GetColValCell(ref m_cellStockActive, StockIsActive );} }
        public ITaxCell<ValDblK1>               CellStockCount0 { get { return GetColValCell(ref m_cellStockCount0,  StockCount0   );} }
        public ITaxCell<ValDateOnly>            CellStockDate1 { get { return GetColValCell(ref m_cellStockDate1,  StockDate1    );} }
        public ITaxCell<ValDblK1>               CellStockCount1 { get { return GetColValCell(ref m_cellStockCount1,  StockCount1   );} }
        public ITaxCell<ValDateOnly>            CellStockDate2 { get { return GetColValCell(ref m_cellStockDate2,  StockDate2    );} }
        public ITaxCell<ValDblK1>               CellStockCount2 { get { return GetColValCell(ref m_cellStockCount2,  StockCount2   );} }
        public ITaxCell<ValDateOnly>            CellStockDate3 { get { return GetColValCell(ref m_cellStockDate3,  StockDate3    );} }
        public ITaxCell<ValDblK1>               CellStockCount3 { get { return GetColValCell(ref m_cellStockCount3,  StockCount3   );} }
        public ITaxCell<ValDateOnly>            CellStockDate4 { get { return GetColValCell(ref m_cellStockDate4,  StockDate4    );} }
        public ITaxCell<ValDblK1>               CellStockCount4 { get { return GetColValCell(ref m_cellStockCount4,  StockCount4   );} }
        public ITaxCell<ValDateOnly>            CellStockDate5 { get { return GetColValCell(ref m_cellStockDate5,  StockDate5    );} }
        public ITaxCell<ValDblK1>               CellStockCount5 { get { return GetColValCell(ref m_cellStockCount5,  StockCount5   );} }

        public ITaxCell<ValBool>                CellSbeActive { get { return GetColValCell(ref m_cellSbeActive,    SbeIsActive  );} }
        public ITaxCell<string>                 CellSbeCompanyName { get { return GetColValCell(ref m_cellSbeCompanyName,SbeCompanyName);} }
        public ITaxCell<ValInt32>               CellSbeCapital { get { return GetColValCell(ref m_cellSbeCapital,    SbeCapital   );} }
        public ITaxCell<ValInt32>               CellSbeReserves { get { return GetColValCell(ref m_cellSbeReserves,   SbeReserves  );} }
        public ITaxCell<ValInt32>               CellSbeValOther { get { return GetColValCell(ref m_cellSbeValOther,   SbeValOther  );} }
        public ITaxCell<ValInt32>               CellSbeValFwd { get { return GetColValCell(ref m_cellSbeValFwd,     SbeValFwd    );} }
        public ITaxCell<ValInt32>               CellSbeBrtSubstVal { get { return GetColValCell(ref m_cellSbeBrtSubstVal,SbeBrtSubstVal);} }
        public ITaxCell<ValInt32>               CellSbeAdjSubstVal { get { return GetColValCell(ref m_cellSbeAdjSubstVal,SbeAdjSubstVal);} }
        public ITaxCell<ValInt32>               CellSbeNetSubstVal { get { return GetColValCell(ref m_cellSbeNetSubstVal,SbeNetSubstVal);} }
        public ITaxCell<ValInt16>               CellSbeCYEndYear { get { return GetColValCell(ref m_cellSbeCYEndYear,  SbeCYEndYear  );} }
        public ITaxCell<ValInt32>               CellSbeCYBrtProfit { get { return GetColValCell(ref m_cellSbeCYBrtProfit,SbeCYBrtProfit);} }
        public ITaxCell<ValInt32>               CellSbeCYAdjProfit { get { return GetColValCell(ref m_cellSbeCYAdjProfit,SbeCYAdjProfit);} }
        public ITaxCell<ValInt32>               CellSbeCYNetProfit { get { return GetColValCell(ref m_cellSbeCYNetProfit,SbeCYNetProfit);} }
        public ITaxCell<ValInt16>               CellSbePYEndYear { get { return GetColValCell(ref m_cellSbePYEndYear,  SbePYEndYear  );} }
        public ITaxCell<ValInt32>               CellSbePYBrtProfit { get { return GetColValCell(ref m_cellSbePYBrtProfit,SbePYBrtProfit);} }
        public ITaxCell<ValInt32>               CellSbePYAdjProfit { get { return GetColValCell(ref m_cellSbePYAdjProfit,SbePYAdjProfit);} }
        public ITaxCell<ValInt32>               CellSbePYNetProfit { get { return GetColValCell(ref m_cellSbePYNetProfit,SbePYNetProfit);} }
        public ITaxCell<ValDblK1>               CellSbeInterest { get { return GetColValCell(ref m_cellSbeInterest,   SbeInterest   );} }
        public ITaxCell<ValInt32>               CellSbeShareCount { get { return GetColValCell(ref m_cellSbeShareCount, SbeShareCount );} }
        public ITaxCell<ValInt32>               CellSbeAvgProfit { get { return GetColValCell(ref m_cellSbeAvgProfit,  SbeAvgProfit  );} }
        public ITaxCell<ValInt32>               CellSbeCapProfit { get { return GetColValCell(ref m_cellSbeCapProfit,  SbeCapProfit  );} }
        public ITaxCell<ValInt32>               CellSbeValCompany { get { return GetColValCell(ref m_cellSbeValCompany, SbeValCompany );} }
        public ITaxCell<ValInt32>               CellSbeNomShare { get { return GetColValCell(ref m_cellSbeNomShare,   SbeNomShare   );} }
        public ITaxCell<ValInt32>               CellSbeBrtShare { get { return GetColValCell(ref m_cellSbeBrtShare,   SbeBrtShare   );} }
        public ITaxCell<ValInt32>               CellSbeAdjShare { get { return GetColValCell(ref m_cellSbeAdjShare,   SbeAdjShare   );} }
        public ITaxCell<ValInt32>               CellSbeNetShare { get { return GetColValCell(ref m_cellSbeNetShare,   SbeNetShare   );} }
        public ITaxCell<ValInt32>               CellSbeNetValue { get { return GetColValCell(ref m_cellSbeNetValue,   SbeNetValue   );} }

        /// <summary>
        /// Empty; the cells and their wiring are set up in InitLineCells and InitLineFunc.
        /// </summary>
        public TLine_CHN_ICT() {
        }


        //==========================================================================
        #region TableRow Methods for TaxCell initialization

        public override void InitLineCells() {
            // Creates the cells of the line with the create flag set; KeyType, TxtMemo and
            // QBBEquity are created here although no cached property refers to them.
            GetColCell(KeyInput,    true);
            GetColCell(KeyType,     true);
            GetColCell(KeyCode,     true);
            GetColCell(KeyBizForm,  true);
            GetColCell(IsDocETax,   true);
            GetColCell(IsOverwrite, true);
            GetColCell(IsSavings,   true);
            GetColCell(IsExternal,  true);
            GetColCell(TxtMemo,     true);

            GetColCell(KeyCurrency, true);

            // Amount and percentage cells get the F2 value format, so they show two decimal
            // places.
            GetColCell(ValNominal,  true).TaxValFormat = EValFormat.F2;
            GetColCell(ValCount,    true).TaxValFormat = EValFormat.F2;
            GetColCell(ValorSearch, true);

            GetColCell(KeyTitle,    true);
            GetColCell(TxtTitle,    true);
            GetColCell(PrcPartP2,   true);
            GetColCell(DocETax,     true);
            GetColCell(TaxValue,    true);
            GetColCell(TaxIncA,     true);
            GetColCell(TaxIncB,     true);
            GetColCell(TaxIncTot,   true);
            GetColCell(TaxIncFree,  true);
            GetColCell(TitDescription,   true);
            GetColCell(TitPercent,  true).TaxValFormat = EValFormat.F2;
            GetColCell(TitValue,    true).TaxValFormat = EValFormat.F2;
            GetColCell(TitDateStart,true);
            GetColCell(TitDateEnd,  true);
            GetColCell(TitDatePay,  true);

            GetColCell(DA1Country,  true);
            GetColCell(DA1Percent,  true).TaxValFormat = EValFormat.F2;
            GetColCell(DA1ValueTax, true);
            GetColCell(DA1HoldUSA,  true);
            GetColCell(DA1IncType,  true);

            GetColCell(QBPercent,   true);
            GetColCell(QBBNominal,  true);
            GetColCell(QBBEquity,   true);
        }

        /// <summary>
        /// The views must exist before ValorInput is set, because the setter picks one of them and
        /// calls Init on it.
        /// </summary>
        public override void InitLineFunc() {
            ViewAccount = new IctViewAccount();
            ViewValor   = new IctViewValor();
            ViewMTBond  = new IctViewMTBond();
            ViewBuillon = new IctViewBuillon();
            ViewSBEval  = new IctViewSBEval();

            ValorInput      = ETaxValorInput.None;

            // IsSrcETax is derived from DocETax: CalcIsSrcETax receives CellKeyETax as its second
            // calc cell and returns True when that text is used.
            CellIsSrcETax.SetCalcFunc(false, CalcIsSrcETax).UseCells(CellKeyETax);
            // These two handlers keep the ValorInput and ValorCode fields in step with edits of
            // the key cells; ShutLineFunc removes the same handlers.
            CellKeyInput.ValueChanged.AddHandler(OnKeyInput_ValueChanged);
            CellKeyCode.ValueChanged.AddHandler(OnKeyCode_ValueChanged);

            // The tax value and both income cells are checked against the start, end and pay
            // dates, so a change of any date triggers the check again.
            CellTaxValue.SetCalcCheck(TaxHelper.CheckDateVal<ValInt32>).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            CellTaxIncA.SetCalcCheck(TaxHelper.CheckDateInc).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            CellTaxIncB.SetCalcCheck(TaxHelper.CheckDateInc).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            // The total income is registered as the sum of income A and income B.
            CellTaxIncTot.AddTotSum(CellTaxIncA, CellTaxIncB);

            // Start and end dates each check against the other, so editing either one rechecks the
            // pair.
            CellDateStart.SetCalcCheck(TaxHelper.CheckDate1).UseCells(CellDateEnd);
            CellDateEnd.SetCalcCheck(TaxHelper.CheckDate2).UseCells(CellDateStart);
        }


        /// <summary>
        /// The view is shut first, while the cells it may use are still cached; then the handlers
        /// added in InitLineFunc are removed so the cells no longer call back into this line.
        /// </summary>
        public override void ShutLineFunc() {
            m_curView?.Shut();
            m_curView = null;
            CellKeyInput.ValueChanged.DelHandler(OnKeyInput_ValueChanged);
            CellKeyCode.ValueChanged.DelHandler(OnKeyCode_ValueChanged);

            // Clearing the cache makes any later Cell property access look the cell up again
            // instead of using a stale reference.
            m_cellInput         = null;
            m_cellCode          = null;
            m_cellBizForm       = null;
            m_cellIsSrcETax     = null;
            m_cellIsOverwrite   = null;
            m_cellIsSaving      = null;
            m_cellIsExternal    = null;

            m_cellCurrency      = null;
            m_cellNominal       = null;
            m_cellCount         = null;
            m_cellKeyTitle      = null;
            m_cellTxtTitle      = null;
            m_cellKeyETax       = null;
            m_cellInterest      = null;
            m_cellPartP2        = null;
            m_cellOrgValue      = null;
            m_cellOrgIncA       = null;
            m_cellOrgIncB       = null;
            m_cellTaxValue      = null;
            m_cellTaxIncA       = null;
            m_cellTaxIncB       = null;
            m_cellTaxIncTot     = null;
            m_cellTaxIncFree    = null;
            m_cellTitPercent    = null;
            m_cellTitValue      = null;
            m_cellTitDescr      = null;
            m_cellItmRate       = null;
            m_cellDateStart     = null;
            m_cellDateEnd       = null;
            m_cellDatePay       = null;
            m_cellDA1Country    = null;
            m_cellDA1Percent    = null;
            m_cellDA1ValueTax   = null;
            m_cellDA1HoldUSA    = null;
            m_cellDA1IncType    = null;
            m_cellQBPercent     = null;
            m_cellQBBNominal    = null;

            m_cellStockActive   = null;
            m_cellSbeActive     = null;

            m_cellStockCount0   = null;
            m_cellStockDate1    = null;
            m_cellStockCount1   = null;
            m_cellStockDate2    = null;
            m_cellStockCount2   = null;
            m_cellStockDate3    = null;
            m_cellStockCount3   = null;
            m_cellStockDate4    = null;
            m_cellStockCount4   = null;
            m_cellStockDate5    = null;
            m_cellStockCount5   = null;

            m_cellSbeCompanyName = null;
            m_cellSbeCapital    = null;
            m_cellSbeReserves   = null;
            m_cellSbeValOther   = null;
            m_cellSbeValFwd     = null;
            m_cellSbeBrtSubstVal= null;
            m_cellSbeAdjSubstVal= null;
            m_cellSbeNetSubstVal= null;
            m_cellSbeCYEndYear  = null;
            m_cellSbeCYBrtProfit= null;
            m_cellSbeCYAdjProfit= null;
            m_cellSbeCYNetProfit= null;
            m_cellSbePYEndYear  = null;
            m_cellSbePYBrtProfit= null;
            m_cellSbePYAdjProfit= null;
            m_cellSbePYNetProfit= null;
            m_cellSbeInterest   = null;
            m_cellSbeShareCount = null;
            m_cellSbeAvgProfit  = null;
            m_cellSbeCapProfit  = null;
            m_cellSbeValCompany = null;
            m_cellSbeNomShare   = null;
            m_cellSbeBrtShare   = null;
            m_cellSbeAdjShare   = null;
            m_cellSbeNetShare   = null;
            m_cellSbeNetValue   = null;
        }

        //--------------------------------------------------------------------
        protected override void EnterLineEdit() {
            // No line-specific work; both edit hooks only forward to the base class.
            base.EnterLineEdit();
        }

        protected override void ExitLineEdit() {
            base.ExitLineEdit();
        }

        //--------------------------------------------------------------------
        public override void InitLine() {
            // Only forwards to the base class; ValorInput and ValorCode call InitLine when a line
            // that is not active gets a value.
            base.InitLine();
        }

        public override void ShutLine() {
            // Setting the input to None shuts the current view before the base class shuts the
            // line.
            if (IsActive) {
                ValorInput = ETaxValorInput.None;
            }
            base.ShutLine();
        }

        public override void EmptyLine() {
            // The input kind is saved and set to None so the view is shut while the base clears
            // the cells; restoring it then reinitializes the view and writes the kind back into
            // the cleared key cell.
            if (IsActive) {
                ETaxValorInput valorInput = ValorInput;
                ValorInput = ETaxValorInput.None;
                base.EmptyLine();
                ValorInput = valorInput;
            } else {
                base.EmptyLine();
            }
        }

        //--------------------------------------------------------------------
        public override void InitProps() {
            // Loads the key cell values into the properties, which also picks and initializes the
            // view; a missing cell falls back to None.
            if (IsActive) {
                ValorInput  = CellKeyInput?.GetEnumVal<ETaxValorInput>() ?? ETaxValorInput.None;
                ValorCode   = CellKeyCode?.GetEnumVal<EValType_ZHN_ICT>() ?? EValType_ZHN_ICT.None;
            }
            base.InitProps();
        }

        //--------------------------------------------------------------------
        private void OnKeyInput_ValueChanged(object sender, ValueChangedArgs e) {
            // Only edits of the value react; other property changes of the cell are ignored.
            if (e.PropertyName == "EditValue") {
                var fromInput = ValorInput;
                // Assigning the property runs the full ValorInput setter, including the view
                // switch.
                var toInput = ValorInput = (ETaxValorInput)e.NewValue;
                // Handle changes that require the whole line to be updated
                if (fromInput == ETaxValorInput.Valor && toInput != ETaxValorInput.Valor) {
                    CellIsOverwrite.SetValue(ValBool.False);
                    CellTaxValue.IsManualEntry = false;
                }
            }
        }

        // Apply a new line content when the line type or content has changed
        private void OnKeyCode_ValueChanged(object sender, ValueChangedArgs e) {
            if (e.PropertyName == "EditValue") {
                // Runs the ValorCode setter, which clears the cells the new code does not use.
                ValorCode = (EValType_ZHN_ICT)e.NewValue;
            }
        }

        //--------------------------------------------------------------------
        public bool IsBusiness {
            // Reads the code from the cell, not from the field; true only for Business and QBHold,
            // false when the cell or its value is null.
            get {
                var taxCell = CellKeyCode;
                return taxCell?.GetValue() != null && taxCell.GetValue().IsAnyOf( Business, QBHold );
            }
        }

        public string TxtCurrency {
            get {
                // Returns the currency code text for foreign currencies and an empty string
                // otherwise, so domestic amounts show no currency label.
                if (IsForeign) {
                    return CellCurrency.GetValue().ToString();
                } else {
                    return "";
                }
            }
        }

        public bool IsForeign {
            get {
                // False when the cell or its value is null, and for None, CHF, CHE and CHW; any
                // other currency counts.
                var taxCell = this.CellCurrency;
                return taxCell?.GetValue() != null && taxCell.GetValue().NotAnyOf(
                    ECurrency.None, CHF, CHE, CHW
                );
            }
        }

        public bool IsQPHold {
            get { return ValorCode == QPHold;  }
        }


        /// <summary>
        /// Changing the input kind shuts the old view, initializes the new one and writes the value
        /// back into CellKeyInput. The equality test at the top also stops recursion: if that write
        /// raises the cell's change handler, the handler assigns the same value and the setter
        /// returns at once.
        /// </summary>
        public ETaxValorInput ValorInput {
            get { return m_valorInput; }
            set {
                if (m_valorInput != value) {
                    // A line that is not active is initialized first, so the view and the cell
                    // write below act on a live line; setting None never initializes.
                    if (value != ETaxValorInput.None && !IsActive) {
                        InitLine();
                    }
                    m_valorInput = value;
                    // Remembered to know later whether a view was replaced rather than set up for
                    // the first time.
                    bool viewReset = m_curView != null;
                    if (viewReset) {
                        m_curView.Shut();
                        m_curView = null;
                    }
                    // None and any other value leave m_curView null, so no view is initialized.
                    switch (m_valorInput) {
                        case ETaxValorInput.Account:
                            m_curView = ViewAccount;
                            break;

                        case ETaxValorInput.Valor:
                            m_curView = ViewValor;
                            break;

                        case ETaxValorInput.MTBond:
                            m_curView = ViewMTBond;
                            break;

                        case ETaxValorInput.Bullion:
                            m_curView = ViewBuillon;
                            break;

                        case ETaxValorInput.SBE:
                            m_curView = ViewSBEval;
                            break;
                    }
                    if (m_curView != null) {
                        m_curView?.Init(this);
                        // When an existing view is replaced by the Valor view, the valor search is
                        // run again for this line.
                        if (viewReset && m_valorInput == ETaxValorInput.Valor) {
                            ViewValor.ValorVM.InvokeLineValorSearch(this, null, false);
                        }
                    }
                    CellKeyInput.SetValue(m_valorInput);
                    // ValorCode, IsBusiness and IsQPHold are raised too, since bound displays may
                    // depend on the input kind.
                    RaisePropChanged("ValorInput");
                    RaisePropChanged("ValorCode");
                    RaisePropChanged("IsBusiness");
                    RaisePropChanged("IsQPHold");
                }
            }
        }

        // Apply a new line content when the line type or content has changed
        public EValType_ZHN_ICT ValorCode {
            get { return m_valorCode; }
            set {
                // Same pattern as ValorInput: an unchanged value does nothing, which also ends any
                // loop through the KeyCode change handler.
                if (m_valorCode != value) {
                    // Fill first line with minimal defaults if empty
                    if (value != EValType_ZHN_ICT.None && !IsActive) {
                        InitLine();
                    }
                    m_valorCode = value;
                    // Cells used only by some codes are cleared. Example: switching to QPHold
                    // keeps QBPercent but clears QBBNominal and KeyBizForm; switching to QBHold
                    // keeps all three.
                    if (!m_valorCode.IsAnyOf( QPHold, QBHold )) {
                        CellQBPercent.ClearEdit();
                    }
                    if (m_valorCode != QBHold) {
                        CellQBBNominal.ClearEdit();
                    }
                    if (!m_valorCode.IsAnyOf( Business, QBHold )) {
                        CellKeyBizForm.ClearEdit();
                    }
                    CellKeyCode.SetValue(m_valorCode);
                    RaisePropChanged("ValorCode");
                    RaisePropChanged("IsBusiness");
                    RaisePropChanged("IsQPHold");
                }
            }
        }


        //--------------------------------------------------------------------
        public void ReadInstrumentItem(ITaxValorInstrument instrumentItem) {
            // Only the Valor input takes instrument data; for the other kinds the call does
            // nothing.
            if (ValorInput == ETaxValorInput.Valor) {
                IsWithinUpdate = true;
                try {
                    ViewValor.UpdateValor(instrumentItem);
                } finally {
                    IsWithinUpdate = false;
                }
            }
        }

        /// <summary>True while the instrument data is written into the line, so the edits it makes start no new search.</summary>
        public bool IsWithinUpdate { get; private set; }

        //--------------------------------------------------------------------
        public void ClearIsForwarded() {
            // Only the Valor and Bullion views hold forwarded flags; the other kinds are left as
            // they are.
            switch (this.ValorInput) {
                case ETaxValorInput.Valor:
                    ViewValor.ClearIsForwarded(); break;

                case ETaxValorInput.Bullion:
                    ViewBuillon.ClearIsForwarded(); break;
            }
        }

        public void ApplyDataForwarded() {
            if (IsActive) {
                // The input kind is read from the key cell, not from the field, and a missing cell
                // counts as None.
                ETaxValorInput valorInput = CellKeyInput?.GetEnumVal<ETaxValorInput>() ?? ETaxValorInput.None;
                if (valorInput == ETaxValorInput.Valor) {
                    // For Valor, an active stock block is switched off and all its counts and
                    // dates are zeroed, so forwarded data starts without stock changes.
                    bool updateStock = CellStockActive?.BooleanVal ?? false;
                    if (updateStock) {
                        CellStockActive.SetValue(ValBool.False);
                        CellStockCount0?.SetValue(ValDblK1.Zero);
                        CellStockDate1?.SetValue(ValDateOnly.Zero);
                        CellStockCount1?.SetValue(ValDblK1.Zero);
                        CellStockDate2?.SetValue(ValDateOnly.Zero);
                        CellStockCount2?.SetValue(ValDblK1.Zero);
                        CellStockDate3?.SetValue(ValDateOnly.Zero);
                        CellStockCount3?.SetValue(ValDblK1.Zero);
                        CellStockDate4?.SetValue(ValDateOnly.Zero);
                        CellStockCount4?.SetValue(ValDblK1.Zero);
                        CellStockDate5?.SetValue(ValDateOnly.Zero);
                        CellStockCount5?.SetValue(ValDblK1.Zero);
                    }
                } else if (valorInput == ETaxValorInput.MTBond) {
                    // For MTBond, a pay date in the tax year becomes the end date. Example: tax
                    // year 2023 with pay date 15.06.2023 sets the end date to it; a pay date in
                    // 2024 leaves the end date unchanged.
                    int taxYear = Calc.TaxData.TaxYear;
                    // Take PayDate as EvalDate if it is within the tax period
                    var payDate = CellDatePay?.GetValue() ?? ValDateOnly.Zero;
                    if (payDate.Value.Year == taxYear) {
                        CellDateEnd?.SetValue(payDate);
                    }
                }
            }
        }

        //--------------------------------------------------------------------
        internal void LoadCurrencyFields() {
            // Each cell is created only while its field is still null; the Cell property used
            // right after GetColCell fills that field, so repeated calls add no second set of
            // checks.
            if (m_cellOrgValue == null) {
                GetColCell(FCValue, true).TaxValFormat = EValFormat.F2;
                CellFCValue.SetCalcCheck(TaxHelper.CheckDateVal<ValDblK1>).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            }
            if (m_cellOrgIncA == null) {
                GetColCell(FCIncA, true);
                CellFCIncA.SetCalcCheck(TaxHelper.CheckDateInc).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            }
            if (m_cellOrgIncB == null) {
                GetColCell(FCIncB, true);
                CellFCIncB.SetCalcCheck(TaxHelper.CheckDateInc).UseCells(CellDateStart, CellDateEnd, CellDatePay);
            }
            if (m_cellItmRate == null) {
                GetColCell(FCRate, true);
                // The rate is computed by CalcFCRate from the currency cell, with the valor access
                // object of the tax data as its calc parameter.
                CellFCRate.SetCalcFunc(false, CalcFCRate, Calc.TaxData.TaxValorAccess).UseCells(CellCurrency);
            }
        }

        //--------------------------------------------------------------------
        internal void InstallCurrencyHandler() {
            // The rate is recalculated first, so the back-conversion below uses the current
            // currency.
            CellFCRate.RecalcValue(false);
            double fxRate = CellFCRate.DoubleVal;
            double fxValue = CellFCValue.DoubleVal;
            int fxIncA = CellFCIncA.Int32Val;
            int fxIncB = CellFCIncB.Int32Val;

            // Missing foreign amounts are derived from existing tax amounts by dividing by the
            // rate; a foreign amount that is already nonzero is kept. Example: rate 0.92 and tax
            // income A of 100 give 100 / 0.92 = 108.70, rounded to 109; the value is rounded to
            // three decimals instead.
            if (!fxRate.IsNullVal() ) {
                if (fxValue == 0 && CellTaxValue.Int32Val != 0) {
                    fxValue = (double)((ValDblK1)Math.Round((CellTaxValue.Int32Val.ToDouble() / fxRate), 3));
                }
                if (fxIncA == 0 && CellTaxIncA.Int32Val != 0) {
                    fxIncA = (int)((ValInt32)(int)(Math.Round((CellTaxIncA.Int32Val.ToDouble() / fxRate), 0)));
                }
                if (fxIncB == 0 && CellTaxIncB.Int32Val != 0) {
                    fxIncB = (int)((ValInt32)(int)(Math.Round((CellTaxIncB.Int32Val.ToDouble() / fxRate), 0)));
                }
            }
            // The foreign values are written before the tax cells are bound to them, so the
            // binding starts from the converted amounts.
            CellFCValue.SetValue((ValDblK1)fxValue);
            CellFCIncA.SetValue((ValInt32)fxIncA);
            CellFCIncB.SetValue((ValInt32)fxIncB);
            // Each tax cell is bound through SetMltVal to its foreign cell and the rate with
            // factor one, then recalculated; the total is recalculated last because it sums income
            // A and B.
            CellTaxValue.SetMltVal(false, CellFCValue, CellFCRate, decimal.One);
            CellTaxIncA.SetMltVal(false, CellFCIncA, CellFCRate, decimal.One);
            CellTaxIncB.SetMltVal(false, CellFCIncB, CellFCRate, decimal.One);
            CellTaxValue.RecalcValue(false);
            CellTaxIncA.RecalcValue(false);
            CellTaxIncB.RecalcValue(false);
            CellTaxIncTot.RecalcValue(false);
        }

        //--------------------------------------------------------------------
        internal void RemoveCurrencyHandler() {
            // The current tax amounts are read before the calc references are cleared, so they can
            // be written back as plain values afterwards.
            int taxValue = CellTaxValue.Int32Val;
            int taxIncA = CellTaxIncA.Int32Val;
            int taxIncB = CellTaxIncB.Int32Val;
            CellTaxValue.ClearCalcRefs(false, true, true);
            CellTaxIncA.ClearCalcRefs(false, true, true);
            CellTaxIncB.ClearCalcRefs(false, true, true);
            CellTaxValue.SetValue((ValInt32)taxValue);
            CellTaxIncA.SetValue((ValInt32)taxIncA);
            CellTaxIncB.SetValue((ValInt32)taxIncB);
        }

        //--------------------------------------------------------------------
        internal void OnCurrency_ValueChanged(object sender, ValueChangedArgs e) {
            if (e.PropertyName == "EditValue") {
                // Both tests are true for None, CHF, CHE and CHW. The handlers are removed when
                // the new code is in that set and the old one was not, and installed in the
                // reverse case; staying inside or outside the set changes nothing.
                ECurrency oldCode = (ECurrency)e.CurValue;
                ECurrency newCode = (ECurrency)e.NewValue;
                bool wasForeign = oldCode.IsAnyOf(ECurrency.None, CHF, CHE, CHW);
                bool isForeign = newCode.IsAnyOf(ECurrency.None, CHF, CHE, CHW);
                if (isForeign && !wasForeign) {
                    RemoveCurrencyHandler();
                } else
                if (!isForeign && wasForeign) {
                    InstallCurrencyHandler();
                }
                // Raised in every case, so the currency label and flag refresh even when no
                // handler changes.
                RaisePropChanged("TxtCurrency");
                RaisePropChanged("IsForeign");
            }
        }

        #endregion
        //==========================================================================
        #region SplitVALine and SplitDALine

        // Create a new asset line of this class for the second part of the asset value statement
        public TLine_CHN_ICT GetSplitVALine() {
            // Create an independent copy with all cell flags unset
            var rawData = this.GetRawData();
            // The split line shares the calc context and table row of this line and starts from a
            // copy of its raw data.
            var splitLine = new TLine_CHN_ICT();
            splitLine.Init(Calc, TblRow, false);
            splitLine.SetRawData(rawData);
            // Zero all size fields to ensure that there is no tax incidence
            splitLine.GetColCell(TaxValue,true).InitValue(0,true);
            splitLine.GetColCell(TaxIncB,true).InitValue(0,true);
            // Zero others to ensure that there is no recapture
            splitLine.GetColCell(DA1ValueTax,true).InitValue(0,true);
            splitLine.GetColCell(DA1HoldUSA, true).InitValue(0,true);
            splitLine.GetColCell(DA1IncType, true).InitValue(EDA1Type_ZHN_ICT.None,true);
            // Take over the description from the parent   
            splitLine.GetColCell(PrintDescr,true).InitValue(GetColCell(PrintDescr,true).StringVal,true);
            splitLine.GetColCell(PrintVolume,true).InitValue(GetColCell(PrintVolume,true).StringVal,true);
            splitLine.GetColCell(PrintValor,true).InitValue(GetColCell(PrintValor,true).StringVal,true);
            splitLine.GetColCell(PrintStart,true).InitValue(GetColCell(PrintStart,true).StringVal,true);
            splitLine.GetColCell(PrintEnd,true).InitValue(GetColCell(PrintEnd,true).StringVal,true);
            return splitLine;
        }

        // Create a new asset line of this class for the second part of the asset income statement
        public TLine_CHN_ICT GetSplitDALine() {
            // Create an independent copy with all cell flags unset
            var rawData = this.GetRawData();
            // Same construction as GetSplitVALine, but only income A is zeroed, so the tax value
            // and income B stay in the copy.
            var splitLine = new TLine_CHN_ICT();
            splitLine.Init(Calc, TblRow, false);
            splitLine.SetRawData(rawData);
            // Zero all size fields to ensure that there is no tax incidence
            splitLine.GetColCell(TaxIncA,true).InitValue(0,true);
            // Take over the description from the parent   
            splitLine.GetColCell(PrintDescr,true).InitValue(GetColCell(PrintDescr,true).StringVal,true);
            splitLine.GetColCell(PrintVolume,true).InitValue(GetColCell(PrintVolume,true).StringVal,true);
            splitLine.GetColCell(PrintValor,true).InitValue(GetColCell(PrintValor,true).StringVal,true);
            splitLine.GetColCell(PrintStart,true).InitValue(GetColCell(PrintStart,true).StringVal,true);
            splitLine.GetColCell(PrintEnd,true).InitValue(GetColCell(PrintEnd,true).StringVal,true);
            return splitLine;
        }

        /// <summary>
        /// Returns null, not an empty array, when no extra lines apply. Valor builds one print line
        /// per used stock text; SBE builds a single line with the company valuation. The two checks
        /// are independent, but only one input kind can be set at a time.
        /// </summary>
        public TLine_CHN_ICT[] GetInfoLines() {
            TLine_CHN_ICT[] addLines = null;
            TLine_CHN_ICT addLine = null;
            if (ValorInput == ETaxValorInput.Valor) {
                if (CellStockActive.GetValue().BooleanVal) {
                    string[] addText = ViewValor.GetStockTextLines();

                    var addList = new List<TLine_CHN_ICT>();
                    // A null text array adds nothing, and unused entries are skipped, so the array
                    // may end up with fewer lines than texts.
                    for (int i = 0; addText != null && i < addText.Length; ++i) {
                        if (addText[i].IsUsed()) {
                            addLine = new TLine_CHN_ICT();
                            // Extra lines are initialized with the third Init argument true,
                            // unlike the split lines, and carry only a description; the other
                            // print cells are blank and a zero tax value is hidden.
                            addLine.Init(this.Calc, this.TblRow, true);
                            addLine.GetColCell(PrintDescr,true).InitValue(addText[i], true);
                            addLine.GetColCell(PrintVolume,true).InitValue(string.Empty, true);
                            addLine.GetColCell(PrintValor,true).InitValue(string.Empty, true);
                            addLine.GetColCell(PrintStart,true).InitValue(string.Empty, true);
                            addLine.GetColCell(PrintEnd,true).InitValue(string.Empty, true);
                            addLine.GetColCell(TaxValue,true).SetShowZero(false);
                            addList.Add(addLine);
                        }
                    }
                    if (addList.Count > 0) {
                        addLines = addList.ToArray();
                    }
                }
            }
            if (ValorInput == ETaxValorInput.SBE) {
                if (CellSbeActive.GetValue().BooleanVal) {
                    // Fill in additional text for the SBE valorisation
                    int totVal = CellSbeValCompany.GetValue().Int32Val;
                    int pieVal = CellSbeBrtShare.GetValue().Int32Val;
                    // The custom format puts a space before the last three digits: 12345 prints as
                    // 12 345, 1234567 as 1234 567.
                    string addText = "Bewertung SSK KS28: " + totVal.ToString("# ###") + ", pro Aktie: " + pieVal.ToString("# ###");

                    addLine = new TLine_CHN_ICT();
                    addLine.Init(this.Calc, this.TblRow, true);
                    addLine.GetColCell(PrintDescr,true).InitValue(addText, true);
                    addLine.GetColCell(PrintVolume,true).InitValue(string.Empty, true);
                    addLine.GetColCell(PrintValor,true).InitValue(string.Empty, true);
                    addLine.GetColCell(PrintStart,true).InitValue(string.Empty, true);
                    addLine.GetColCell(PrintEnd,true).InitValue(string.Empty, true);
                    addLine.GetColCell(TaxValue,true).SetShowZero(false);
                    addLines = new TLine_CHN_ICT[] { addLine };
                }
            }
            return addLines;
        }

        #endregion
        //==========================================================================
        #region CalcFuncs

        public static ValDblMicro CalcFCRate(ValDblMicro curValue, object[] calcParams, ITaxCell[] calcCells) {
            // The rate stays zero unless the currency counts as foreign, the valor access is open
            // and the currency has a registered note.
            ValDblMicro itmMicro = ValDblMicro.Zero;
            var access = calcParams[0] as TaxValorAccess;
            // calcCells[1] is the currency cell passed with UseCells; calcCells[0] supplies the
            // tax year and the manual-entry flag.
            var currency = calcCells[1].GetEnumVal<ECurrency>();
            int taxYear = calcCells[0].TaxYear;
            if (currency.NotAnyOf(ECurrency.None, CHF, CHE, CHW) && access.IsOpened) {
                // Look up the foreign currency among the registered currency notes
                var note = access.IdxCurrency.Get(currency.ToString()) as currencyNote;
                if (note != null) {
                    // The rate is the note rate divided by its denomination. Example: a rate of
                    // 92.5 for a denomination of 100 gives 0.925.
                    double denomination = note.denomination.ToInteger().ToDouble();
                    double curRate = note.FCRate.ToDouble();
                    // Before 2021 the quotient is first cast through ValDblK100 and takes that
                    // type's precision; from 2021 it goes straight to ValDblMicro.
                    if (taxYear < 2021) {
                        itmMicro = (ValDblMicro)(double)(ValDblK100)(curRate / denomination);
                    } else {
                        itmMicro = (ValDblMicro)(curRate / denomination);
                    }
                }
            }
            // For a manually entered rate the calc-change and calc-tipped state bits are cleared,
            // while the computed value is still returned.
            if (calcCells[0].IsManualEntry) {
                calcCells[0].CellState &= ~(ECellState.CalcTChange | ECellState.CalcTipped);
            }
            return itmMicro;
        }

        public static ValBool CalcIsSrcETax(ValBool curValue, object[] calcParams, ITaxCell[] calcCells) {
            // calcCells[1] is the DocETax cell registered with UseCells; a used text gives True,
            // anything else False.
            string docETax = calcCells[1].StringVal;
            return docETax.IsUsed() ? ValBool.True : ValBool.False;
        }

        #endregion

        public override string[] GetTaskItemInfo(ITaxCell taxCell) {
            // Entry 0 holds the title of the task item, entry 1 the text about what is missing;
            // for an input kind not listed in the switch both stay null.
            string[] taskItemInfo = new string[2];
            bool isLeadIban = Calc.TaxData.IsAccountLeadIban;
            int taxYear = this.TaxYear;
            // A currency text of three or more characters adds its first three in brackets;
            // otherwise the value is null, which string concatenation treats as empty.
            string txtCurrency = CellCurrency.StringVal.Length > 2 ? " [" + CellCurrency.StringVal.Left(3) + "]" : null;
            string keyTitle = CellKeyTitle.StringVal;
            string txtTitle = CellTxtTitle.StringVal;
            string infoText = "Angaben " + taxYear + " fehlen.";
            switch (this.ValorInput) {
                case ETaxValorInput.None:
                    taskItemInfo[0] = keyTitle + " " + txtTitle + txtCurrency;
                    taskItemInfo[1] = infoText;
                    break;
                case ETaxValorInput.Account:
                    // The account title order depends on the tax data: with lead IBAN the key
                    // comes first, otherwise the title text.
                    if (isLeadIban) {
                        taskItemInfo[0] = "[Konto] " + keyTitle + " - " + txtTitle + txtCurrency;
                    } else {
                        taskItemInfo[0] = "[Konto] " + txtTitle + " - " + keyTitle + txtCurrency;
                    }
                    taskItemInfo[1] = "Steuerausweis " + taxYear + " fehlt.";
                    break;
                case ETaxValorInput.Valor:
                    taskItemInfo[0] = "[Valor] " + keyTitle + " - " + txtTitle + txtCurrency;
                    taskItemInfo[1] = "Steuerausweis/Depotauszug " + taxYear + " fehlt.";
                    break;
                case ETaxValorInput.MTBond:
                    taskItemInfo[0] = "[K'Obl] " + txtTitle + txtCurrency;
                    taskItemInfo[1] = infoText;
                    break;
                case ETaxValorInput.Bullion:
                    taskItemInfo[0] = "[Metall] " + keyTitle + " - " + txtTitle;
                    taskItemInfo[1] = infoText;
                    break;
                case ETaxValorInput.SBE:
                    taskItemInfo[0] = "[Firma] " + txtTitle + " - " + keyTitle + " ";
                    taskItemInfo[1] = infoText;
                    break;
            }
            return taskItemInfo;
        }
    }
}

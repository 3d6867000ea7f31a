/*
 * Defines one tax form page as a TaxFrmItem. Setup registers every cell of the ZHN_HBB data set
 * with its value type and display format. Init then wires those cells into running totals,
 * differences, two calculation callbacks, conditional copies and links to cells of the ZHN_HFE
 * form. Four checkbox cells are kept in fields because Setup creates them and Init,
 * InitFrmDefaults and SetFormBelonging reuse them. InheritIncome gives each of Five01 to Five04 a
 * value only when both of its two boxes are true. Setup must run before Init and
 * ApplyDataForwarded, because only Setup assigns m_frmView, which both of them read.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    /// <summary>
    /// A form view-model built on TaxFrmItem. The constructor fixes the page layout and form codes.
    /// Setup creates the cells, Init links them, and the other overrides handle focus, clearing,
    /// data detection, forwarded data and default checkbox states. The two static-style callbacks
    /// in the calculation region are the only places where values are computed by code of this
    /// class rather than by the total links declared in Init.
    /// </summary>
    public class VM_ZHN_HBB : TaxFrmItem
    {
        /// <summary>
        /// Default view of the ZHN_HBB data set, assigned only in Setup. Init and
        /// ApplyDataForwarded read it without a null check, so calling either before Setup leaves
        /// it null and the first item lookup through it throws a NullReferenceException. EvalData
        /// does not use it and reads the data set through TaxData instead.
        /// </summary>
        private FrmView m_frmView;

        /// <summary>
        /// The four checkbox cells are the CCol of their items as created in Setup. They form two
        /// pairs, Main with Side and P1 with P2. Init links each pair through ApplyToggleTo in both
        /// directions and passes them to the InheritIncome and conditional-value links.
        /// InitFrmDefaults ticks one box of a pair when neither is set.
        /// </summary>
        private ITaxCell m_cellChkMain;
        private ITaxCell m_cellChkSide;
        /// <summary>
        /// Besides selecting rows of InheritIncome, P1 and P2 carry change actions that call
        /// SetFormBelonging. They are also the conditions for the two conditional cells Five05 and
        /// Five06, so ticking P1 or P2 decides which of those two cells takes its value from item
        /// 217.
        /// </summary>
        private ITaxCell m_cellChkP1;
        private ITaxCell m_cellChkP2;

        /// <summary>
        /// Passes the layout TFD_A5P, the form codes SteBB and SteBB1 and the integers 4 and 1
        /// unchanged to TaxFrmItem, then marks the page for duplex printing.
        /// </summary>
        public VM_ZHN_HBB()
            : base(ETaxFrmDisplay.TFD_A5P, EFrmZHN.SteBB, EFrmZHN.SteBB1, 4, 1)
        {
            this.PrintDuplex = true;

            // The explicit return ends the constructor exactly where it would end anyway; it has
            // no effect on flow.
            return;
        }

        public override void Setup()
        {
            // Setup only registers cells; no value links are made here. Init later looks items up
            // by these same EFrm_ZHN_HBB keys through frmView.Itm, so each key that Init uses
            // needs its InitItm call in this method. The value type given to InitItm also matters
            // later, because InheritIncome casts its cells to typed ITaxCell interfaces.
            TaxData taxData = this.TaxData;
            int taxYear = this.TaxData.TaxYear;

            // TaxForm from the base class is cast to EFrmZHN once and passed as the owning form
            // code to every InitItm call below.
            EFrmZHN frmCode = (EFrmZHN)this.TaxForm;
            // InitData creates the ZHN_HBB data set with the argument 1 and the EFrm_ZHN_HBB enum
            // as its item key type. The chained assignment stores its Default view both in the
            // local frmView, used for the registrations below, and in m_frmView, which Init and
            // ApplyDataForwarded read later.
            FrmView frmView = m_frmView = taxData.Frm.InitData(EDatZHN.ZHN_HBB, 1, typeof(EFrm_ZHN_HBB)).Default;

            // p1Name is DisplayName with its first two characters removed, and it is handed to the
            // six Five cells at the end of Setup. A DisplayName of exactly two characters gives an
            // empty string. A shorter one makes Substring throw ArgumentOutOfRangeException, which
            // stops Setup after InitData but before any item is registered.
            string p1Name = this.DisplayName.Substring(2);
            // valSep and valLead are shared by every SetValFmt call below, so changing either
            // changes the formatting of all the SEP-formatted cells at once. valLead is built as
            // five spaces rather than written out as a literal.
            string valSep = " ";
            string valLead = new string(' ', 5);
            // The four checkbox items are the only ones registered without a format argument.
            // Their CCol cells go straight into fields, so later code reaches them without an item
            // lookup.
            m_cellChkMain = frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_ChkMain).CCol;
            m_cellChkSide = frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_ChkSide).CCol;
            m_cellChkP1 = frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_ChkP1).CCol;
            m_cellChkP2 = frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_ChkP2).CCol;

            // Forward_Date is the only ValDateOnly cell; ApplyDataForwarded reads it back through
            // m_frmView. From here on every item uses the FIX_0_D format, and only the value type
            // changes between ValInt32, string, ValDblC01 and ValBool.
            frmView.InitItm<ValDateOnly>(frmCode, EFrm_ZHN_HBB.HBB_Forward_Date, ECellFmts.FIX_0_D);
            // Items 012 to 023 are the twelve addends that Init adds into 024. With all twelve
            // empty, 024 and everything derived from it start from their sums of nothing.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm012, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm013, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm014, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm015, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm016, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm017, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm018, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm019, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm020, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm021, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm022, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm023, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm024, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm025, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm026, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm027, ECellFmts.FIX_0_D);
            // 028 is a text cell and is left out of the 030 total, which adds 025, 026, 027 and
            // 029. 027 is also fed from the ZHN_DAB view in Init, so a value arriving there
            // reaches 030 and then 031.
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm028, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm029, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm030, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm031, ECellFmts.FIX_0_D);
            // 032, 033 and 034 are text cells between the 031 difference and the 035 to 043 block.
            // None of them appears in any total or calculation in Init.
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm032, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm033, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm034, ECellFmts.FIX_0_D);
            // 035 to 040 are two rows of three columns. Init adds them column by column into 041,
            // 042 and 043, pairing each cell with the one three positions after it, for example
            // 035 with 038.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm035, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm036, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm037, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm038, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm039, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm040, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm041, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm042, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm043, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm044, ECellFmts.FIX_0_D);
            // 045 to 052 come in pairs. Init adds the first member of each pair, 045, 047, 049 and
            // 051, into 089 and the second member, 046, 048, 050 and 052, into 093. 044 takes part
            // in no total.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm045, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm046, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm047, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm048, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm049, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm050, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm051, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm052, ECellFmts.FIX_0_D);
            // 053 to 088 form seven blocks of five cells: four inputs followed by a result equal
            // to the first two inputs minus the last two. The text cell 063 sits between the
            // second and third block, so the third block starts at 064 rather than 063.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm053, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm054, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm055, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm056, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm057, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm058, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm059, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm060, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm061, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm062, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm063, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm064, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm065, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm066, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm067, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm068, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm069, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm070, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm071, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm072, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm073, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm074, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm075, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm076, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm077, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm078, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm079, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm080, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm081, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm082, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm083, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm084, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm085, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm086, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm087, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm088, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm089, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm090, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm091, ECellFmts.FIX_0_D);
            // 089 to 093 receive the totals across the pairs and blocks above. 094 to 111 hold
            // four more blocks whose results 097, 101, 105 and 111 are added into 116.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm092, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm093, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm094, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm095, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm096, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm097, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm098, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm099, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm100, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm101, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm102, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm103, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm104, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm105, ECellFmts.FIX_0_D);
            // 106 is a text cell that separates the 102 to 105 block from the 107 to 111 block.
            // The later block is the only one among these four with two subtracted inputs.
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm106, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm107, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm108, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm109, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm110, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm111, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm112, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm113, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm114, ECellFmts.FIX_0_D);
            // 115 receives only 110 because that is the single fourth input among the four blocks.
            // 117 and 118 then subtract the input total 112 from 089 and the result total 116 from
            // 093.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm115, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm116, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm117, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm118, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm119, ECellFmts.FIX_0_D);
            // 119 to 138 are four chained blocks of five. The first two cells add into the third,
            // which is added to the fourth to give the fifth; for example 119 and 120 go into 121,
            // and 121 and 122 into 123.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm120, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm121, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm122, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm123, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm124, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm125, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm126, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm127, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm128, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm129, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm130, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm131, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm132, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm133, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm134, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm135, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm136, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm137, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm138, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm139, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm140, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm141, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm142, ECellFmts.FIX_0_D);
            // 139 to 143 collect those four chained blocks position by position. Item 143 closes
            // that group before the 144 to 152 cells start.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm143, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm144, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm145, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm146, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm147, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm148, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm149, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm150, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm151, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm152, ECellFmts.FIX_0_D);
            // 153 to 164 are four groups of three in which the third cell is computed by
            // CalcNaturalIncome from the first two and a yearly constant. 165 is a plain input
            // that Init adds together with the four computed cells into 166.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm153, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm154, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm155, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm156, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm157, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm158, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm159, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm160, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm161, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm162, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm163, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm164, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm165, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm166, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm167, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm168, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm169, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm170, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm171, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm172, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm173, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm174, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm175, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm176, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm177, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm178, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm179, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm180, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm181, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm182, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm183, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm184, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm185, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm186, ECellFmts.FIX_0_D);
            // 188 to 195 are the eight inputs that Init totals into 196, which is then subtracted
            // from 187 to give 197.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm187, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm188, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm189, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm190, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm191, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm192, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm193, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm194, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm195, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm196, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm197, ECellFmts.FIX_0_D);
            // 198 and the standP2 constant are the values given to 199's SetMltVal link. 200 is a
            // ValDblC01 cell and, together with 201 and decimal.One, is given to 202 the same way.
            // The results 199 and 202 are added into 203.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm198, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm199, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm200, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm201, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm202, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm203, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm204, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm205, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm206, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm207, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm208, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm209, ECellFmts.FIX_0_D);
            // 210 gets a reference sum from the ZHN_DAB view in Init and is also one of the five
            // addends of 212.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm210, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm211, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm212, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm213, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm214, ECellFmts.FIX_0_D);
            // 215 works out as 213 minus 214, which is 184 minus 212. Together with 031 it goes
            // into InheritIncome for each of Five01 to Five04.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm215, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm216, ECellFmts.FIX_0_D);
            // 217 is the source that Five05 and Five06 take, each under its own checkbox
            // condition, so its value can appear in neither, one or both of them.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm217, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm218, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm219, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm220, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm221, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm222, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm223, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm224, ECellFmts.FIX_0_D);
            // From 225 the cells come in six groups of four: a text cell, two ValDblC01 cells and
            // a ValInt32 cell. Init totals the first ValDblC01 of each group into 249, the second
            // into 250, and the ValInt32 cells into 251. The text cells at the start of each group
            // are not summed.
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm225, ECellFmts.FIX_0_D);
            // Each ValDblC01 cell of these groups, and the totals 249 and 250, get the SEP string
            // format with the shared separator and lead strings. The ValInt32 cells of the groups
            // and the total 251 are registered without it.
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm226, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm227, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm228, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm229, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm230, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm231, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm232, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm233, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm234, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm235, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm236, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm237, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm238, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm239, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm240, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm241, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm242, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm243, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm244, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm245, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm246, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm247, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm248, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm249, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm250, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm251, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm252, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm253, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm254, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm255, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm256, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm257, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm258, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm259, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm260, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm261, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm262, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm263, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm264, ECellFmts.FIX_0_D);
            // 265 to 270 and 272 are added into 273. 271 is a text cell between them and is
            // skipped. 274 and 275 share the SEP format but belong to no total.
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm265, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm266, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm267, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm268, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm269, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm270, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm271, ECellFmts.FIX_0_D);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm272, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm273, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm274, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            frmView.InitItm<ValDblC01>(frmCode, EFrm_ZHN_HBB.HBB_Itm275, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            // 276 is the only ValInt32 cell that also receives the SEP format, so its display
            // follows the same valSep and valLead settings as the ValDblC01 cells.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm276, ECellFmts.FIX_0_D).CCol.SetValFmt(ETaxValString.SEP, valSep, valLead);
            // 277 to 302 mix ValBool, text and ValInt32 cells. Init links none of them into a
            // total, calculation or reference.
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm277, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm278, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm279, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm280, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm281, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm282, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm283, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm284, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm285, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm286, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm287, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm288, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm289, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm290, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm291, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm292, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm293, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm294, ECellFmts.FIX_0_D);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Itm295, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm296, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm297, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm298, ECellFmts.FIX_0_D);
            frmView.InitItm<ValBool>(frmCode, EFrm_ZHN_HBB.HBB_Itm299, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm300, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm301, ECellFmts.FIX_0_D);
            frmView.InitItm<string>(frmCode, EFrm_ZHN_HBB.HBB_Itm302, ECellFmts.FIX_0_D);
            // Five01 to Five06 are registered with a null argument and p1Name. In Init, Five01 to
            // Five04 are computed by InheritIncome, Five05 and Five06 take 217 under a checkbox
            // condition, and all six are linked to ZHN_HFE cells through SetRefInfo.
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five01, ECellFmts.FIX_0_D, null, p1Name);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five02, ECellFmts.FIX_0_D, null, p1Name);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five03, ECellFmts.FIX_0_D, null, p1Name);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five04, ECellFmts.FIX_0_D, null, p1Name);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five05, ECellFmts.FIX_0_D, null, p1Name);
            frmView.InitItm<ValInt32>(frmCode, EFrm_ZHN_HBB.HBB_Five06, ECellFmts.FIX_0_D, null, p1Name);
        }

        // ****************************************
        public override void Init()
        {
            // Init only wires cells together and sets no values itself. It expects Setup to have
            // filled m_frmView and the checkbox fields, and the ZHN_HFE and ZHN_DAB data sets to
            // be present in taxData.Frm. The order of the links below follows the chains of
            // totals, with each source declared before or alongside the cell that reads it.
            TaxData taxData = this.TaxData;
            int taxYear = this.TaxData.TaxYear;

            EFrmZHN frmCode = (EFrmZHN)this.TaxForm;
            FrmView frmView = m_frmView;

            // frmRA is the default view of ZHN_HFE and is used only for the six cells that the
            // Five items reference at the end of Init. frmBF is the default view of ZHN_DAB and
            // feeds 027 and 210 through AddRefSum.
            FrmView frmRA = taxData.Frm[EDatZHN.ZHN_HFE].Default;
            FrmView frmBF = taxData.Frm[EDatZHN.ZHN_DAB].Default;
            FrmItm itmRA5, itmRA6, itmRA7, itmRA8;
            FrmItm itmRA39, itmRA40;

            // The six HFE items are fetched once up front and used only in the SetRefInfo calls at
            // the end. Six181 to Six184 go with Five01 to Five04, in that order, and HFE's Five01
            // and Five02 go with Five05 and Five06.
            itmRA5 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Six181];
            itmRA6 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Six182];
            itmRA7 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Six183];
            itmRA8 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Six184];
            itmRA39 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Five01];
            itmRA40 = frmRA.Itm[EFrm_ZHN_HFE.HFE_Five02];

            // 业务计算
            int standNatural = (int)(decimal)TaxConstants.GetCommon(ETaxConst.CA2H_NaturalIncome, taxYear);
            // Each of the five yearly constants is unboxed as decimal and then truncated toward
            // zero to int. GetCommon must therefore return a boxed decimal, or the unboxing throws
            // InvalidCastException; a value of 125.9 would become 125. standNatural, standMain,
            // standSide and standP1 become calcParams[0] for CalcNaturalIncome, while standP2 is
            // turned back into a decimal for the 199 link.
            int standMain = (int)(decimal)TaxConstants.GetCommon(ETaxConst.CA2H_InheritPositive, taxYear);
            int standSide = (int)(decimal)TaxConstants.GetCommon(ETaxConst.CA2H_InheritAdverse, taxYear);
            int standP1 = (int)(decimal)TaxConstants.GetCommon(ETaxConst.CA2H_InheritParent, taxYear);
            int standP2 = (int)(decimal)TaxConstants.GetCommon(ETaxConst.CA2H_InheritPartner, taxYear);

            // ****************************************
            // 本人配偶
            m_cellChkMain.ApplyToggleTo(true, m_cellChkSide);
            // ApplyToggleTo is set up in both directions for each pair: Main with Side, and P1
            // with P2. This gives each of the four boxes its own link to its partner rather than a
            // link from one side only.
            m_cellChkSide.ApplyToggleTo(true, m_cellChkMain);
            m_cellChkP1.ApplyToggleTo(true, m_cellChkP2);
            m_cellChkP2.ApplyToggleTo(true, m_cellChkP1);

            // 父母双方
            m_cellChkP1.SetChangeAction(() => this.SetFormBelonging());
            // Both P1 and P2 call SetFormBelonging on change. That method copies the states of
            // both boxes into IsFormPerson and IsFormPartner, so either trigger refreshes both
            // flags.
            m_cellChkP2.SetChangeAction(() => this.SetFormBelonging());

            // ****************************************
            // 合计
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm024].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm012].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm013].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm014].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm015].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm016].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm017].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm018].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm019].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm020].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm021].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm022].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm023].CCol);

            // 030 adds 025, 026, 027 and 029, skipping the text cell 028. Because 027 also gets
            // the ZHN_DAB reference sum further down, that outside value reaches 030 through 027.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm030].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm025].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm026].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm027].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm029].CCol);

            // 031 is 024 minus 030, built from one add and one subtract link. For example, 024 =
            // 10000 and 030 = 2500 give 7500. 031 is one of the two amounts that InheritIncome
            // adds for Five01 to Five04.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm024].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm030].CCol);

            // The three column sums pair 035 with 038, 036 with 039 and 037 with 040, so each
            // result adds two cells three positions apart.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm041].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm035].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm038].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm042].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm036].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm039].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm043].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm037].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm040].CCol);

            // Each of the seven blocks from here to 088 follows one pattern: the result adds its
            // first two inputs and subtracts the other two. With 053 = 800, 054 = 200, 055 = 150
            // and 056 = 50, the result 057 becomes 800.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm057].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm053].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm054].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm057].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm055].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm056].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm062].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm058].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm059].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm062].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm060].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm061].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm068].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm064].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm065].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm068].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm066].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm067].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm073].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm069].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm070].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm073].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm071].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm072].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm078].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm074].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm075].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm078].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm076].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm077].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm083].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm079].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm080].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm083].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm081].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm082].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm088].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm084].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm085].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm088].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm086].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm087].CCol);

            // 089 adds the odd cells 045 to 051 and the first input of each of the seven blocks.
            // 090, 091 and 092 below take the second, third and fourth inputs of the blocks only,
            // without any of the 045 to 052 pairs.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm089].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm045].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm047].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm049].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm051].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm053].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm058].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm064].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm069].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm074].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm079].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm084].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm090].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm054].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm059].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm065].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm070].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm075].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm080].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm085].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm091].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm055].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm060].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm066].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm071].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm076].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm081].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm086].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm092].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm056].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm061].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm067].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm072].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm077].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm082].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm087].CCol);

            // 093 adds the even cells 046 to 052 and the seven block results, not the block
            // inputs. It is the counterpart of 089 for the second member of each pair.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm093].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm046].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm048].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm050].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm052].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm057].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm062].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm068].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm073].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm078].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm083].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm088].CCol);

            // The next three blocks each have only one subtracted input. For example, 094 = 500,
            // 095 = 200 and 096 = 150 give 097 = 550.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm097].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm094].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm095].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm097].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm096].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm101].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm098].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm099].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm101].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm100].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm105].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm102].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm103].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm105].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm104].CCol);

            // 111 is the only one of these four blocks that subtracts a second input, 110.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm111].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm107].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm108].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm111].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm109].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm110].CCol);

            // 112, 113 and 114 sum the four blocks by input position. 115 holds only 110 because
            // no other block has a fourth input. 116 adds the four block results.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm112].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm094].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm098].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm102].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm107].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm113].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm095].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm099].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm103].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm108].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm114].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm096].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm100].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm104].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm109].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm115].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm110].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm116].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm097].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm101].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm105].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm111].CCol);

            // 117 is 089 minus 112, and 118 below is 093 minus 116. Each is built from one
            // AddTotSum and one SubTotSum on the same target cell.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm117].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm089].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm117].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm112].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm118].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm093].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm118].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm116].CCol);

            // Four chained blocks follow. Two inputs add into a subtotal, which is added to one
            // more input to give the block total. For example, 119 = 300 and 120 = 100 give 121 =
            // 400, and with 122 = 50 the total 123 becomes 450.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm121].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm119].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm120].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm123].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm121].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm122].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm126].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm124].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm125].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm128].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm126].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm127].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm131].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm129].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm130].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm133].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm131].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm132].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm136].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm134].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm135].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm138].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm136].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm137].CCol);

            // 139 to 143 sum the four chained blocks position by position. This makes 141 equal to
            // 139 + 140 and 143 equal to 141 + 142 once every total is current.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm139].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm119].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm124].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm129].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm134].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm140].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm120].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm125].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm130].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm135].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm141].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm121].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm126].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm131].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm136].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm142].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm122].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm127].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm132].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm137].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm143].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm123].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm128].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm133].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm138].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm146].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm144].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm145].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm151].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm147].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm148].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm149].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm150].CCol);

            // 152 is 146 minus 151, where 146 is 144 + 145 and 151 is 147 to 150. 152 then feeds
            // 167, where this chain joins the computed results.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm152].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm146].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm152].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm151].CCol);

            // 自然人收入额
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm155].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcNaturalIncome), standNatural)
                                                     .UseCells(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm153].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm154].CCol);

            // The four CalcNaturalIncome links differ only in their constant: 155 uses
            // standNatural, 158 standMain, 161 standSide and 164 standP1. Each constant is boxed
            // as an int that the callback unboxes from calcParams[0], and each link names the two
            // cells just before its result.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm158].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcNaturalIncome), standMain)
                                                     .UseCells(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm156].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm157].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm161].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcNaturalIncome), standSide)
                                                     .UseCells(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm159].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm160].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm164].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(CalcNaturalIncome), standP1)
                                                     .UseCells(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm162].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm163].CCol);

            // 166 adds the four computed results and the plain input 165.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm166].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm155].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm158].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm161].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm164].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm165].CCol);

            // 167 joins the two chains by adding 152 and 166. 168 below receives 167 alone, so it
            // carries the same value.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm167].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm152].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm166].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm168].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm167].CCol);

            // 175 adds 170 to 174. 176 then adds 168, 169 and 175, and 180 adds 176 to 179, which
            // is 177 + 178.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm175].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm170].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm171].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm172].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm173].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm174].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm176].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm168].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm169].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm175].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm179].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm177].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm178].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm180].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm176].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm179].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm183].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm181].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm182].CCol);

            // 184 is 180 minus 183, where 183 is 181 + 182. 184 reaches 215 through the copy into
            // 213.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm184].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm180].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm184].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm183].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm187].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm185].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm186].CCol);

            // 196 totals the eight cells 188 to 195, and 197 subtracts that total from 187, which
            // is 185 + 186.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm196].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm188].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm189].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm190].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm191].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm192].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm193].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm194].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm195].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm197].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm187].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm197].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm196].CCol);

            // 199 is linked by SetMltVal to 198 and the standP2 constant, and 202 to 200 and 201
            // with decimal.One. Both results are then added into 203.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm199].CCol.SetMltVal(true, frmView.Itm[EFrm_ZHN_HBB.HBB_Itm198].CCol, (decimal)standP2);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm202].CCol.SetMltVal(true, frmView.Itm[EFrm_ZHN_HBB.HBB_Itm200].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm201].CCol, decimal.One);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm203].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm199].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm202].CCol);

            // 209 adds 204 to 208. 212 then adds 197, 203, 209 and the two single cells 210 and
            // 211, where 210 also gets a reference sum from ZHN_DAB.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm209].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm204].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm205].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm206].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm207].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm208].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm212].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm197].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm203].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm209].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm210].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm211].CCol);

            // 213 copies 184 and 214 copies 212, so 215 works out as 184 minus 212. For example,
            // 184 = 9000 and 212 = 4000 give 215 = 5000.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm213].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm184].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm214].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm212].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm213].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol.SubTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm214].CCol);

            // 249, 250 and 251 total the six groups of four that start at 225, each by position
            // within its group. The text cells 229, 233 and so on are not summed.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm249].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm226].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm230].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm234].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm238].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm242].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm246].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm250].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm227].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm231].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm235].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm239].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm243].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm247].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm251].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm228].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm232].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm236].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm240].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm244].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm248].CCol);

            // 273 adds 265 to 270 and 272, leaving out the text cell 271.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm273].CCol.AddTotSum(frmView.Itm[EFrm_ZHN_HBB.HBB_Itm265].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm266].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm267].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm268].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm269].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm270].CCol,
                                                                frmView.Itm[EFrm_ZHN_HBB.HBB_Itm272].CCol);

            // AddRefSum pulls ICT_Itm038 and ICT_Itm040 from the ZHN_DAB view into 027 and 210.
            // Changes there flow through 030 and 031, and through 212 and 215, into the Five01 to
            // Five04 results.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm027].CCol.AddRefSum(true, frmBF.Itm[EFrm_CHN_ICT.ICT_Itm038].CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Itm210].CCol.AddRefSum(true, frmBF.Itm[EFrm_CHN_ICT.ICT_Itm040].CCol);

            // 继承遗产应得税额
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five01].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome))
                                                     .UseCells(m_cellChkMain, m_cellChkP1,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol);

            // Five01 to Five04 each use InheritIncome with a different checkbox pair: Main with
            // P1, Main with P2, Side with P1 and Side with P2. The two boxes are listed before 031
            // and 215 because InheritIncome casts the first two cells it reads to
            // ITaxCell<ValBool> and the next two to ITaxCell<ValInt32>. Swapping them would make a
            // cast yield null.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five02].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome))
                                                     .UseCells(m_cellChkMain, m_cellChkP2,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol);

            frmView.Itm[EFrm_ZHN_HBB.HBB_Five03].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome))
                                                     .UseCells(m_cellChkSide, m_cellChkP1,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol);

            // With Main and P1 ticked, 031 = 7500 and 215 = 5000, Five01 becomes 12500. Five02,
            // Five03 and Five04 stay zero because each of them has at least one unticked box.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five04].CCol.SetCalcFunc(true, new CalcFunc<ValInt32>(InheritIncome))
                                                     .UseCells(m_cellChkSide, m_cellChkP2,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm031].CCol,
                                                               frmView.Itm[EFrm_ZHN_HBB.HBB_Itm215].CCol);

            //*************************
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five05].CCol.SetCndVal(true,
                          m_cellChkP1, ETaxValCheck.CHECK, ValBool.True.Int32Val,
                          frmView.Itm[EFrm_ZHN_HBB.HBB_Itm217].CCol);

            // Five05 and Five06 both take 217 under a CHECK condition compared with
            // ValBool.True.Int32Val. Five05 is tied to P1 and Five06 to P2, so the box state of
            // each decides whether its cell takes 217.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five06].CCol.SetCndVal(true,
                          m_cellChkP2, ETaxValCheck.CHECK, ValBool.True.Int32Val,
                          frmView.Itm[EFrm_ZHN_HBB.HBB_Itm217].CCol);

            // ******************** 引用设置 ********************
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five01].CCol.SetRefInfo(itmRA5.CCol);
            // Each SetRefInfo call links a Five cell to the HFE item fetched at the top of Init.
            // This is how the results computed on this page are tied to their counterparts on
            // ZHN_HFE.
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five02].CCol.SetRefInfo(itmRA6.CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five03].CCol.SetRefInfo(itmRA7.CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five04].CCol.SetRefInfo(itmRA8.CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five05].CCol.SetRefInfo(itmRA39.CCol);
            frmView.Itm[EFrm_ZHN_HBB.HBB_Five06].CCol.SetRefInfo(itmRA40.CCol);
        }

        // ****************************************
        public override void InitFocus()
        {
            // InitFocus passes null to SetInitCell, so it names no particular cell to start from.
            // The explicit return changes nothing.
            SetInitCell(null);

            return;
        }

        // ****************************************
        public override void RunClear()
        {
            // RunClear hands FrmClear a null argument and does not consult CanClear. CanClear is a
            // constant false.
            FrmClear(null);

            return;
        }

        // ****************************************
        public override bool CanClear { get { return false; } }

        // ****************************************
        // 获取表单内容
        public override void EvalData()
        {
            // HasData is taken from the whole ZHN_HBB data set in TaxData.Frm, not from m_frmView.
            // EvalData therefore does not depend on the field that Setup assigns.
            bool hasData = TaxData.Frm[EDatZHN.ZHN_HBB].HasData;

            this.HasData = hasData;
        }

        // ****************************************
        public override void ApplyDataForwarded()
        {
            // Only a forwarded date in the year just before the tax year is moved. With tax year
            // Y, a date in Y − 1 becomes the same day in Y. A date in any other year, or a cell
            // that is not in use, is left as it is.
            FrmItm ciDate = m_frmView.Itm[EFrm_ZHN_HBB.HBB_Forward_Date];
            int holdYear = this.TaxData.TaxYear - 1;

            if (ciDate.CCol.IsUsed)
            {
                if (ciDate.CCol.DateOnlyVal.Year == holdYear)
                {
                    // After the date is moved, the cell's IsForwarded flag is cleared. Only then
                    // is base.ApplyDataForwarded called, so the base step sees the updated date
                    // and flag.
                    ciDate.CCol.SetTaxVal(((ValDateOnly)ciDate.CCol.DateOnlyVal.AddYears(1)));
                    ciDate.CCol.IsForwarded = false;
                }
            }

            base.ApplyDataForwarded();
        }

        // ****************************************
        public override void InitFrmDefaults()
        {
            // 本人配偶
            if ((m_cellChkMain.NotChecked) && (m_cellChkSide.NotChecked))
            {
                // A pair gets a default only when both of its boxes are unticked: Main for the
                // Main/Side pair and P1 for the P1/P2 pair. A pair that already has a box ticked
                // is not touched, so a saved choice survives.
                m_cellChkMain.SetTaxVal(ValBool.True);
            }

            // 父母双方
            if ((m_cellChkP1.NotChecked) && (m_cellChkP2.NotChecked))
            {
                // Making P1 the default of its pair means that Five01 and Five03 are the
                // InheritIncome cells that can be nonzero. It also means Five05 is the conditional
                // cell whose check holds, until the user ticks P2 instead.
                m_cellChkP1.SetTaxVal(ValBool.True);
            }

            return;
        }

        #region 计算方法

        // ****************************************
        // 自然人收入额
        public static ValInt32 CalcNaturalIncome(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // Returns zero unless calcCells[1] is positive. Otherwise it multiplies calcCells[1]
            // by calcCells[2] if that is positive, or else by the constant in calcParams[0]. With
            // a constant of 200, cells 3 and 0 give 600, cells 3 and 250 give 750, and a first
            // cell of 0 or −2 gives 0. curValue and calcCells[0] are not read.
            ValInt32 lvNull = ValInt32.Zero;
            int cellArea1 = calcCells[1].Int32Val;
            int cellArea2 = calcCells[2].Int32Val;
            // calcParams[0] is unboxed straight to int, which works because Init boxes int
            // constants; a boxed decimal or long here would throw InvalidCastException. The
            // product is Int32 arithmetic, so its range is that of int.
            int standPriceInfo = (int)calcParams[0];

            if (cellArea1 > 0)
            {
                return (ValInt32)(cellArea1 * (cellArea2 > 0 ? cellArea2 : standPriceInfo));
            }

            return (lvNull);
        }

        // 继承遗产税额
        public ValInt32 InheritIncome(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // Returns 031 + 215 for its row only when both of its boxes are true, and zero
            // otherwise. For example, both boxes true with 7500 and 5000 gives 12500, while one
            // false box gives 0 whatever the amounts are.
            ValInt32 lvNull = ValInt32.Zero;

            // The as casts yield null when a cell is not of the expected generic type, and calling
            // GetValue on null throws NullReferenceException. The ValBool cells therefore must sit
            // at indices 1 and 2 and the ValInt32 cells at 3 and 4. Index 0 and curValue are not
            // read.
            ValBool loTax01 = (ValBool)(calcCells[1] as ITaxCell<ValBool>).GetValue();
            ValBool loTax02 = (ValBool)(calcCells[2] as ITaxCell<ValBool>).GetValue();
            ValInt32 valTax01 = (ValInt32)(calcCells[3] as ITaxCell<ValInt32>).GetValue();
            ValInt32 valTax02 = (ValInt32)(calcCells[4] as ITaxCell<ValInt32>).GetValue();

            if (((bool)loTax01) && ((bool)loTax02))
            {
                // The sum is plain int addition of the two converted values, so it is limited to
                // the int range.
                return (ValInt32)((int)valTax01 + (int)valTax02);
            }

            return (lvNull);
        }
        #endregion

        //****************************************
        // 处理表单所属人
        private void SetFormBelonging()
        {
            // Both flags are reassigned from the current states of P1 and P2 on every call,
            // whichever of the two boxes triggered it.
            this.IsFormPerson = m_cellChkP1.BooleanVal;
            this.IsFormPartner = m_cellChkP2.BooleanVal;
        }
    }
}

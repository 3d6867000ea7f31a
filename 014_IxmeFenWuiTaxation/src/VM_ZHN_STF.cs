/*
 * Per-person virtual form that holds nine integer items in one of two views of the STF_000 data
 * and links them into a calculation chain ending in INC_TXB. Setup must run for person index 1
 * first, since only that call creates the two-view data the second person's view is read from, and
 * Init needs the view and items Setup stored.
 */
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

namespace IxmeFen.WuiTaxation
{
    public class VM_ZHN_STF : TaxFrmItem
    {
        FrmView m_frmView;

        /// <summary>
        /// personIndex 1 is the main person and any other value the partner; index 1 gives form id
        /// -311 and TableIndex 0.
        /// </summary>
        public VM_ZHN_STF(int personIndex) : base(ETaxFrmDisplay.Virtual, (EFrmZHN)(-310 - personIndex), EFrmZHN.SteSTF)
        {
            TableIndex = personIndex - 1;
            IsFormPerson = personIndex == 1;
            IsFormPartner = !IsFormPerson;
        }

        public override void Setup()
        {
            TaxData taxData = TaxData;
            int taxYear = TaxData.TaxYear;
            object taxForm = TaxForm;
            FrmView frmView = null;
            // addInfo is the display name without its first two characters plus P1 or P2, attached
            // only to INC_TXB.
            string addInfo = $"{DisplayName.Substring(2)} P{(IsFormPerson ? 1 : 2)}";

            if (TableIndex == 0)
            {
                taxData.Frm.InitData(EDatZHN.STF_000, 2, new[] { typeof(EFrm_ZHN_STF), typeof(EFrm_ZHN_STF) });
            }
            m_frmView = frmView = taxData.Frm[EDatZHN.STF_000].View[TableIndex];

            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.JIN_INC, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.JIN_BEN, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.PDT_EXC, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.JIN_EXL, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.JIN_TXB, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.JIN_TXP, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.INJ_NTE, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.INJ_NSI, ECellFmts.Int32, null, null);
            frmView.InitItm<ValInt32>(taxForm, EFrm_ZHN_STF.INC_TXB, ECellFmts.Int32, null, addInfo);
        }

        public override void Init()
        {
            TaxData taxData = TaxData;
            object taxForm = TaxForm;
            FrmView frmView = m_frmView;
            // Reference source taken from the default view of the HFA_164 data; its TOT_164_129
            // item is linked to INC_TXB below.
            FrmView frmArcview = taxData.Frm[EDatZHN.HFA_164].Default;
            FrmItm itmJIN_INC = frmView.Itm[EFrm_ZHN_STF.JIN_INC];
            FrmItm itmJIN_BEN = frmView.Itm[EFrm_ZHN_STF.JIN_BEN];
            FrmItm itmPDT_EXC = frmView.Itm[EFrm_ZHN_STF.PDT_EXC];
            FrmItm itmJIN_EXL = frmView.Itm[EFrm_ZHN_STF.JIN_EXL];
            FrmItm itmJIN_TXB = frmView.Itm[EFrm_ZHN_STF.JIN_TXB];
            FrmItm itmJIN_TXP = frmView.Itm[EFrm_ZHN_STF.JIN_TXP];
            FrmItm itmINJ_NTE = frmView.Itm[EFrm_ZHN_STF.INJ_NTE];
            FrmItm itmINJ_NSI = frmView.Itm[EFrm_ZHN_STF.INJ_NSI];
            FrmItm itmINC_TXB = frmView.Itm[EFrm_ZHN_STF.INC_TXB];
            FrmItm itmJIN_STF = frmArcview.Itm[EFrm_ZHN_HFA.TOT_164_129];

            // JIN_EXL is set up as JIN_INC plus JIN_BEN less PDT_EXC, and INJ_NTE as JIN_TXB plus
            // JIN_TXP.
            itmJIN_EXL.CCol.AddTotSum(itmJIN_INC.CCol, itmJIN_BEN.CCol);
            itmJIN_EXL.CCol.SubTotSum(itmPDT_EXC.CCol);

            itmINJ_NTE.CCol.AddTotSum(itmJIN_TXB.CCol, itmJIN_TXP.CCol);

            // INJ_NSI takes 30 percent of JIN_EXL and INC_TXB the smaller of INJ_NTE and INJ_NSI;
            // e.g. 50000 + 10000 - 5000 = 55000 gives 16500, and with 12000 + 3000 = 15000 INC_TXB
            // is 15000.
            itmINJ_NSI.CCol.SetMltVal(false, itmJIN_EXL.CCol, 0.3m);
            itmINC_TXB.CCol.SetCmpMin(true, itmINJ_NTE.CCol, itmINJ_NSI.CCol);

            itmINC_TXB.CCol.SetRefInfo(itmJIN_STF.SCol);

        }

        public override void InitFocus()
        {
            SetInitCell(m_frmView.Itm[EFrm_ZHN_STF.JIN_INC].CCol);
        }

        public override void RunClear()
        {
            FrmClear(null);
        }

        public override bool CanClear
        {
            get { return false; }
        }

        public override void EvalData()
        {
            // Only the items of this person's view decide HasData.
            bool hasData = m_frmView.HasData;
            HasData = hasData;
        }

    }
}

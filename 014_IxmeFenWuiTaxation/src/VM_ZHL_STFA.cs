/*
 * Defines one tax form page, shown in sequential mode for EFrmZHL.SteSTFA, whose cells live in the
 * Addr_Worker form data. Setup creates that form data, registers each cell with its value type and
 * its input or output format, and keeps the default view in a field. Init uses that field, so it
 * must run after Setup. It wires the output cells as formulas over the input cells, over cells of
 * the Sum_Worker form view and over totals of the Worker table. EvalData then reports whether the
 * view holds data.
 */
namespace IxmeFen.WuiTaxation
{
    using IxmeFen;
    using IxmeFen.TaxDefines;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;
    using System;

    public class VM_ZHL_STFA : TaxFrmItem
    {
        private const int cWRK = 0;
        private const int cEST = 1;
        private const int cVAL = 2;
        /// <summary>
        /// Default view of the Addr_Worker form data, set by Setup and read by Init and EvalData;
        /// both dereference it, so they would throw if Setup had not run first.
        /// </summary>
        private FrmView m_frmView;

        /// <summary>
        /// Passes the sequential display mode and the SteSTFA form id to TaxFrmItem.
        /// </summary>
        public VM_ZHL_STFA() : base(ETaxFrmDisplay.Sequential, EFrmZHL.SteSTFA)
        {
        }

        public override void Setup()
        {
            FrmItm val25;
            FrmItm val26;
            TaxData taxRepoData0 = base.TaxData;
            int num0 = base.TaxData.TaxYear;
            object taxForm0 = this.TaxForm;
            // The view is read from this data on the next line, so the data is created first,
            // keyed by the EFrm_ZHL_STFA enum.
            taxRepoData0.Frm.InitData(EDatZHL.Addr_Worker, 1, new Type[]{ typeof( EFrm_ZHL_STFA ) });
            FrmView view = taxRepoData0.Frm[EDatZHL.Addr_Worker].Default;
            this.m_frmView = view;
            // Cells from here to Txt_Bem4 use the DataInput format; those from TneigAnte on use
            // DataOutput formats and are filled by the formulas wired in Init.
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Anz_F1, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Anz_F2, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Anz_F3, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Anz_F4, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Tag_F1, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Tag_F2, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.InPausch, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.MB_Std, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.AnzBez, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.TageBez1, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.TageBez2, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.InZeitbezahlt, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.SumPauschA, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.SumPauschF, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.AnzTageSAV, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.Txt_Bem1, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.Txt_Bem2, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.Txt_Bem3, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<string>(taxForm0, EFrm_ZHL_STFA.Txt_Bem4, ECellFmts.DataInput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.TneigAnte, ECellFmts.DataOutput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.TotalAnte, ECellFmts.DataOutput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.TactAnte, ECellFmts.DataOutput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.AnteilA, ECellFmts.DataOutput, (string)null, (string)null);
            // AnteilF and AnzZeitSaldA are the only ValDblC01 cells, and their returned items are
            // kept so each column can be given the Anzahl value format.
            val25 = view.InitItm<ValDblC01>(taxForm0, EFrm_ZHL_STFA.AnteilF, ECellFmts.DataOutput, (string)null, (string)null);
            val25.CCol.SetValFmt(ETaxValString.Anzahl, (string)null, (string)null);
            val26 = view.InitItm<ValDblC01>(taxForm0, EFrm_ZHL_STFA.AnzZeitSaldA, ECellFmts.DataOutput, (string)null, (string)null);
            val26.CCol.SetValFmt(ETaxValString.Anzahl, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.AnzZeitSaldF, ECellFmts.DataOutput, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Summe_A, ECellFmts.DataOutput, (string)null, (string)null);
            // Summe_F and RestA use the bold output format; they are the last results of the
            // formula chain built in Init.
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.Summe_F, ECellFmts.DataOutputBold, (string)null, (string)null);
            view.InitItm<ValInt32>(taxForm0, EFrm_ZHL_STFA.RestA, ECellFmts.DataOutputBold, (string)null, (string)null);
        }

        public override void Init()
        {
            TaxData taxRepoData0 = base.TaxData;
            FrmView view1 = this.m_frmView;
            // Besides this page's own view, the formulas read the Sum_Worker view and the totals
            // row of the Worker table.
            FrmView view2 = taxRepoData0.Frm[EDatZHL.Sum_Worker].Default;
            TblData data1 = taxRepoData0.Tbl[ETblZHL.Worker];
            FrmItm itm1 = view1.Itm[EFrm_ZHL_STFA.Anz_F1];
            FrmItm itm2 = view1.Itm[EFrm_ZHL_STFA.Anz_F2];
            FrmItm itm3 = view1.Itm[EFrm_ZHL_STFA.Anz_F3];
            FrmItm itm4 = view1.Itm[EFrm_ZHL_STFA.Anz_F4];
            FrmItm itm5 = view1.Itm[EFrm_ZHL_STFA.Tag_F1];
            FrmItm itm6 = view1.Itm[EFrm_ZHL_STFA.Tag_F2];
            _ = view1.Itm[EFrm_ZHL_STFA.InPausch];
            FrmItm itm8 = view1.Itm[EFrm_ZHL_STFA.MB_Std];
            _ = view1.Itm[EFrm_ZHL_STFA.AnzBez];
            FrmItm itm10 = view1.Itm[EFrm_ZHL_STFA.TageBez1];
            FrmItm itm11 = view1.Itm[EFrm_ZHL_STFA.TageBez2];
            FrmItm itm12 = view1.Itm[EFrm_ZHL_STFA.InZeitbezahlt];
            FrmItm itm16 = view1.Itm[EFrm_ZHL_STFA.TneigAnte];
            FrmItm itm17 = view1.Itm[EFrm_ZHL_STFA.TotalAnte];
            FrmItm itm18 = view1.Itm[EFrm_ZHL_STFA.TactAnte];
            FrmItm itm19 = view1.Itm[EFrm_ZHL_STFA.AnteilA];
            FrmItm itm20 = view1.Itm[EFrm_ZHL_STFA.AnteilF];
            FrmItm itm21 = view1.Itm[EFrm_ZHL_STFA.AnzZeitSaldA];
            FrmItm itm22 = view1.Itm[EFrm_ZHL_STFA.AnzZeitSaldF];
            FrmItm itm23 = view1.Itm[EFrm_ZHL_STFA.Summe_A];
            FrmItm itm24 = view1.Itm[EFrm_ZHL_STFA.Summe_F];
            FrmItm itm25 = view1.Itm[EFrm_ZHL_STFA.RestA];
            FrmItm itm27 = view2.Itm[EFrm_ZHL_STFB.SumTag];
            FrmItm itm28 = view2.Itm[EFrm_ZHL_STFB.SumTageSAV];
            ITaxCell cell4 = data1.Tot[ECol_ZHL_STFB.SumAnz];
            ITaxCell cell5 = data1.Tot[ECol_ZHL_STFB.SumHHT];
            FrmItm itm29 = view2.Itm[EFrm_ZHL_STFB.TotalAT];
            // Tag_F1 sums Anz_F2 and Anz_F4, which are tied to Anz_F1 and Anz_F3 through SetMltVal
            // with factors 1.35 and 0.8; Tag_F2 is tied to Tag_F1 with factor 0.5.
            itm2.CCol.SetMltVal(false, itm1.CCol,(decimal)1.35);
            itm4.CCol.SetMltVal(false, itm3.CCol, (decimal)0.8);
            itm5.CCol.AddTotSum(new ITaxCell[]{itm2.CCol,itm4.CCol});
            itm6.CCol.SetMltVal(false, itm5.CCol, (decimal)0.5);
            // MB_Std and TageBez1 take their values by reference from SumTag and SumTageSAV of the
            // Sum_Worker view.
            itm8.CCol.AddRefSum(false, new ITaxCell[]{itm27.CCol});
            itm10.CCol.AddRefSum(false, new ITaxCell[]{itm28.CCol});
            // TageBez2 adds Tag_F2 and subtracts MB_Std and TageBez1, and InZeitbezahlt adds those
            // three back, so it returns to Tag_F2; for example Tag_F2 30, MB_Std 5 and TageBez1 10
            // give TageBez2 15 and InZeitbezahlt 30.
            itm11.CCol.AddTotSum(new ITaxCell[] { itm6.CCol }).SubTotSum(new ITaxCell[] { itm8.CCol, itm10.CCol });
            itm12.CCol.AddTotSum(new ITaxCell[] { itm8.CCol, itm10.CCol, itm11.CCol });
            // The three shares come from the Worker table totals SumAnz and SumHHT and from
            // TotalAT of the Sum_Worker view; AnteilA adds them as the base for the ratios below.
            itm16.CCol.AddTotSum(new ITaxCell[] { cell4 });
            itm17.CCol.AddTotSum(new ITaxCell[] { cell5 });
            itm18.CCol.AddTotSum(new ITaxCell[] { itm29.CCol });
            itm19.CCol.AddTotSum(new ITaxCell[] { itm16.CCol, itm17.CCol, itm18.CCol });
            // AnteilF and AnzZeitSaldA relate TneigAnte and TotalAnte to AnteilA with factor 100,
            // and the 0.01 factor in the next two lines undoes that scale; for example shares of
            // 30, 50 and 20 give AnteilF 30, and Tag_F2 40 then gives AnzZeitSaldF 40 × 30 × 0.01
            // = 12.
            itm20.CCol.SetDivVal(true, itm16.CCol, itm19.CCol, 100.0m);
            itm21.CCol.SetDivVal(true, itm17.CCol, itm19.CCol, 100.0m);
            itm22.CCol.SetMltVal(true, itm6.CCol, itm20.CCol, (decimal)0.01);
            itm23.CCol.SetMltVal(true, itm6.CCol, itm21.CCol, (decimal)0.01);
            // Summe_F subtracts MB_Std from AnzZeitSaldF, and RestA subtracts TageBez1 from
            // Summe_A. Each side's share is thus reduced by the value it already draws from the
            // Sum_Worker view.
            itm24.CCol.AddTotSum(new ITaxCell[] { itm22.CCol }).SubTotSum(new ITaxCell[] { itm8.CCol });
            itm25.CCol.AddTotSum(new ITaxCell[] { itm23.CCol }).SubTotSum(new ITaxCell[] { itm10.CCol });
        }

        public override void InitFocus()
        {
            // Passing null to SetInitCell names no particular start cell.
            this.SetInitCell(null);
        }

        public override void RunClear()
        {
            // Clears this page through the base FrmClear with a null argument.
            base.FrmClear(null);
        }

        public override bool CanClear
        {
            get
            {
                // The page reports that it cannot be cleared, whatever data it holds.
                return false;
            }
        }

        public override void EvalData()
        {
            // HasData follows the view, so it reflects the cells registered in Setup.
            this.HasData = this.m_frmView.HasData;
        }
    }
}

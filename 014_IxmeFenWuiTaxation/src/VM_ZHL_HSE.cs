/*
 * Builds and wires the HSE calculation form. Setup registers 38 rows on the Calc data set. Init
 * then links those rows to rows of other forms through reference sums, totals and three
 * calculation methods. Setup must run before Init, because Init reads the view that Setup stores
 * in m_frmView. Each row has an SCol and an FCol cell that are wired side by side, though some
 * SCol cells take extra inputs. The tax year chooses between two wirings, and each calculation
 * method tells them apart by the length of the cell array it receives.
 */
namespace IxmeFen.WuiTaxation {
    using System;
    using IxmeFen.TaxDefines;
    using IxmeFen.Value;
    using IxmeFen.WpfTax;

    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Provides the form HSE
    /// </summary>
    public class VM_ZHL_HSE: TaxFrmItem {
        /// <summary>
        /// View over the Calc data set. Setup assigns it and Init reads every HSE row from it, so
        /// it stays null until Setup has run.
        /// </summary>
        private IxmeFen.WpfTax.FrmView m_frmView;

        //--------------------------------------------------------------------------------
        /// <summary>
        /// Class constructor
        /// </summary>
        public VM_ZHL_HSE(): base(ETaxFrmDisplay.FormAndTable, EFrmZHL.SteHSE) {
            IsFormOutput = false;
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override void Setup() {
            IxmeFen.WpfTax.TaxData taxData = this.TaxData;
            int year = (int)taxData.TaxFormYear;
            object taxFrmGrp = this.TaxForm;

            // InitData is given the EFrm_ZHL_HSE enum type, so the rows below and in Init are
            // addressed by its members through the Default view kept here.
            m_frmView = taxData.Frm.InitData(EDatZHL.Calc, 1, typeof(EFrm_ZHL_HSE)).Default;
            
            // Rows are registered in order from 1 to 38. Most hold ValInt32 amounts. The string
            // rows with format L (3, 7, 18, 26) are never read by Init. Some rows carry a trailing
            // text naming a Ste A position.
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_1, ECellFmts.N, null, "Ste A: Reingewinn, Pos 1");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_2, ECellFmts.N);
            m_frmView.InitItm<string>(taxFrmGrp, EFrm_ZHL_HSE.Item_3, ECellFmts.L, null);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_4, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_5, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_6, ECellFmts.N);
            m_frmView.InitItm<string>(taxFrmGrp, EFrm_ZHL_HSE.Item_7, ECellFmts.L, null);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_8, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_9, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_10, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_11, ECellFmts.N, null, "Ste A: Reingewinn, Pos 2.18");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_12, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_13, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_14, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_15, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_16, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_17, ECellFmts.N);
            m_frmView.InitItm<string>(taxFrmGrp, EFrm_ZHL_HSE.Item_18, ECellFmts.L, null);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_19, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_20, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_21, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_22, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_23, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_24, ECellFmts.N, null, "Ste A: Reingewinn, Pos 4.12");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_25, ECellFmts.N, null, "Ste A: Reingewinn, Pos 4.13");
            m_frmView.InitItm<string>(taxFrmGrp, EFrm_ZHL_HSE.Item_26, ECellFmts.L, null);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_27, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_28, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_29, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_30, ECellFmts.I);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_31, ECellFmts.N);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_32, ECellFmts.D, null, "Ste A: Reingewinn, Pos 5");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_33, ECellFmts.N, null, "Ste A: Reingewinn, Pos 6");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_34, ECellFmts.D, null, "Ste A: Reingewinn, Pos 7");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_35, ECellFmts.N, null, "Ste A: Reingewinn, Pos 8");
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_36, ECellFmts.I);
            m_frmView.InitItm<ValInt32>(taxFrmGrp, EFrm_ZHL_HSE.Item_37, ECellFmts.N);
            // Item_38 is the only row holding a ValDblK1 value, which matches the return type of
            // CalcHSE1100 that Init attaches to it.
            m_frmView.InitItm<ValDblK1>(taxFrmGrp, EFrm_ZHL_HSE.Item_38, ECellFmts.N);
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override void Init() {
            IxmeFen.WpfTax.TaxData taxData = this.TaxData;
            int year = taxData.TaxYear;
            object taxFrmGrp = this.TaxForm;
            // Init switches on TaxYear, Setup reads TaxFormYear and GetYearCode reads FormYear.
            // Here yearAfter2019 is true for 2020 and later.
            bool yearAfter2019 = year > 2019;

            FrmView frm_HSE = m_frmView;
            FrmView frm_CHL_INC = taxData.Frm[EDatZHL.CHL_INC].Default;
            FrmView frm_ZHL_HSK = taxData.Frm[EDatZHL.ZHL_HSK].Default;
            FrmView frm_ZHL_HSR = taxData.Frm[EDatZHL.ZHL_HSR].Default;
            FrmView frm_CHL_FEK = taxData.Frm[EDatZHL.CHL_FEK].Default;
            // Only one of frm_CHL_HDZ (up to 2019) and frm_ZHL_STF (from 2020) is looked up, and
            // the other stays null. Every later use of it, and of the Item_Ref values taken from
            // it, sits inside the matching year branch, so a change to one branch must be checked
            // against the other.
            FrmView frm_CHL_HDZ = yearAfter2019 ? null : taxData.Frm[EDatZHL.Annex7c].Default;
            FrmView frm_CHL_IKA = taxData.Frm[EDatZHL.ZHL_IKA].Default;
            FrmView frm_CHL_FBT = taxData.Frm[EDatZHL.CHL_FBT].Default;
            FrmView frm_ZHL_STF = yearAfter2019 ? taxData.Frm[EDatZHL.ZHL_STF].Default : null;

            FrmItm Item_1 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_1];
            FrmItm Item_2 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_2];
            FrmItm Item_4 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_4];
            FrmItm Item_5 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_5];
            FrmItm Item_6 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_6];
            FrmItm Item_8 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_8];
            FrmItm Item_9 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_9];
            FrmItm Item_10 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_10];
            FrmItm Item_11 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_11];
            FrmItm Item_12 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_12];
            FrmItm Item_13 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_13];
            FrmItm Item_14 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_14];
            FrmItm Item_15 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_15];
            FrmItm Item_16 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_16];
            FrmItm Item_17 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_17];
            FrmItm Item_19 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_19];
            FrmItm Item_20 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_20];
            FrmItm Item_21 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_21];
            FrmItm Item_22 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_22];
            FrmItm Item_23 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_23];
            FrmItm Item_24 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_24];
            FrmItm Item_25 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_25];
            FrmItm Item_27 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_27];
            FrmItm Item_28 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_28];
            FrmItm Item_29 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_29];
            FrmItm Item_30 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_30];
            FrmItm Item_31 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_31];
            FrmItm Item_32 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_32];
            FrmItm Item_33 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_33];
            FrmItm Item_34 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_34];
            FrmItm Item_35 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_35];
            FrmItm Item_36 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_36];
            FrmItm Item_37 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_37];
            FrmItm Item_38 = frm_HSE.Itm[EFrm_ZHL_HSE.Item_38];

            // The Item_Ref locals name rows of other forms by their numbers in those forms, not by
            // HSE row numbers.
            FrmItm Item_Ref_1 = frm_CHL_INC.Itm[EFrm_CHL_INC.Item_22];
            FrmItm Item_Ref_2 = frm_CHL_INC.Itm[EFrm_CHL_INC.Item_58];
            FrmItm Item_Ref_3 = frm_ZHL_HSK.Itm[EFrm_ZHL_HSK.Item_2];
            FrmItm Item_Ref_4 = frm_ZHL_HSK.Itm[EFrm_ZHL_HSK.Item_9];
            FrmItm Item_Ref_5 = frm_ZHL_HSK.Itm[EFrm_ZHL_HSK.Item_10];
            FrmItm Item_Ref_6 = frm_ZHL_HSR.Itm[EFrm_ZHL_HSR.Item_4];
            FrmItm Item_Ref_7 = frm_ZHL_HSR.Itm[EFrm_ZHL_HSR.Item_8];
            FrmItm Item_Ref_8 = frm_ZHL_HSR.Itm[EFrm_ZHL_HSR.Item_12];
            // Item_Ref_9 keeps the CCol cell itself rather than the row, because only that column
            // is used, and it feeds both columns of Item_11.
            ITaxCell Item_Ref_9 = frm_CHL_FEK.Itm[EFrm_CHL_FEK.Item_15].CCol;
            FrmItm Item_Ref_10 = frm_CHL_HDZ != null ? frm_CHL_HDZ.Itm[EFrm_CHL_HDZ.Item_15] : null;
            FrmItm Item_Ref_11 = null, Item_Ref_12 = null;
            // Item_Ref_12 is IKA Item_32 in both years. Only Item_Ref_11 changes, from Item_27
            // before 2020 to Item_53 after.
            if (yearAfter2019) {
                Item_Ref_11 = frm_CHL_IKA.Itm[EFrm_CHL_IKA.Item_53];
                Item_Ref_12 = frm_CHL_IKA.Itm[EFrm_CHL_IKA.Item_32];
            } else {
                Item_Ref_11 = frm_CHL_IKA.Itm[EFrm_CHL_IKA.Item_27];
                Item_Ref_12 = frm_CHL_IKA.Itm[EFrm_CHL_IKA.Item_32];
            }
            FrmItm Item_Ref_13 = frm_CHL_IKA.Itm[EFrm_CHL_IKA.Item_40];
            FrmItm Item_Ref_14 = frm_CHL_FBT.Itm[EFrm_CHL_FBT.Item_6];
            FrmItm Item_Ref_15 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_23] : null;
            FrmItm Item_Ref_16 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_24] : null;
            FrmItm Item_Ref_17 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_25] : null;
            FrmItm Item_Ref_18 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_26] : null;
            FrmItm Item_Ref_19 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_44] : null;
            FrmItm Item_Ref_20 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_45] : null;
            FrmItm Item_Ref_21 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_47] : null;
            FrmItm Item_Ref_22 = frm_ZHL_STF != null ? frm_ZHL_STF.Itm[EFrm_ZHL_STF.Item_48] : null;

            // Item_1's SCol is set as the starting cell for focus, which InitFocus later restores
            // through SetInitCell.
            taxData.InitCellFocus(taxFrmGrp, Item_1.SCol);

            // Item_1 takes income form row 22 in both columns, Item_5 sums ZHL_HSR rows 4, 8 and
            // 12, and Item_11 takes FEK row 15.
            Item_1.SCol.AddRefSum(true, Item_Ref_1.CCol);
            Item_1.FCol.AddRefSum(true, Item_Ref_1.CCol);

            Item_5.SCol.AddRefSum(true, Item_Ref_6.CCol, Item_Ref_7.CCol, Item_Ref_8.CCol);
            Item_5.FCol.AddRefSum(true, Item_Ref_6.CCol, Item_Ref_7.CCol, Item_Ref_8.CCol);

            Item_11.SCol.AddRefSum(true, Item_Ref_9);
            Item_11.FCol.AddRefSum(true, Item_Ref_9);

            // Item_21 totals 16 rows: 2 to 20 without the text rows 3, 7 and 18. Item_22 then adds
            // Item_1 to that total.
            Item_21.SCol.AddTotSum(Item_2.SCol, Item_4.SCol, Item_5.SCol, Item_6.SCol, Item_8.SCol, Item_9.SCol, Item_10.SCol, Item_11.SCol, Item_12.SCol,
                Item_13.SCol, Item_14.SCol, Item_15.SCol, Item_16.SCol, Item_17.SCol, Item_19.SCol, Item_20.SCol);
            Item_21.FCol.AddTotSum(Item_2.FCol, Item_4.FCol, Item_5.FCol, Item_6.FCol, Item_8.FCol, Item_9.FCol, Item_10.FCol, Item_11.FCol, Item_12.FCol,
                Item_13.FCol, Item_14.FCol, Item_15.FCol, Item_16.FCol, Item_17.FCol, Item_19.FCol, Item_20.FCol);

            Item_22.SCol.AddTotSum(Item_1.SCol, Item_21.SCol);
            Item_22.FCol.AddTotSum(Item_1.FCol, Item_21.FCol);

            // Item_31 totals rows 23 to 30 without text row 26. The FCol list leaves out Item_30,
            // so that row feeds only the SCol total.
            Item_31.SCol.AddTotSum(Item_23.SCol, Item_24.SCol, Item_25.SCol, Item_27.SCol, Item_28.SCol, Item_29.SCol, Item_30.SCol);
            Item_31.FCol.AddTotSum(Item_23.FCol, Item_24.FCol, Item_25.FCol, Item_27.FCol, Item_28.FCol, Item_29.FCol);

            // Item_32 is Item_22 minus Item_31. For example, 120000 and 20000 give 100000.
            Item_32.SCol.AddTotSum(Item_22.SCol);
            Item_32.SCol.SubTotSum(Item_31.SCol);
            Item_32.FCol.AddTotSum(Item_22.FCol);
            Item_32.FCol.SubTotSum(Item_31.FCol);

            // Item_33 takes income form row 58 column by column, SCol from SCol and FCol from
            // FCol.
            Item_33.SCol.AddRefSum(true, Item_Ref_2.SCol);
            Item_33.FCol.AddRefSum(true, Item_Ref_2.FCol);

            // From 2020 the SCol cells of Item_34 and Item_35 are computed by the calculation
            // methods with extra ZHL_STF cells. The order of the UseCells arguments fixes the
            // indices those methods read.
            if (yearAfter2019) {
                //HSE = Bmg - STF - Fauvo - ToR
                Item_34.SCol.SetCalcFunc(true, CalcHSE700).UseCells(Item_32.SCol, Item_33.SCol, Item_Ref_15.CCol,
                    Item_Ref_18.CCol, Item_Ref_19.CCol);
                // Item_34's FCol is simply Item_32 minus Item_33 in both year branches, without
                // the override cells its SCol uses.
                Item_34.FCol.AddRefSum(true, Item_32.FCol) //Bmg
                    .SubRefSum(true, Item_33.FCol); //Fauvo

                //Bdg = HSE + Fitbez - Befvo
                Item_35.SCol.SetCalcFunc(true, CalcHSE800).UseCells(Item_34.SCol, Item_Ref_11.CCol,
                    Item_Ref_13.SCol, Item_Ref_16.CCol, Item_Ref_18.CCol, Item_Ref_20.CCol);
                // FCol passes three cells, so CalcHSE800 takes its short path here in every year.
                Item_35.FCol.SetCalcFunc(true, CalcHSE800).UseCells(Item_34.FCol, Item_Ref_12.CCol, Item_Ref_13.FCol);

                // Item_36 is wired only from 2020, to ZHL_STF row 47, and has no rule here before
                // that.
                Item_36.SCol.AddRefSum(true, Item_Ref_21.CCol);
            } else {
                //HSE = Bmg - STF - Fauvo
                Item_34.SCol.SetCalcFunc(true, CalcHSE700).UseCells(Item_32.SCol, Item_33.SCol, Item_Ref_10.CCol);
                Item_34.FCol.AddRefSum(true, Item_32.FCol) //Bmg
                    .SubRefSum(true, Item_33.FCol); //Fauvo

                //Bdg = HSE + Fitbez - Befvo
                Item_35.SCol.SetCalcFunc(true, CalcHSE800).UseCells(Item_34.SCol, Item_Ref_11.CCol,
                    Item_Ref_13.SCol);
                Item_35.FCol.SetCalcFunc(true, CalcHSE800).UseCells(Item_34.FCol, Item_Ref_12.CCol, Item_Ref_13.FCol);
            }

            // Item_37 is Item_34 minus Item_35 in each column. For example, 42000 and 40000 give
            // 2000.
            Item_37.SCol.AddRefSum(true, Item_34.SCol).SubRefSum(true, Item_35.SCol);
            Item_37.FCol.AddRefSum(true, Item_34.FCol).SubRefSum(true, Item_35.FCol);

            // From 2020 Item_38's SCol also gets ZHL_STF rows 25, 26 and 48, which CalcHSE1100
            // checks before the FBT value.
            if (yearAfter2019) {
                Item_38.SCol.SetCalcFunc(true, CalcHSE1100).UseCells(Item_Ref_14.SCol, Item_Ref_17.CCol, Item_Ref_18.CCol, Item_Ref_22.CCol);
            } else {
                Item_38.SCol.SetCalcFunc(true, CalcHSE1100).UseCells(Item_Ref_14.SCol);
            }
            // FCol gets only the FBT cell, so CalcHSE1100 always falls through to its last branch
            // for it.
            Item_38.FCol.SetCalcFunc(true, CalcHSE1100).UseCells(Item_Ref_14.FCol);

            // SetRefInfo links Item_1, Item_24 and Item_25 to ZHL_HSK rows 2, 9 and 10 in both
            // columns.
            Item_1.SCol.SetRefInfo(Item_Ref_3.CCol);
            Item_1.FCol.SetRefInfo(Item_Ref_3.CCol);

            Item_24.SCol.SetRefInfo(Item_Ref_4.CCol);
            Item_24.FCol.SetRefInfo(Item_Ref_4.CCol);

            Item_25.SCol.SetRefInfo(Item_Ref_5.CCol);
            Item_25.FCol.SetRefInfo(Item_Ref_5.CCol);

            // SetGetInfo lists the outside cells behind Item_34 and Item_35 for each year. From
            // 2020 Item_34's FCol gets no entry.
            if (yearAfter2019) {
                Item_34.SCol.SetGetInfo(Item_Ref_15.CCol, Item_Ref_19.CCol);
                Item_35.SCol.SetGetInfo(Item_Ref_11.CCol, Item_Ref_13.SCol, Item_Ref_16.CCol, Item_Ref_20.CCol);
                Item_35.FCol.SetGetInfo(Item_Ref_12.CCol, Item_Ref_13.FCol);
            } else {
                Item_34.SCol.SetGetInfo(Item_Ref_10.CCol);
                Item_34.FCol.SetGetInfo(Item_Ref_10.CCol);
                Item_35.SCol.SetGetInfo(Item_Ref_11.CCol, Item_Ref_13.SCol);
                Item_35.FCol.SetGetInfo(Item_Ref_12.CCol, Item_Ref_13.FCol);
            }
        }
        
        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override void InitFocus() {
            this.SetInitCell();
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override void RunClear() {
            // Clears the form through FrmClear whenever this is called, whatever CanClear reports.
            this.FrmClear();
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override bool CanClear {
            // Always false here, for every year and state.
            get { return false; }
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override ETaxFormCode GetYearCode(string formName) {
            // Form years up to 2019 map to AA and 2020 onward to AK. For example, 2019 gives AA
            // and 2020 gives AK.
            if (FormYear < 2020) {
                return ETaxFormCode.AA;
            }
            return ETaxFormCode.AK;
        }

        //--------------------------------------------------------------------------------
        /// <inheritdoc/>
        public override void EvalData() {
            // HasData follows the whole Calc data set that Setup initialized, not any single row.
            bool hasData = TaxData.Frm[EDatZHL.Calc].HasData;
            HasData = hasData;
        }
        
        //----------------------------------------------------------------------------
        /// <summary>
        /// Value calculation method for the cell Item_34.SCol
        /// </summary>
        public ValInt32 CalcHSE700(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
            // Returns the first match among: the flag at index 4 picking index 5; a nonzero index
            // 3; otherwise index 1 minus index 2. Index 0 is never read.
            ValInt32 result = ValInt32.Zero;
            int Item_31 = calcCells[1].Int32Val;
            int Item_32 = calcCells[2].Int32Val;
            // Init passes three cells before 2020 and five from 2020, matching the lengths 4 and 6
            // checked here. In the length-6 case Item_Ref_15 stays 0, and index 3 is read as
            // Item_Ref_18 instead.
            int Item_Ref_15 = calcCells.Length == 4 ? calcCells[3].Int32Val : 0;

            int Item_Ref_18 = 0;
            bool Item_Ref_19 = false;
            int Item_Ref_20 = 0;
            bool btoto = false;
            if(calcCells.Length == 6) {
                Item_Ref_18 = calcCells[3].Int32Val;
                Item_Ref_19 = calcCells[4].BooleanVal;
                Item_Ref_20 = calcCells[5].Int32Val;
                btoto = Item_Ref_18 != 0; 
            }
            // For example, with length 6, a false flag and index 3 at zero, index 1 = 50000 and
            // index 2 = 8000 give 42000. With index 3 = 30000 the result is 30000.
            if (Item_Ref_19) {
                result = (ValInt32)Item_Ref_20;
            } else if (btoto) {
                result = (ValInt32)Item_Ref_18;
            } else if (Item_Ref_15 != 0) {
                result = (ValInt32)Item_Ref_15;
            } else {
                result = (ValInt32)(Item_31 - Item_32);
            }
            return result;
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Value calculation method for the cell Item_35.SCol
        /// </summary>
        public ValInt32 CalcHSE800(ValInt32 curValue, object[] calcParams, ITaxCell[] calcCells) {
            ValInt32 result = ValInt32.Zero;
            // Length 7 matches the six cells passed for SCol from 2020. FCol calls and SCol before
            // 2020 pass three cells and take the short path.
            bool isNewYear = calcCells.Length == 7;
            int Item_34 = calcCells[1].Int32Val;
            int Item_Ref_10 = calcCells[2].Int32Val;
            int Item_Ref_13 = calcCells[3].Int32Val;

            if(isNewYear) {
                int btoto = 0;
                int Item_Ref_16 = calcCells[4].Int32Val;
                bool Item_Ref_18 = calcCells[5].BooleanVal;
                int Item_Ref_20 = calcCells[6].Int32Val;
                bool bfrs_season = false;

                // Indexes 2 and 3 are summed first, and a nonzero sum wins over every later test.
                // For example, 3000 and -3000 sum to 0 and fall through.
                btoto = Item_Ref_10 + Item_Ref_13;
                bfrs_season = Item_Ref_16 != 0;

                if (btoto != 0) {
                    result = (ValInt32)btoto;
                } else if (Item_Ref_18) {
                    result = (ValInt32)Item_Ref_20;
                } else if (bfrs_season) {
                    result = (ValInt32)Item_Ref_16;
                } else {
                    result = (ValInt32)Item_34;
                }
            } else { 
                // Short path: the sum of indexes 2 and 3 if nonzero, else index 1. For example, 0
                // and 0 with index 1 = 40000 give 40000.
                int btoto = Item_Ref_10 + Item_Ref_13;
                if (btoto != 0) {
                    result = (ValInt32)btoto;
                } else {
                    result = (ValInt32)Item_34;
                }
            }
            return result;
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// Value calculation method for the cell Item_38.SCol
        /// </summary>
        public ValDblK1 CalcHSE1100(ValDblK1 curValue, object[] calcParams, ITaxCell[] calcCells) {
            // The result is never negative, because each branch clamps with Math.Max against 0.
            // For example, -2.5 becomes 0.
            ValDblK1 result = ValDblK1.Zero;
            double Item_14 = calcCells[1].DoubleVal;
            double Item_Ref_14 = 0;
            bool Item_Ref_17 = false;
            double Item_Ref_18 = 0;
            bool btoto = false;
            // Length 5 matches the four SCol cells from 2020. Every other call gives a shorter
            // array and falls to index 1.
            if (calcCells.Length == 5) {
                Item_Ref_14 = calcCells[2].DoubleVal;
                Item_Ref_17 = calcCells[3].BooleanVal;
                Item_Ref_18 = calcCells[4].DoubleVal;
                // Here the test is IsNullVal, not a comparison with zero as in the other two
                // methods. The flag at index 3 is still checked first and picks index 4.
                btoto = !Item_Ref_14.IsNullVal();
            } 
            if (Item_Ref_17) {
                result = (ValDblK1)(Math.Max(Item_Ref_18, 0));
            } else if (btoto) {
                result = (ValDblK1)(Math.Max(Item_Ref_14, 0));
            } else {
                result = (ValDblK1)(Math.Max(Item_14, 0));
            }
            return result;
        }

    }
}

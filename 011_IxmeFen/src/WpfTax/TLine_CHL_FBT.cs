/*
 * Table line that wires its columns to each other, to two items of a form view and to the totals
 * of the FBK table view at the same DatRow. InitLineFunc chains colC and colD into colE, colI and
 * colJ into colK, and colK with colL and colM into calcN, whose sign-flipped copy calcO feeds colO
 * as calcN feeds colN. The FBK totals are mirrored into ref cells, combined into refN70 and, with
 * refBase, passed to colG, which feeds colH and so colM, joining the two chains. ShutLine empties
 * that same FBK view when the line is active.
 */
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TLine_CHL_FBT : TblLine {

        public override void InitLineFunc() {

            // Both the form view and the FBK view are reached through the line's calc, and the FBK
            // view is chosen by this line's DatRow, so each FBT line pairs with one FBK view.
            TaxData        taxData = Calc.TaxData;

            // The CCol cells of form items Pos107 and Pos108 serve as second operands for colH and
            // colM below.
            FrmView        frmBupa = taxData.Frm[EDatZHL.SteFBT].Default;
            FrmItm         ctrlLV4 = frmBupa.Itm[EFrm_CHL_FBT.Pos107];
            FrmItm         ctrlLV5 = frmBupa.Itm[EFrm_CHL_FBT.Pos108];

            TblView        viewFBK = taxData.Tbl[ETblZHL.TblFBK].View[base.DatRow];
            ITaxCell       T02L403 = viewFBK.Tot[ECol_CHL_FBK.Pos41];
            ITaxCell       T02L413 = viewFBK.Tot[ECol_CHL_FBK.Pos42];
            ITaxCell       T02L423 = viewFBK.Tot[ECol_CHL_FBK.Pos43];
            ITaxCell       T02L433 = viewFBK.Tot[ECol_CHL_FBK.Pos44];
            ITaxCell       T02L443 = viewFBK.Tot[ECol_CHL_FBK.Pos45];
            ITaxCell       T02L453 = viewFBK.Tot[ECol_CHL_FBK.Pos46];
            ITaxCell       T02L463 = viewFBK.Tot[ECol_CHL_FBK.Pos47];
            ITaxCell       T02L473 = viewFBK.Tot[ECol_CHL_FBK.Pos48];
            ITaxCell       T02L503 = viewFBK.Tot[ECol_CHL_FBK.Pos51];
            ITaxCell       T02L513 = viewFBK.Tot[ECol_CHL_FBK.Pos52];
            ITaxCell       T02L523 = viewFBK.Tot[ECol_CHL_FBK.Pos53];
            ITaxCell       T02L533 = viewFBK.Tot[ECol_CHL_FBK.Pos54];
            ITaxCell       T02L702 = viewFBK.Tot[ECol_CHL_FBK.Pos70];

            ITaxCell colC = GetColValCell(ECol_CHL_FBT.ColC);
            ITaxCell colD = GetColValCell(ECol_CHL_FBT.ColD);
            ITaxCell colE = GetColValCell(ECol_CHL_FBT.ColE);
            ITaxCell colG = GetColValCell(ECol_CHL_FBT.ColG);
            ITaxCell colH = GetColValCell(ECol_CHL_FBT.ColH);
            ITaxCell colI = GetColValCell(ECol_CHL_FBT.ColI);
            ITaxCell colJ = GetColValCell(ECol_CHL_FBT.ColJ);
            ITaxCell colK = GetColValCell(ECol_CHL_FBT.ColK);
            ITaxCell colL = GetColValCell(ECol_CHL_FBT.ColL);
            ITaxCell colM = GetColValCell(ECol_CHL_FBT.ColM);
            ITaxCell colN = GetColValCell(ECol_CHL_FBT.ColN);
            ITaxCell colO = GetColValCell(ECol_CHL_FBT.ColO);
            ITaxCell calcN = GetColValCell(ECol_CHL_FBT.CalcN);
            ITaxCell calcO = GetColValCell(ECol_CHL_FBT.CalcO);
            ITaxCell refL = GetColValCell(ECol_CHL_FBT.Pos30);
            ITaxCell refM1 = GetColValCell(ECol_CHL_FBT.Pos41);
            ITaxCell refM2 = GetColValCell(ECol_CHL_FBT.Pos42);
            ITaxCell refM3 = GetColValCell(ECol_CHL_FBT.Pos43);
            ITaxCell refM4 = GetColValCell(ECol_CHL_FBT.Pos44);
            ITaxCell refM5 = GetColValCell(ECol_CHL_FBT.Pos45);
            ITaxCell refM6 = GetColValCell(ECol_CHL_FBT.Pos46);
            ITaxCell refM7 = GetColValCell(ECol_CHL_FBT.Pos47);
            ITaxCell refM8 = GetColValCell(ECol_CHL_FBT.Pos48);
            ITaxCell refI1 = GetColValCell(ECol_CHL_FBT.Pos51);
            ITaxCell refI2 = GetColValCell(ECol_CHL_FBT.Pos52);
            ITaxCell refI3 = GetColValCell(ECol_CHL_FBT.Pos53);
            ITaxCell refI4 = GetColValCell(ECol_CHL_FBT.Pos54);
            ITaxCell refN70 = GetColValCell(ECol_CHL_FBT.Pos60);
            ITaxCell refBase = GetColValCell(ECol_CHL_FBT.Pos71);

            // colE takes colD and colC with the factor 100.0m, and colH follows the same pattern
            // with the Pos107 form cell in the place of colC.
            colE.SetDivVal(false, colD, colC, 100.0m);
            colH.SetDivVal(false, colG, ctrlLV4.CCol, 100.0m);
            colK.AddTotSum(colI);
            colK.SubTotSum(colJ);
            // colL takes colK alone, with a null second operand and the factor 0.05m; colM takes
            // colH and the Pos108 form cell with the factor 0.01m.
            colL.SetMltVal(true, colK, null, 0.05m);
            colM.SetMltVal(true, colH, ctrlLV5.CCol, 0.01m);
            calcN.AddTotSum(colK);
            calcN.SubTotSum(colL, colM);
            // calcO takes calcN with the factor -1.0m and no second operand; colN and colO are
            // then each tested with ETaxValCheck.gt against 0 on their own source.
            calcO.SetMltVal(false, calcN, null, -1.0m);
            colN.SetCndVal(false, calcN, ETaxValCheck.gt, 0, calcN, null);
            colO.SetCndVal(false, calcO, ETaxValCheck.gt, 0, calcO, null);
            // Each ref cell mirrors the FBK total at the matching position: Pos41 to Pos48 into
            // refM1 to refM8, Pos51 to Pos54 into refI1 to refI4, and Pos70 into refBase.
            refM1.SetRefVal(true, T02L403);
            refM2.SetRefVal(true, T02L413);
            refM3.SetRefVal(true, T02L423);
            refM4.SetRefVal(true, T02L433);
            refM5.SetRefVal(true, T02L443);
            refM6.SetRefVal(true, T02L453);
            refM7.SetRefVal(true, T02L463);
            refM8.SetRefVal(true, T02L473);
            refI1.SetRefVal(true, T02L503);
            refI2.SetRefVal(true, T02L513);
            refI3.SetRefVal(true, T02L523);
            refI4.SetRefVal(true, T02L533);
            refBase.SetRefVal(true, T02L702);
            // refN70 adds refL and the eight refM cells and subtracts the four refI cells.
            refN70.AddTotSum(refL, refM1, refM2, refM3, refM4, refM5, refM6, refM7, refM8);
            refN70.SubTotSum(refI1, refI2, refI3, refI4);
            refBase.SetRefVal(true, T02L702);
            // colG takes refN70 and refBase through AddRefSum, which links the FBK totals into
            // colH and colM above.
            colG.AddRefSum(true, refN70, refBase);
        }
        public override void    ShutLineFunc() {
        }

        // === protected ========================

        protected override void EnterLineEdit() {

            base.EnterLineEdit();
        }

        protected override void ExitLineEdit() {

            base.ExitLineEdit();
        }

        public override void ShutLine() {
            // Only an active line empties its FBK view, with no backup created or cleaned up, and
            // it does so before the base shut runs.
            if (IsActive)
                Calc.TaxData.Tbl[ETblZHL.TblFBK].View[DatRow].EmptyValues(false, false);
            base.ShutLine();
        }
    }
}

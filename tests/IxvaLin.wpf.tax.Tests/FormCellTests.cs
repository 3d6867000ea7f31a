using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

public class FormCellTests
{
    // TaxFrmItem's print orientation is WPF's PageOrientation (ReachFramework): the test host gets an empty one
    static FormCellTests() => WpfStandIn.Resolve("ReachFramework", [], ["System.Printing.PageOrientation"]);

    [Fact]
    public void FormItemsGetTheColumnsTheirFormsRead()
    {
        // items built as FrmView.InitItm builds them for VM_ZHN_HFV.Setup and vm_ZHN_HFA (its error dialog keeps FrmView itself off this
        // test host); the forms' Init reads HFV's SCol and P1Col..P3Col, HFA's SCol and FCol
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        var wealth = new FrmItm(EFrm_ZHN_HFV.Itm01_Val);
        wealth.InitItm<ValInt32>(taxData, EDatZHN.HFV, EDatZHN.HFV, 0, ECellFmts.VALUE, "[400] Wertschriften");
        Assert.Equal((false, true, false, true), (wealth.CCol != null, wealth.SCol != null, wealth.FCol != null, wealth.P3Col != null));

        var party = new FrmItm(EFrm_ZHN_HFA.OtherP1Party);
        party.InitItm<ValInt32>(taxData, EDatZHN.HFA, EDatZHN.HFA, 0, ECellFmts.SumP1S);
        Assert.Equal((false, true, true), (party.CCol != null, party.SCol != null, party.FCol != null));
    }

    [Fact]
    public void PillarDeductionOfALossYearIsZero()
    {
        // cells as VM_ZHN_AVS.Init hands them to CalcMaxAVS in 2023 for one without a pension fund: 3a paid 5000,
        // income 10000 less 15000 of deductions; params as Init reads them (fixed max, max without fund, factor)
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        typeof(TaxData).GetProperty(nameof(TaxData.TaxYear)).SetValue(taxData, 2023);
        ITaxCell Cell<TVal>(TVal value) where TVal : IVal
        {
            var cell = new TaxCell<TVal>(taxData, true);
            cell.InitValue(value);
            return cell;
        }
        var cells = new[] { Cell(ValInt32.Zero), Cell((ValInt32)5000), Cell(ValBool.False), Cell((ValInt32)10000), Cell((ValInt32)15000), Cell(ValBool.False), Cell(ValInt32.Zero) };
        // the form's constructor builds its pages, WPF elements, so the form comes without it
        var form = (IxmeFen.WuiTaxation.VM_ZHN_AVS)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_AVS));
        var deduction = form.CalcMaxAVS(ValInt32.Zero, [7056, 35280, 0.2m], cells);
        Assert.Equal(0, deduction.Int32Val);
    }
}

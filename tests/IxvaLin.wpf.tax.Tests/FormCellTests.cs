using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

public class FormCellTests
{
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
}

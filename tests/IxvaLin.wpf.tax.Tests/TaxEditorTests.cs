using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.WuiTaxation;

/// <summary>The client list's editor (TaxationViewVM.EditViewModel) as the list's row choice fills it.</summary>
public class TaxEditorTests
{
    // the WPF stand-ins and records of the import's tests
    static TaxEditorTests() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TaxImportTests).TypeHandle);

    [Fact]
    public async Task ChosenClientGetsTheYearsOfItsReturns()
    {
        // started as TaxationViewVM.InitVMDataAsync starts it, given the row's client as EditSelect gives it (VMBase: dynamic)
        dynamic edit = Activator.CreateInstance(typeof(TaxationEditVM));
        edit.InitVMData(false);
        await edit.SetPerson(new AdrPrsData(), new TaxPrsData { fldTAXYEAR = (ETaxFormYear)2024 }, false);
        Assert.NotEmpty(edit.PrsDetailVM.TAXAssign_List);
    }
}

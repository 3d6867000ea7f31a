using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.WuiTaxation;

// one test at a time: the record types are registered here and in TaxXlsExportTests while the others make records
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The client list's editor (TaxationViewVM.EditViewModel) as the list's row choice fills it.</summary>
public class TaxEditorTests
{
    // the editor's view-models are WPF DependencyObjects (VMBase) and its lists ask WPF's Dispatcher and Application:
    // the host gets stand-ins without an application, and the records are registered as the program registers them
    static TaxEditorTests()
    {
        ObjInfo.RegisterDataTypes(true);
        WpfStandIn.ResolveViewModelHost();
    }

    [Fact]
    public async Task ChosenClientGetsTheYearsOfItsReturnsUnchangedToOpen()
    {
        // started as TaxationViewVM.InitVMDataAsync starts it, given the row's client as EditSelect gives it (VMBase: dynamic):
        // a client of tax year 2021 as loaded, with no return yet
        dynamic edit = Activator.CreateInstance(typeof(TaxationEditVM));
        edit.InitVMData(false);
        var taxPrs = new TaxPrsData { fldTAXYEAR = (ETaxFormYear)2021, fldMINYEAR = (ETaxFormYear)2021 };
        taxPrs.FinalizeObjInit();
        await edit.SetPerson(new AdrPrsData(), taxPrs, false);

        // its years 2022 and 2021 listed without returns are no change: the tab opens them and asks no save
        dynamic detail = edit.PrsDetailVM;
        Assert.Equal(2, detail.TAXAssign_List.Count);
        Assert.False(detail.IsChanged || detail.IsDirty);
        Assert.True(detail.CanFormTaxOpenCmd((ETaxFormYear)2022));

        // a field of such a year set afterwards is one
        detail.TAXAssign_List[0].EditObj.fldTAXBFS = 261;
        Assert.True(detail.IsChanged);
        Assert.False(detail.CanFormTaxOpenCmd((ETaxFormYear)2022));
    }
}

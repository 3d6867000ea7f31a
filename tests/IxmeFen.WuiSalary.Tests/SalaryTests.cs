using System.Collections;
using IxmeFen.Client;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using OfficeOpenXml;

namespace IxmeFen.WuiSalary.Tests;

public class SalaryTests
{
    static SalaryTests()
    {
        ObjInfo.RegisterDataTypes(true);   // as the program registers its records
        Globals.Salary.SalaryYear = 2024;
        // the catalog's editors are WPF DependencyObjects (VMBase) whose lists ask WPF for a dispatcher: the host gets
        // stand-ins that have none, and the editors are reached through dynamic
        WpfStandIn.ResolveViewModelHost();
    }

    static EFlgPeriod Months(params int[] months) => months.Aggregate(EFlgPeriod.None, (m, i) => m | (EFlgPeriod)(1 << i));

    static EFlgPeriod[] FakPeriods(DateOnly from, DateOnly? until, EAdm1CH model = EAdm1CH.ZH)
    {
        var fakList = new ObjList<SalFakData>();
        fakList.InitDataList([new SalFakData { fldCANTON = EAdm1CH.ZH }]);
        var assign = new SalFakAssign { keyFAK_MODEL = model, keySIB_ASSIGN = Guid.NewGuid(), fldDATE1 = from, fldDATE2 = until };
        var vm = new FAKAssign_VM();
        vm.Init(assign, new AdrFamData(), fakList);
        return vm.vrtFAKPeriods;
    }

    [Fact]
    public void AllowanceMonthsAreFullOnlyWhenWhollyCovered()
    {
        // 15 Mar .. 30 Jun: March reduced, April to June full
        var periods = FakPeriods(new DateOnly(2024, 3, 15), new DateOnly(2024, 6, 30));
        Assert.Equal(Months(4, 5, 6), periods[(int)ESalFAK.Full]);
        Assert.Equal(Months(3), periods[(int)ESalFAK.Reduced]);

        // 1 Feb .. 20 Apr: February and March full, April reduced
        periods = FakPeriods(new DateOnly(2024, 2, 1), new DateOnly(2024, 4, 20));
        Assert.Equal(Months(2, 3), periods[(int)ESalFAK.Full]);
        Assert.Equal(Months(4), periods[(int)ESalFAK.Reduced]);

        // a whole leap February is full, a part of one month reduced
        Assert.Equal(Months(2), FakPeriods(new DateOnly(2024, 2, 1), new DateOnly(2024, 2, 29))[(int)ESalFAK.Full]);
        Assert.Equal(Months(7), FakPeriods(new DateOnly(2024, 7, 2), new DateOnly(2024, 7, 31))[(int)ESalFAK.Reduced]);

        // from the year before without an end: the whole payroll year, full
        periods = FakPeriods(new DateOnly(2023, 5, 10), null);
        Assert.Equal(EFlgPeriod.All, periods[(int)ESalFAK.Full]);
        Assert.Equal(EFlgPeriod.None, periods[(int)ESalFAK.Reduced]);

        // no allowance model of that canton: no months
        Assert.All(FakPeriods(new DateOnly(2024, 1, 1), null, EAdm1CH.BE), p => Assert.Equal(EFlgPeriod.None, p));
    }

    [Fact]
    public void EmploymentPeriodTaxTownSetsTheWithholdingCanton()
    {
        // the period's stored town (BFS 261) fills its location
        var vm = new PRSAssign_VM();
        vm.Init(new SalPrsAssign { fldQST_TOWNID = "261", fldQST_TAXOWNER = ESalQSTTaxCity.WorkLocation });
        vm.UpdateQSTLocData();
        Assert.Equal(("ZH", "261"), (vm.vrtQST_AdrLocData.fldREGION, vm.vrtQST_AdrLocData.vrtTOWNID));

        // another town chosen: the period takes it, and the withholding model its canton
        vm.vrtQST_AdrLocData.fldREGION = "BE";
        vm.vrtQST_AdrLocData.vrtTOWNID = "351";
        Assert.Equal("351", vm.EditObj.fldQST_TOWNID);
        Assert.Equal(EAdm1CH.BE, vm.EditObj.keyQST_MODEL);

        // taxed at the home residence: the model stays with the residence
        vm.EditObj.fldQST_TAXOWNER = ESalQSTTaxCity.HomeResidence;
        vm.vrtQST_AdrLocData.fldREGION = "LU";
        vm.vrtQST_AdrLocData.vrtTOWNID = "1061";
        Assert.Equal("1061", vm.EditObj.fldQST_TOWNID);
        Assert.Equal(EAdm1CH.BE, vm.EditObj.keyQST_MODEL);

        // an unknown town number leaves an empty Swiss location
        vm.EditObj.fldQST_TOWNID = "99999";
        vm.UpdateQSTLocData();
        Assert.Equal((ECountry.CH, "", ""), (vm.vrtQST_AdrLocData.fldCOUNTRY, vm.vrtQST_AdrLocData.fldCITY, vm.vrtQST_AdrLocData.vrtTOWNID));
    }

    [Fact]
    public void CostSplitTargetIsTheOneOfItsMode()
    {
        var vm = new SalFinEditVM();
        vm.Init(ESalFinMode.Group, new SalFinData(), 1);
        vm.curSalDptData = new SalDptData { RecKEY = 3 };
        vm.curSalGrpData = new SalGrpData { RecKEY = 7 };
        vm.curAdrPrsData = new AdrPrsData { RecKEY = 9 };
        Assert.Equal(7, vm.vrtRECKEY);
        vm.SalFinMode = ESalFinMode.Employee;
        Assert.Equal(9, vm.vrtRECKEY);
        // the company has no target of its own
        vm.SalFinMode = ESalFinMode.Company;
        Assert.Equal((0, ""), (vm.vrtRECKEY, vm.vrtKEYNAME));
    }

    static AdrPrsData Person(int key, string name, EAdrScope scope) =>
        new() { RecKEY = key, fldKEY = name.ToUpperInvariant(), fldLASTNAME = name, fldSCOPE = scope };

    [Fact]
    public void EmployeeFilterTakesEveryPersonWithTheSalaryFlag()
    {
        // the employee grid's filter (EmployeeViewVM): the Salary flag, whatever other scope (Tax) the person has
        var employees = QueryHelper.CreateQueryFilter(typeof(AdrPrsData), false, AdrPrsData.EField.vrtISSALARY, EFilterCriteria.Equals, true);
        Assert.True(employees.IsMatch(Person(1, "Muster", EAdrScope.Salary | EAdrScope.Tax)));
        Assert.False(employees.IsMatch(Person(2, "Steuer", EAdrScope.Tax)));
    }

    sealed class Grid(IEnumerable items) : IGridCtrl { public IEnumerable ItemsSource => items; }

    // the employee list's export, writing to the test's file instead of the one chosen in the save dialog
    sealed class EmployeeListExport(IGridCtrl grid, string file) : EmployeeXlsExport(grid)
    {
        protected override ExcelPackage CreateFile(string initFolder, string initName) => new(new FileInfo(file));
    }

    [Fact]
    public void EmployeeListIsWrittenWithOneRowPerEmployee()
    {
        string file = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.xlsx");
        try
        {
            var removed = Person(3, "Alt", EAdrScope.Salary);
            removed.RecDEL = true;
            new EmployeeListExport(new Grid(new[] { Person(1, "Meier", EAdrScope.Salary), removed, Person(2, "Muster", EAdrScope.Salary | EAdrScope.Tax) }), file)
                .ExportItems(null, "Mitarbeiter.xlsx");

            using var xls = new ExcelPackage(new FileInfo(file));
            var sheet = Assert.Single(xls.Workbook.Worksheets);
            Assert.Equal(("Mitarbeiter", 3, 3), (sheet.Name, sheet.Dimension.End.Row, sheet.Dimension.End.Column));
            Assert.Equal(["Kürzel", "Name", "Ort", "MEIER", "Meier", "MUSTER", "Muster"],
                new[] { (1, 1), (1, 2), (1, 3), (2, 1), (2, 2), (3, 1), (3, 2) }.Select(c => sheet.Cells[c.Item1, c.Item2].Text));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void SavedAhvRecordHoldsTheEditedSubNumbers()
    {
        // the AHV catalog page: a record as loaded (no changes, no sub-numbers) is chosen, the grid adds two, Save
        var record = new SalAhvData { RecKEY = 4, RecGUID = Guid.NewGuid() };
        record.FinalizeObjInit();
        dynamic editor = Activator.CreateInstance(typeof(SalAhvEdit_VM));
        editor.SetEditValue(record);
        editor.ListSubNumbers.Add(new SubNumber("1|A|100"));
        editor.ListSubNumbers.Add(new SubNumber(2) { Group = "B", Number = "200" });
        editor.SaveModel();
        // the record the write sent, which now waits for the server's answer (none: nothing was written)
        var written = (SalAhvData)Assert.Single(AppClient.Current.ObjStore.SetCatalogTrackDone(record.RecGUID) ?? []).ObjData;
        Assert.Equal(["1|A|100", "2|B|200"], written.fldSUBNUMBERS);
    }

    [Fact]
    public void AhvSubNumberEditAloneIsOfferedToSaveAndCancel()
    {
        // the AHV catalog page: a record as loaded with one sub-number is chosen, the grid adds one, then Cancel
        var record = new SalAhvData { RecKEY = 5, RecGUID = Guid.NewGuid(), fldSUBNUMBERS = ["1|A|100"] };
        record.FinalizeObjInit();
        dynamic page = Activator.CreateInstance(typeof(SalAhvList_VM));
        page.CurrentItem = record;
        Assert.False(page.FormSaveCmd.CanExecute(null));
        page.EditViewModel.ListSubNumbers.Add(new SubNumber(2));
        Assert.True(page.FormSaveCmd.CanExecute(null));
        page.FormCancelCmd.Execute(null);
        Assert.Equal(["1|A|100"], ((IEnumerable<SubNumber>)page.EditViewModel.ListSubNumbers).Select(n => n.ToString()));
    }

    [Fact]
    public async Task HeadquarterPageWithoutDeputySavesTheHeadquarter()
    {
        // the company's address page, loaded from a person list that holds the headquarters record but no deputy
        var main = new AdrPrsData { RecKEY = 21, RecGUID = Guid.NewGuid(), fldAPPPRS = EAppPrs.UniqueSalaryCompany };
        main.FinalizeObjInit();
        AppClient.Current.ObjStore.EnsureObjResult(new EObjView(EObjEnum.AdrPrsData, 0)).GetCatalogList().InitDataList([main]);
        dynamic page = Activator.CreateInstance(typeof(SalAdrEdit_VM));
        await page.InitVMDataAsync();

        // a branch added, then Cancel: the headquarters alone again
        page.BranchNewCmd.Execute(null);
        Assert.True(page.FormCancelCmd.CanExecute(null));
        page.RevertChanges();
        Assert.Equal(1, page.EditViewModels.Count);

        // a branch added, then Save: the headquarters record is written with both addresses
        page.BranchNewCmd.Execute(null);
        Assert.True(page.FormSaveCmd.CanExecute(null));
        page.SaveModel();
        var written = (AdrPrsData)Assert.Single(AppClient.Current.ObjStore.SetCatalogTrackDone(main.RecGUID) ?? []).ObjData;
        Assert.Equal(2, written.fldLOCASSIGNS.Length);
    }

    [Fact]
    public async Task CompanyPageWithoutHeadquarterOffersNoBranch()
    {
        // the company's address page, loaded from a person list that holds no headquarters record yet
        AppClient.Current.ObjStore.EnsureObjResult(new EObjView(EObjEnum.AdrPrsData, 0)).GetCatalogList().InitDataList([]);
        dynamic page = Activator.CreateInstance(typeof(SalAdrEdit_VM));
        await page.InitVMDataAsync();
        Assert.True(page.IsMissing);
        Assert.False(page.BranchNewCmd.CanExecute(null));
    }

    [Fact]
    public void DeclarationStateListsEntriesWithoutNotifications()
    {
        // the declaration's answer for AHV: a year and a month the receiver took without any notification
        var state = new WorkingStateMultiType { DataYear = [new DataYearType { Year = 2024, NbBill = 2 }], DataMonth = [new DataMonthType { NotificationData = new NotificationDataType { MonthNr = 3 } }] };
        var text = new System.Text.StringBuilder();
        dynamic messaging = Activator.CreateInstance(typeof(SalaryMessagingVM));
        messaging.GetWorkingState("AHV", state, text);
        Assert.Equal($" > state AHV: Year: (1) 2024/2 Month: (2) 3{Environment.NewLine}", text.ToString());
    }

    static void Cache(EObjEnum objEnum, int recView, params IObjData[] items) =>
        AppClient.Current.ObjStore.EnsureObjResult(new EObjView(objEnum, recView)).GetCatalogList().InitDataList(items);

    [Fact]
    public async Task ChosenEmployeeReachesTheDocumentSection()
    {
        // the employee editor with the lists its start takes from the cache and its documents tab started (its own start names
        // a WPF dialog, which does not load here), then an employee with no family or salary record yet is chosen
        var person = Person(41, "Meier", EAdrScope.Salary);
        Cache(EObjEnum.AdrPrsData, 0, person);
        Cache(EObjEnum.AdrFamData, 0);
        Cache(EObjEnum.SalPrsData, 2024);
        Cache(EObjEnum.SalSysData, 0);
        var editor = Activator.CreateInstance(typeof(EmployeeEditVM));
        const System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
        foreach (var (field, objEnum) in new[] { ("m_adrPrsList", EObjEnum.AdrPrsData), ("m_adrFamList", EObjEnum.AdrFamData), ("m_salSysList", EObjEnum.SalSysData) })
            typeof(EmployeeEditVM).GetField(field, own).SetValue(editor, AppClient.Current.GetCachedObjList(objEnum, 0));
        await ((dynamic)editor).DocumentVM.InitVMDataAsync();
        await (Task)typeof(EmployeeEditVM).GetMethod("SetPerson", own).Invoke(editor, [person]);
        await (Task)typeof(EmployeeEditVM).GetMethod("UpdateViewModels", own).Invoke(editor, []);
        // the documents tab can take a document of that employee
        Assert.True(((dynamic)editor).DocumentVM.ItemOBJNewCmd.CanExecute(null));
    }

    [Fact]
    public async Task SalaryTableEditorTakesTheValuesOfTheChosenSalaryYear()
    {
        // the value records of the salary years 2024 and 2025 as the cache holds them, one per year
        var values = new[] { new SalValData { RecKEY = 31, RecGUID = Guid.NewGuid() }, new SalValData { RecKEY = 32, RecGUID = Guid.NewGuid() } };
        Cache(EObjEnum.SalVal, 2024, values[0]);
        Cache(EObjEnum.SalVal, 2025, values[1]);
        Cache(EObjEnum.SalSysData, 0);
        dynamic editor = Activator.CreateInstance(typeof(SalTblEditVM));
        await editor.InitVMDataAsync();
        editor.SetEditValue(new SalTblData { keySALVAL = 31 });
        Assert.Same(values[0], editor.ValEditVM.EditObj);
        try
        {
            // the year switched to 2025: the table list gives that year's table, whose values are those of 2025
            Globals.Salary.SalaryYear = 2025;
            editor.SetEditValue(new SalTblData { keySALVAL = 32 });
            Assert.Same(values[1], editor.ValEditVM.EditObj);
        }
        finally { Globals.Salary.SalaryYear = 2024; }
    }
}

using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

public class FormCellTests
{
    // TaxFrmItem's print orientation is WPF's PageOrientation (ReachFramework): the test host gets an empty one; a form reads
    // its data through the editor's view-model, a WPF DependencyObject
    static FormCellTests()
    {
        WpfStandIn.Resolve("ReachFramework", [], ["System.Printing.PageOrientation"]);
        WpfStandIn.ResolveViewModelHost();
    }

    static void Set(object target, string name, object value) => target.GetType().GetProperty(name).DeclaringType.GetProperty(name).SetValue(target, value);

    // every item of a form's view, built as FrmView.InitItm builds one (its error dialog keeps InitItm off this test host)
    static FrmView FormView(TaxData taxData, object key, Type itemType, ECellFmts cellFmts)
    {
        var view = taxData.Frm.InitData(key, 1, itemType).Default;
        var items = (FrmItm[])typeof(FrmView).GetField("m_arrFrmItm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view);
        foreach (var itemKey in Enum.GetValues(itemType))
            if ((int)itemKey > 0 && items[(int)itemKey] == null)
                (items[(int)itemKey] = new FrmItm(itemKey)).InitItm<ValInt32>(taxData, null, key, 0, cellFmts);
        return view;
    }

    [Fact]
    public void FormItemsGetTheColumnsTheirFormsRead()
    {
        // items built as FrmView.InitItm builds them for VM_ZHN_HFV.Setup and VM_ZHN_HFA (its error dialog keeps FrmView itself off this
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

    [Fact]
    public void EquityTotalHoldsCarriedProfitAndTheHsk23Copy()
    {
        // VM_ZHL_HSK.Init in 2019 over the forms it reads; profit carried forward INC17 = 1000 and HSK23 = 500 in the state
        // column reach the equity total HSK39 (through HSK20 and HSK37)
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        Set(taxData, nameof(TaxData.TaxYear), 2019);
        Set(taxData, nameof(TaxData.TaxKeyDatType), typeof(EDatZHL));
        Set(taxData, nameof(TaxData.IsLoaded), true);
        Set(taxData, nameof(TaxData.Frm), new FrmDict(taxData));
        // the forms Init reads: HSK's items with all three columns, the others' with the columns Init links
        var hsk = FormView(taxData, EDatZHL.HSK, typeof(EFrm_ZHL_HSK), ECellFmts.ColA_);
        var inc = FormView(taxData, EDatZHL.INC, typeof(EFrm_CHL_INC), ECellFmts.ColC_);
        FormView(taxData, EDatZHL.FEK, typeof(EFrm_CHL_FEK), ECellFmts.ColC_);
        FormView(taxData, EDatZHL.IKA, typeof(EFrm_CHL_IKA), ECellFmts.ColC_);
        FormView(taxData, EDatZHL.HSE, typeof(EFrm_ZHL_HSE), ECellFmts.ColD_);
        var editVM = (IxmeFen.WuiTaxation.TaxEditVM)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.TaxEditVM));
        Set(editVM, nameof(editVM.TaxData), taxData);
        var form = (IxmeFen.WuiTaxation.VM_ZHL_HSK)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHL_HSK));
        Set(form, nameof(form.TaxEditVM), editVM);
        form.Init();

        inc.Itm[EFrm_CHL_INC.INC17].CCol.SetTaxVal((ValInt32)1000);
        hsk.Itm[EFrm_ZHL_HSK.HSK23].SCol.SetTaxVal((ValInt32)500);
        Assert.Equal(1500, hsk.Itm[EFrm_ZHL_HSK.HSK39].SCol.Int32Val);
    }

    [Fact]
    public void EachSpouseIncomeFormReadsItsOwnViews()
    {
        // the flags as VM_ZHN_INC's constructor sets them for form 1 (the person) and form 2 (the partner); its pages are WPF, so no constructor
        var person = (IxmeFen.WuiTaxation.VM_ZHN_INC)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_INC));
        (person.IsFormPerson, person.IsFormPartner) = (true, false);
        var partner = (IxmeFen.WuiTaxation.VM_ZHN_INC)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_INC));
        (partner.IsFormPerson, partner.IsFormPartner) = (false, true);
        // HFP and the tips table hold the person in view 0 and the partner in view 1
        Assert.Equal((0, 0), (person.ResolveFrmView(EDatZHN.INC_Tips), person.ResolveFrmView(EDatZHN.HFP_3)));
        Assert.Equal((1, 1), (partner.ResolveFrmView(EDatZHN.INC_Tips), partner.ResolveFrmView(EDatZHN.HFP_3)));
    }

    [Fact]
    public void IncomeFormGivesJumpInfoWithoutCurrentLine()
    {
        // the person's form after the salary import command released its current line (the form without its WPF constructor)
        var form = (IxmeFen.WuiTaxation.VM_ZHN_INC)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_INC));
        typeof(IxmeFen.WuiTaxation.VM_ZHN_INC).GetField("m_incLineCurrent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(form, new TLine_CHN_INC[2]);
        // row, column and income input all -1, which SetJumpInfo reads as "keep"
        Assert.Equal([-1, -1, -1], form.GetJumpInfo(null));
    }

    [Fact]
    public void FurtherEducationFormPrintedEmptyExportsNoCosts()
    {
        // VM_ZHN_WBK as Setup builds it in 2024 with no table line filled, and its print option "print anyway" ticked
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        Set(taxData, nameof(TaxData.TaxYear), 2024);
        Set(taxData, nameof(TaxData.TaxKeyDatType), typeof(EDatZHN));
        Set(taxData, nameof(TaxData.TaxKeyTblType), typeof(ETblZHN));
        Set(taxData, nameof(TaxData.Frm), new FrmDict(taxData));
        Set(taxData, nameof(TaxData.Tbl), new TblDict(taxData));
        FormView(taxData, EDatZHN.WBK, typeof(EFrm_ZHN_WBK), ECellFmts.ValFrmTot);
        taxData.Tbl.InitData(ETblZHN.KWBK, 1, typeof(ECol_ZHN_WBK), ETblDepth.NO_1To2);
        var table = taxData.Tbl[ETblZHN.KWBK].Default;
        table.InitView<IxmeFen.WuiTaxation.TCalc_ZHN_WBK>(null, 25, null, 1, ECol_ZHN_WBK.PayForOwn, ECol_ZHN_WBK.PayForChild);
        var editVM = (IxmeFen.WuiTaxation.TaxEditVM)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.TaxEditVM));
        Set(editVM, nameof(editVM.TaxData), taxData);
        var form = (IxmeFen.WuiTaxation.VM_ZHN_WBK)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_WBK));
        Set(form, nameof(form.TaxEditVM), editVM);
        typeof(IxmeFen.WuiTaxation.VM_ZHN_WBK).GetField("m_tblView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, table);
        form.IsPrintAnyway = true;

        var errors = new List<string>();
        Assert.Null(form.GetXml0119(ref errors));
    }
    [Fact]
    public void FormsPrintChoiceIsKeptInTheSavedTree()
    {
        // the editor saves each form's tree state with the return (TaxData.OnFormTreePersist) and gives it back on load
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        Set(taxData, nameof(TaxData.DictTaxFrm), new IxmeFen.List.DictIntOf<ITaxTreeItem>());
        var form = (IxmeFen.WuiTaxation.VM_ZHN_WBK)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.VM_ZHN_WBK));
        Set(form, nameof(form.TaxForm), EDatZHN.WBK);
        taxData.DictTaxFrm.MapValue((int)EDatZHN.WBK, form);
        var editVM = (IxmeFen.WuiTaxation.TaxEditVM)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.TaxEditVM));
        Set(editVM, nameof(editVM.TaxData), taxData);
        Set(form, nameof(form.TaxEditVM), editVM);
        var view = (IxmeFen.WuiTaxation.FrmViewVM)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(IxmeFen.WuiTaxation.FrmViewVM));
        typeof(IxmeFen.WuiTaxation.FrmViewVM).GetField("m_taxEditVM", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(view, editVM);
        form.IsPrintAnyway = true;

        var tree = typeof(IxmeFen.WuiTaxation.FrmViewVM).GetMethod("SaveTreeValues", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, null);
        form.IsPrintAnyway = false;
        typeof(IxmeFen.WuiTaxation.FrmViewVM).GetMethod("LoadTreeValues", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(view, [tree]);
        Assert.True(form.IsPrintAnyway);
    }
}

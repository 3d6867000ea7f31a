/*
 * Tests tax table lines, line calc functions and the tariff and rate storages without WPF. Table
 * is a minimal ITblCalc whose working part is CreateCol, which makes and attaches the typed cells
 * a line asks for. Its other members return empty values or throw NotSupportedException. TaxData
 * instances are made with GetUninitializedObject, so no constructor runs. CalcCells builds the
 * cell array a calc function receives, and its first cell carries a tax year set by reflection.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfTax;

public class TaxLineTests
{
    // The table as a line asks it (TblCalc itself needs WPF): each column a cell of the type the column list gives, else a whole-number cell.
    internal class Table(TaxData taxData, IxmeFen.List.DictIntOf<TblMeta> colMeta = null) : ITblCalc
    {
        public TaxData TaxData => taxData;
        /// <summary>
        /// Creates the cell and initialises it as a table cell with row -1 and no form or person
        /// column. Only then is it attached to the given line and column.
        /// </summary>
        public ITaxCell CreateCol(ITblLine line, object column)
        {
            // With a column list, the cell type follows the column's ValType. Without one,
            // ECol_CHL_FEK.TxtComment gets a string cell and every other column, such as
            // ValAccounting, gets a ValInt32 cell.
            ITaxCell cell = colMeta != null ? (ITaxCell)Activator.CreateInstance(typeof(TaxCell<>).MakeGenericType(colMeta.GetValue((int)column).ValType))
                : Equals(column, ECol_CHL_FEK.TxtComment) ? new TaxCell<string>() : new TaxCell<ValInt32>();
            cell.InitCell(taxData, ETaxDict.Tbl, null, null, -1, null, EFrmCol.None, EPrsCol.None, ECellFmts.None);
            cell.AttachTable(line, column);
            return cell;
        }
        /// <summary>
        /// Every update and every trigger is allowed, so the table never holds back SetValue or
        /// RecalcValues in the tests.
        /// </summary>
        public bool AllowUpdateLine(ITblLine line, object column, object oldValue, object newValue) => true;
        public bool AllowTriggerInvoke(ITblLine line, object column) => true;
        /// <summary>
        /// Always 0; the table keeps no running row count.
        /// </summary>
        public int IncrementAbsRow() => 0;
        public Action<TblLine> InitLineData => null;
        public void ManualRecalcTots(object taxColumn = null) { }
        public void InvokeTrigger() { }
        // not asked by a line
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged { add { } remove { } }
        /// <summary>
        /// Any use of these members by a line throws and so fails the test visibly.
        /// </summary>
        public IxmeFen.Mvvm.PropChangedRef PropChanged => throw new NotSupportedException();
        public IxmeFen.Events.EventRef<EventArgs> TableRowsChanged => throw new NotSupportedException();
        public bool HasData => false;
        /// <summary>
        /// The table reports a single row.
        /// </summary>
        public int RowCount => 1;
        public int PageCount => 0;
        public int[] PageRowOffset => null;
        public int[] PageRowCount => null;
        public IxmeFen.List.NotifyUICollection<ITblLine> TblLines => throw new NotSupportedException();
        public object KeyData => null;
        public int KeyView => 0;
        public IxmeFen.List.Dict<object, TblSum> DictColTots => null;
        public ICollection<int> ListColKeys => null;
        public List<int> ListTotKeys => null;
        public TblPage[] DictTblPage => null;
        public IxmeFen.Mvvm.VMCommand InitLineCmd => null;
        public IxmeFen.Mvvm.VMCommand ShutLineCmd => null;
        public IxmeFen.Mvvm.VMCommand EmptyLineCmd => null;
        public IxmeFen.Mvvm.VMCommand InsertLineCmd => null;
        public IxmeFen.Mvvm.VMCommand RemoveLineCmd => null;
        public IxmeFen.Mvvm.VMCommand MoveLineUpCmd => null;
        public IxmeFen.Mvvm.VMCommand MoveLineDnCmd => null;
        public bool IsColDepreceated(ITblLine line, object column) => false;
        public void InitData(object keyData, int keyView, TaxData data, object taxForm, Type colType, int rowCount, int[] rowPagination, int initCount, object[] totColumns) { }
        public void AddTot(object tblCol) { }
        public void AddTot(object totKey, object taxColumn, Func<ITblLine, bool> filterFunc, params object[] colTrigger) { }
        public void AddChk(params object[] chkColumns) { }
        public void BeginUpdate(bool lockTable = false) { }
        public void EndUpdate() { }
        public bool GetHasTotal(int pageIndex) => false;
        public int GetPageFirstRow(int pageIndex) => 0;
        public void InsertRowAt(int tableRow, bool doNotify) { }
        public void RemoveRowAt(int tableRow, bool doNotify) { }
        public void SwapRows(int tableRow1, int tableRow2, object colFocus) { }
        public void MoveRow(int tableRow, int tablePos, object colFocus) { }
        public ITblLine GetAbsLine(int datRow) => null;
        /// <summary>
        /// Maps each data row to the same table row.
        /// </summary>
        public int GetTableRow(int datRow) => datRow;
        public void ClearValues() { }
        public void UpdateChanges() { }
        public void RemoveCurrent() { }
        public int ActiveRowCount => 0;
        public int HasDataRowCount => 0;
        public int ChkDataRowCount => 0;
        public bool LeadingEmptyRow => false;
        public void RecalcActiveRows() { }
        public ITblLine AttachViewLine(ref int dstPos, ITblLine srcLine) => null;
        public void CleanUpViewRows(int startPos) { }
        public void ManualEmptyValues(bool createBackup, bool cleanupBackup) { }
        public void ManualRecalcValues() { }
        public IxmeFen.Async.TimerQueueHelper<bool> TriggerQueue => null;
        public List<Func<ITblCalc, Task>> TriggerActions => null;
        public List<ITblCalc> ListTableRefs => null;
        public List<ITblCalc> ListTableCalls => null;
        public void AddTrigger(int msDelay, Func<ITblCalc, Task> triggerAction) { }
        public void AddTriggerRef(ITblCalc tblCalc) { }
        public void AddTriggerCall(ITblCalc tblCalc) { }
        /// <summary>
        /// Plain settable properties, so a line may set them without effect on the table.
        /// </summary>
        public ITblLine CurrentLine { get; set; }
        public object FocusedColumn { get; set; }
        public object HomeColumn => null;
        public bool BlockMoveLines { get; set; }
        public Predicate<object> FilterPredicate { get; set; }
        public byte[] GetRawData() => null;
        public void SetRawData(byte[] rawData) { }
    }

    [Fact]
    public void FekLineWeightsItsRowAndKeepsItsCellsWhenSavedAndLoaded()
    {
        // a return that is not loaded (its constructor builds WPF lists): the cells compute, nothing is saved
        var table = new Table((TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData)));

        var line = new TLine_CHL_FEK();
        // The third argument opens the line. This one is active on row TaxAdvisory, while the
        // loaded line below starts closed on row 0.
        line.Init(table, (int)ERow_CHL_FEK.TaxAdvisory, true);
        Assert.Equal(50, line.CellPrcWeight.Int32Val);                  // tax advisory counts half
        line.CellValAccounting.SetValue((ValInt32)10000);
        // Derives the relevant value from the accounting value and the weight: 10000 at 50 % gives
        // 5000.
        line.RecalcValues();
        Assert.Equal(5000, line.CellValRelevant.Int32Val);
        // The named cell property and the Col indexer give the same cell object.
        Assert.Same(line.CellValAccounting, line.Col[ECol_CHL_FEK.ValAccounting]);

        var loaded = new TLine_CHL_FEK();                               // a closed line of the same table takes the saved one
        loaded.Init(table, 0, false);
        Assert.Null(loaded.GetRawData());                               // a closed line is not saved
        // The saved bytes bring back the active state, the row and both cells, the derived value
        // included.
        loaded.SetRawData(line.GetRawData());
        Assert.True(loaded.IsActive);
        Assert.Equal((int)ERow_CHL_FEK.TaxAdvisory, loaded.DatRow);
        Assert.Equal(10000, loaded.CellValAccounting.Int32Val);
        Assert.Equal(5000, loaded.CellValRelevant.Int32Val);
    }

    [Fact]
    public void TariffsGiveTheSimpleTaxAndItsRatesFromTheirYearOn()
    {
        var steps = IxmeFen.GeoData.TaxStepStorage.Current;
        Assert.Equal(2874.0, steps.GetTaxAmount("CH", 2021, "A", 100000, 0));      // 1428.60 + 6.6 % of 21900
        Assert.Equal(6.6, steps.GetTariffStep("CH", 2021, "A", 100000, 0, true));   // the step's rate
        // Without the last argument the result is the average rate: 2874 / 100000 = 2.874 %,
        // compared to three decimals.
        Assert.Equal(2.874, steps.GetTariffStep("CH", 2021, "A", 100000, 0), 3);    // tax over income
        Assert.Equal(230.5, steps.GetTaxAmount("ZH", 2022, "VT", 0, 500000));       // wealth: 115.5 + 1 per mille of 115000
        Assert.Equal(0.0, steps.GetTaxAmount("ZH", 2018, "GT", 80000, 0));          // no table before 2019

        var rates = IxmeFen.GeoData.TaxRateStorage.Current;
        // GetBFSRates returns an array of rates for a canton, a year and a municipality number.
        Assert.Equal(125.0, rates.GetBFSRates(EAdm1CH.ZH, 2021, 230)[3]);
        Assert.Null(rates.GetBFSRates(EAdm1CH.ZH, 2023, 230));                      // TaxHelper falls back a year
        // GetBFSList lists the municipalities of the canton's year, each with its number as
        // ItemKey and its name.
        Assert.Contains(rates.GetBFSList(EAdm1CH.ZH, 2021), m => m.ItemKey == 261 && m.ItemName == "Zürich");
    }

    // the cells a line hands its calc function: the first one carries the return's tax year
    static ITaxCell[] CalcCells(int taxYear, params IVal[] values)
    {
        // Skips TaxData's constructor; TaxYear is then set through its property by reflection.
        var taxData = (TaxData)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(TaxData));
        typeof(TaxData).GetProperty(nameof(TaxData.TaxYear)).SetValue(taxData, taxYear);
        // The first cell is built on taxData without a value and carries the tax year. Each
        // further value gets a TaxCell of its own runtime type (a ValDateOnly gets a
        // TaxCell<ValDateOnly>), filled by InitValue.
        return [new TaxCell<ValInt32>(taxData, true), .. values.Select(value =>
        {
            var cell = (ITaxCell)Activator.CreateInstance(typeof(TaxCell<>).MakeGenericType(value.GetType()), taxData, true);
            cell.InitValue(value);
            return cell;
        })];
    }

    [Fact]
    public void StfbWriteOffRunsFiveYearsFromTheEntryYear()
    {
        // an entry of 10000 in 2022 is written off by 2000 from 2022 to 2026
        var line = new TLine_CHL_STFB();
        // The cells are the tax year, the entry year 2022 and the amount 10000. Spread over five
        // years, that is 2000 a year for 2022 to 2026, and nothing in 2021 before the entry or in
        // 2027 after the last year.
        Assert.Equal([0, 2000, 2000, 2000, 0], new[] { 2021, 2022, 2024, 2026, 2027 }
            .Select(year => line.CalcOffEntry(ValInt32.Zero, [], CalcCells(year, (ValInt32)2022, (ValInt32)10000)).Int32Val));
    }

    [Fact]
    public void PropertyCostShareRoundsToTheNearestFranc()
    {
        // 1003 of costs of which 30 % are private: 702.1 are deducted as 702
        var deduct = TLine_CHN_ESTcost.CalcCostDeduct(ValInt32.Zero, [], CalcCells(2024, (ValInt32)1003, (ValInt32)30));
        Assert.Equal(702, deduct.Int32Val);
    }

    [Fact]
    public void SecurityIncomeIsDroppedWhenSoldBeforeItsPayDate()
    {
        // income paid on 20 June of a security bought in January and sold on 10 June of the same year
        var income = TaxHelper.CheckDateInc((ValInt32)500, [], CalcCells(2024, (ValDateOnly)new DateOnly(2024, 1, 15),
            (ValDateOnly)new DateOnly(2024, 6, 10), (ValDateOnly)new DateOnly(2024, 6, 20)));
        // After the tax-year cell come the bought, sold and pay dates in that order. The sale
        // comes before the pay date, so the 500 become 0.
        Assert.Equal(0, income.Int32Val);
    }
}

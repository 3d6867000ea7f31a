using System.Collections;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.NetZhs30;
using IxmeFen.Objects;
using IxmeFen.WpfGridCtrl;
using IxmeFen.WuiTaxation;
using IxmeFen.Xls;
using OfficeOpenXml;

/// <summary>
/// The client list's and the due dates' Excel files, written as the program writes them (the save dialog
/// aside: the client list's export writes to the file the test names) and read back with EPPlus.
/// </summary>
public sealed class TaxXlsExportTests : IDisposable
{
    static TaxXlsExportTests() => ObjInfo.RegisterDataTypes(true);   // as the program registers its records
    static readonly int TaxYear = DateTime.Now.Year - 1;
    readonly string m_file = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid():N}.xlsx");

    public void Dispose() => File.Delete(m_file);

    // a client (address and tax record) with the assignment of the tax year
    static (AdrPrsData, TaxPrsData) Client(int key, string name, ETaxFormType type, EAdm1CH canton, string number, string zip)
    {
        var adr = new AdrPrsData { RecKEY = key, fldKEY = name.ToUpperInvariant(), fldCHSSN = number, fldCHUID = number,
            fldBIRTHDATE = new DateOnly(1970, 5, 4), fldLOCASSIGNS = [new AdrLocAssign { RecKEY = 1, fldSTREET = "Bahnhofstrasse", fldZIP = zip, fldCITY = "Zürich" }] };
        var tax = new TaxPrsData { RecKEY = key, keyADRPRS = key, vrtADRPRS_KEY = adr.fldKEY, vrtADRPRS_NAME = name, fldFORMTYPE = type,
            fldTAXCANTON = canton, fldTAXBFS = 261, keyLOCASSIGN = zip == null ? 0 : 1, fldTAXYEAR = (ETaxFormYear)TaxYear,
            fldTAXASSIGNS = [new PrsTaxAssign { fldTAXYEAR = (ETaxFormYear)TaxYear, fldTAXSTATE = ETaxFormState.Todo,
                fldTAXADM_NO = $"ADM-{key}", fldDUE_DATE = new DateOnly(TaxYear + 1, 3, 31) }] };
        return (adr, tax);
    }

    sealed class Grid(IEnumerable items) : IGridCtrl { public IEnumerable ItemsSource => items; }

    // the client list's export, writing to the test's file instead of the one chosen in the save dialog; its
    // rows give key and name only: TaxAdrExport.GetXlsRow's status caption (010 ResTextExt.GetTxtEnum) needs WPF
    sealed class ClientListExport(IGridCtrl grid, string file) : TaxAdrExport(grid)
    {
        protected override ExcelPackage CreateFile(string initFolder, string initName) => new(new FileInfo(file));
        public override object[] GetXlsRow(IObjData objData) => [((TaxPrsData)objData).vrtADRPRS_KEY, ((TaxPrsData)objData).vrtADRPRS_NAME];
    }

    [Fact]
    public void ClientListIsWrittenWithOneRowPerClient()
    {
        var (adrNat, taxNat) = Client(1, "Meier Hans", ETaxFormType.Natural, EAdm1CH.EAdmFiscalZH, "7561234567897", "8001");
        var (adrLeg, taxLeg) = Client(2, "Muster AG", ETaxFormType.Legal, EAdm1CH.EAdmFiscalZH, "CHE123456789", null);
        var deleted = new TaxPrsData { RecKEY = 3, keyADRPRS = 1, vrtADRPRS_KEY = "X", RecDEL = true };
        var noAddress = new TaxPrsData { RecKEY = 4, keyADRPRS = 2 };
        var (adrList, taxList) = (new[] { adrNat, adrLeg }.ToRowList(0), new[] { taxNat, taxLeg }.ToRowList(0));
        // only clients that are deleted or lack an address: no file at all
        var none = new ClientListExport(new Grid(new[] { deleted, noAddress }), m_file);
        none.SetObjData(adrList, taxList);
        none.ExportItems(null, "Steuerkunden.xlsx");
        Assert.False(File.Exists(m_file));

        var export = new ClientListExport(new Grid(new[] { taxNat, deleted, taxLeg, noAddress }), m_file);
        export.SetObjData(adrList, taxList);
        export.ExportItems(null, "Steuerkunden.xlsx");

        using var xls = new ExcelPackage(new FileInfo(m_file));
        var sheet = Assert.Single(xls.Workbook.Worksheets);
        Assert.Equal(("Steuerkunden", 3, 23), (sheet.Name, sheet.Dimension.End.Row, sheet.Dimension.End.Column));
        Assert.Equal(export.GetXlsHdr(), Enumerable.Range(1, 23).Select(col => sheet.Cells[1, col].Text));
        Assert.True(sheet.Cells[1, 1].Style.Font.Bold && sheet.AutoFilterAddress.Address == "A1:W3");
        Assert.Equal(["MEIER HANS", "Meier Hans", "MUSTER AG", "Muster AG"], new[] { (2, 1), (2, 2), (3, 1), (3, 2) }.Select(c => sheet.Cells[c.Item1, c.Item2].Text));
    }

    [Fact]
    public void DueDatesAreWrittenPerSheetWithTheExtensionResult()
    {
        // as ZHDueDateVM builds its lists and SaveExcelFile writes the ZH-NP and JP sheets
        var (adrNat, taxNat) = Client(1, "Meier Hans", ETaxFormType.Natural, EAdm1CH.EAdmFiscalZH, "7561234567897", "8001");
        var (adrLeg, taxLeg) = Client(2, "Muster AG", ETaxFormType.Legal, EAdm1CH.EAdmFiscalZH, "CHE123456789", null);
        var zh = new TaxExpData(taxNat, adrNat, (ETaxFormYear)TaxYear, (ETaxFormYear)(TaxYear - 1));
        var jp = new TaxExpData(taxLeg, adrLeg, (ETaxFormYear)TaxYear, (ETaxFormYear)(TaxYear - 1));
        Assert.Equal((true, true, false, "261"), (zh.IsZH, zh.IsExport(), jp.IsNat, zh.BfsData?.AdmCode3));
        // the service's answer to the extension request moves the due date
        zh.SetResult(new deadlineExtensionData { municipalityId = "261", state = deadLineExtensionState.valid }, new DateOnly(TaxYear + 1, 11, 30), new DateOnly(TaxYear + 1, 2, 1));

        const int dueStartRow = 3;
        using (var xls = new ExcelPackage(new FileInfo(m_file)))
        {
            var wsZH = xls.Workbook.Worksheets.Add("ZH-NP");
            TaxDueExport.FillTitle(wsZH, $"Offene Ste{TaxYear} (ZH-NP)");
            int curCol = TaxDueExport.FillDueHdrNP(wsZH, dueStartRow);
            TaxDueExport.FillDueHdrZH(wsZH, dueStartRow, curCol);
            TaxDueExport.FillDueItmNP(wsZH, dueStartRow + 1, zh);
            TaxDueExport.FillDueItmZH(wsZH, dueStartRow + 1, zh, curCol);
            var wsJP = xls.Workbook.Worksheets.Add("JP");
            TaxDueExport.FillDueHdrJP(wsJP, dueStartRow);
            TaxDueExport.FillDueItmJP(wsJP, dueStartRow + 1, jp);
            xls.Save();
        }

        using var back = new ExcelPackage(new FileInfo(m_file));
        var sheetZH = back.Workbook.Worksheets["ZH-NP"];
        Assert.Equal(($"Offene Ste{TaxYear} (ZH-NP)", "Suche", "FristDatum", "Resultat"), (sheetZH.Cells[1, 1].Text, sheetZH.Cells[3, 1].Text, sheetZH.Cells[3, 17].Text, sheetZH.Cells[3, 20].Text));
        Assert.Equal(["MEIER HANS", "756.1234.5678.97", "261", "ADM-1", $"30.11.{TaxYear + 1}", $"01.02.{TaxYear + 1}", "Frist erstreckt"],
            new[] { 1, 3, 9, 11, 17, 18, 20 }.Select(col => sheetZH.Cells[4, col].Text));
        var sheetJP = back.Workbook.Worksheets["JP"];
        Assert.Equal(("UID", "CHE123456789", "Muster AG", "-", $"31.03.{TaxYear + 1}"), (sheetJP.Cells[3, 3].Text, sheetJP.Cells[4, 3].Text, sheetJP.Cells[4, 5].Text, sheetJP.Cells[4, 6].Text, sheetJP.Cells[4, 16].Text));
    }
}

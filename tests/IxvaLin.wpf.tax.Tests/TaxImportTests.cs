using System.Collections;
using System.Reflection;
using System.Text;
using IxmeFen.Defines;
using IxmeFen.TaxDefines;
using IxmeFen.WpfTax;
using IxmeFen.WuiTaxation;

public class TaxImportTests
{
    // A dBASE III table as the previous program writes nat_<code>.dbf: key "O" (the year) + sheet + row + column, state, value.
    static byte[] DbfFile(params (string Key, string State, string Value)[] records)
    {
        (string Name, int Length)[] fields = [("KEY", 10), ("STA", 1), ("VAL", 40)];
        var enc = Encoding.Latin1;
        var dbf = new List<byte> { 0x03, 120, 1, 1 };
        dbf.AddRange(BitConverter.GetBytes(records.Length));
        dbf.AddRange(BitConverter.GetBytes((short)(32 + 32 * fields.Length + 1)));
        dbf.AddRange(BitConverter.GetBytes((short)(1 + fields.Sum(f => f.Length))));
        dbf.AddRange(new byte[20]);
        foreach (var (name, length) in fields) {
            var desc = new byte[32];
            enc.GetBytes(name).CopyTo(desc, 0);
            desc[11] = (byte)'C';
            desc[16] = (byte)length;
            dbf.AddRange(desc);
        }
        dbf.Add(0x0D);
        foreach (var rec in records) {
            dbf.Add((byte)' ');
            string[] values = [rec.Key, rec.State, rec.Value];
            for (int i = 0; i < fields.Length; i++)
                dbf.AddRange(enc.GetBytes(values[i].PadRight(fields[i].Length)));
        }
        dbf.Add(0x1A);
        return dbf.ToArray();
    }

    const BindingFlags cAll = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    static object Get(object obj, string name) => obj.GetType().GetField(name, cAll) is FieldInfo fld
        ? fld.GetValue(obj) : obj.GetType().GetProperty(name, cAll)!.GetValue(obj);

    // The previous year's file nat_<code>.dbf (a legal entity's jur_<code>.dbf) with these records, under dir's customer
    // folder Muster where ReadFileXT looks for it (one file name off Windows), read and grouped.
    static SteXTImport GroupedImport(string dir, string code, params (string Key, string State, string Value)[] records)
        => GroupedImport(dir, code, ETaxFormType.Natural, records);

    static SteXTImport GroupedImport(string dir, string code, ETaxFormType formType, params (string Key, string State, string Value)[] records)
    {
        string pathXTKdn = Path.Combine(dir, "Muster");
        string pathFile = pathXTKdn + "\\Dat\\" + (formType == ETaxFormType.Natural ? "nat_" : "jur_") + code + ".dbf";
        Directory.CreateDirectory(Path.GetDirectoryName(pathFile)!);
        File.WriteAllBytes(pathFile, DbfFile(records));

        var import = new SteXTImport(pathXTKdn, formType, null);
        Assert.True(import.ReadFileXT(code));
        import.GroupXTData();
        return import;
    }

    static IEnumerable<object> FrmEntries(SteXTImport import) => ((IEnumerable)Get(import, "DictFrmData")).Cast<object>()
        .SelectMany(p => ((IEnumerable)Get(p, "Value")).Cast<object>());

    [Fact]
    public void PreviousYearFileIsReadGroupedAndShapedIntoTheReturnsValues()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        var import = GroupedImport(dir, "4711",
            ("OHFP024009", "v", "12.03.1980"),          // birth date P1
            ("OHFP025009", "v", "verheiratet"),
            ("NHFP025009", "v", "ledig"),               // another year: not read
            ("OHFP036002", "v", "Lea,Muster"),          // child in the household (main form)
            ("OHFP036011", "v", "05.06.2012"),
            ("OTKI015002", "v", "Tim,Muster"),          // a further child (table TKI)
            ("OTKI015011", "v", "2015"),
            ("OSVZ011002", "v", "ZKB Hypothek"),        // debt list
            ("OSVZ011008", "v", "3100"),
            ("OSVZ011012", "v", "250000"),
            ("OHKR005003", "", "Brille 450"),           // a sheet the return has no form for, its state blank
            ("OHFP030009", "v", ""));                   // blank value: not read

        // each entry with the value ApplyXTData hands to the cell (SetValue: Direct as it is, else CreateValue)
        MethodInfo createValue = typeof(SteXTImport).GetMethod("CreateValue", cAll)!;
        object Applied(object entry) => Get(entry, "ValType").ToString() == "Direct" ? Get(entry, "CellVal")
            : createValue.Invoke(import, [Get(entry, "ValType"), Get(entry, "FuncType"), Get(entry, "CellVal")]);
        var prs = ((IEnumerable)Get(import, "ListPrsData")).Cast<object>()
            .Select(e => (Get(e, "Key"), (EPrsCol)Get(e, "Col"), Applied(e))).ToList();
        var tbl = ((IEnumerable)Get(import, "DictTblData")).Cast<object>()
            .SelectMany(p => ((IEnumerable)Get(p, "Value")).Cast<object>())
            .Select(e => (Get(e, "Tbl"), (int)Get(e, "Row"), Get(e, "Col"), Applied(e))).ToList();
        var hints = (IEnumerable)Get(import, "DictHints");

        Assert.Equal(new DateOnly(1980, 3, 12), import.BirthDateP1);
        Assert.Contains(((object)EPrsZHN.BirthDate, EPrsCol.C2, (object)new DateOnly(1980, 3, 12)), prs);
        Assert.Equal((object)EPrsMarital.Married, Assert.Single(prs, e => Equals(e.Item1, EPrsZHN.CivilStatus)).Item3);

        // the two children, one row each in the order of the sheets
        var children = tbl.Where(e => Equals(e.Item1, ETblZHN.Child)).GroupBy(e => e.Item2).OrderBy(g => g.Key)
            .Select(g => g.ToDictionary(e => e.Item3, e => e.Item4)).ToList();
        Assert.Equal(2, children.Count);
        Assert.Equal("Lea", children[0][ECol_CHN_PGY.Name_1st]);
        Assert.Equal("Muster", children[0][ECol_CHN_PGY.Name_2nd]);
        Assert.Equal(ETaxPgyLocation.Inhouse, children[0][ECol_CHN_PGY.Location]);
        Assert.Equal(new DateTime(2012, 6, 5), children[0][ECol_CHN_PGY.DateOfBirthDate]);
        Assert.Equal("Tim", children[1][ECol_CHN_PGY.Name_1st]);
        Assert.Equal(2015, children[1][ECol_CHN_PGY.YearOfBirthDate]);

        var debt = tbl.Where(e => Equals(e.Item1, ETblZHN.SchuldLst)).ToDictionary(e => e.Item3, e => (e.Item2, e.Item4));
        Assert.Equal((0, (object)"ZKB Hypothek"), debt[ECol_CHN_DBT.Kontonr]);
        Assert.Equal((0, (object)250000), debt[ECol_CHN_DBT.Darlehen]);
        Assert.Equal((0, (object)3100), debt[ECol_CHN_DBT.ZinsBetrag]);

        var hkr = hints.Cast<object>().Single(p => (string)Get(p, "Key") == "Formular HKR");
        Assert.Equal(["- (nicht übernommen) Zeile 5, Spalte 3 > Brille 450"], (List<string>)Get(hkr, "Value"));
        Directory.Delete(dir, true);
    }

    // A date cell holding the day as a serial number (days from 30.12.1899) is read as that day, whatever the
    // machine's date format (here the invariant culture's, month first with slashes)
    [Fact]
    public void DateCellGivenAsASerialNumberIsReadAsThatDay()
    {
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        try {
            var import = new SteXTImport("Muster", ETaxFormType.Natural, null);
            MethodInfo createValue = typeof(SteXTImport).GetMethod("CreateValue", cAll)!;
            Assert.Equal(new DateTime(1980, 3, 12), createValue.Invoke(import, [SteXTImport.XTValType.Date, SteXTImport.XTFuncType.None, "29292"]));
        }
        finally {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }

    // Hilfsblatt G page 4 (SteXTImport.BG4): the tick of row 47 goes to its own check box, the one after row 47's text,
    // not to row 41's
    [Fact]
    public void TickOfSheetG4Row47FillsItsOwnCheckBox()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        var import = GroupedImport(dir, "4712", ("OBG4047004", "v", "Reitpferde"), ("OBG4047008", "v", "x"));

        var frm = FrmEntries(import).Select(e => Get(e, "Itm")).ToList();
        Assert.Equal([(object)EFrm_ZHN_HBG.Txt030801, EFrm_ZHN_HBG.Chk030801], frm);
        Directory.Delete(dir, true);
    }

    // Steuerausscheidung (sheet HSA, SteXTImport.Nat.IKA): row 57 names the canton of a column, rows 63 and 64 are the
    // two further asset lines, each with its own name and amount
    [Fact]
    public void AssetRows63And64OfTheTaxAllocationFillTheirOwnLines()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        var import = GroupedImport(dir, "4713", ("OHSA057010", "v", "ZH"),
            ("OHSA063004", "v", "Ferienhaus"), ("OHSA063010", "v", "1000"),
            ("OHSA064004", "v", "Bauland"), ("OHSA064010", "v", "2000"));

        var frm = FrmEntries(import).Select(e => (Convert.ToInt32(Get(e, "Itm")), (int)Get(e, "View"), Get(e, "CellVal"))).ToList();
        Assert.Contains(((int)EFrm_ZHN_IKA.Name01_1, 0, (object)"Ferienhaus"), frm);
        Assert.Contains(((int)EFrm_ZHN_IKA.Name01_2, 0, (object)"Bauland"), frm);
        Assert.Contains(((int)ECol_ZHN_IKA.AssPos1, 3, (object)1000), frm);
        Assert.Contains(((int)ECol_ZHN_IKA.AssPos2, 3, (object)2000), frm);
        Directory.Delete(dir, true);
    }

    // A legal entity's previous-year file is jur_<code>.dbf: its sheets are read from there, here FA3's penalty
    // payments (row 11, column 3)
    [Fact]
    public void LegalEntitysFileIsReadUnderItsOwnPrefix()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        var import = GroupedImport(dir, "4714", ETaxFormType.Legal, ("OFA3011003", "v", "Busse"));

        Assert.Equal([(object)EFrm_CHL_IKA.numPenaltyPaymentAdmin], FrmEntries(import).Select(e => Get(e, "Itm")).ToList());
        Directory.Delete(dir, true);
    }

    // CsvImpCatalog's records as ReadImport reads a line and CreateContacts takes its person, or its couple
    // (Ehepaar: the spouse's names too): columns 4/5 the names, 6/7 gender and first name of the client, 8/9 of the spouse
    [Fact]
    public void CsvLineGivesOnePersonOrACoupleWithTheirOwnFirstNames()
    {
        Type adrRecord = typeof(CsvImpCatalog).GetNestedType("AdrRecord", BindingFlags.NonPublic)!;
        object Read(string line) => Activator.CreateInstance(adrRecord, line)!;

        var single = Read("0;756.1234.5678.97;;;Muster;;M;Hans;;;Bahnhofstrasse 1;8001;Zürich;ZH;261;Zürich;;;0");
        Assert.Equal((false, "Hans"), ((bool)Get(single, "Ehepaar"), Get(single, "Vorname")));

        var couple = Read("0;756.1234.5678.97;;;Muster;Meier;M;Hans;F;Anna;Bahnhofstrasse 1;8001;Zürich;ZH;261;Zürich;;;0");
        Assert.Equal((true, "Hans", "Anna", "Meier"), ((bool)Get(couple, "Ehepaar"), Get(couple, "Vorname"), Get(couple, "CoVorname"), Get(couple, "CoName")));
    }

    // CsvImpCatalog places a client's tax office by its postcode (CreateContacts): each rule once.
    [Theory]
    [InlineData(8049, null, "ZH", 261)]                 // Zürich's postcodes without the table
    [InlineData(8405, null, "ZH", 230)]                 // Winterthur's
    [InlineData(8165, "Schleinikon", "ZH", 98)]         // a shared postcode told apart by the place
    [InlineData(8165, "Schöfflisdorf", "ZH", 99)]
    [InlineData(8165, "Oberweningen", "ZH", 93)]
    [InlineData(8165, null, "ZH", 93)]                  // no place: the town with the highest share
    [InlineData(8427, "Rorbas", "ZH", 68)]
    [InlineData(8427, "Freienstein", "ZH", 57)]
    [InlineData(8610, "Uster", "ZH", 198)]              // from the town table
    [InlineData(8610, "Uster", "BE", 0)]                // the table's town lies in another canton
    [InlineData(261, null, "ZH", 261)]                  // up to 1000: a BFS number as it is
    public void TaxOfficeOfAPostcode(int zip, string place, string canton, int bfs)
    {
        Assert.Equal(bfs, CsvImpCatalog.GetTaxBfs(2020, zip, place, canton));
    }
}

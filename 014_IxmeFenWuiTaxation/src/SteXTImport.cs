/*
 * Imports one client's tax values from a dBASE export into a TaxData return. ReadFileXT loads one
 * file's records into DictCurData, grouped by a three-character person key. GroupXTData passes
 * each group to the grouping step for natural or legal forms and then runs the matching shaping
 * step. ApplyXTData clears the return and writes the person, table, form and hint collections that
 * the Add*Value helpers fill, so the three public calls must run in that order on one instance.
 * The remaining helpers turn text cells into typed values: they strip spreadsheet markers, map
 * German labels to enums, normalize dates and look up Zurich BFS numbers.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.GeoData;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using IxmeFen.WpfControls;
using IxmeFen.WpfTax;

using dBASE.NET;

namespace IxmeFen.WuiTaxation;

public partial class SteXTImport
{

    /// <summary>
    /// Year of the BFS rate list searched in GetTaxBfsZH; GetYearDate fills missing years from its
    /// own literal.
    /// </summary>
    private const int cCNVYear = 2019;
    /// <summary>
    /// Only records whose key starts with this letter are read; it is the first character of the
    /// key that ReadFileXT splits.
    /// </summary>
    private const string cDBFYear = "O";
    /// <summary>
    /// Date text format with day and month without leading zeros, e.g. 5.3.2019; GetYearDate builds
    /// strings in this shape and CreateValue parses them with it.
    /// </summary>
    private const string cDTEFmt = "d.M.yyyy";
    /// <summary>
    /// Marker for a checked box in the export; any other text counts as unchecked, so BoolFalse is
    /// simply the inverse test.
    /// </summary>
    private const string cBOOLTRUE = "x";
    private const string cVALBUILLON = "x281383x281826x282051x281720x281719x282299x281781x281626x281627x281628x281624x274701x281179x287634x287642x287657x287639x274706x287628x";

    private readonly string[] cIKAAUSLAND = ["Ausland", "nach Erwerb", "nach Umsatz"];
    /// <summary>
    /// The first '(' or ',' in a name cell ends the part GetText1st returns and starts the part
    /// GetText2nd returns.
    /// </summary>
    private readonly char[] cNAMESEP = ['(', ','];

    private TaxImportDisplayVM LogVM { get; set; }
    private string PathXTKdn { get; set; }
    private ETaxFormType TaxFormType { get; set; }
    private TaxValorAccess TaxValorAccess { get; set; }

    /// <summary>
    /// Raw records from ReadFileXT, grouped by the three characters that follow the year letter in
    /// the record key.
    /// </summary>
    private DictTxtOf<List<XTRecord>> DictCurData { get; set; }
    /// <summary>
    /// This list, the two dictionaries below and DictHints are what ApplyXTData writes into the
    /// return; only entries with IsValid are stored.
    /// </summary>
    private List<XTPrsData> ListPrsData { get; set; }
    private DictTxtOf<List<XTFrmData>> DictFrmData { get; set; }
    private DictTxtOf<List<XTTblData>> DictTblData { get; set; }
    private DictIntOf<XTPgyData> DictChildInh { get; set; }
    private DictIntOf<XTPgyData> DictChildOut { get; set; }
    private DictIntOf<XTPgyData> DictSuppInh { get; set; }
    private DictIntOf<XTPgyData> DictSuppOut { get; set; }
    private DictIntOf<XTVlvData> DictVlvData { get; set; }

    private DictIntOf<XTIncData> DictHEIncP1 { get; set; }
    private DictIntOf<XTIncData> DictHEIncP2 { get; set; }
    private DictIntOf<XTIncData> DictNEIncP1 { get; set; }
    private DictIntOf<XTIncData> DictNEIncP2 { get; set; }

    private DictIntOf<List<XTRecord>> DictNEAccP1 { get; set; }
    private DictIntOf<List<XTRecord>> DictNEAccP2 { get; set; }

    private DictIntOf<XTLschData> DictEstData { get; set; }
    private XTLschBiz[] ListBizEst { get; set; }
    private DictIntOf<XTValData> DictValData { get; set; }
    private DictIntOf<XTVstData> DictVstData { get; set; }
    private int PgyCurRow { get; set; }

    private XTAlimony Ali_HFEPerson { get; set; }
    private XTAlimony Ali_HFEChild { get; set; }
    private XTAlimony Ali_HFAPerson { get; set; }
    private XTAlimony Ali_HFAChild { get; set; }

    private bool[] Val_IsFabi { get; set; }
    private int Val_HFE150C { get; set; }
    private int Val_HFV400S { get; set; }
    private int Val_HFE151C { get; set; }
    private int Val_HFE163C { get; set; }
    private int Val_HFA260 { get; set; }
    private int Val_HFA260S { get; set; }
    private int Val_HFA260F { get; set; }
    private int Val_HFA261 { get; set; }
    private int Val_HFA261S { get; set; }
    private int Val_HFA261F { get; set; }
    private int Tot_HFA280S { get; set; }
    private int Tot_HFA280F { get; set; }
    private int Val_HFA280S { get; set; }
    private int Val_HFA280F { get; set; }
    private int Tot_HFA284S { get; set; }
    private int Tot_HFA284F { get; set; }
    private int Val_HFA284S { get; set; }
    private int Val_HFA284F { get; set; }
    private int Val_HFA324S { get; set; }
    private int Val_HFA324F { get; set; }
    private int Tot_HFA324 { get; set; }

    private string[] Txt_HFE134 { get; set; }
    private string[] Txt_HFE135 { get; set; }
    private int Tot_RentP1 { get; set; }
    private string[] Txt_HFE136 { get; set; }
    private string[] Txt_HFE137 { get; set; }
    private int Tot_RentP2 { get; set; }

    private int[] IncCurRow { get; set; }

    private ETaxMotoOwner[] MotOwnerP1 { get; set; }
    private ETaxMotoOwner[] MotOwnerP2 { get; set; }

    /// <summary>
    /// Hint messages grouped under a heading; ApplyXTData joins them into one text in the checklist
    /// form.
    /// </summary>
    private DictTxtOf<List<string>> DictHints { get; set; }
    /// <summary>
    /// Returned by ApplyXTData as a two-element array, first person first.
    /// </summary>
    public DateOnly BirthDateP1 { get; set; }
    public DateOnly BirthDateP2 { get; set; }

    /// <summary>
    /// Chooses the natural or legal path in GroupXTData and the nat or jur file-name prefix in
    /// ReadFileXT.
    /// </summary>
    private bool IsNatural => TaxFormType == ETaxFormType.Natural;
    private string FormTypeCode => IsNatural ? "nat" : "jur";

    /// <summary>
    /// One client's import: its XT file stands in pathXTKdn\Dat; the Kursliste classifies its securities.
    /// The business entries are the four estates in the order of EBizForm_ZHN_EST (AF2 of each person, then AV1).
    /// </summary>
    public SteXTImport(string pathXTKdn, ETaxFormType taxFormType, TaxValorAccess taxValorAccess)
    {
        PathXTKdn = pathXTKdn;
        TaxFormType = taxFormType;
        TaxValorAccess = taxValorAccess;
        DictCurData = new(); ListPrsData = new(); DictFrmData = new(); DictTblData = new(); DictHints = new();
        DictChildInh = new(); DictChildOut = new(); DictSuppInh = new(); DictSuppOut = new(); DictVlvData = new();
        DictHEIncP1 = new(); DictHEIncP2 = new(); DictNEIncP1 = new(); DictNEIncP2 = new(); DictNEAccP1 = new(); DictNEAccP2 = new();
        DictEstData = new(); DictValData = new(); DictVstData = new();
        // Values 1 to 4 are cast to EBizForm_ZHN_EST, so array slot i holds estate i+1.
        ListBizEst = Enumerable.Range(1, 4).Select(i => new XTLschBiz((EBizForm_ZHN_EST)i)).ToArray();
        Ali_HFEPerson = new(); Ali_HFEChild = new(); Ali_HFAPerson = new(); Ali_HFAChild = new();
        Val_IsFabi = new bool[2];
        // the row counters hold the last row written and are raised before use: none written yet
        IncCurRow = [-1, -1]; PgyCurRow = -1;
        Txt_HFE134 = new string[3]; Txt_HFE135 = new string[3]; Txt_HFE136 = new string[3]; Txt_HFE137 = new string[3];
    }

    /// <summary>
    /// Loads PathXTKdn\Dat\{nat|jur}_{steCode}.dbf and returns false when the file is missing.
    /// Records are appended to DictCurData, so the result is true whenever any record has been
    /// collected, including records from an earlier call on the same instance.
    /// </summary>
    public bool ReadFileXT(string steCode)
    {
        string pathFile = PathXTKdn + "\\Dat\\" + FormTypeCode + "_" + steCode + ".dbf";
        if (!File.Exists(pathFile)) {
            return false;
        }
        // DBF text is decoded as Windows code page 1252 through CodePagesEncodingProvider.
        var dbfAccess = new Dbf(CodePagesEncodingProvider.Instance.GetEncoding(1252!));
        dbfAccess.Read(pathFile);
        foreach (DbfRecord dbfRec in dbfAccess.Records) {
            // Records with an empty value column carry no data and are skipped.
            if (dbfRec.Data[2] is not (null or "")) {
                string itmPyr = dbfRec.Data[0].ToString()!;
                // Column 0 must hold at least ten characters: O123ABCDEF gives person key 123 and
                // parts ABC and DEF. A shorter key makes Substring throw.
                if (itmPyr.Substring(0, 1) == cDBFYear) {
                    string pyrKey = itmPyr.Substring(1, 3);
                    XTRecord itmNew = new XTRecord(pyrKey, itmPyr.Substring(4, 3), itmPyr.Substring(7, 3), dbfRec.Data[1].ToString()!, dbfRec.Data[2].ToString()!);
                    // The person's list is created on first use, so records keep their file order
                    // within each key.
                    DictCurData.GetValue(pyrKey, () => new List<XTRecord>()).Add(itmNew);
                }
            }
        }
        return DictCurData.Count > 0;
    }

    /// <summary>
    /// Must run after ReadFileXT and before ApplyXTData. It hands every person group to the
    /// grouping step for the form type, then runs the matching shaping step once over everything
    /// grouped.
    /// </summary>
    public void GroupXTData()
    {
        if (IsNatural) {
            foreach (var itmPair in DictCurData) {
                GroupXTNat(itmPair.Key, itmPair.Value);
            }
            ShapeXTNat();
        }
        else {
            foreach (var itmPair in DictCurData) {
                GroupXTLeg(itmPair.Key, itmPair.Value);
            }
            ShapeXTLeg();
        }
    }

    /// <summary>
    /// Clears the return's form values, then writes the person, table and form entries and the hint
    /// text. The tuple always reports success, the two birth dates, and counts: [0] all cells
    /// written, [1] person cells, [2] table cells, [3] form cells. Nothing here is awaited, so the
    /// task completes synchronously.
    /// </summary>
    public async Task<(bool, DateOnly[]?, int[]?)> ApplyXTData(string steSuche, string steCode, TaxEditVM taxEditVM)
    {
        TaxData taxData = taxEditVM.TaxData;
        // IsImporting stays true while the collected values are written and is switched off before
        // the recalculation below.
        taxData.IsImporting = true;
        taxData.ClearFormValues(false);
        int[] itmCount = new int[4] { 0, 0, 0, 0 };

        foreach (XTPrsData rowPrs in ListPrsData) {
            var prsItm = taxData.Prs[rowPrs.Key];
            if (prsItm != null) {
                SetValue(prsItm[rowPrs.Col], rowPrs.ValType, rowPrs.FuncType, rowPrs.CellVal);
                itmCount[0]++;
                itmCount[1]++;
            }
        }
        foreach (var prsKeyPair in DictTblData) {
            foreach (var rowTbl in prsKeyPair.Value) {
                // Table values go to the first page of the named view. The null-conditionals skip
                // entries whose table or row is absent, and skipped entries are not counted.
                var tblItm = taxData.Tbl[rowTbl.Tbl]?.View[rowTbl.View].Page[0].Row[rowTbl.Row];
                if (tblItm != null) {
                    // Rows not yet in use are initialized first, so the value is written on an
                    // active line.
                    if (tblItm.IsActive == false) {
                        tblItm.InitLine();
                    }
                    SetValue(tblItm.Col[rowTbl.Col], rowTbl.ValType, rowTbl.FuncType, rowTbl.CellVal, rowTbl.IsManual);
                    itmCount[0]++;
                    itmCount[2]++;
                }
            }
        }
        foreach (var prsKeyPair in DictFrmData) {
            foreach (var rowFrm in prsKeyPair.Value) {
                // Unlike the table path, the form and view lookups have no null-conditionals; only
                // a missing item is skipped.
                var frmItm = taxData.Frm[rowFrm.Frm].View[rowFrm.View].Itm[Convert.ToInt32(rowFrm.Itm)];
                if (frmItm != null) {
                    SetValue(frmItm[rowFrm.Col], rowFrm.ValType, rowFrm.FuncType, rowFrm.CellVal);
                    itmCount[0]++;
                    itmCount[3]++;
                }
            }
        }

        taxData.IsImporting = false;
        // For natural-person returns the recalculation runs first, and only then are the two
        // stored amounts written. A zero amount leaves its cell untouched.
        if (taxData.IsFrmNat) {
            taxEditVM.FrmViewVM.RecalcIctLines();

            if (Val_HFE150C != 0) {
                taxData.Frm[EDatZHN.prvLiAbLe1].Default.Itm[EFrm_ZHN_HFE.HFE150C].CCol.SetObjVal(Val_HFE150C);
            }
            if (Val_HFV400S != 0) {
                taxData.Frm[EDatZHN.prvLiVeVm].Default.Itm[EFrm_ZHN_HFV.HFV400].SCol.SetObjVal(Val_HFV400S);
            }
        }
        if (DictHints.Count > 0) {
            // The checklist form is chosen from the return's own form type, not from the
            // TaxFormType passed to the constructor.
            bool isNatForm = taxData.TaxPrsData.fldFORMTYPE == ETaxFormType.Natural;
            var frmCheck = isNatForm
                ? taxData.Frm[EDatZHN.prvChecklis].Default.Itm[EFrm_CHN_INF.ItmCTitel1]
                : taxData.Frm[EDatZHL.prvChecklst].Default.Itm[EFrm_CHL_INF.ItmLTitel1];
            var frmTitle = isNatForm
                ? taxData.Frm[EDatZHN.prvChecklis].Default.Itm[EFrm_CHN_INF.ItmCTitel2]
                : taxData.Frm[EDatZHL.prvChecklst].Default.Itm[EFrm_CHL_INF.ItmLTitel2];
            var frmValue = isNatForm
                ? taxData.Frm[EDatZHN.prvChecklis].Default.Itm[EFrm_CHN_INF.ItmCTitel3]
                : taxData.Frm[EDatZHL.prvChecklst].Default.Itm[EFrm_CHL_INF.ItmLTitel3];
            List<string> twoLines = new List<string>();
            // Each hint group becomes its heading line followed by its messages. Heading H with
            // messages m1 and m2 gives the three lines H, m1 and m2, joined by newlines.
            foreach (var msgPair in DictHints) {
                twoLines.Add(msgPair.Key);
                twoLines.AddRange(msgPair.Value);
            }
            string hintText = string.Join(Environment.NewLine, twoLines);
            SetValue(frmCheck.CCol, XTValType.Direct, XTFuncType.None, "(check)");
            SetValue(frmTitle.CCol, XTValType.Direct, XTFuncType.None, "Konvert - Meldungen");
            SetValue(frmValue.CCol, XTValType.Direct, XTFuncType.None, hintText);
        }
        taxData.SetDataDirty(null, false, false);
        await Task.CompletedTask;
        return (true, new DateOnly[2] { BirthDateP1, BirthDateP2 }, itmCount);
    }

    private void AddPrsList(List<XTPrsData> prsList)
    {
        for (int i = 0; i < prsList.Count; i++) {
            AddPrsValue(prsList[i]);
        }
    }

    private void AddTblList(List<XTTblData> tblList)
    {
        for (int i = 0; i < tblList.Count; i++) {
            AddTblValue(tblList[i]);
        }
    }

    private void AddFrmList(List<XTFrmData> frmList)
    {
        for (int i = 0; i < frmList.Count; i++) {
            AddFrmValue(frmList[i]);
        }
    }

    private void AddPrsValue(XTPrsData prsData)
    {
        if (prsData.IsValid) {
            ListPrsData.Add(prsData);
        }
    }

    private void AddTblValue(XTTblData tblData)
    {
        if (tblData.IsValid) {
            // Groups under the table entry's text form plus its view; ApplyXTData walks every
            // group, so this key only affects grouping.
            string tblKey = $"{tblData}.{tblData.View}";
            DictTblData.GetValue(tblKey, () => new List<XTTblData>()).Add(tblData);
        }
    }

    private void AddFrmValue(XTFrmData frmData)
    {
        if (frmData.IsValid) {
            string prsKey = frmData.Frm.ToString();
            DictFrmData.GetValue(prsKey, () => new List<XTFrmData>()).Add(frmData);
        }
    }

    private void AddMsgValue(string msgForm, string msgData)
    {
        // Messages that are not used are dropped; all messages for one heading are gathered in one
        // list.
        if (msgData.IsUsed()) {
            DictHints.GetValue(msgForm, () => new List<string>()).Add(msgData);
        }
    }

    /// <summary>
    /// Writes one converted value into a cell. Nothing is written when the cell, the raw value or
    /// the converted value is null, so an unknown enum label or an unchecked toggle leaves the cell
    /// as cleared. Direct values skip conversion, and manual entries also get the IsHint state bit.
    /// </summary>
    private void SetValue(ITaxCell taxCell, XTValType valType, XTFuncType funcType, object? cellValue, bool isManualEntry = false)
    {
        if (taxCell != null && cellValue != null) {
            object? cellObj = valType == XTValType.Direct ? cellValue : CreateValue(valType, funcType, cellValue);
            if (cellObj is DateTime cellDte) {
                cellObj = DateOnly.FromDateTime(cellDte);   // the return's date cells hold DateOnly (ValDateOnly)
            }
            if (cellObj != null) {
                taxCell.SetObjVal(cellObj);
                if (isManualEntry) {
                    taxCell.CellState |= ECellState.IsHint;
                }
            }
        }
    }

    /// <summary>
    /// Converts a raw export value by its declared type after CleanText. Text without an enum
    /// mapping (GetXTEnum's int 0) and a DateTime.MinValue date both become null, so SetValue
    /// writes nothing for them.
    /// </summary>
    private object? CreateValue(XTValType valType, XTFuncType funcType, object? cellValue)
    {
        string cellText = CleanText(cellValue!.ToString()!);
        object? cellObj = valType switch {
            XTValType.String => cellText,
            XTValType.Integer => IntegerExt.ToRndInt(cellText),
            XTValType.Double => DoubleExt.ToDouble(cellText),
            XTValType.BoolTrue => cellText == cBOOLTRUE,
            XTValType.BoolFalse => cellText != cBOOLTRUE,
            XTValType.Date => GetYearDate(cellText, false).ToDateTime(cDTEFmt),
            XTValType.Enum => GetXTEnum(cellText),
            XTValType.Func => GetXTFunc(funcType, cellText),
            _ => null,
        };
        if (valType == XTValType.Enum && cellObj is not Enum) {
            return null;
        }
        if (cellObj is DateTime cellDte && cellDte == DateTime.MinValue) {
            return null;
        }
        return cellObj;
    }

    /// <summary>
    /// Rounded integer of the cleaned text, without the type switch of CreateValue.
    /// </summary>
    private int CreateInt(object cellValue)
    {
        return IntegerExt.ToRndInt(CleanText(cellValue.ToString()!));
    }

    /// <summary>
    /// Returns defValue when the text has no mapping; the cast throws if the mapped enum is of a
    /// type other than TEnum.
    /// </summary>
    private TEnum CreateEnum<TEnum>(string cellText, TEnum defValue) where TEnum : Enum
    {
        object? enumObj = GetXTEnum(cellText);
        if (enumObj is Enum) {
            return (TEnum)enumObj;
        }
        return defValue;
    }

    /// <summary>
    /// Strips spreadsheet wrapping from cell text. A leading apostrophe is removed and the rest is
    /// kept untrimmed, so '0123 gives 0123. A leading = is taken as the form ="..." and its first
    /// two characters and its last are cut, so ="8001" gives 8001; such text needs at least three
    /// characters. Any other text is trimmed.
    /// </summary>
    private string CleanText(string cellText)
    {
        if (cellText.StartsWith("'")) {
            return cellText.Substring(1);
        }
        if (cellText.StartsWith("=")) {
            return cellText.Substring(2, cellText.Length - 3).Trim();
        }
        return cellText.Trim();
    }

    /// <summary>
    /// Cleans the record value first; the string overload below expects text that is already
    /// cleaned.
    /// </summary>
    private bool IsBoolTrue(XTRecord itmCell)
    {
        return CleanText(itmCell.Value) == cBOOLTRUE;
    }

    private bool IsBoolTrue(string itmText)
    {
        return itmText == cBOOLTRUE;
    }

    /// <summary>
    /// Part before the first separator, untrimmed: Muster, Hans gives Muster. Text without a
    /// separator is returned whole.
    /// </summary>
    private string GetText1st(string itmText)
    {
        if (itmText.IndexOfAny(cNAMESEP) > -1) {
            return itmText.Left(itmText.IndexOfAny(cNAMESEP));
        }
        return itmText;
    }

    /// <summary>
    /// Part after the first separator, with its leading space kept: Muster, Hans gives " Hans".
    /// Without a separator the result is null, so SetValue writes nothing.
    /// </summary>
    private string? GetText2nd(string itmText)
    {
        if (itmText.IndexOfAny(cNAMESEP) > -1) {
            return itmText.Substring(itmText.IndexOfAny(cNAMESEP) + 1);
        }
        return null;
    }

    /// <summary>
    /// Maps the export's German labels to enums of several types; callers only check the result
    /// with "is Enum". Registered-partnership states map to the matching marital state, and the
    /// journey entries accept both the worded and the dotted form. Unknown text yields the int 0,
    /// which callers treat as no value.
    /// </summary>
    private object GetXTEnum(string cellText)
    {
        return cellText switch {
            "evang. ref" => EConfession.REFKIRCH,
            "röm. kath." => EConfession.ROEMKATH,
            "chr. kath." => EConfession.CHRKATH,
            "andere" => EConfession.OTHER,
            "ledig" => EPrsMarital.Single,
            "verheiratet" => EPrsMarital.Married,
            "verwitwet" => EPrsMarital.Widowed,
            "geschieden" => EPrsMarital.Divorced,
            "getrennt" => EPrsMarital.Separated,
            "geheiratet" => EPrsMarital.Married,
            "Partnerschaft eingetragen" => EPrsMarital.Married,
            "Partnerschaft überlebend" => EPrsMarital.Widowed,
            "Partnerschaft aufgelöst" => EPrsMarital.Divorced,
            "Partnerschaft getrennt" => EPrsMarital.Separated,
            "Partnerschaft neu eingetragen" => EPrsMarital.Married,
            "Tarif A" => ETaxTariffCH.A,
            "Tarif B" => ETaxTariffCH.V,
            "Tarif GT" => ETaxTariffZH.GT,
            "Tarif VT" => ETaxTariffZH.VT,
            "Auto" => ETaxMotoVehicle.Auto,
            "Töff" => ETaxMotoVehicle.Velo,
            "2 Fahrten" => ETaxMotoJourneys.TwoWays,
            "2            ·" => ETaxMotoJourneys.TwoWays,
            "4 Fahrten" => ETaxMotoJourneys.FourWays,
            "4            ·" => ETaxMotoJourneys.FourWays,
            "Arbeitnehmer" => ETaxFoodCatering.Full,
            "Kantine" => ETaxFoodCatering.Partial,
            "Schicht" => ETaxFoodCatering.Shift,
            "Abendessen" => ETaxWeekFoodMode.Night,
            "Leichten Grades" => ETaxDisableType.Low,
            "Mittleren Grades" => ETaxDisableType.Mid,
            "Schweren Grades" => ETaxDisableType.High,
            "40" => ETaxRentRate.Percent40,
            "60" => ETaxRentRate.Percent60,
            "80" => ETaxRentRate.Percent80,
            "100" => ETaxRentRate.Percent100,
            "nach Erwerb" => ETaxLegModeIKA.Income,
            "nach Umsatz" => ETaxLegModeIKA.Revenue,
            _ => 0,
        };
    }

    private object? GetXTFunc(XTFuncType funcType, string cellText)
    {
        // None is not a usable function type here and yields no value.
        if (funcType == XTFuncType.None) {
            Debugger.Break();
            return null;
        }
        string cleanText = CleanText(cellText);
        // TextPlz and TextOrt split a leading four-digit postcode followed by a space: 8001 Zürich
        // gives 8001 and Zürich. Without one, TextPlz gives null and TextOrt gives the whole text.
        // The toggle and rent functions give null when the box is unchecked. Date2019 keeps the
        // first five characters, so 15.03.2018 becomes 15.03, which GetYearDate turns into
        // 15.03.2019.
        return funcType switch {
            XTFuncType.PartnerEhe => cleanText.StartsWith("Partnerschaft"),
            XTFuncType.Text1st => GetText1st(cleanText),
            XTFuncType.Text2nd => GetText2nd(cleanText),
            XTFuncType.TextPlz => cleanText.Length > 4 && cleanText[4] == ' ' && IntegerExt.ToInteger(cleanText.Left(4)) > 0 ? cleanText.Left(4) : null,
            XTFuncType.TextOrt => cleanText.Length > 4 && cleanText[4] == ' ' && IntegerExt.ToInteger(cleanText.Left(4)) > 0 ? cleanText.Substring(5) : cleanText,
            XTFuncType.YearOnly => cleanText.Length == 4 ? (object)IntegerExt.ToInteger(cellText) : null,
            XTFuncType.NotEmpty => cleanText.Length > 0,
            XTFuncType.CostAssets => cleanText.StartsWith("Verw.") ? ETaxAssFlatCost.Full : ETaxAssFlatCost.None,
            XTFuncType.MaxSavings => cleanText.StartsWith("Wertschriften"),
            XTFuncType.ERentAHV => cleanText == cBOOLTRUE ? (object)ETaxRentType.AHV : null,
            XTFuncType.ERentIV => cleanText == cBOOLTRUE ? (object)ETaxRentType.IV : null,
            XTFuncType.EToggleVal1 => cleanText == cBOOLTRUE ? ETaxToggle.Val1 : null,
            XTFuncType.EToggleVal2 => cleanText == cBOOLTRUE ? ETaxToggle.Val2 : null,
            XTFuncType.EToggleVal3 => cleanText == cBOOLTRUE ? ETaxToggle.Val3 : null,
            XTFuncType.EToggleVal4 => cleanText == cBOOLTRUE ? ETaxToggle.Val4 : null,
            XTFuncType.EToggleVal5 => cleanText == cBOOLTRUE ? ETaxToggle.Val5 : null,
            XTFuncType.GetBfs => GetTaxBfsZH(cleanText.ToLower()),
            XTFuncType.Date2019 => GetYearDate(cleanText.Left(5), false).ToDateTime(cDTEFmt),
            XTFuncType.AbsVal => Math.Abs(IntegerExt.ToRndInt(cleanText)),
            _ => null,
        };
    }

    /// <summary>
    /// Finds the Zurich BFS municipality number for a lowercased town text, or 0 when nothing
    /// matches. A leading postcode starting with 8 is tried first against the 2020 postcode towns
    /// of canton ZH, taking the entry with the highest PrcTown. Otherwise the town name is matched
    /// against the ZH list for cCNVYear.
    /// </summary>
    private int GetTaxBfsZH(string taxTown)
    {
        int bfsYear = cCNVYear;
        string taxCanton = EAdm1CH.ZH.ToString();
        TaxTownLine? bfsItem = null;
        TaxTownLine? bfsTmpl = null;
        int bizDigit = 0;
        // A four-digit prefix followed by a space is cut off, so 8001 zürich gives bizDigit 8001
        // and town zürich. A prefix not starting with 8 is cut off but not used for the lookup.
        if (taxTown.Length > 3 && char.IsDigit(taxTown[0])) {
            if (taxTown.StartsWith("8")) {
                bizDigit = IntegerExt.ToInteger(taxTown.Left(4));
            }
            if (taxTown.Length > 4 && taxTown[4] == ' ') {
                taxTown = taxTown.Substring(5);
            }
        }
        if (bizDigit > 0) {
            IEnumItem[]? bfsList = TaxTownStorage.Current.GetBFSTowns(2020, bizDigit);
            if (bfsList != null) {
                for (int i = 0; i < bfsList.Length; i++) {
                    bfsTmpl = bfsList[i] as TaxTownLine;
                    if (bfsTmpl!.Canton == taxCanton && (bfsItem == null || bfsTmpl.PrcTown > bfsItem.PrcTown)) {
                        bfsItem = bfsTmpl;
                    }
                }
            }
        }
        if (bfsItem == null) {
            IEnumItem[] bfsList = TaxRateStorage.Current.GetBFSList((EAdm1CH)(byte)EAdm1CH.ZH, bfsYear);
            TaxRateLine? bfsLine = null;
            // Only the first word is compared, as a prefix of the lowercased list names; the first
            // matching entry wins.
            string townTag = taxTown;
            int posSpac = taxTown.IndexOf(' ');
            if (posSpac > -1) {
                townTag = taxTown.Left(posSpac);
            }
            // For oetwil, any s in the full text narrows the prefix to oetwil a.s.; otherwise the
            // plain prefix matches the first oetwil entry in the list.
            if (townTag == "oetwil" && taxTown.Contains("s")) {
                townTag = "oetwil a.s.";
            }
            for (int i = 0; i < bfsList.Length; i++) {
                bfsLine = bfsList[i] as TaxRateLine;
                if (bfsLine!.ItemName.ToLower().StartsWith(townTag)) {
                    return bfsLine.ItemKey;
                }
            }
        }
        return bfsItem?.ItemKey ?? 0;
    }

    /// <summary>
    /// Normalizes date text to day.month.year text, or to an empty string when no date can be read.
    /// Blank input comes back unchanged.
    /// </summary>
    private static string GetYearDate(string cellText, bool isBirth = false)
    {
        if (cellText.IsBlank()) {
            return cellText;
        }

        const string cALPH1YEAR = "2019";
        bool isAlpha = false;
        string cellStr = cellText.Trim();
        for (int i = 0; i < cellStr.Length; i++) {
            if (char.IsLetter(cellStr[i])) {
                isAlpha = true;
                break;
            }
        }
        // Month names become a number plus a dot. Full German names are replaced before the
        // abbreviations, and Sept before Sep, so no name is left half-replaced. Spaces are then
        // removed and doubled dots collapsed, so 5. März 2019 gives 5.03.2019.
        if (isAlpha) {
            cellStr = cellStr
                .Replace("Januar", "01.")
                .Replace("Februar", "02.")
                .Replace("März", "03.")
                .Replace("April", "04.")
                .Replace("Mai", "05.")
                .Replace("Juni", "06.")
                .Replace("Juli", "07.")
                .Replace("August", "08.")
                .Replace("September", "09.")
                .Replace("Oktober", "10.")
                .Replace("November", "11.")
                .Replace("Dezember", "12.")
                .Replace("Sept", "09.")
                .Replace("Jan", "01.")
                .Replace("Feb", "02.")
                .Replace("Mar", "03.")
                .Replace("Apr", "04.")
                .Replace("May", "05.")
                .Replace("Jun", "06.")
                .Replace("Jul", "07.")
                .Replace("Aug", "08.")
                .Replace("Sep", "09.")
                .Replace("Okt", "10.")
                .Replace("Nov", "11.")
                .Replace("Dez", "12.")
                .Replace(" ", "")
                .Replace("..", ".")
                .Replace("..", ".");
        }

        string[] ymdTxt;
        cellStr = cellStr.Replace(",", ".");
        cellStr = cellStr.TrimToNumberString();
        ymdTxt = cellStr.Split('.', StringSplitOptions.RemoveEmptyEntries);
        // A single number above 2099 is a spreadsheet serial day counted from 30.12.1899, so 43466
        // gives 1.1.2019. A smaller number, such as a bare year, gives no date.
        if (ymdTxt.Length == 1) {
            int exlDay = IntegerExt.ToInteger(ymdTxt[0]);
            if (exlDay > 2099) {
                var refZero = new DateOnly(1899, 12, 30);
                refZero = refZero.AddDays(exlDay);
                cellStr = refZero.ToString(cDTEFmt);
            }
            else {
                cellStr = string.Empty;
            }
        }
        else if (ymdTxt.Length == 2) {
            // Day and month alone get the year 2019, so 15.3 gives 15.3.2019.
            cellStr = string.Join('.', ymdTxt) + '.' + cALPH1YEAR;
        }
        else if (ymdTxt.Length == 3) {
            int exlYear = IntegerExt.ToInteger(ymdTxt[2]);
            // A short year is widened. Birth dates always go into the 1900s. Other years above 30
            // go into the 1900s and the rest into the 2000s, so 1.2.19 gives 1.2.2019 and 1.2.45
            // gives 1.2.1945.
            if (exlYear.IsWithin(1, 100)) {
                exlYear += isBirth ? 1900 : exlYear > 30 ? 1900 : 2000;
            }
            cellStr = $"{ymdTxt[0]}.{ymdTxt[1]}.{exlYear}";
        }
        else {
            // Four or more parts are not read as a date.
            cellStr = string.Empty;
        }
        return cellStr;
    }

}

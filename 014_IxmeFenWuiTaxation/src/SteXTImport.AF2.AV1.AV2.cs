/*
 * Turns the cell records of three sheet groups (AF2, AV1, AV2) into table entries, form entries
 * and business values for one person column. Each method walks its records once and routes every
 * cell by its row and column: a block of rows becomes table rows indexed by kind, fixed cells
 * become single form fields, and in AF2 and AV1 the first column of the upper block writes
 * straight into an entry of ListBizEst. Every record adds one form entry, a default one when no
 * field matches. Each method hands over its tables through AddTblList before its forms through
 * AddFrmList. AF2 also adds one amount into the class-level totals Tot_HFA280S and Tot_HFA280F.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        #region XT-Group: N A T ..............................................
        /// <summary>
        /// Reads the AF2 group for the person given by prsIdx: EPrsCol.M gives person number 0,
        /// table slot 2 and ListBizEst[0], and any other value gives person 1, slot 3 and
        /// ListBizEst[1].
        /// </summary>
        private void GroupXTNat_AF2(List<XTRecord> xtItems, WpfTax.EPrsCol prsIdx)
        {
            var datZHN = EDatZHN.AF2BEBZ;
            var prsNmbr = prsIdx == WpfTax.EPrsCol.M ? 0 : +1;
            List<XTFrmData> xfNums = new List<XTFrmData>();
            XTFrmData xfNum = new XTFrmData();
            XTRecord xtRcd = null;
            var tblZHN = ETblZHN.HFADTAB;
            var tblSlot = prsIdx == WpfTax.EPrsCol.M ? 2 : 3;
            List<XTTblData> xtNums = new List<XTTblData>();
            XTTblData xtNum = new XTTblData();
            // kind is the table row index; -1 marks the business-value column of the upper block
            // and -2 a column outside the table.
            var kind = -1;
            var XTLsBiz = prsIdx == WpfTax.EPrsCol.M ? ListBizEst[0] : ListBizEst[1];

            for (int k = 0; k < xtItems.Count; k++)
            {
                xtRcd = xtItems[k];
                // Resetting kind and xfNum for each record keeps one record's match from carrying
                // into the next, so a record that matches no field adds a default form entry.
                kind = -1;
                xfNum = new XTFrmData();

                // Row 58, column 11 is used twice: its rounded value is added to both totals here,
                // and the same cell is also stored as a form field below. A value that rounds to
                // zero adds nothing. The totals are added to rather than assigned, so each call
                // that sees this cell raises them again.
                if (xtRcd.Row == 58 && xtRcd.Col == 11 && IntegerExt.ToRndInt(xtRcd.Value) != 0)
                {
                    Tot_HFA280S += IntegerExt.ToRndInt(xtRcd.Value);
                    Tot_HFA280F += IntegerExt.ToRndInt(xtRcd.Value);
                }

                // Rows 3 to 23 hold a two-level table. Rows up to 11 form the upper block and keep
                // their row number, while rows 12 to 23 form the lower block shifted up by 12, so
                // both blocks share the same cmpRow numbers; for example row 15 gives cmpRow 3,
                // the same as row 3.
                if (xtRcd.Row >= 3 && xtRcd.Row <= 23)
                {
                    var rowTop = xtRcd.Row <= 11;
                    var cmpRow = xtRcd.Row - (rowTop ? 0 : 12);
                    // The column picks the table row. In the upper block column 7 is the
                    // business-value column (-1) and columns 9 and 13 are kinds 0 and 1; in the
                    // lower block columns 7, 9 and 13 become kinds 2, 3 and 4. Any other column
                    // gives -2, which fails both checks below and is skipped.
                    switch (xtRcd.Col)
                    {
                        case 7: kind = rowTop ? -1 : 2; break;
                        case 9: kind = rowTop ? 0 : 3; break;
                        case 13: kind = rowTop ? 1 : 4; break;
                        default: kind = -2; break;
                    }
                    // Upper-block column 7 feeds ListBizEst directly instead of the table; only
                    // cmpRow 3, 4, 5 and 8 are used, and the other rows of that column are
                    // dropped.
                    if (kind == -1)
                    {
                        switch (cmpRow)
                        {
                            case 3: XTLsBiz.BizValStart = CreateInt(xtRcd.Value); break;
                            case 4: XTLsBiz.BizValInc = CreateInt(xtRcd.Value); break;
                            case 5: XTLsBiz.BizValDec = CreateInt(xtRcd.Value); break;
                            case 8: XTLsBiz.BizValOff = CreateInt(xtRcd.Value); break;
                        }
                    }
                    // Worked case: row 16, column 13 lies in the lower block, so kind is 4 and
                    // cmpRow is 4, giving the ValInc cell of table row 4 in slot tblSlot.
                    if (kind > -1)
                    {
                        switch (cmpRow)
                        {
                            case 2: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.PropName, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                            case 3: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValStart, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 4: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValInc, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 5: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValSum, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 8: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValOff, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            // A matched column on an unmapped row, such as cmpRow 6 or 7, still
                            // appends a default XTTblData to the list.
                            default: xtNum = new XTTblData(); break;
                        }
                        xtNums.Add(xtNum);
                    }
                }

                // The fixed form cells here all sit in column 11; a listed row with another column
                // leaves xfNum at the default set at the top of the loop.
                switch (xtRcd.Row)
                {
                    case 26: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.배우자공제종류1, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 28: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.배우자공제종류2, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 32: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.장애가족공제1, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 36: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.자녀세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 38: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.출산양육세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 46: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.연금저축보험료, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 54: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.월세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    // This is the same cell that feeds the totals above; it is stored here whether
                    // or not its value is zero.
                    case 58: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAB.주택임차차입금원리금상환액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    default: xfNum = new XTFrmData(); break;
                }
                xfNums.Add(xfNum);
            }

            // Both lists still contain the default entries added for unmatched cells.
            AddTblList(xtNums);
            AddFrmList(xfNums);
        }

        /// <summary>
        /// Works like AF2 but on rows 38 to 58 and columns 10, 16 and 19, using table slot 4 or 5
        /// and ListBizEst[2] or [3]. It adds nothing to the running totals.
        /// </summary>
        private void GroupXTNat_AV1(List<XTRecord> xtItems, WpfTax.EPrsCol prsIdx)
        {
            var datZHN = EDatZHN.AV1HUAZ;
            var prsNmbr = prsIdx == WpfTax.EPrsCol.M ? 0 : +1;
            List<XTFrmData> xfNums = new List<XTFrmData>();
            XTFrmData xfNum = new XTFrmData();
            XTRecord xtRcd = null;
            var tblZHN = ETblZHN.HFADTAB;
            var tblSlot = prsIdx == WpfTax.EPrsCol.M ? 4 : 5;
            List<XTTblData> xtNums = new List<XTTblData>();
            XTTblData xtNum = new XTTblData();
            var kind = -1;
            var XTLsBiz = prsIdx == WpfTax.EPrsCol.M ? ListBizEst[2] : ListBizEst[3];

            for (int k = 0; k < xtItems.Count; k++)
            {
                xtRcd = xtItems[k];
                kind = -1;
                xfNum = new XTFrmData();

                // The upper block is rows 38 to 47 (cmpRow 0 to 9) and the lower block is rows 48
                // to 58 shifted by 49. Row 48 therefore gives cmpRow -1, which falls to the
                // default and appends an empty entry when its column is 10, 16 or 19. Example: row
                // 52, column 19 gives kind 4 and cmpRow 3, the ValSum cell.
                if (xtRcd.Row >= 38 && xtRcd.Row <= 58)
                {
                    var rowTop = xtRcd.Row <= 47;
                    var cmpRow = xtRcd.Row - (rowTop ? 38 : 49);
                    switch (xtRcd.Col)
                    {
                        case 10: kind = rowTop ? -1 : 2; break;
                        case 16: kind = rowTop ? 0 : 3; break;
                        case 19: kind = rowTop ? 1 : 4; break;
                        default: kind = -2; break;
                    }
                    // The upper block's column 10 fills ListBizEst at cmpRow 1, 2, 3 and 6, which
                    // are AF2's 3, 4, 5 and 8 shifted down by two because the row offsets differ.
                    if (kind == -1)
                    {
                        switch (cmpRow)
                        {
                            case 1: XTLsBiz.BizValStart = CreateInt(xtRcd.Value); break;
                            case 2: XTLsBiz.BizValInc = CreateInt(xtRcd.Value); break;
                            case 3: XTLsBiz.BizValDec = CreateInt(xtRcd.Value); break;
                            case 6: XTLsBiz.BizValOff = CreateInt(xtRcd.Value); break;
                        }
                    }
                    if (kind > -1)
                    {
                        switch (cmpRow)
                        {
                            // cmpRow 0 is reachable from both blocks: row 38 gives it for kinds 0
                            // and 1, and row 49 gives it for kinds 2 to 4.
                            case 0: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.PropName, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                            case 1: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValStart, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 2: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValInc, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 3: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValSum, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 6: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_AAB.ValOff, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            default: xtNum = new XTTblData(); break;
                        }
                        xtNums.Add(xtNum);
                    }
                }

                switch (xtRcd.Row)
                {
                    // Rows 7 and 8 ignore prsIdx. Column 7 writes person 0 and column 13 writes
                    // person 1, so a single call fills both persons' flags, read as
                    // XTValType.BoolTrue.
                    case 7:
                        switch (xtRcd.Col)
                        {
                            case 7: xfNum = new XTFrmData(datZHN, 0, EFrm_ZHN_HAV.결정신청, EFrmCol.Common, xtRcd.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            case 13: xfNum = new XTFrmData(datZHN, 1, EFrm_ZHN_HAV.결정신청, EFrmCol.Common, xtRcd.Value, XTValType.BoolTrue, XTFuncType.None); break;
                        }
                        break;
                    case 8:
                        switch (xtRcd.Col)
                        {
                            case 7: xfNum = new XTFrmData(datZHN, 0, EFrm_ZHN_HAV.자발개폐, EFrmCol.Common, xtRcd.Value, XTValType.BoolTrue, XTFuncType.None); break;
                            case 13: xfNum = new XTFrmData(datZHN, 1, EFrm_ZHN_HAV.자발개폐, EFrmCol.Common, xtRcd.Value, XTValType.BoolTrue, XTFuncType.None); break;
                        }
                        break;
                    // Rows 10 to 26 are text fields at a fixed column, 6 except for row 10, which
                    // uses 9. They are stored under the person chosen by prsIdx.
                    case 10: if (xtRcd.Col == 9) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업이지구역법인명, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 12: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.구분기호, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 14: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.공제한도, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 16: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.지구이구비율, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 18: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.지구이구고용, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 20: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.사업자등록번호, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 24: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.업종코드, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 26: if (xtRcd.Col == 6) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.주업태, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                    case 28:
                        switch (xtRcd.Col)
                        {
                            // Row 28 holds two dates side by side in columns 6 and 10, both typed
                            // XTValType.Date.
                            case 6: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.설립연월일, EFrmCol.Common, xtRcd.Value, XTValType.Date, XTFuncType.None); break;
                            case 10: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.최초승인일, EFrmCol.Common, xtRcd.Value, XTValType.Date, XTFuncType.None); break;
                        }
                        break;
                    case 30:
                        switch (xtRcd.Col)
                        {
                            // Both columns of row 30 target the same field, 소득구분1, each tagged
                            // with its own function type: EToggleVal1 for column 7 and EToggleVal2
                            // for column 11. One record set can therefore yield two entries for
                            // that field.
                            case 7: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.소득구분1, EFrmCol.Common, xtRcd.Value, XTValType.Func, XTFuncType.EToggleVal1); break;
                            case 11: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.소득구분1, EFrmCol.Common, xtRcd.Value, XTValType.Func, XTFuncType.EToggleVal2); break;
                        }
                        break;
                    case 32:
                        switch (xtRcd.Col)
                        {
                            // Rows 32 and 33 each hold two integer fields in columns 16 and 19.
                            // These are the same columns the table block uses, but these rows lie
                            // outside its 38 to 58 range.
                            case 16: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.환경보전설치기간산입, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 19: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.임시투자세액공제, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        }
                        break;
                    case 33:
                        switch (xtRcd.Col)
                        {
                            case 16: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업근로공제, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                            case 19: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.전기사업법시행전사업설치자, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        }
                        break;
                    default: xfNum = new XTFrmData(); break;
                }
                xfNums.Add(xfNum);
            }

            AddTblList(xtNums);
            AddFrmList(xfNums);
        }

        /// <summary>
        /// Fills table HFBDTAB in slot 0 or 1 and writes its form fields under EDatZHN.AV1HUAZ, the
        /// same form key the AV1 group uses. It has no ListBizEst step and no running totals.
        /// </summary>
        private void GroupXTNat_AV2(List<XTRecord> xtItems, WpfTax.EPrsCol prsIdx)
        {
            var datZHN = EDatZHN.AV1HUAZ;
            var prsNmbr = prsIdx == WpfTax.EPrsCol.M ? 0 : +1;
            List<XTFrmData> xfNums = new List<XTFrmData>();
            XTFrmData xfNum = new XTFrmData();
            XTRecord xtRcd = null;
            var tblZHN = ETblZHN.HFBDTAB;
            var tblSlot = prsIdx == WpfTax.EPrsCol.M ? 0 : 1;
            List<XTTblData> xtNums = new List<XTTblData>();
            XTTblData xtNum = new XTTblData();
            var kind = -1;

            for (int k = 0; k < xtItems.Count; k++)
            {
                xtRcd = xtItems[k];
                kind = -1;
                xfNum = new XTFrmData();

                // Rows 3 to 8 map one to one onto table rows 0 to 5; for example row 5 gives kind
                // 2. Column 2 is the name, 10 the amount and 13 the interest, and any other column
                // in these rows appends a default XTTblData.
                if (xtRcd.Row >= 3 && xtRcd.Row <= 8)
                {
                    kind = xtRcd.Row - 3;
                    switch (xtRcd.Col)
                    {
                        case 2: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_DBT.Name, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                        case 10: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_DBT.Amount, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        case 13: xtNum = new XTTblData(tblZHN, tblSlot, kind, ECol_CHN_DBT.Interest, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        default: xtNum = new XTTblData(); break;
                    }
                    xtNums.Add(xtNum);
                }

                // Most form cells are in column 13, while rows 31 to 37 use column 11. As in the
                // other groups, a listed row with a different column keeps the default entry.
                switch (xtRcd.Row)
                {
                    case 13: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업지원1, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 15: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소추가고용, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 17: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업지원2, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 19: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업지원3, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 21: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업지원4, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 25: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업감면, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 27: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.중소기업지원5, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 31: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.청년15이후입사한도, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 32: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.청년15이후10이상입사, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 33: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.청년15이후중복차감, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 36: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.탄력근로전체, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 37: if (xtRcd.Col == 11) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.가업승계재산, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 44: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.고용재난감면세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 46: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.고용유지감면세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 48: if (xtRcd.Col == 13) xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.고용위기감면세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                    case 50:
                        switch (xtRcd.Col)
                        {
                            // Rows 50 and 52 each pair a text cell, in column 10 or 9, with an
                            // integer amount in column 13.
                            case 10: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.단서7과27, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                            case 13: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.고용증대감면세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        }
                        break;
                    case 52:
                        switch (xtRcd.Col)
                        {
                            case 9: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.적용명2호, EFrmCol.Common, xtRcd.Value, XTValType.String, XTFuncType.None); break;
                            case 13: xfNum = new XTFrmData(datZHN, prsNmbr, EFrm_ZHN_HAV.사회보험료감면세액, EFrmCol.Common, xtRcd.Value, XTValType.Integer, XTFuncType.None); break;
                        }
                        break;
                    default: xfNum = new XTFrmData(); break;
                }
                xfNums.Add(xfNum);
            }

            AddTblList(xtNums);
            AddFrmList(xfNums);
        }
        #endregion

    }
}

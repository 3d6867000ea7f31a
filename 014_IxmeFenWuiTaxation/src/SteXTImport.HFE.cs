/*
 * Sorts the flat cell records of one imported return page into the program's data. Each record's
 * row and column numbers pick where it goes: person text arrays and values, income dictionaries,
 * table-row entries, form-field entries, the owned-property record and status messages. All of the
 * dispatches below run on every record and do not depend on each other, so one record can feed
 * several targets. Amounts in columns 22 to 24 of certain row ranges are summed per column instead
 * of stored, and after the pass each nonzero sum becomes one extra form entry. The collected table
 * entries and then the form entries are handed on at the end, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IxmeFen.List;
using IxmeFen.TaxDefines;
using System.Windows.Threading;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Controls.Primitives;

namespace IxmeFen.WuiTaxation
{
    public partial class SteXTImport
    {
        /// <summary>
        /// Specific Method for Steuererklärung XML-Fromat Import
        /// </summary>
        private void GroupXTNat_HFE(List<XTRecord> xtItems)
        {
            // Every form entry built in this method, inside and after the loop, is tagged with
            // this page.
            const EDatZHN PageRef = EDatZHN.HFE;
            // Holds the record being dispatched; it is reassigned at the top of each pass and read
            // by every switch that follows.
            XTRecord xmlItem = null;
            List<XTFrmData> frmDataList = new List<XTFrmData>();
            XTFrmData frmData;
            List<XTTblData> tblDataList = new List<XTTblData>();
            XTTblData tblData;
            XTIncData incData;
            // Only the owned-property entry of the dictionary is filled, always under this one
            // key, and only from rows 56 to 64.
            var estIndex = (int)EOwnType_ZHN_EST.Owned;
            var estDataDict = DictEstData;
            XTLschData estData;
            string itmText, xmlText, errText;
            // Used as the title of the status message call made once per record at the bottom of
            // the loop.
            const string titStatus = "Ste Einkünfte";
            // dtmVal holds the cleaned integer of a column 22 to 24 cell. loopInx serves as the
            // sum index inside the loop and as the counter of the final totals loop.
            int dtmVal, loopInx;
            //Total on return single calculated by difference
            var pertDiff = Enumerable.Repeat(0, 3).ToArray();
            // pertDiff sums rows 23 to 25 and debtDiff sums rows 27 to 29. totDiff adds rows 56 to
            // 58 and subtracts rows 62 to 64. None of these cells becomes a form entry of its own.
            var debtDiff = Enumerable.Repeat(0, 3).ToArray();
            var totDiff = Enumerable.Repeat(0, 3).ToArray();

            // Records are processed in list order. For the direct field assignments a later
            // matching record overwrites an earlier one, while table and form entries are appended
            // in record order.
            for (int i = 0; i < xtItems.Count; i++)
            {
                //Person-Data
                xmlItem = xtItems[i];
                // This first dispatch writes only class fields. The same record is still examined
                // by every switch below: for example, row 44 column 20 sets the person value here
                // and also yields a form entry further down.
                switch (xmlItem.Row)
                {
                    // Rows 23, 25, 27 and 29 each fill their own text array. Columns 8, 15 and 20
                    // pick the person, child and common slot.
                    case 23:
                        switch (xmlItem.Col)
                        {
                            case 8:
                                // The value is stored as given, without conversion.
                                Txt_HFE134[(int)EPerson_HFE.Person] = xmlItem.Value;
                                break;
                            case 15:
                                Txt_HFE134[(int)EPerson_HFE.Child] = xmlItem.Value;
                                break;
                            case 20:
                                Txt_HFE134[(int)EPerson_HFE.Common] = xmlItem.Value;
                                break;
                        }
                        break;
                    case 25:
                        switch (xmlItem.Col)
                        {
                            case 8:
                                Txt_HFE135[(int)EPerson_HFE.Person] = xmlItem.Value;
                                break;
                            case 15:
                                Txt_HFE135[(int)EPerson_HFE.Child] = xmlItem.Value;
                                break;
                            case 20:
                                Txt_HFE135[(int)EPerson_HFE.Common] = xmlItem.Value;
                                break;
                        }
                        break;

                    case 27:
                        switch (xmlItem.Col)
                        {
                            case 8:
                                Txt_HFE136[(int)EPerson_HFE.Person] = xmlItem.Value;
                                break;
                            case 15:
                                Txt_HFE136[(int)EPerson_HFE.Child] = xmlItem.Value;
                                break;
                            case 20:
                                Txt_HFE136[(int)EPerson_HFE.Common] = xmlItem.Value;
                                break;
                        }
                        break;
                    case 29:
                        switch (xmlItem.Col)
                        {
                            case 8:
                                Txt_HFE137[(int)EPerson_HFE.Person] = xmlItem.Value;
                                break;
                            case 15:
                                Txt_HFE137[(int)EPerson_HFE.Child] = xmlItem.Value;
                                break;
                            case 20:
                                Txt_HFE137[(int)EPerson_HFE.Common] = xmlItem.Value;
                                break;
                        }
                        break;
                    case 42:
                        switch (xmlItem.Col)
                        {
                            case 11:
                                // Row 42 column 11 is converted with ToRndInt. The same cell also
                                // produces the PEM_VIncP2 form entry in the column 11 branch
                                // below.
                                Val_HFE151C = xmlItem.Value.ToRndInt();
                                break;
                        }
                        break;
                    case 44:
                        switch (xmlItem.Col)
                        {
                            case 2:
                                // Row 44 column 2 sets the first name and row 46 column 2 sets the
                                // second name, both on the person object.
                                Ali_HFEPerson.Name1 = xmlItem.Value.ToString();
                                break;
                            case 20:
                                Ali_HFEPerson.ValueS = xmlItem.Value.ToRndInt();
                                break;
                        }
                        break;
                    case 46:
                        switch (xmlItem.Col)
                        {
                            case 2:
                                Ali_HFEPerson.Name2 = xmlItem.Value.ToString();
                                break;
                            case 20:
                                // Column 20 of row 46 goes to the child object, unlike column 2 of
                                // the same row.
                                Ali_HFEChild.ValueS = xmlItem.Value.ToRndInt();
                                break;
                        }
                        break;
                    case 50:
                        // Row 50 column 20 only sets this value. The form dispatch has no column
                        // 20 case for row 50, so that record adds a default form entry.
                        if (xmlItem.Col == 20) { Val_HFE163C = xmlItem.Value.ToRndInt(); }
                        break;
                }

                //Employment
                if (xmlItem.Col == 20)
                {
                    // Only column 20 of rows 3, 5, 7 and 9 carries an income amount. A value that
                    // CreateInt turns into 0 is ignored, so no dictionary entry is fetched or
                    // built for it.
                    switch (xmlItem.Row)
                    {
                        case 3:
                            var valP1 = CreateInt(xmlItem.Value);
                            if (valP1 != 0)
                            {
                                // The entry is fetched under the person key, or built by the
                                // factory already holding this amount. An existing entry takes the
                                // amount only while its salary is still 0, so a nonzero salary
                                // already present is kept.
                                incData = DictHEIncP1.GetValue((int)EPerson_HFE.Person,
                                    () => new XTIncData(ETaxJobsEmployment.NonSelfEmployed, valP1, false));
                                if (incData.ValSalary == 0) { incData.ValSalary = valP1; }
                            }
                            break;
                        case 5:
                            var valP2 = CreateInt(xmlItem.Value);
                            if (valP2 != 0)
                            {
                                incData = DictHEIncP2.GetValue((int)EPerson_HFE.Person,
                                    () => new XTIncData(ETaxJobsEmployment.NonSelfEmployed, valP2, false));
                                if (incData.ValSalary == 0) { incData.ValSalary = valP2; }
                            }
                            break;
                        case 7:
                            var valC1 = CreateInt(xmlItem.Value);
                            if (valC1 != 0)
                            {
                                // Rows 7 and 9 mark the income as self-employed, rows 3 and 5 as
                                // not self-employed. All four dictionaries use the same person
                                // key.
                                incData = DictNEIncP1.GetValue((int)EPerson_HFE.Person,
                                    () => new XTIncData(ETaxJobsEmployment.SelfEmployed, valC1, false));
                                if (incData.ValSalary == 0) { incData.ValSalary = valC1; }
                            }
                            break;
                        case 9:
                            var valC2 = CreateInt(xmlItem.Value);
                            if (valC2 != 0)
                            {
                                incData = DictNEIncP2.GetValue((int)EPerson_HFE.Person,
                                    () => new XTIncData(ETaxJobsEmployment.SelfEmployed, valC2, false));
                                if (incData.ValSalary == 0) { incData.ValSalary = valC2; }
                            }
                            break;
                    }
                }

                // Every record in rows 19 to 37 appends exactly one table entry, which is the
                // default value when its row or column matches no case. For example, row 23 column
                // 8 adds a default entry while also filling a person text above.
                if ((xmlItem.Row >= 19) && (xmlItem.Row <= 37))
                {
                    switch (xmlItem.Row)  //TBLLvs
                    {
                        //Rent Incomes (Rubric 61+) and Rent Costs (Rubric 61P)
                        //Pers1
                        case 19:
                            // Row 19 writes table row 0 and row 21 writes table row 1. Columns 14
                            // and 16 both target the income column but carry different function
                            // types; column 20 targets the cost column as an integer.
                            switch (xmlItem.Col) //Rent Incomes
                            {
                                case 14:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 0, 0, ECol_ZHN_EAI.V151M_InsInc
                                        , xmlItem.Value, XTValType.Func, XTFuncType.ERentAHV);
                                    break;
                                case 16:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 0, 0, ECol_ZHN_EAI.V151M_InsInc
                                        , xmlItem.Value, XTValType.Func, XTFuncType.ERentIV);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 0, 0, ECol_ZHN_EAI.V151P_OtherCst
                                        , xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;
                            }
                            break;
                        //Pers2
                        case 21:
                            switch (xmlItem.Col) //Rent Incomes
                            {
                                // Same column mapping as row 19, but into table row 1.
                                case 14:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 1, 0, ECol_ZHN_EAI.V151M_InsInc
                                        , xmlItem.Value, XTValType.Func, XTFuncType.ERentAHV);
                                    break;
                                case 16:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 1, 0, ECol_ZHN_EAI.V151M_InsInc
                                        , xmlItem.Value, XTValType.Func, XTFuncType.ERentIV);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_CST, 1, 0, ECol_ZHN_EAI.V151P_OtherCst
                                        , xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;
                            }
                            break;

                        //*** Insurances
                        case 31: //HFE_S8_L01
                            // Rows 31 and 33 go to rows 0 and 1 of one insurance table, rows 35
                            // and 37 to rows 0 and 1 of a second table. Column 8 gives the name as
                            // text and column 20 the dues as an integer.
                            switch (xmlItem.Col)
                            {
                                case 8:
                                    tblData = new XTTblData(ETblZHN.HFE_IFX, 0, 0, ECol_ZHN_EEO.P11_Name,
                                        xmlItem.Value);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_IFX, 0, 0, ECol_ZHN_EEO.P18_Dues,
                                        xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;
                            }
                            break;
                        case 33: //HFE_S8_L02
                            switch (xmlItem.Col)
                            {
                                case 8:
                                    tblData = new XTTblData(ETblZHN.HFE_IFX, 1, 0, ECol_ZHN_EEO.P11_Name,
                                        xmlItem.Value);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_IFX, 1, 0, ECol_ZHN_EEO.P18_Dues,
                                        xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;
                            }
                            break;
                        case 35: //HFE_S8_L03
                            switch (xmlItem.Col)
                            {
                                case 8:
                                    tblData = new XTTblData(ETblZHN.HFE_IFS, 0, 0, ECol_ZHN_EFK.P11_Name,
                                        xmlItem.Value);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_IFS, 0, 0, ECol_ZHN_EFK.P18_Dues,
                                        xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;

                            }
                            break;
                        case 37: //HFE_S8_L04
                            switch (xmlItem.Col)
                            {
                                case 8:
                                    tblData = new XTTblData(ETblZHN.HFE_IFS, 1, 0, ECol_ZHN_EFK.P11_Name,
                                        xmlItem.Value);
                                    break;
                                case 20:
                                    tblData = new XTTblData(ETblZHN.HFE_IFS, 1, 0, ECol_ZHN_EFK.P18_Dues,
                                        xmlItem.Value, XTValType.Integer);
                                    break;
                                default:
                                    tblData = default;
                                    break;
                            }
                            break;

                        // Even rows in the range, and the odd rows 23 to 29 handled by the person
                        // dispatch, land here and add a default entry.
                        default:
                            tblData = default;
                            break;
                    }
                    tblDataList.Add(tblData);
                }

                // Row 52 yields entries for two different tables at row 0: column 2 gives the
                // institute name and column 15 the price as an integer. Every row-52 record
                // appends one entry, default for other columns.
                switch (xmlItem.Row)
                {
                    case 52: //*** FinAsset > HFE_S9_L16
                        switch (xmlItem.Row)
                        {
                            case 52:
                                switch (xmlItem.Col)
                                {
                                    case 2:
                                        tblData = new XTTblData(ETblZHN.FAS_FIA, 0, 0, ECol_ZHN_VKL.P15_Institute,
                                        xmlItem.Value);
                                        break;
                                    case 15:
                                        tblData = new XTTblData(ETblZHN.HFE_EKA, 0, 0, ECol_ZHN_EKA.P17_Price,
                                        xmlItem.Value, XTValType.Integer);
                                        break;
                                    default:
                                        tblData = default;
                                        break;
                                }
                                break;
                            default:
                                tblData = default;
                                break;
                        }
                        tblDataList.Add(tblData);
                        break;

                }

                // Every record in rows 56 to 64 fetches the owned entry, or builds it through the
                // factory, even when its column sets no field.
                if ((xmlItem.Row >= 56) && (xmlItem.Row <= 64))
                {
                    estData = estDataDict.GetValue(estIndex, () => new XTLschData(EOwnType_ZHN_EST.Owned));
                    // The text passes through CleanText before it is converted or compared.
                    itmText = CleanText(xmlItem.Value);
                    switch (xmlItem.Row)
                    {
                        case 56:
                            if (xmlItem.Col == 12)
                            {
                                // Only column 12 is read here. Column 24 of the same row also
                                // feeds the total sum further down.
                                estData.EMietwert = itmText.ToRndInt();
                            }
                            break;
                        case 58:
                            if (xmlItem.Col == 12) { estData.PErtrag = itmText.ToRndInt(); }
                            break;
                        case 59:
                            // The flag is true only when the cleaned text equals netto exactly;
                            // this is a case-sensitive comparison. Any other text, including
                            // empty, sets it to false, so each later row-59 column-8 record
                            // overwrites the earlier result.
                            if (xmlItem.Col == 8) { estData.IsNetto = itmText == "netto"; }
                            break;
                        case 64:
                            // Row 64 column 12 sets the cost value. Column 24 of the same row is
                            // subtracted from the total sum below.
                            if (xmlItem.Col == 12) { estData.UKosten = itmText.ToRndInt(); }
                            break;
                    }
                }

                // Form entries are chosen by column first: column 20 carries most amounts, column
                // 11 two rows, and column 3 the text beside the pension row. Every record appends
                // one entry here, default when nothing matched, so the list gains one item per
                // record plus any from the block after it.
                switch (xmlItem.Col) //Frm
                {
                    //*** Employments - CurrYr
                    case 20:
                        switch (xmlItem.Row)
                        {
                            // These column-20 entries pass the raw value in column P1 and leave
                            // conversion to the integer value type. The columns 22 to 24 block
                            // below instead converts the value itself and marks it Direct.
                            case 3: //HFE_S1_L1 > HFE_S1_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_SalP1, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 5: //HFE_S1_L2 > HFE_S1_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_SalP2, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 7: //HFE_S2_L1 > HFE_S2_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_BusP1, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 9: //HFE_S2_LP2 > HFE_S2_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_BusP2, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 11: //HFE_S3_L1 > HFE_S3_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_AHV, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 13: //HFE_S3_L2 > HFE_S3_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_IV, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 15: //HFE_S3_L3 > HFE_S3_L3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_ALV, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            // Row 17 column 20 gives the pension amount; column 3 of the same row
                            // gives its text.
                            case 17: //HFE_S4_L1 > 'HFE_S4_L5
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_PensPlan, EFrmCol.P1
                                    , xmlItem.Value, XTValType.Integer);
                                break;
                            case 40: //HFE_S6_L1 > 'HFE_S6_L11P1
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_Voch, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            case 44: //HFE_S6_L7 > 'HFE_S6_L11P3
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP3, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            case 46: //HFE_S6_L8 > 'HFE_S6_L11P4
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP4, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            case 48: //HFE_S6_L9 > 'HFE_S6_L11P5
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP5, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            // Row 52 column 20 becomes a form entry, while columns 2 and 15 of
                            // that row went to the tables above.
                            case 52: //> 'HFE_S6_L13P1
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_Chld, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            case 68: //HFE_S6_L? > 'HFE_S6_L17P1
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_TotalGa, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            default: //None
                                frmData = default;
                                break;
                        }
                        break;
                    case 11:
                        switch (xmlItem.Row)
                        {
                            case 42: //HFE_S6_L6 > 'HFE_S6_L11P2
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP2, EFrmCol.P1
                                        , xmlItem.Value, XTValType.Integer);
                                break;
                            // Row 50 column 11 is kept as a string value, not converted.
                            case 50: //HFE_S6_L10C > 'HFE_S6_L11C
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.VPM_Nogcap, EFrmCol.P1
                                        , xmlItem.Value, XTValType.String);
                                break;
                            default: //None
                                frmData = default;
                                break;
                        }
                        break;
                    case 3:
                        switch (xmlItem.Row)
                        {
                            case 17:
                                // Column 3 of row 17 holds the text that belongs to the pension
                                // amount in column 20 of the same row.
                                frmData = new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_PensPlanTxt, EFrmCol.P1
                                        , xmlItem.Value, XTValType.String);
                                break;
                            default: //None
                                frmData = default;
                                break;
                        }
                        break;

                    default: frmData = default; break;
                }
                frmDataList.Add(frmData);

                // Columns 22 to 24 hold amounts split by column. Column 22 maps to the first
                // person's column, column 23 to the second's and column 24 to the total.
                if ((xmlItem.Col >= 22) && (xmlItem.Col <= 24))
                {
                    EFrmCol type = xmlItem.Col switch
                    {
                        22 => EFrmCol.ValP1,
                        23 => EFrmCol.ValP2,
                        24 => EFrmCol.ValTotal,
                        _ => 0
                    };
                    // A cell that cleans and converts to 0 is skipped entirely, so empty cells
                    // neither add to a sum nor produce an entry.
                    dtmVal = CleanText(xmlItem.Value).ToRndInt();

                    if ((type != EFrmCol.None) && (dtmVal != 0))
                    {
                        // The array index is the magnitude of the enum value minus one. The totals
                        // loop rebuilds the column by negating the index plus one, so both
                        // conversions must stay in step with the values of these three columns.
                        loopInx = Math.Abs((int)type) - 1;
                        //*** Total on return single calculated by difference
                        if ((xmlItem.Row >= 23) && (xmlItem.Row <=25))
                        {
                            // Example: 1200 in row 23 column 22 and 300 in row 25 column 22 leave
                            // pertDiff[0] at 1500 and add no form entry for either cell.
                            pertDiff[loopInx] += dtmVal;
                        }
                        else if ((xmlItem.Row >= 27) && (xmlItem.Row <= 29)) 
                        {
                            debtDiff[loopInx] += dtmVal;
                        }
                        else if ((xmlItem.Row >= 56) && (xmlItem.Row <= 58)) 
                        {
                            // Example: 10000 in row 56 column 24 and 3000 in row 62 column 24
                            // leave totDiff[2] at 7000.
                            totDiff[loopInx] += dtmVal;
                        }
                        else if ((xmlItem.Row >= 62) && (xmlItem.Row <= 64))
                        {
                            totDiff[loopInx] -= dtmVal;
                        }
                        else
                        {
                            // Any other row in columns 22 to 24 becomes its own Direct form entry
                            // with the cleaned integer and the mapped column. Rows 31 to 37 and 50
                            // take entry types different from their column-20 counterparts.
                            frmData = xmlItem.Row switch
                            {
                                3 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_SalP1, type, dtmVal, XTValType.Direct),
                                5 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_SalP2, type, dtmVal, XTValType.Direct),
                                7 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_BusP1, type, dtmVal, XTValType.Direct),
                                9 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_BusP2, type, dtmVal, XTValType.Direct),
                                11 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_AHV, type, dtmVal, XTValType.Direct),
                                13 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_IV, type, dtmVal, XTValType.Direct),
                                15 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_ALV, type, dtmVal, XTValType.Direct),
                                17 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_PensPlan, type, dtmVal, XTValType.Direct),
                                19 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_Rent, type, dtmVal, XTValType.Direct),
                                21 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_SecRent, type, dtmVal, XTValType.Direct),
                                31 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_InsSigP1, type, dtmVal, XTValType.Direct),
                                33 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_InsSigP2, type, dtmVal, XTValType.Direct),
                                35 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_InsSigP3, type, dtmVal, XTValType.Direct),
                                37 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_InsSigP4, type, dtmVal, XTValType.Direct),
                                40 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_Voch, type, dtmVal, XTValType.Direct),
                                44 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP3, type, dtmVal, XTValType.Direct),
                                46 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP4, type, dtmVal, XTValType.Direct),
                                48 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_VIncP5, type, dtmVal, XTValType.Direct),
                                50 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_Comments, type, dtmVal, XTValType.Direct),
                                52 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_Chld, type, dtmVal, XTValType.Direct),
                                68 => new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEM_TotalGa, type, dtmVal, XTValType.Direct),
                                _ => default,
                            };
                            // The result is appended even when the row matched no arm, in which
                            // case it is the default value.
                            frmDataList.Add(frmData);
                        }
                    }

                }

                //Evaluated items - Error Alert
                switch (xmlItem.Row)
                {
                    // Only these two cells produce a message, made from a fixed label and the raw
                    // cell value. Every other record yields null, and AddMsgValue is still called
                    // with it once per record.
                    case 66: if (xmlItem.Col == 5) { errText = "- (gelöscht) Pos 6.3. Lsch: Verbl. Ertrag, Text > " + xmlItem.Value; } else { errText = null; } break;
                    case 70: if (xmlItem.Col == 10) { errText = "- (gelöscht) Pos 7. Total Einkünfte, Text > " + xmlItem.Value; } else { errText = null; } break;
                    default: errText = null; break;
                }
                AddMsgValue(titStatus, errText);
            }

            //Total Diff
            for (loopInx = 0; loopInx < 3; loopInx++)
            {
                // Indexes 0, 1 and 2 become the enum values -1, -2 and -3, the inverse of the
                // index computed inside the loop.
                var frmType = (EFrmCol)((loopInx + 1) * (-1));
                // A sum of exactly 0 produces no entry, including one where additions and
                // subtractions cancel. Each nonzero sum becomes one Direct entry, so this loop
                // adds at most nine.
                if (pertDiff[loopInx] != 0) { frmDataList.Add(new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_Inc, frmType, pertDiff[loopInx], XTValType.Direct)); }
                if (debtDiff[loopInx] != 0) { frmDataList.Add(new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.VPC_Dec, frmType, debtDiff[loopInx], XTValType.Direct)); }
                if (totDiff[loopInx] != 0) { frmDataList.Add(new XTFrmData(PageRef, 0, EFrm_ZHN_HFE.PEC_Total, frmType, totDiff[loopInx], XTValType.Direct)); }
            }

            // Table entries are passed on before form entries. Both lists still contain the
            // default values appended during the pass.
            AddTblList(tblDataList);
            AddFrmList(frmDataList);
        }


    }
}

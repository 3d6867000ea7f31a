using IxmeFen.List;
using IxmeFen.TaxDefines;

namespace IxmeFen.WuiTaxation;

public partial class SteXTImport
{
    // The sheets HKR, SVZ, HPV, HPR, TKI and TKA (GroupXTNat). Their layouts follow the sibling
    // sheets of the same export: SVZ the securities list TWM, TKI/TKA the person table TKP with the
    // child columns of HFP.

    /// <summary>
    /// Tabelle TKI "Kinder im Haushalt": the children beyond the three of the main form (HFP rows
    /// 36 to 38, keys 0 to 2), so sheet rows 15 to 22 become keys 3 to 10 of DictChildInh.
    /// </summary>
    private void GroupXTNat_TKI(List<XTRecord> xtItems)
    {
        GroupXTNat_TKX(xtItems, DictChildInh, ETaxPgyLocation.Inhouse, 3);
    }

    /// <summary>
    /// Tabelle TKA "Kinder auswärts": the children beyond the two of the main form (HFP rows 41
    /// and 42, keys 0 and 1), so sheet rows 15 to 22 become keys 2 to 9 of DictChildOut.
    /// </summary>
    private void GroupXTNat_TKA(List<XTRecord> xtItems)
    {
        GroupXTNat_TKX(xtItems, DictChildOut, ETaxPgyLocation.Outwards, 2);
    }

    private void GroupXTNat_TKX(List<XTRecord> xtItems, DictIntOf<XTPgyData> dictChild, ETaxPgyLocation pgyLocation, int keyFirst)
    {
        bool isInhouse = pgyLocation == ETaxPgyLocation.Inhouse;
        for (int i = 0; i < xtItems.Count; i++) {
            XTRecord xtR = xtItems[i];
            if (xtR.Row.IsWithin(15, 22)) {
                int idx = keyFirst + xtR.Row - 15;
                XTPgyData tData = dictChild.GetValue(idx, () => new XTPgyData(ETaxPgyType.Child, pgyLocation));
                string strVal = CleanText(xtR.Value);
                if (strVal.IsUsed()) {
                    switch (xtR.Col) {
                        case 2: tData.FullName = strVal; break;
                        case 11: tData.Birthdate = strVal.TrimToNumberString(); break;
                        case 14: if (isInhouse) tData.EduPlace = strVal; else tData.Address = strVal; break;
                        case 23: if (isInhouse) tData.EduUntil = strVal.TrimToNumberString(); else tData.EduPlace = strVal; break;
                        case 29: if (isInhouse) tData.RcvSupport = IsBoolTrue(strVal); break;
                        case 33: if (!isInhouse) tData.EduUntil = strVal.TrimToNumberString(); break;
                    }
                }
                // As in HFP: a child that receives alimony takes its share of the HFE child alimony.
                if (tData.RcvSupport && !Ali_HFEChild.PgyKeys.Contains("e" + idx)) {
                    Ali_HFEChild.PgyKeys.Add("e" + idx);
                }
            }
        }
    }

    /// <summary>
    /// Schuldenverzeichnis SVZ: rows 11 to 36 become rows 0 to 25 of the debt list (as TWM's
    /// securities rows): creditor in column 2, interest in column 8, debt in column 12. The totals
    /// (row 38) are not taken: the debt form sums the list.
    /// </summary>
    private void GroupXTNat_SVZ(List<XTRecord> xtItems)
    {
        ETblZHN tblZHN = ETblZHN.SchuldLst;
        List<XTTblData> xtList = new List<XTTblData>();

        for (int i = 0; i < xtItems.Count; i++) {
            XTRecord xtItem = xtItems[i];
            if (xtItem.Row.IsWithin(11, 36)) {
                int tblRow = xtItem.Row - 11;
                xtList.Add(xtItem.Col switch {
                    2 => new XTTblData(tblZHN, 0, tblRow, ECol_CHN_DBT.Kontonr, xtItem.Value, XTValType.String),
                    8 => new XTTblData(tblZHN, 0, tblRow, ECol_CHN_DBT.ZinsBetrag, xtItem.Value, XTValType.Integer),
                    12 => new XTTblData(tblZHN, 0, tblRow, ECol_CHN_DBT.Darlehen, xtItem.Value, XTValType.Integer),
                    _ => default,
                });
            }
        }
        AddTblList(xtList);
    }

    /// <summary>
    /// HKR: no form of this return takes the sheet's cells, so each used cell is passed on as a
    /// line of the conversion messages, in sheet order.
    /// </summary>
    private void GroupXTNat_HKR(List<XTRecord> xtItems) => GroupXTNat_MsgOnly(xtItems, "Formular HKR");

    /// <summary>HPV: as HKR, the cells go to the conversion messages.</summary>
    private void GroupXTNat_HPV(List<XTRecord> xtItems) => GroupXTNat_MsgOnly(xtItems, "Formular HPV");

    /// <summary>HPR: as HKR, the cells go to the conversion messages.</summary>
    private void GroupXTNat_HPR(List<XTRecord> xtItems) => GroupXTNat_MsgOnly(xtItems, "Formular HPR");

    private void GroupXTNat_MsgOnly(List<XTRecord> xtItems, string msgForm)
    {
        foreach (XTRecord xtR in xtItems.OrderBy(x => x.Row).ThenBy(x => x.Col)) {
            string strVal = CleanText(xtR.Value);
            if (strVal.IsUsed()) {
                AddMsgValue(msgForm, $"- (nicht übernommen) Zeile {xtR.Row}, Spalte {xtR.Col} > {strVal}");
            }
        }
    }
}

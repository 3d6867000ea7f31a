/*
 * Turns the tax cells bound to one address field into display text. The constructor stores the
 * field key and an ordered cell array. UpdateTaxAdr, called by AdrDict, switches on the key, reads
 * cells by position and stores the result in Value. ToString returns Value, so the item can be
 * concatenated directly. The meaning of each position depends on the key and on the order the
 * cells were passed to AdrDict.InitItm. The couple-name helpers share one scheme: cell 0 holds the
 * marital state, cell 1 selects a joint layout and cell 2 swaps which partner comes first.
 */
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

public class AdrItm : PropNotify //no view result but 'Value'
{
    private ETaxAdrFld m_keyItm;
    /// <summary>
    /// This cell order is the positional contract every case below relies on. Passing fewer cells
    /// than a key reads throws IndexOutOfRangeException.
    /// </summary>
    private ITaxCell[] m_arrColData;
    public string? Value { get; private set; }

    public AdrItm(ETaxAdrFld keyItm, ITaxCell[] taxCells)
    {
        m_keyItm = keyItm;
        m_arrColData = taxCells;
    }

    internal void UpdateTaxAdr()
    {
        // Keys with no case below keep this empty string as their Value.
        string? strCellValue = string.Empty;
        string strZeilenUmbr = Environment.NewLine;

        switch (m_keyItm)
        {
            case ETaxAdrFld.NatFull:
                strCellValue = GetFullNatName(false);
                break;
            case ETaxAdrFld.NatDocs:
                strCellValue = GetFullNatName(true);
                break;

            case ETaxAdrFld.NatP1_SSN:
            case ETaxAdrFld.NatP1_First:
            case ETaxAdrFld.NatP2_SSN:
            case ETaxAdrFld.NatP2_First:
                strCellValue = GetSingleNatItem();
                break;
            case ETaxAdrFld.NatP1_Last:
            case ETaxAdrFld.NatP2_Last:
                strCellValue = GetSingleNatName();
                break;

            case ETaxAdrFld.NatPx_First:
            case ETaxAdrFld.NatPx_Last:
                strCellValue = GetMultiNatItem();
                break;

            case ETaxAdrFld.NatLineNum:
                bool ynMulti0 = m_arrColData[0].BooleanVal;
                string strMulti1 = m_arrColData[1].StringVal;
                // Cell 0 chooses cell 3 over cell 2 as the first part, and cell 1 follows after "
                // - ". For example, with cell 0 false, cell 2 "12" and cell 1 "14", both parts are
                // present and join to "12 - 14".
                int index = (ynMulti0) ? 3 : 2;
                string strSingle = m_arrColData[index].StringVal;
                strCellValue = StringExt.JoinWith(" - ", new string?[] { strSingle, strMulti1 });
                break;
            case ETaxAdrFld.NatLineName:
                strCellValue = GetFullNatLine();
                break;

            case ETaxAdrFld.NatExpLine1:
                strCellValue = GetFullExpLine(true);
                break;
            case ETaxAdrFld.NatExpLine2:
                strCellValue = GetFullExpLine(false);
                break;

            case ETaxAdrFld.LegLineNum:
                string legNext = m_arrColData[0].StringVal;
                string legLast = m_arrColData[1].StringVal;
                strCellValue = StringExt.JoinWith(" - ", new string?[] { legNext, legLast });
                break;
            case ETaxAdrFld.LegLineName:
            case ETaxAdrFld.LegExpLine:
                // Both keys take cell 0 as it is, with null turned into an empty string.
                strCellValue = m_arrColData[0].StringVal ?? "";
                break;
            case ETaxAdrFld.LegFull:
                strCellValue = GetFullLegName(false);
                break;
            case ETaxAdrFld.LegDocs:
                strCellValue = GetFullLegName(true);
                break;

            case ETaxAdrFld.TownFull:
                bool ynTownC0 = m_arrColData[0].BooleanVal;
                string strTownC1 = m_arrColData[1].StringVal;
                string strTownZP = m_arrColData[2].StringVal;
                string strTownOR = m_arrColData[3].StringVal;
                string strOrtsT1 = m_arrColData[4].StringVal;
                string strTownLD = m_arrColData[5].StringVal;          
                string strTownCT = m_arrColData[6].StringVal;

                // Cell 4 adds a middle line only when it is used. The block therefore has two or
                // three lines: cells 2 and 3, then the optional cell 4, then cells 5 and 6.
                if (strOrtsT1.IsUsed())
                {
                    strCellValue = $"{strTownZP} {strTownOR}{strZeilenUmbr}{strOrtsT1}{strZeilenUmbr}{strTownLD} {strTownCT}";
                }
                else
                {
                    strCellValue = $"{strTownZP} {strTownOR}{strZeilenUmbr}{strTownLD} {strTownCT}";
                }
                // The c/o line from cell 1 is prepended last, so it sits above the whole address
                // block.
                if (ynTownC0)
                {
                    strCellValue = "c/o " + strTownC1 + strZeilenUmbr + strCellValue;
                }
                break;
            case ETaxAdrFld.TownLine:
                string strLineZP = m_arrColData[0].StringVal;
                string strLineOR = m_arrColData[1].StringVal;
                strCellValue = strLineZP + " " + strLineOR;
                break;

            case ETaxAdrFld.StreetLine:
                string strLineCodeOne = m_arrColData[0].StringVal;
                string strLineCodeNum = m_arrColData[1].StringVal;
                string strLineCodeTwo = m_arrColData[2].StringVal;
                strCellValue = $"{strLineCodeOne} {strLineCodeNum} {strLineCodeTwo}";
                break;

            case ETaxAdrFld.TownOnly:
                strCellValue = m_arrColData[0].StringVal;
                break;
        }
        Value = strCellValue;
    }

    /// <summary>
    /// Builds a three-line name block. A single person gives an empty first line, then the number
    /// from cell 5, then last and first name from cells 4 and 3. A couple adds the second partner's
    /// first name, last name and number from cells 6, 7 and 8.
    /// </summary>
    private string? GetFullNatName(bool isLetter)
    {
        string? strCellValue = null;
        string strZeilenUmbr = Environment.NewLine;

        string?[] arrFrstNam = new string[2];
        string?[] arrLastNam = new string[2];
        string?[] arrSSecNum = new string[2];
        string?[] arrCellEnd = new string[3];

        int P1 = 0, P2 = 1;
        // When cell 9 is set, both numbers are blanked, so in the separate layout the both-blank
        // branch applies.
        bool ynStrict = m_arrColData[9].BooleanVal;
 
        arrFrstNam[0] = m_arrColData[3].StringVal;
        arrLastNam[0] = m_arrColData[4].StringVal;
        arrSSecNum[0] = ynStrict ? string.Empty : m_arrColData[5].StringVal;

        EPrsMarital eEpsMarVal = m_arrColData[0].GetEnumVal<EPrsMarital>();
        if (eEpsMarVal != EPrsMarital.Couple)
        {
            strCellValue = $"{strZeilenUmbr}{arrSSecNum[0]}{strZeilenUmbr}{arrLastNam[0]} {arrFrstNam[0]}";
        }
        else
        {
            arrFrstNam[1] = m_arrColData[6].StringVal;
            arrLastNam[1] = m_arrColData[7].StringVal;
            arrSSecNum[1] = ynStrict ? string.Empty : m_arrColData[8].StringVal;

            if (m_arrColData[2].BooleanVal)
            {
                // Swapping P1 and P2 reverses partner order in every line built below.
                P1 = 1; P2 = 0;
            }
            if (m_arrColData[1].BooleanVal)
            {
                // In the joint layout, numbers and last names are joined with " + " and first
                // names with " - ", one group per line. The first line goes through
                // StringOrDefault with a single-space default.
                arrCellEnd[0] = StringExt.JoinWith(" + ", new string?[] { arrSSecNum[P1], arrSSecNum[P2] });
                arrCellEnd[1] = StringExt.JoinWith(" + ", new string?[] { arrLastNam[P1], arrLastNam[P2] });
                arrCellEnd[2] = StringExt.JoinWith(" - ", new string?[] { arrFrstNam[P1], arrFrstNam[P2] });
                strCellValue = StringExt.JoinWith(strZeilenUmbr, new string?[] { StringExt.StringOrDefault(arrCellEnd[0], " "), arrCellEnd[1], arrCellEnd[2] });
            }
            else
            {
                // In the separate layout, three cases apply. When both partners have a number,
                // each partner line starts with its own number and the first line is left to
                // StringOrDefault. When neither has one, the lines hold names only. When just one
                // has a number, that number goes alone on the first line.
                if (arrSSecNum[P1].IsUsed() && arrSSecNum[P2].IsUsed())
                {
                    arrCellEnd[0] = null;
                    arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrSSecNum[P1], arrLastNam[P1], arrFrstNam[P1] });
                    arrCellEnd[2] = StringExt.JoinWith(" ", new string?[] { arrSSecNum[P2], arrLastNam[P2], arrFrstNam[P2] });
                }
                else if (arrSSecNum[P1].IsBlank() && arrSSecNum[P2].IsBlank())
                {
                    arrCellEnd[0] = null;
                    arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P1], arrFrstNam[P1] });
                    arrCellEnd[2] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P2], arrFrstNam[P2] });
                }
                else
                {
                    arrCellEnd[0] = StringExt.JoinWith(" ", new string?[] { arrSSecNum[P1], arrSSecNum[P2] });
                    arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P1], arrFrstNam[P1] });
                    arrCellEnd[2] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P2], arrFrstNam[P2] });
                }
                strCellValue = StringExt.JoinWith(strZeilenUmbr, new string?[] { StringExt.StringOrDefault(arrCellEnd[0], " "), arrCellEnd[1], arrCellEnd[2] });
            }
        }
        return strCellValue;
    }
    private string? GetFullLegName(bool isLetter)
    {
        string? strCellValue = null;
        string strZeilenUmbr = Environment.NewLine;
        string strLegalName = m_arrColData[0].StringVal;
        // The letter name in cell 1 is read only for the document variant; otherwise the legal
        // name in cell 0 is used.
        string strLetterName = isLetter ? m_arrColData[1].StringVal : string.Empty;

        if (strLetterName.IsUsed())
        {
            // A single-line name gets a leading newline, so it matches the two-line shape of the
            // legal-name path. A name that already spans lines is returned as it is.
            if (!strLetterName.Contains(Environment.NewLine))
            {
                strCellValue = strZeilenUmbr + strLetterName;
            }
            else
            {
                strCellValue = strLetterName ?? "";
            }
        }
        else
        {
            strCellValue = strZeilenUmbr + strLegalName;
        }
        return strCellValue;
    }

    private string? GetSingleNatItem()
    {
        // Cell 0 chooses cell 2 over cell 1. All four keys routed here share this rule, so which
        // value is read depends only on the cells passed in.
        int index = m_arrColData[0].BooleanVal ? 2 : 1;
        return m_arrColData[index].StringVal;
    }
    private string? GetSingleNatName()
    {
        bool ynLastC0 = (m_keyItm == ETaxAdrFld.NatP1_Last);
        bool ynMarrC0 = (m_arrColData[0].BooleanVal);
        bool ynReverC1 = (m_arrColData[1].BooleanVal);

        // Cell 1 swaps which of cells 2 and 3 counts as first. Example: with cells 0 and 1 both
        // false, NatP1_Last reads cell 2 and NatP2_Last reads cell 3. With cell 0 set, both keys
        // return cell 2 and cell 3 joined by " - ".
        int ixFirst = (ynReverC1) ? 3 : 2;
        int ixLastn = (ynReverC1) ? 2 : 3;

        if (ynMarrC0)
        {
            string strOneFirst = m_arrColData[ixFirst].StringVal;
            string strOneLastn = m_arrColData[ixLastn].StringVal;
            return StringExt.JoinWith(" - ", new string?[] { strOneFirst, strOneLastn });
        }
        else
        {
            int index = ynLastC0 ? ixFirst : ixLastn;
            return m_arrColData[index].StringVal;
        }
    }
    private string? GetMultiNatItem()
    {
        bool ynMarrC0 = m_arrColData[0].BooleanVal;
        bool ynReverC1 = m_arrColData[1].BooleanVal;
        // Uses the same position swap as GetSingleNatName, then joins both cells with " - " in
        // that order.
        int ixFirst = (ynReverC1) ? 3 : 2;
        int ixLastn = (ynReverC1) ? 2 : 3;

        string strFirstName = m_arrColData[ixFirst].StringVal;
        string strLastnName = m_arrColData[ixLastn].StringVal;
        return StringExt.JoinWith(" - ", new string?[] { strFirstName, strLastnName });
    }
    /// <summary>
    /// Builds a one-line name, last name then first, for a single person. In the joint layout, a
    /// couple gives first names joined by " - ", a comma, then last names joined by " + ".
    /// Otherwise each partner appears as last then first name, joined by " + ", in the order set by
    /// cell 2.
    /// </summary>
    private string? GetFullNatLine()
    {
        string? strCellValue = null;
        string?[] arrFrstNam = new string[2];
        string?[] arrLastNam = new string[2];
        string?[] arrCellEnd = new string[2];

        int P1 = 0, P2 = 1;
        arrFrstNam[0] = m_arrColData[3].StringVal;
        arrLastNam[0] = m_arrColData[4].StringVal;

        EPrsMarital eEpsMarVal = m_arrColData[0].GetEnumVal<EPrsMarital>();
        if (eEpsMarVal != EPrsMarital.Couple)
        {
            strCellValue = $"{arrLastNam[0]} {arrFrstNam[0]}";
        }
        else
        {
            arrFrstNam[1] = m_arrColData[5].StringVal;
            arrLastNam[1] = m_arrColData[6].StringVal;
            if (m_arrColData[2].BooleanVal)
            {
                P1 = 1; P2 = 0;
            }

            if (m_arrColData[1].BooleanVal)
            {
                arrCellEnd[0] = StringExt.JoinWith(" - ", new string?[] { arrFrstNam[P1], arrFrstNam[P2] });
                arrCellEnd[1] = StringExt.JoinWith(" + ", new string?[] { arrLastNam[P1], arrLastNam[P2] });
                strCellValue = StringExt.JoinWith(", ", new string?[] { arrCellEnd[0], arrCellEnd[1] });
            }
            else
            {
                arrCellEnd[0] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P1], arrFrstNam[P1] });
                arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P2], arrFrstNam[P2] });
                strCellValue = StringExt.JoinWith(" + ", new string?[] { arrCellEnd[0], arrCellEnd[1] });
            }
        }
        return strCellValue;
    }
    /// <summary>
    /// Works like GetFullNatLine, but lastName chooses last-name-first or first-name-first
    /// ordering. In the joint layout it also puts the last-name group ahead of the first-name
    /// group.
    /// </summary>
    private string? GetFullExpLine(bool lastName)
    {
        string? strCellValue = null;
        string?[] arrFrstNam = new string[2];
        string?[] arrLastNam = new string[2];
        string?[] arrCellEnd = new string[2];

        int P1 = 0, P2 = 1;
        arrFrstNam[0] = m_arrColData[3].StringVal;
        arrLastNam[0] = m_arrColData[4].StringVal;

        EPrsMarital eEpsMarVal = m_arrColData[0].GetEnumVal<EPrsMarital>();
        // Only values ordered below Couple count as a single person here. Couple and any later
        // value take the partner branch.
        if (eEpsMarVal < EPrsMarital.Couple)
        {
            if (lastName)
            {
                strCellValue = $"{arrLastNam[0]} {arrFrstNam[0]}";
            }
            else
            {
                strCellValue = $"{arrFrstNam[0]} {arrLastNam[0]}";
            }            
        }
        else
        {
            arrFrstNam[1] = m_arrColData[5].StringVal;
            arrLastNam[1] = m_arrColData[6].StringVal;
            if (m_arrColData[2].BooleanVal)
            {
                P1 = 1; P2 = 0;
            }
            if (m_arrColData[1].BooleanVal)
            {
                arrCellEnd[0] = StringExt.JoinWith(" - ", new string?[] { arrFrstNam[P1], arrFrstNam[P2] });
                arrCellEnd[1] = StringExt.JoinWith(" + ", new string?[] { arrLastNam[P1], arrLastNam[P2] });
                if (lastName)
                {
                    strCellValue = StringExt.JoinWith(", ", new string?[] { arrCellEnd[1], arrCellEnd[0] });
                }
                else
                {
                    strCellValue = StringExt.JoinWith(", ", new string?[] { arrCellEnd[0], arrCellEnd[1] });
                }
            }
            else
            {
                if (lastName)
                {
                    arrCellEnd[0] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P1], arrFrstNam[P1] });
                    arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrLastNam[P2], arrFrstNam[P2] });
                }
                else
                {
                    arrCellEnd[0] = StringExt.JoinWith(" ", new string?[] { arrFrstNam[P1], arrLastNam[P1] });
                    arrCellEnd[1] = StringExt.JoinWith(" ", new string?[] { arrFrstNam[P2], arrLastNam[P2] });
                }
                strCellValue = StringExt.JoinWith(" + ", new string?[] { arrCellEnd[0], arrCellEnd[1] });
            }
        }
        return strCellValue;
    }

    /// <summary>
    /// Returns the computed Value, which stays null until UpdateTaxAdr first runs.
    /// </summary>
    public override string ToString()
    {
        return Value;
    }
}

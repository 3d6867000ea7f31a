/*
 * Holds one AdrItm slot per ETaxAdrFld value. InitItm fills the slots, and UpdateTaxAdr recomputes
 * them all, notifies indexer bindings, then runs the two registered callbacks. The Get methods
 * read slot values through the indexers. They choose natural-person or legal-entity fields by
 * m_taxData.IsFrmNat, so UpdateTaxAdr must run before they return current text.
 */
using IxmeFen.Defines;
using IxmeFen.Mvvm;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

public class AdrDict : PropNotify
{
    private TaxData m_taxData;

    // 0,1,2,3, ..
    public AdrDict(TaxData taxData)
    {
        m_taxData = taxData;

        // Slot count is the largest enum value plus one, so values 0 to 5 give an array of 6
        // entries. Enum values must be non-negative for the casts in the indexers to land inside
        // the array.
        m_itemCount = Enum.GetValues(typeof(ETaxAdrFld)).Cast<int>().Max();
        m_itemCount++; //zero based
        m_arrAdrItm = new AdrItm[m_itemCount];
    }

    private int m_itemCount;
    private AdrItm[] m_arrAdrItm;

    public void InitItm(ETaxAdrFld adrFld, params ITaxCell[] taxCells)
    {
        int index = (int)adrFld;
        // A second call for the same field replaces the earlier item in that slot.
        m_arrAdrItm[index] = new AdrItm(adrFld, taxCells);
    }

    private Action? m_docUpdate;
    public void InitDoc(Action? docUpdate)
    {
        m_docUpdate = docUpdate;
    }
    private Action? m_expUpdate;
    public void InitExp(Action? docUpdate)
    {
        m_expUpdate = docUpdate;
    }

    public AdrItm this[ETaxAdrFld index]
    {
        get { return m_arrAdrItm[(int)index]; }
    }
    public AdrItm this[string indexName]
    {
        // Converts the name to ETaxAdrFld first, so a field name reaches the same slot as the enum
        // indexer.
        get { return m_arrAdrItm[(int)indexName.ToEnum<ETaxAdrFld>()]; }
    }

    public void UpdateTaxAdr()
    {
        for (int i = 0; i < m_itemCount; i++)
        {
            // Fields never passed to InitItm stay null and are skipped here.
            m_arrAdrItm[i]?.UpdateTaxAdr();
        }
        // Raised only after every item is recomputed, so bindings to either indexer reread fresh
        // values. The two callbacks run last for the same reason.
        RaisePropChanged("Item[]");

        m_docUpdate?.Invoke();
        m_expUpdate?.Invoke();
    }

    public string? GetAdrFull()
    {
        if (m_taxData.IsFrmNat)
        {
            // Concatenating an AdrItm with a string uses its ToString, which returns the computed
            // Value.
            return this[ETaxAdrFld.NatDocs] + Environment.NewLine + this[ETaxAdrFld.TownFull];
        }
        else
        {
            return this[ETaxAdrFld.LegDocs] + Environment.NewLine + this[ETaxAdrFld.TownFull];
        }
    }
    public string? GetAdrLine()
    {
        if (m_taxData.IsFrmNat)
        {
            return this[ETaxAdrFld.NatLineName] + ", " + this[ETaxAdrFld.TownLine];
        }
        else
        {
            return this[ETaxAdrFld.LegLineName] + ", " + this[ETaxAdrFld.TownLine];
        }
    }


    public string? GetAdrNo()
    {
        if (m_taxData.IsFrmNat)
        {
            return this[ETaxAdrFld.NatLineNum].ToString();
        }
        else
        {
            return this[ETaxAdrFld.LegLineNum].ToString();
        }
    }
    public string? GetAdrName()
    {
        if (m_taxData.IsFrmNat)
        {
            return this[ETaxAdrFld.NatLineName].ToString();
        }
        else
        {
            return this[ETaxAdrFld.LegLineName].ToString();
        }
    }
    public string? GetAdrTown()
    {
        return this[ETaxAdrFld.TownLine].ToString();
    }

    public string? GetPrsSign(DateOnly? frmOutputDate)
    {
        if (Config.CfgTaxCustom.Current.IsOutputSign)
        {
            DateOnly frmDateOnly = frmOutputDate ?? Date.CurDateOnly;
            // The format gives the day without a leading zero, the full month name and the
            // four-digit year, in the current culture.
            return this[ETaxAdrFld.TownOnly] + ", " + frmDateOnly.ToString("d. MMMM yyyy");
        }
        else
        {
            return null;
        }
    }
    public string? GetFrmDate(DateOnly? frmOutputDate)
    {
        if (Config.CfgTaxCustom.Current.IsOutputSign)
        {
            DateOnly frmDateOnly = frmOutputDate ?? Date.CurDateOnly;
            return frmDateOnly.ToString("d. MMMM yyyy") ?? "";
        }
        else
        {
            return null;
        }
    }
    public string?[] GetAdrVars()
    {
        string?[] strResult = new string[2];
        if (m_taxData.IsFrmNat)
        {
            strResult[0] = this[ETaxAdrFld.NatExpLine1].ToString();
            strResult[1] = this[ETaxAdrFld.NatExpLine2].ToString();
        }
        else
        {
            strResult[0] = this[ETaxAdrFld.LegExpLine].ToString();
            strResult[1] = this[ETaxAdrFld.LegExpLine].ToString();
        }
        return strResult;
    }


}

/*
 * An immutable value that pairs a tax cell with a reference direction and a sign, with ToString
 * producing a readable label.
 */
using IxmeFen.Defines;
using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax;

public struct RefTaxCell
{
    private readonly ITaxCell m_taxCell;
    private readonly ERefType m_refType;
    private readonly bool m_isAddition;

    public RefTaxCell(ITaxCell taxCell, ERefType refType, bool isAddition)
    {
        m_taxCell = taxCell;
        m_refType = refType;
        m_isAddition = isAddition;
    }

    public ITaxCell TaxCell { get { return m_taxCell; } }
    public ERefType RefType { get { return m_refType; } }
    public bool IsAddition { get { return m_isAddition; } }

    public override string ToString()
    {
        // Example: a description Total, addition false and GetValue give "↓ Total (-)". LstValue
        // shares the down arrow, and any other reference type gets no arrow.
        string strCellName = m_taxCell.Description + " (" + (m_isAddition ? "+" : "-") + ")";

        switch (m_refType)
        {
            case ERefType.GetValue:
                return "↓ " + strCellName;
            case ERefType.SetValue:
                return "↑ " + strCellName;
            case ERefType.LstValue:
                return "↓ " + strCellName;
            default:
                return strCellName;
        }
    }
}

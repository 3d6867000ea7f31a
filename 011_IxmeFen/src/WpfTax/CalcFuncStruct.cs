/*
 * Two builder structs hold a target TaxCell and its calculation settings until a finishing call
 * hands them over. UseEmpty passes no input cells, and UseCells passes the given ones.
 * CalcFuncBuilder forwards to InnerSetFunc together with the manual flag, and CalcCheckBuilder
 * forwards to InnerSetCheckFunc. The constructors only store values, so nothing reaches the cell
 * until one of these finishing calls runs.
 */
namespace IxmeFen.WpfTax;

public struct CalcFuncBuilder<TValue> : ICalcFuncCtor
{
    private TaxCell<TValue> m_taxCell;
    private bool m_hasManual;
    private CalcFunc<TValue>? m_calcFunc;
    private object?[]? m_calcParams;

    public CalcFuncBuilder(TaxCell<TValue> taxCell, bool hasManual, CalcFunc<TValue>? calcFunc, params object?[]? calcParams)
    {
        m_taxCell = taxCell;
        m_hasManual = hasManual;
        m_calcFunc = calcFunc;
        m_calcParams = calcParams;
    }

    public void UseEmpty()
    {
        m_taxCell.InnerSetFunc(m_hasManual, m_calcFunc, m_calcParams, null);
    }
    public void UseCells(params ITaxCell[] calcCells)
    {
        m_taxCell.InnerSetFunc(m_hasManual, m_calcFunc, m_calcParams, calcCells);
    }
}
public struct CalcCheckBuilder<TValue> : ICalcCheckCtor
{
    private TaxCell<TValue> m_taxCell;
    private CalcFunc<TValue>? m_calcFunc;
    private object?[]? m_calcParams;

    public CalcCheckBuilder(TaxCell<TValue> taxCell, CalcFunc<TValue>? calcFunc, params object?[]? calcParams)
    {
        m_taxCell = taxCell;
        m_calcFunc = calcFunc;
        m_calcParams = calcParams;
    }

    public void UseEmpty()
    {
        m_taxCell.InnerSetCheckFunc(m_calcFunc, m_calcParams, null);
    }
    public void UseCells(params ITaxCell[] calcCells)
    {
        m_taxCell.InnerSetCheckFunc(m_calcFunc, m_calcParams, calcCells);
    }
}

using System.Windows;
using System.Windows.Data;
using IxmeFen.Defines;
using IxmeFen.TaxControls;

namespace IxmeFen.WpfTax;

public class TxControls
{
    /// <summary>
    /// Resolves the object a control binds to from its data context: a cell, a table total, a table
    /// line, or null.
    /// </summary>
    public static object? EvaluateBinding(ITxBind txBind, object dataContext)
    {
        ITxFrmItem? itemFrmData = dataContext as ITxFrmItem;
        ITblCalc? itemTblCalc = dataContext as ITblCalc;
        ITaxCell? itemCell = dataContext as ITaxCell;

        // in table toer Form access is everywhere possible because we do table behind form
        // table cell or table line inside a table needs a form context (example: Bank(In)=Bank(In)+Total(VB))
        // no access from table tot context to table cell tot context in a table (else we can create loops)
        if (itemCell != null)
            return itemCell;

        // Form and person references take priority over any table setting.
        if (txBind.FrmItm != null)
            return TxBinding.ResolveFrmCell(itemFrmData, itemTblCalc, txBind);

        if (txBind.PrsItm != null)
            return TxBinding.ResolvePrsCell(itemFrmData, txBind);

        ITblLine? itemTblLine;
        ITblEditView? itemEditView = dataContext as ITblEditView;
        if (itemEditView != null)
            itemTblLine = itemEditView.Line;
        else
            itemTblLine = dataContext as ITblLine;

        if (itemFrmData != null)
        {
            // because binding to records of data tables are always needed we use the most attribute setting for this data table
            // it is not necessary that a form has always line and cell information !
            if (txBind.TblData != null)
            {
                // if table tot binding
                if (txBind.TblTot != null)
                {
                    TblView? tblView = TxBinding.EvaluateTblView(itemFrmData, txBind.TblData, txBind.TblView);
                    if (tblView != null)
                        return tblView.Page[txBind.TblPage].Tot[txBind.TblTot];

                    return null;
                }

                // if table cell binding
                if (txBind.TblCol != null)
                {
                    itemTblLine = TxBinding.EvaluateTblLine(itemFrmData, txBind.TblData, txBind.TblView, txBind.TblPage, txBind.TblRow);

                    // An inactive or missing line is returned as is instead of a cell, so the
                    // caller can watch the line and rebind once it becomes active.
                    if (itemTblLine != null && itemTblLine.IsActive)
                        return itemTblLine.Col[txBind.TblCol];

                    return itemTblLine;
                }
            }
        }
        else if (itemTblCalc != null)
        {
            // if table tot binding
            if (txBind.TblTot != null)
            {
                TblSum? tblTot = itemTblCalc.DictColTots.GetValue(txBind.TblTot);
                if (tblTot != null)
                    return tblTot.TotColumns[txBind.TblPage];

                return null;
            }
        }
        else if (itemTblLine != null)
        {
            // if table cell binding
            if (txBind.TblCol != null)
            {
                if (itemTblLine.IsActive)
                    return itemTblLine.Col[txBind.TblCol];
                return itemTblLine;
            }
        }

        return null;
    }

    /// <summary>
    /// Nothing happens when the context is unchanged. A new binding is only made for an ITaxCell,
    /// so other contexts leave the property unbound.
    /// </summary>
    public static void UpdateBinding(object? oldContext, object? newContext, FrameworkElement targetControl, DependencyProperty targetProperty, string boundPropertyName, BindingMode bindingMode = BindingMode.TwoWay)
    {
        if (oldContext != newContext)
        {
            BindingHelper.ClearTaxBinding(targetControl, targetProperty);
            if (newContext != null && newContext is ITaxCell)
                BindingHelper.CreateTaxBinding(targetControl, targetProperty, bindingMode, newContext, boundPropertyName);
        }
    }
}

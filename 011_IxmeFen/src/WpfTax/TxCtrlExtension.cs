using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using IxmeFen.TaxControls;
using IxmeFen.WpfControls;

namespace IxmeFen.WpfTax;

public static class TxCtrlExtension
{
    public static void ProcessTxInit(this ITxCtrl txCtrl)
    {
        // Controls that already have a cell context are skipped, which avoids binding twice.
        if (!txCtrl.IsCellContext && txCtrl.HostControl.DataContext is not null)
            txCtrl.ProcessTxCellContext(null, txCtrl.HostControl.DataContext);
    }

    public static void ProcessTxLoaded(this ITxCtrl txCtrl)
    {
        if (txCtrl.FormReference?.IsAlive ?? false)
            txCtrl.ProcessTxCellContext(txCtrl.CellContext, txCtrl.FormReference.Target);
    }

    public static void ProcessTxUnloaded(this ITxCtrl txCtrl)
    {
    }

    public static void ProcessTxDatacontext(this ITxCtrl txCtrl, object? newValue)
    {
        // Before initialization the line and cell state is only reset; binding waits until the
        // control is initialized.
        if (!txCtrl.HostControl.IsInitialized)
        {
            txCtrl.LineReference = null;
            txCtrl.IsLineDirty = false;
            txCtrl.IsCellContext = false;
            txCtrl.CellContext = default;
        }
        else
        {
            txCtrl.ProcessTxCellContext(txCtrl.CellContext, newValue);
            // Combo boxes also bind their selected item to ChoiceCurrent of the cell.
            if (txCtrl.IsCellContext && txCtrl.CtrlType == ECtrlType.ComboBox)
                TxControls.UpdateBinding(default, txCtrl.CellContext, (FrameworkElement)txCtrl, TxCombo.SelectedItemProperty, "ChoiceCurrent");

            txCtrl.HostControl.UpdateLayout();
        }
    }

    public static void ProcessTxLineNPC(this ITxCtrl txCtrl, TblLine? tblLine, PropertyChangedEventArgs eArgs)
    {
        // Only activation and row changes affect which cell a line control shows.
        if (eArgs.PropertyName.IsAnyOf("IsActive", "TblRow"))
        {
            // weil nach tblline.isactive false sofort true kommt muss sicher true sein und neu gesetzt werden
            // wird das bei else vergessen kann der wert nicht z.b. false gesetzt werden wenn IsActive und ein andere Property Change ankommt.
            // ein anderer PropertyChange ist z.b block -draggin als IsActive=-1 set tlbline.IsActive=0 wird ignoriert
            // es kommt aber nach -draggin IsActive=0 zu setzen als IsActive=-1
            if (eArgs.PropertyName.Equals("IsActive"))
            {
                if (!(tblLine?.IsActive ?? false))
                    txCtrl.IsLineDirty = true;
            }

            // Deferred to the dispatcher. The current cell context is captured so a stale update
            // is skipped if the context changed before it runs.
            object? orgCellContext = txCtrl.CellContext;
            txCtrl.HostControl.Dispatcher.InvokeForgetOnNormal(() => txCtrl.UpdateTxLineBinding(orgCellContext, tblLine));
        }
    }

    private static void UpdateTxLineBinding(this ITxCtrl txCtrl, object? orgCellContext, TblLine? tblLine)
    {
        if (txCtrl.CellContext == orgCellContext && txCtrl.IsLineNPC)
        {
            if (tblLine?.IsActive == true)
            {
                if (tblLine != txCtrl.HostControl.DataContext || txCtrl.IsLineDirty)
                {
                    txCtrl.ProcessTxCellContext(txCtrl.CellContext, tblLine);
                    if (txCtrl.IsCellContext && txCtrl.CtrlType == ECtrlType.ComboBox)
                        TxControls.UpdateBinding(default, txCtrl.CellContext, (FrameworkElement)txCtrl, TxCombo.SelectedItemProperty, "ChoiceCurrent");

                    txCtrl.HostControl.UpdateLayout();
                }

                // After the line is active and bound, nothing is pending any more.
                txCtrl.IsLineDirty = false;
            }
            else
            {
                // ReSharper disable once RedundantCheckBeforeAssignment
                if (txCtrl.CellContext is not null && txCtrl.IsLineNPC)
                {
                    // An inactive line unbinds the cell state and drops the cell context; dirty
                    // makes sure the next activation rebinds.
                    TxControls.UpdateBinding(txCtrl.CellContext, default, (FrameworkElement)txCtrl, txCtrl.DPCellState, txCtrl.DPCellState.Name, BindingMode.OneWay);
                    txCtrl.ProcessTxCellContext(txCtrl.CellContext, default);
                    txCtrl.HostControl.UpdateLayout();
                }

                txCtrl.IsLineDirty = true;
            }
        }
    }

    internal static void ProcessTxCellContext(this ITxCtrl txCtrl, object? oldValue, object? newValue)
    {
        object? txContext = default;
        ITblLine? itemLine = txCtrl.HostControl.DataContext as ITblLine;
        if (itemLine != null)
            txCtrl.HostControl.AllowDrop = true;

        // A value of -2 for a view, page or row means the control is not bound and nothing is
        // resolved.
        if (txCtrl.FrmData != null && txCtrl.FrmView == TxBind.Binding)
            return;

        if (txCtrl.TblData != null)
        {
            if (txCtrl.TblView == TxBind.Binding || txCtrl.TblPage == TxBind.Binding || txCtrl.TblRow == TxBind.Binding)
                return;
        }

        // line not exists and new row is selected
        // the line was deleted. reset this form data to the emty default, but Is there no row we must reset to defaults
        // old meachanism Tblpage -1 => take the default table row
        // sample Kostendata Mobilitioty Page 1
        // overwrite old weak reference to new row. A TblRow = -1 is also valid
        // when the line don't have a row anymore the table line is not TblEdit later
        if (txCtrl.FormReference == null && txCtrl.TblData != null && txCtrl.TblRow != -1)
        {
            // Kept as a weak reference so the control does not keep the form alive;
            // ProcessTxLoaded uses it to resolve again.
            txCtrl.FormReference = new WeakReference(newValue);
        }

        // if line NPC is true, remove cell handler
        if (txCtrl.IsLineNPC)
        {
            // The handler is removed before resolving again, so a control never listens to two
            // lines.
            if (txCtrl.LineReference.Target is TblLine tragetLine)
                tragetLine.PropChanged.DelHandler(txCtrl.OnLineNPC);

            txCtrl.LineReference = default;
            txCtrl.IsLineDirty = false;
            txCtrl.IsLineNPC = false;
        }

        if (newValue != null)
        {
            txContext = TxControls.EvaluateBinding(txCtrl, newValue);

            txCtrl.CellContext = txContext as ITaxCell;

            if (itemLine == null)
            {
                if (txContext is ITblLine txLine)
                {
                    itemLine = txLine;

                    if (txLine.IsActive)
                        txCtrl.CellContext = txLine.Col[txCtrl.TblCol];
                    else
                        txCtrl.CellContext = null;
                }
            }

            TxControls.UpdateBinding(oldValue, txCtrl.CellContext, (FrameworkElement)txCtrl, txCtrl.DPCellState, txCtrl.DPCellState.Name, BindingMode.OneWay);

            // Sets DPIsCellContext through SetCurrentValue so bindings and styles on that property
            // are kept.
            txCtrl.HostControl.SetCurrentValue(txCtrl.DPIsCellContext, txCtrl.CellContext != null);
        }
        else if (oldValue != null)
        {
            TxControls.UpdateBinding(oldValue, null, (FrameworkElement)txCtrl, txCtrl.DPCellState, txCtrl.DPCellState.Name, BindingMode.OneWay);
            txCtrl.CellContext = null;
            txCtrl.HostControl.SetCurrentValue(txCtrl.DPIsCellContext, false);
        }

        // if line is not active only the is active == trigges the update
        // injection between is impossible (multi thread injections)
        if (!txCtrl.IsLineNPC && txContext is TblLine contextLine)
        {
            // Subscribed only once while the referenced line is still alive.
            if (txCtrl.LineReference?.IsAlive != true)
            {
                txCtrl.LineReference = new WeakReference(contextLine);

                // when Cell Context is null after table line context was changed. is not nescesairy if cell context is valid all values updates
                txCtrl.IsLineDirty = txCtrl.CellContext == null;

                // is Line Property NPC for table line value updates
                txCtrl.IsLineNPC = true;
                // The line is held weakly, but its event keeps a handler to this control until it
                // is removed above.
                contextLine.PropChanged.AddHandler(txCtrl.OnLineNPC);
            }
        }
    }

    public static bool CheckTxLineInit(this ITxCtrl txCtrl)
    {
        // When activation is enabled, a dirty line that is still inactive is initialized; the
        // result is true whenever activation was due.
        if (txCtrl.IsLineDirty && (bool)txCtrl.HostControl.GetValue(TxBinding.TblLineActivationProperty))
        {
            if (txCtrl.LineReference?.IsAlive ?? false)
            {
                TblLine tblLine = (TblLine)txCtrl.LineReference.Target;
                if (!tblLine.IsActive)
                    tblLine.InitLine();
            }

            return true;
        }

        return false;
    }

    public static void OnTxStyleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
    {
        if (obj == null)
            return;

        FrameworkElement element = (FrameworkElement)obj;

        Style newStyle = (Style)args.NewValue;

        // At design time a sealed copy of the style is applied. At run time the setters are copied
        // as local values and the Style property is not set.
        if (DesignerProperties.GetIsInDesignMode(obj))
        {
            Style coloredStyle = new(element.GetType());
            foreach (Setter newSetter in newStyle.Setters)
                coloredStyle.Setters.Add(new Setter(newSetter.Property, newSetter.Value));

            coloredStyle.Seal();

            element.Style = coloredStyle;
        }
        else
        {
            if (newStyle != null)
                foreach (Setter setter in newStyle.Setters)
                    element.SetValue(setter.Property, setter.Value);
        }
    }
}

/*
 * Lets a TxTable reorder its rows by drag and drop. StartDrag records the focused column, or else
 * the home column, and Dropped passes that column to MoveRow with the source and target rows.
 * Ending or cancelling the drag clears it.
 */
using System.Windows;
using System.Windows.Input;
using IxmeFen.Mvvm;
using IxmeFen.TaxControls;
using IxmeFen.WpfTax;
using GongSolutions.Wpf.DragDrop;

namespace IxmeFen.WpfControls;

public class TxTableDragHandler : IDragSource
{
    private TxTable TxTable { get; init; }
    private object? ColFocus { get; set; }

    public TxTableDragHandler(TxTable txTable) => TxTable = txTable;

    public bool CanStartDrag(IDragInfo dragInfo) => true;

    public void DragCancelled() => ColFocus = null;

    public void DragDropOperationFinished(DragDropEffects operationResult, IDragInfo dragInfo) => ColFocus = null;

    public void Dropped(IDropInfo dropInfo)
    {
        if (dropInfo.Data is TblLine tblLineFrom && dropInfo.TargetItem is TblLine tblLineTo)
            TxTable.TblCalc?.MoveRow(tblLineFrom.TblRow, tblLineTo.TblRow, ColFocus);
    }

    public void StartDrag(IDragInfo dragInfo)
    {
        IInputElement? focusElemen = Keyboard.FocusedElement;
        ColFocus = (focusElemen as ITxCtrl)?.CellContext?.CalcCol;
        if (ColFocus == null)
            ColFocus = TxTable.TblCalc?.HomeColumn;

        // Only the first dragged item is carried; with none, no drop effect is allowed.
        dragInfo.Data = dragInfo.SourceItems.Cast<object?>().FirstOrDefault();
        dragInfo.Effects = dragInfo.Data != null ? DragDropEffects.Copy | DragDropEffects.Move : DragDropEffects.None;
    }

    public bool TryCatchOccurredException(Exception exception) => false;
}

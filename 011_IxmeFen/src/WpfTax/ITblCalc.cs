/*
 * Declares a calculated tax table that raises property changes and exposes its lines, page layout,
 * column totals and line commands. Its lines are ITblLine objects that point back to it through
 * Calc, so the table and its lines call into each other. Tables can be chained through trigger
 * lists, so that work on one schedules asynchronous Task actions on others. The whole table state
 * round-trips as a byte array.
 */
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Async;
using IxmeFen.TaxDefines;

using System;
using System.Collections.Generic;
using System.ComponentModel;


namespace IxmeFen.WpfTax
{
  //-------------------------------------------------------------------
  // Interface für Calc-TableType ...

  public interface ITblCalc : INotifyPropertyChanged
  {
    //-------------------------------------------------------------------
    // Allgemeine Informationen

    PropChangedRef PropChanged { get; }
    EventRef<EventArgs> TableRowsChanged { get; }
    bool HasData { get; }
    int RowCount { get; }
    int PageCount { get; }
    /// <summary>
    /// PageRowOffset and PageRowCount are int arrays that sit beside PageCount, and GetPageFirstRow
    /// and GetHasTotal below take a page index.
    /// </summary>
    int[] PageRowOffset { get; }
    int[] PageRowCount { get; }

    NotifyUICollection<ITblLine> TblLines { get; }
    TaxData TaxData { get; }
    object KeyData { get; }
    int KeyView { get; }

    /// <summary>
    /// Totals are keyed by object, which matches the object-typed keys that the AddTot overloads
    /// accept.
    /// </summary>
    Dict<object, TblSum> DictColTots { get; }
    ICollection<int> ListColKeys { get; }
    List<int> ListTotKeys { get; }
    TblPage[] DictTblPage { get; }

    //-------------------------------------------------------------------
    // Current-Table-Command-Handling

    Action<TblLine> InitLineData { get; }
    /// <summary>
    /// Line operations are VMCommand objects that views can bind to, while InitLineData is a plain
    /// delegate that takes the concrete TblLine.
    /// </summary>
    VMCommand InitLineCmd { get; }
    VMCommand ShutLineCmd { get; }
    VMCommand EmptyLineCmd { get; }
    VMCommand InsertLineCmd { get; }
    VMCommand RemoveLineCmd { get; }
    VMCommand MoveLineUpCmd { get; }
    VMCommand MoveLineDnCmd { get; }


    //-------------------------------------------------------------------
    // Createor-Callbacks
    
    bool AllowUpdateLine(ITblLine TblLine, object taxColumn, object oldValue, object newValue);
    bool AllowTriggerInvoke(ITblLine TblLine, object taxColumn);
    ITaxCell CreateCol(ITblLine TblLine, object taxColumn);
    int IncrementAbsRow();
    bool IsColDepreceated(ITblLine TblLine, object taxColumn);

    //-------------------------------------------------------------------
    // Line-Operations
    void InitData(
      object keyData, int keyView,
      TaxData taxData, object taxForm,
      Type colType, int rowCount,
      int[] rowPagination,
      int initCount, object[] totColumns);

    void AddTot(object tblCol);

    /// <summary>
    /// This overload keeps the total key apart from the summed column, so the two can differ.
    /// filterFunc is a predicate over each ITblLine, and colTrigger takes zero or more columns.
    /// </summary>
    void AddTot(
      object totKey, object taxColumn, 
      Func<ITblLine, bool> filterFunc,
      params object[] colTrigger);

    void AddChk(params object[] chkColumns);

    /// <summary>
    /// lockTable defaults to false, and EndUpdate takes no flag, so the implementation must keep
    /// whatever BeginUpdate set until EndUpdate is called.
    /// </summary>
    void BeginUpdate(bool lockTable = false);
    void EndUpdate();

    bool GetHasTotal(int pageIndex);
    int GetPageFirstRow(int pageIndex);
    void InsertRowAt(int tableRow, bool doNotify);
    void RemoveRowAt(int tableRow, bool doNotify);

    void SwapRows(int tableRow1, int tableRow2, object colFocus);
    void MoveRow(int tableRow, int tablePos, object colFocus);

    /// <summary>
    /// Both methods start from a data row index: one returns its line, the other the matching table
    /// row index.
    /// </summary>
    ITblLine GetAbsLine(int datRow);
    int GetTableRow(int datRow);

    void ClearValues();
    void UpdateChanges();
    void RemoveCurrent();
    int ActiveRowCount { get; }
    int HasDataRowCount { get; }
    int ChkDataRowCount { get; }
    bool LeadingEmptyRow { get; }

    void RecalcActiveRows(); // Serialize Support...

    /// <summary>
    /// dstPos is passed by ref, so a caller can keep one position across several calls and then
    /// pass it on to CleanUpViewRows.
    /// </summary>
    ITblLine AttachViewLine(ref int dstPos, ITblLine srcLine);
    void CleanUpViewRows(int startPos);

    //------------------------------------------------------------------
    // Manual recalc-support:
    
    void ManualRecalcTots(object taxColumn = null);
    /// <summary>
    /// It takes the same two backup flags as ITblLine.EmptyValues, but without the index.
    /// </summary>
    void ManualEmptyValues(
      bool createBackup,
      bool cleanupBackup);

    void ManualRecalcValues();

    //------------------------------------------------------------------
    // Multi-Table triggering:

    TimerQueueHelper<bool> TriggerQueue { get; }
    /// <summary>
    /// Actions return a Task, and AddTrigger pairs each one with a delay in milliseconds.
    /// </summary>
    List<Func<ITblCalc, System.Threading.Tasks.Task>> TriggerActions { get; }
    List<ITblCalc> ListTableRefs { get; }
    List<ITblCalc> ListTableCalls { get; }
    void AddTrigger(
      int msDelay,
      Func<ITblCalc, System.Threading.Tasks.Task> triggerAction);
    void AddTriggerRef(ITblCalc tblCalc);
    void AddTriggerCall(ITblCalc tblCalc);
    void InvokeTrigger();

    //------------------------------------------------------------------
    // Docked-Focus:

    ITblLine CurrentLine { get; set; }
    object FocusedColumn { get; set; }
    object HomeColumn { get; }

    //------------------------------------------------------------------
    // Rows-sort/move-block flag: pay attention in ClockViewModel!
    
    bool BlockMoveLines { get; set; }

    //------------------------------------------------------------------
    // Row/column-filter:

    Predicate<object> FilterPredicate { get; set; }

    //------------------------------------------------------------------
    // Serialization support...

    byte[] GetRawData();
    void SetRawData(byte[] rawData);
  }
}

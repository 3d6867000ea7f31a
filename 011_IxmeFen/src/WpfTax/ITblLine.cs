/*
 * Declares one row of an ITblCalc table. Init takes its table, row and active flag, cells are
 * reached through object-typed columns, and the row serializes itself to bytes.
 */
using IxmeFen.Value;
using System;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Table line interface...
  /// </summary>
  public interface ITblLine
  {
    // Object access and identification...

    void Init(ITblCalc tblCalc, int tblRow, bool isActive);
    bool IsCurrent { get; set; }
    bool IsActive { get; }
    /// <summary>
    /// These three row indices match the absolute, data and table rows that ITblCalc converts
    /// between.
    /// </summary>
    int AbsRow { get; }
    int DatRow { get; }
    int TblRow { get; }
    string LineNumber { get; }
    bool HasData { get; }
    bool NeedSerialize { get; }
    ITblCalc Calc { get; }
    TblCols Col { get; }
    bool SkipSum { get; }
    int TaxYear { get; }

    // Object manipulation and life-cycle

    void InitLine();
    void ShutLine();
    void EmptyLine();
    /// <summary>
    /// It takes the same backup flags as ITblCalc.ManualEmptyValues, plus an index.
    /// </summary>
    void EmptyValues(
      int index, 
      bool createBackup,
      bool cleanupBackup);
    void RecalcValues();
    void InitProps();
    void ApplyUpdateCell(
      object taxColumn, 
      object oldValue, 
      object newValue);
    bool AllowUpdateLine(
      object taxColumn, 
      object oldValue, 
      object newValue);

    // Access and modification of cell implementation...

    ITaxCell GetColCell(
      object taxColumn, 
      bool createMissing = true);
    ITaxCell GetColValCell(
      object taxColumn);
    /// <summary>
    /// The ref parameter lets a caller keep the typed cell in its own variable, which the call can
    /// fill or replace.
    /// </summary>
    ITaxCell<TResult> GetColValCell<TResult>(
      ref ITaxCell<TResult> refCell,
      object taxColumn);

    string GetXmlString(object taxColumn);
    string GetXmlIntString(object taxColumn);
    string GetXmlDecString(object taxColumn);
    DateTime GetXmlDateTime(object taxColumn);
    string[] GetTaskItemInfo(ITaxCell taxCell);
    void ShutColCell(object taxColumn);

    // Object operation over-all and beyond...
    
    void SetTableRow(int newValue);
    /// <summary>
    /// The direction uses the WPF FocusNavigationDirection values.
    /// </summary>
    ITaxCell GetNeighbor(
      ITaxCell taxCell, 
      System.Windows.Input.FocusNavigationDirection direction);
    void CloneFrom(ITblLine srcLine);

    // Serialization support...

    byte[] GetRawData();
    void SetRawData(byte[] rawData);

  }
}

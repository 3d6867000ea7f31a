/*
 * Declares the contract a tax-form cell offers to forms, tables and other cells. A cell is first
 * bound with InitCell, then configured by one of the calculation setters, then read and written
 * through the typed value members. In TaxCell, the sum, reference and function setters hand their
 * links to a calculation object created on first use. Unless hasManual is true, they also make the
 * cell read-only; ClearCalcRefs and ShutCell undo them. Values set by any path pass the range and
 * rounding checks before reaching EditValue, and CellState holds the manual, read-only, forwarding
 * and task flags.
 */
using IxmeFen.Defines;
using IxmeFen.Serializer;
using IxmeFen.TaxDefines;
using IxmeFen.Value;
using IxmeFen.WpfControls;
using IxmeFen.Events;
using System;
using System.Collections.Generic;
using System.Windows;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface TaxCell for TaxValue ...
  /// Participates in TaxCalculation.
  /// </summary>
  public interface ITaxCell : INotifyValueChanged
  {
    //---------------------------------------------------------
    // Manual (de)initialization of cell state and connection:

    void InitCell(
      TaxData taxData,
      ETaxDict taxDict,
      object taxForm,
      object keyData,
      int keyView,
      object keyItm,
      EFrmCol frmCol,
      EPrsCol prsCol,
      ECellFmts cellFmts);
    /// <summary>
    /// In TaxCell, clears every link of the calculation object and resets CellState to None; a
    /// later setter creates a fresh calculation object.
    /// </summary>
    void ShutCell();
    void AttachTable(ITblLine TblLine, object calcCol);
    /// <summary>
    /// Has no effect in TaxCell once a sum, a reference without hasManual, or SetEditCells has made
    /// the cell non-editable.
    /// </summary>
    void SetReadOnly(bool newState);
    void SetShowZero(bool newState);
    void SetDescription(string description);

    //---------------------------------------------------------
    // Basic properties:

    object DataKey { get; }
    int ViewKey { get; }
    object TaxKey { get; }
    EFrmCol FrmCol { get; }
    EPrsCol PrsCol { get; }

    //---------------------------------------------------------
    // Cell attributes: transparent as labeled item in TaxDict

    ETaxDict TaxDict { get; }
    int TaxYear { get; }
    EBtonValue TagValue { get; }
    bool IsTaxVal { get; }
    bool IsEnumVal { get; }

    //---------------------------------------------------------
    // Cell value: public interface variants

    decimal DecimalVal { get; }
    double DoubleVal { get; }
    /// <summary>
    /// For enum cells in TaxCell this is the key of the current choice, or 0 when none is chosen.
    /// </summary>
    int Int32Val { get; }
    bool BooleanVal { get; }
    string StringVal { get; }
    DateOnly DateOnlyVal { get; }
    TEnum GetEnumVal<TEnum>();
    bool IsBlocked { get; }
    /// <summary>
    /// True when both the calculated value and the calculated text are empty under the same rules
    /// IsEmpty uses.
    /// </summary>
    bool IsCalcEmpty { get; }
    /// <summary>
    /// Checks against 1 January through 31 December of TaxYear; for 2023 that is 2023-01-01 to
    /// 2023-12-31.
    /// </summary>
    void SetCheckTaxYear(bool autoCorrect);

    //---------------------------------------------------------
    // LINEAR variant 1: straight-line cell reference

    ITaxCell AddTotSum(params ITaxCell[] addCells);
    /// <summary>
    /// Each sum setter returns the cell itself for chaining and blocks editing; passing a null list
    /// leaves the cell editable.
    /// </summary>
    ITaxCell SubTotSum(params ITaxCell[] subCells);
    /// <summary>
    /// Without hasManual the cell becomes blocked and non-editable; with it, a manual entry may
    /// replace the calculated value.
    /// </summary>
    ITaxCell SetRefVal(bool hasManual, ITaxCell refCell);
    ITaxCell AddRefSum(bool hasManual, params ITaxCell[] refCells);
    ITaxCell SubRefSum(bool hasManual, params ITaxCell[] refCells);

    //---------------------------------------------------------
    // LINEAR variant 2: bidirectional cell reference (transfer)

    void SetTxtGetFrom(bool hasManual, params ITaxCell[] refCells);
    void SetRefInfo(params ITaxCell[] refCells);
    void SetTxtInfo(params ITaxCell[] putCells);
    /// <summary>
    /// SetGetInfo registers its cells as list references, while SetRefInfo and SetTxtInfo register
    /// theirs as set-value references.
    /// </summary>
    void SetGetInfo(params ITaxCell[] refCells);

    //---------------------------------------------------------
    // Internal use only !!!

    List<RefTaxCell> RefCells { get; }
    List<TaxSubEdit> EditCells { get; }
    List<ITaxCell> CalcCells { get; }
    void SetEditCells(
      ITaxCell[] txtCells,
      ITaxCell[] nrmCellsS, ITaxCell[] cndCellsS, ITaxCell[] altCellsS,
      ITaxCell[] nrmCellsF, ITaxCell[] cndCellsF, ITaxCell[] altCellsF);

    //------------------------------------------------------------
    // CHECK evauation (EDevalType.EvalSubCalcCheck):

    void SetRounding(
      int floorExp,
      int ceilingExp,
      bool useRounding = false,
      int decimalPlaces = 2);

    /// <summary>
    /// Both bounds are read as tax values, and a range applies only if either one holds a value.
    /// With autoCorrect, later values are clamped to the bounds; otherwise out-of-range values are
    /// only flagged NotValid.
    /// </summary>
    void SetMinMax(
      object minValue,
      object maxValue,
      bool autoCorrect);

    /// <summary>
    /// The builder receives the cell as a TaxCell of the named value type, so the cell's own type
    /// has to match it.
    /// </summary>
    ICalcCheckCtor SetCalcCheck(
      CalcFunc<ValInt32> calcFunc,
      params object[] calcParams);

    ICalcCheckCtor SetCalcCheck(
      CalcFunc<ValDblK1> calcFunc,
      params object[] calcParams);

    ICalcCheckCtor SetCalcCheck(
      CalcFunc<ValDateOnly> calcFunc,
      params object[] calcParams);

    void SetDelay(int delayTime);

    //---------------------------------------------------------
    // MORE EVAL: EDevalType.EvalSubCalcFunc/-Dlg:

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValInt32> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValInt16> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDblC01> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDblC05> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDblK1> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDblK100> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDblMicro> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDecK10> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValDecK100> calcFunc,
      params object[] calcParams);

    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<ValBool> calcFunc,
      params object[] calcParams);

    /// <summary>
    /// For string cells the result goes to the text value rather than the calculated value.
    /// </summary>
    ICalcFuncCtor SetCalcFunc(
      bool hasManual,
      CalcFunc<string> calcFunc,
      params object[] calcParams);

    /// <summary>The cell's own value type named by the caller (SetCalcFunc&lt;ValDblC01&gt;).</summary>
    ICalcFuncCtor SetCalcFunc<TVal>(
      bool hasManual,
      CalcFunc<TVal> calcFunc,
      params object[] calcParams);

    void SetCalcDlg(
      CalcFunc<ValInt32> calcDlg,
      object[] calcParams);
    /// <summary>
    /// Registers the cells whose changes drive the calculation, without setting a function.
    /// </summary>
    void SetHooks(
      params ITaxCell[] refCells);

    //---------------------------------------------------------
    // EDevalType.ValMltVal

    void SetMltVal(
      bool hasManual,
      ITaxCell arg1Cell,
      ITaxCell arg2Cell,
      decimal decMultiply,
      MidpointRounding roundType);
    /// <summary>
    /// With a factor cell, both referenced cells and decMultiply feed the product; with a fixed
    /// value, the one cell and that value. Giving a rounding mode adds it to the parameters.
    /// </summary>
    void SetMltVal(
      bool hasManual,
      ITaxCell arg1Cell,
      ITaxCell arg2Cell,
      decimal decMultiply = 1M);
    void SetMltVal(
      bool hasManual,
      ITaxCell arg1Cell,
      decimal arg2Value,
      MidpointRounding roundType);
    void SetMltVal(
      bool hasManual,
      ITaxCell arg1Cell,
      decimal arg2Value);

    //---------------------------------------------------------
    // EDevalType.ValDivVal

    void SetDivVal(
      bool hasManual,
      ITaxCell arg1Cell,
      ITaxCell arg2Cell,
      decimal decMultiply = 1M);
    /// <summary>
    /// As with the multiply setters, the divisor is either a second cell with a scaling factor or a
    /// fixed value.
    /// </summary>
    void SetDivVal(
      bool hasManual,
      ITaxCell arg1Cell,
      decimal arg2Value);

    //---------------------------------------------------------
    // EDevalType.ValCmpMin

    void SetCmpMin(
      bool hasManual,
      params ITaxCell[] refCells);

    //---------------------------------------------------------
    // EDevalType.ValCmpMax

    void SetCmpMax(
      bool hasManual,
      params ITaxCell[] refCells);

    //---------------------------------------------------------
    // EDevalType.ValCndVal

    void SetCndVal(
      bool hasManual,
      ITaxCell cmpCell,
      ETaxValCheck cmpCheck,
      int cmpVal,
      ITaxCell trueCell,
      ITaxCell falseCell = null);

    /// <summary>
    /// Compares cmpCell with cmpVal by cmpCheck and yields trueVal or falseVal, which are fixed
    /// values instead of cells.
    /// </summary>
    void SetCndVal(
      bool hasManual,
      ITaxCell cmpCell,
      ETaxValCheck cmpCheck,
      int cmpVal,
      object trueVal,
      object falseVal);

    //---------------------------------------------------------
    // (Re)set procedures

    void SetDefault(bool hasManual, object defVal);
    /// <summary>
    /// Sets a placeholder function with hasManual true, so the cell accepts manual entries under
    /// the manual-swap rules; SetAllowManTxt does the same.
    /// </summary>
    void SetAllowManVal();
    void SetAllowManTxt();
    /// <summary>
    /// Any calculation setter turns this on; while set, a filled cell is flagged HasCalc instead of
    /// HasData.
    /// </summary>
    void SetCalcSign(bool newValue);
    void SetCalcTaxAdr(bool isAdrUpdate);
    /// <summary>
    /// The action runs after each cell-state update while the tax data is accessible.
    /// </summary>
    void SetChangeAction(Action changeAction);
    void ApplyToggleTo(bool isActive, ITaxCell toggleCell);

    //---------------------------------------------------------
    // Enum mode value conversions:

    void SetChoicesList(
      ECellFmts cellFmts,
      Func<IEnumItem, bool> _filterFunc = null);
    /// <summary>
    /// Replaces the choices without filtering and without selecting an entry.
    /// </summary>
    void SetChoicesList(IEnumItem[] choiceList);
    IEnumItem[] ChoiceList { get; }
    IEnumItem ChoiceCurrent { get; set; }
    Type EnumType { get; }
    /// <summary>
    /// Setting it selects the choice with that key; an unknown key selects nothing and resets the
    /// value to its default.
    /// </summary>
    int EnumValue { get; set; }

    //---------------------------------------------------------
    // TSelectCols mode evaluation:

    bool IsChecked { get; }
    bool NotChecked { get; }

    //---------------------------------------------------------
    // Operation methods:

    void ClearCalcRefs(
      bool clearCheck = true,
      bool clearTots = true,
      bool clearCalc = true);
    /// <summary>
    /// Leaves manual-entry mode if it is active; otherwise it resets the value to choice 0 or the
    /// default.
    /// </summary>
    void ClearEdit();
    void ClearValue();
    void ToggleForward();
    void ToggleMarkZero();
    void ToggleTaskItem(DependencyObject hostControl);
    /// <summary>
    /// With createBackup the current value is only remembered. With compareBackup the value is
    /// cleared only if it was in use at backup time and the cell was not loaded with beforeLoad.
    /// </summary>
    void EmptyValue(bool createBackup, bool compareBackup);
    /// <summary>
    /// Runs the calculation with state updates held back, then refreshes the cell state once;
    /// notifyFull also raises a change for every property.
    /// </summary>
    void RecalcValue(bool notifyFull = false);

    object GetObjVal();
    void SetObjVal(object newValue);
    IVal GetTaxVal();
    void SetTaxVal(IVal newValue);
    /// <summary>
    /// Stores the value directly, without validation or change tracking, and notifies the UI only
    /// if it differs from the backup. A null value is kept as OrgValue and otherwise ignored.
    /// </summary>
    void InitValue(object newValue, bool beforeLoad = false);
    void SetCalcVal(object newValue);
    void SetTextVal(string newValue);
    string GetXmlString();
    string GetXmlIntString(bool allowNull = false);
    string GetXmlDecString();
    DateTime GetXmlDateTime();
    /// <summary>
    /// Holds two entries. Without a table line, a description starting with "[" yields only the
    /// text after "] ", and the second entry stays null.
    /// </summary>
    string[] GetTaskItemInfos();

    void NotifyUI();
    void NotifyFull();
    void TrackCellFocus();
    /// <summary>
    /// Toggles DataChanged so bindings see a change, sets RequestFocus, moves the table focus to
    /// this column, then clears RequestFocus again.
    /// </summary>
    void RequestCellFocus();

    /// <summary>
    /// Returns null for info cells and for cells with neither manual entry nor content. Otherwise
    /// it returns the state as an unsigned 16-bit value followed by the bound value.
    /// </summary>
    byte[] GetRawData();
    /// <summary>
    /// Drops transient flags and skips manually overwritten values in forwarded data when so
    /// configured. It then merges the stored flags into the current state.
    /// </summary>
    void SetRawData(byte[] rawData, bool fullNotify = false);

    //---------------------------------------------------------
    // State properties:

    ECellState CellState { get; set; }
    bool IsForwarded { get; set; }
    bool IsBoxedFont { get; }
    bool IsColStop { get; }

    //---------------------------------------------------------
    // Cell content strings:

    string Description { get; }
    string EditText { get; set; }
    string DisplayText { get; }
    string PrintText { get; }

    //---------------------------------------------------------
    // Check for cell conditions:

    bool IsEmpty { get; }
    bool IsUsed { get; }
    bool IsContent { get; }
    /// <summary>
    /// Setting it works only on cells that allow a manual swap, and it always resets the value.
    /// </summary>
    bool IsManualEntry { get; set; }
    bool IsTaskItem { get; }
    /// <summary>
    /// Defaults to FixSuffix; SetValFmt switches it to FormatStr.
    /// </summary>
    EValFormat TaxValFormat { get; set; }
    /// <summary>
    /// Custom separators go into a copy of the current culture. Typed text has that decimal
    /// separator replaced by a dot before parsing.
    /// </summary>
    void SetValFmt(
      ETaxValString fmtString,
      string grpSign = null,
      string decSign = null);
    Defines.ETxtFmtResult CustomFormat { get; set; }
    object TaxForm { get; }
    ITblLine TblLine { get; }
    object CalcCol { get; }
    /// <summary>The value (its name is the one ValueChanged tells).</summary>
    object EditValue { get; }
    TaxData TaxData { get; }
  }

  //-------------------------------------------------------------
  // Interfejs Value: with Type specification & extensions...

  public interface ITaxCell<TValue> : ITaxCell
  {
    TValue GetValue();
    void SetValue(TValue newValue);
    TValue MinValue { get; }
    TValue MaxValue { get; }
    /// <summary>
    /// The value last passed to InitValue, even when that value is null.
    /// </summary>
    object OrgValue { get; }
  }
  
}

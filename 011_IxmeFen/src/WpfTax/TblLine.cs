using IxmeFen.Events;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Serializer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace IxmeFen.WpfTax
{
  /// <summary>
  /// One row of a tax table (the base of every TLine_*). Its cells are made by the table
  /// (ITblCalc.CreateCol) on first use per column; an active line saves its cells and its
  /// data row, a shut line has none. The lines' own formulas go into InitLineFunc.
  /// </summary>
  public class TblLine : PropNotify, ITblLine
  {
    private readonly DictIntOf<ITaxCell> m_cells = new();
    private bool m_isActive;
    private bool m_isCurrent;

    public TblLine()
    {
      Col = new TblCols(this);
      DatRow = -1;
    }

    public ITblCalc Calc { get; private set; }
    public TaxData TaxData => Calc?.TaxData;
    public TblCols Col { get; }
    public int AbsRow { get; private set; }
    public int DatRow { get; set; }
    public int TblRow { get; private set; }
    public int TaxYear => Calc?.TaxData?.TaxYear ?? 0;
    public string LineNumber => GetLineDisplay();
    public bool HasData => IsActive && GetHasData();
    public virtual bool NeedSerialize => IsActive;
    public bool SkipSum { get; set; }

    public bool IsActive
    {
      get { return m_isActive; }
      private set { SetPropChanged(ref m_isActive, value); }
    }

    public bool IsCurrent
    {
      get { return m_isCurrent; }
      set
      {
        if (SetPropChanged(ref m_isCurrent, value))
        {
          if (value) EnterLineEdit(); else ExitLineEdit();
        }
      }
    }

    public void Init(ITblCalc tblCalc, int tblRow, bool isActive)
    {
      Calc = tblCalc;
      TblRow = tblRow;
      DatRow = tblRow;
      if (isActive)
      {
        InitLine();
      }
    }

    // === line life cycle =================================

    /// <summary>Opens the line: its cells and formulas, then the table's common line data.</summary>
    public virtual void InitLine()
    {
      if (IsActive) return;
      AbsRow = Calc.IncrementAbsRow();
      IsActive = true;
      InitLineCells();
      InitLineFunc();
      Calc.InitLineData?.Invoke(this);
    }

    /// <summary>Closes the line: its formulas are released and its cells dropped.</summary>
    public virtual void ShutLine()
    {
      if (!IsActive) return;
      ShutLineFunc();
      foreach (var taxCell in m_cells.ValueList.ToList())
      {
        taxCell.ShutCell();
      }
      m_cells.Clear();
      IsActive = false;
    }

    /// <summary>Empties the values of an active line, recalculates it and the table's totals.</summary>
    public virtual void EmptyLine()
    {
      if (!IsActive) return;
      EmptyValues(TblRow, false, false);
      RecalcValues();
      Calc.ManualRecalcTots();
    }

    public virtual void InitLineCells() { }
    public virtual void InitLineFunc() { }
    public virtual void ShutLineFunc() { }
    /// <summary>Reads the line's own state back from its cells once they are loaded.</summary>
    public virtual void InitProps() { }
    protected virtual void EnterLineEdit() { }
    protected virtual void ExitLineEdit() { }
    protected virtual string GetLineDisplay() => (TblRow + 1).ToString();
    protected virtual bool GetHasData() => m_cells.ValueList.Any(c => !c.IsEmpty);

    public void EmptyValues(int index, bool createBackup, bool cleanupBackup)
    {
      foreach (var taxCell in m_cells.ValueList)
      {
        taxCell.EmptyValue(createBackup, cleanupBackup);
      }
    }

    public virtual void RecalcValues()
    {
      foreach (var taxCell in m_cells.ValueList)
      {
        taxCell.RecalcValue(false);
      }
    }

    /// <summary>A cell of the line changed: the table's totals of that column follow and its triggers run.</summary>
    public void ApplyUpdateCell(object taxColumn, object oldValue, object newValue)
    {
      if (Calc.AllowUpdateLine(this, taxColumn, oldValue, newValue))
      {
        Calc.ManualRecalcTots(taxColumn);
        if (Calc.AllowTriggerInvoke(this, taxColumn))
        {
          Calc.InvokeTrigger();
        }
      }
    }

    public virtual bool AllowUpdateLine(object taxColumn, object oldValue, object newValue) => true;

    // === cells ============================================

    /// <summary>The cell of a column; with createMissing the table makes it where the column holds for the line's year.</summary>
    public ITaxCell GetColCell(object taxColumn, bool createMissing = true)
    {
      int colKey = Convert.ToInt32(taxColumn);
      var taxCell = m_cells.GetValue(colKey);
      if (taxCell == null && createMissing)
      {
        taxCell = Calc.CreateCol(this, taxColumn);
        if (taxCell != null)
        {
          m_cells.Add(colKey, taxCell);
          taxCell.ValueChanged.AddHandler(OnCell_ValueChanged);
        }
      }
      return taxCell;
    }

    public ITaxCell GetColValCell(object taxColumn) => GetColCell(taxColumn, true);

    public ITaxCell<TResult> GetColValCell<TResult>(ref ITaxCell<TResult> refCell, object taxColumn)
      => refCell ??= GetColCell(taxColumn, true) as ITaxCell<TResult>;

    public void ShutColCell(object taxColumn)
    {
      int colKey = Convert.ToInt32(taxColumn);
      var taxCell = m_cells.GetValue(colKey);
      if (taxCell != null)
      {
        taxCell.ValueChanged.DelHandler(OnCell_ValueChanged);
        taxCell.ShutCell();
        m_cells.Remove(colKey);
      }
    }

    private void OnCell_ValueChanged(object sender, ValueChangedArgs e)
    {
      if (e.PropertyName == "EditValue" && IsActive && TaxData?.IsSuspended == false)
      {
        ApplyUpdateCell(((ITaxCell)sender).CalcCol, e.CurValue, e.NewValue);
      }
    }

    public string GetXmlString(object taxColumn) => GetColCell(taxColumn, false)?.GetXmlString();
    public string GetXmlIntString(object taxColumn) => GetColCell(taxColumn, false)?.GetXmlIntString();
    public string GetXmlDecString(object taxColumn) => GetColCell(taxColumn, false)?.GetXmlDecString();
    public DateTime GetXmlDateTime(object taxColumn) => GetColCell(taxColumn, false)?.GetXmlDateTime() ?? default;

    /// <summary>The line's text for the task list and the cell's description.</summary>
    public virtual string[] GetTaskItemInfo(ITaxCell taxCell) => new string[] { LineNumber, taxCell?.Description };

    /// <summary>The next cell of this line to the right (or left) in column order.</summary>
    public ITaxCell GetNeighbor(ITaxCell taxCell, FocusNavigationDirection direction)
    {
      int colKey = Convert.ToInt32(taxCell.CalcCol);
      var keys = m_cells.KeyList.OrderBy(k => k).ToList();
      int pos = keys.IndexOf(colKey) + (direction == FocusNavigationDirection.Left ? -1 : 1);
      return (pos >= 0 && pos < keys.Count) ? m_cells.GetValue(keys[pos]) : null;
    }

    // === table operations ================================

    public void SetTableRow(int newValue)
    {
      TblRow = newValue;
      RaisePropChanged(nameof(LineNumber));
    }

    public void CloneFrom(ITblLine srcLine)
    {
      int datRow = DatRow, absRow = AbsRow;
      SetRawData(srcLine.GetRawData());
      DatRow = datRow;
      AbsRow = absRow;
    }

    // === serialization ===================================

    /// <summary>Key -1 holds the data row and AbsRow, then each cell's data under its column; null for a shut line.</summary>
    public byte[] GetRawData()
    {
      if (!NeedSerialize) return null;
      var keys = new List<int> { -1 };
      var vals = new List<byte[]> { GetKeyData() };
      foreach (var colKey in m_cells.KeyList)
      {
        var rawData = m_cells.GetValue(colKey).GetRawData();
        if (rawData != null)
        {
          keys.Add(colKey);
          vals.Add(rawData);
        }
      }
      return BtonFactory.WriteDictPackage(keys, vals);
    }

    byte[] GetKeyData()
    {
      List<byte> bytes = new(16);
      WriteVal datRow = new();
      datRow.SetValue(EBtonValue.Int32, false, DatRow);
      WriteVal absRow = new();
      absRow.SetValue(EBtonValue.Int32, false, AbsRow);
      bytes.AddRange(datRow.GetBytes());
      bytes.AddRange(absRow.GetBytes());
      return bytes.ToArray();
    }

    /// <summary>Opens the line (where shut) and restores its data row and cells.</summary>
    public void SetRawData(byte[] rawData)
    {
      if (rawData == null) return;
      IList[] pack = BtonFactory.ReadPackage<IList[]>(rawData);
      IList keys = pack[0];
      IList vals = pack[1];
      InitLine();
      for (int kn = 0; kn < keys.Count; kn++)
      {
        int colKey = (int)keys[kn];
        if (colKey == -1)
        {
          BtonReader btonReader = new(vals[kn] as byte[]);
          DatRow = (int)new ReadVal(btonReader).Result;
          AbsRow = (int)new ReadVal(btonReader).Result;
        }
        else
        {
          GetColCell(colKey, true)?.SetRawData(vals[kn] as byte[], false);
        }
      }
      InitProps();
    }
  }
}

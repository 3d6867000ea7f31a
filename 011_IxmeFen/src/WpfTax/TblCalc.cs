/*
 * Keeps a fixed-size table of tax lines for a WPF grid, together with column totals, row commands,
 * trigger links to other tables and a binary save format. InitMeta must run first: it stores the
 * column metadata, creates the total dictionaries and builds the commands. InitData then fills in
 * the keys, works out the page arrays and registers totals. It also creates RowCount lines and one
 * TblPage per segment. Row operations keep each line's TblRow equal to its position, which
 * UpdateChanges checks before it marks data dirty, fires triggers and recalculates totals.
 * GetRawData and SetRawData write and restore the lines, keyed by TblRow, with a -1 header entry.
 */
namespace IxmeFen.WpfTax
{
    using IxmeFen.Async;
    using IxmeFen.Events;
    using IxmeFen.Func;
    using IxmeFen.List;
    using IxmeFen.Mvvm;
    using IxmeFen.Serializer;
    using IxmeFen.TaxControls;
    using IxmeFen.TaxDefines;
    using IxmeFen.Value;
    using IxmeFen.WpfControls;
    using IxmeFen.WpfFunc;
    using IxmeFen.XamlControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;

    /// <summary>
    /// TValue needs a parameterless constructor because InitData and CleanUpViewRows create lines
    /// with new() and then call Init on them.
    /// </summary>
    public class TblCalc<TValue> : PropNotify, ITblCalc where TValue : ITblLine, new()
    {
      /// <summary>
      /// The event object is created on first access to TableRowsChanged, while
      /// RaiseTableRowsChanged reads the field directly, so raising with no subscriber creates
      /// nothing.
      /// </summary>
      EventRef<EventArgs> m_tableRowsChanged;
      public EventRef<EventArgs> TableRowsChanged { get { return m_tableRowsChanged ?? (m_tableRowsChanged = new()); } }
      protected void RaiseTableRowsChanged() { m_tableRowsChanged?.RaiseEvent(this, new()); }

      /// <summary>
      /// All command properties stay null until InitMeta has run.
      /// </summary>
      public VMCommand InitLineCmd { get; private set; }
      public VMCommand ShutLineCmd { get; private set; }
      public VMCommand EmptyLineCmd { get; private set; }
      public VMCommand InsertLineCmd { get; private set; }
      public VMCommand RemoveLineCmd { get; private set; }
      public VMCommand MoveLineUpCmd { get; private set; }
      public VMCommand MoveLineDnCmd { get; private set; }
      public VMCommand SelLineUpCmd { get; private set; }
      public VMCommand SelLineDnCmd { get; private set; }
      public VMCommand ClearTableCmd { get; private set; }

      public int RowCount { get; private set; }
      public int PageCount { get; private set; }
      /// <summary>
      /// Index 0 describes the whole table and indices 1..PageCount describe the pages, so both
      /// arrays have PageCount + 1 entries when paging is active and one entry otherwise.
      /// </summary>
      public int[] PageRowOffset { get; private set; }
      public int[] PageRowCount { get; private set; }
      public NotifyUICollection<ITblLine> TblLines { get; private set; }
      public TaxData TaxData { get { return m_taxData; } }
      public object KeyData { get { return m_keyData; } }
      public int KeyView { get { return m_keyView; } }
      public object HomeColumn { get; private set; }
      public bool BlockMoveLines { get; set; }
      public Predicate<object> FilterPredicate { get; set; }
      public Dict<object, TblSum> DictColTots { get { return m_dictColTots; } }
      public ICollection<int> ListColKeys { get { return m_dictColMeta.KeyList; } }
      public List<int> ListTotKeys { get { return m_listTotKeys; } }
      /// <summary>
      /// Created by the first AddTrigger call, using that call's delay; later calls reuse it.
      /// </summary>
      public TimerQueueHelper<Boolean> TriggerQueue { get; private set; }
      public List<Func<ITblCalc, Task>> TriggerActions { get; private set; }
      public List<ITblCalc> ListTableRefs { get; private set; }
      public List<ITblCalc> ListTableCalls { get; private set; }
      public TblPage[] DictTblPage { get; private set; }
      public Action<TblLine> InitLineData { get; private set; }

      /// <summary>
      /// Exposes the base class's PropChanged through the interface without adding a public member.
      /// </summary>
      PropChangedRef ITblCalc.PropChanged { get { return base.PropChanged; } }

      object m_keyData;
      int m_keyView;
      TaxData m_taxData;
      object m_taxForm;
      DictIntOf<TblMeta> m_dictColMeta;
      List<int> m_listTotKeys;
      List<int> m_listFuncKeys;
      List<int> m_listTextKeys;
      Type m_colType;
      /// <summary>
      /// Rows with an index below this count start active in InitData and are re-initialised by
      /// ClearValues; CleanUpViewRows never replaces them.
      /// </summary>
      int m_initCount;
      /// <summary>
      /// True from construction until the end of InitData; during that time IncrementAbsRow returns
      /// 0 instead of counting.
      /// </summary>
      bool m_isInit;

      /// <summary>
      /// Serialises RecalcTots and UpdateColumnTotal, which both write the same total cells.
      /// </summary>
      Object m_lockTblCalc = new();
      public TblCalc() { m_isInit = true; }

      /// <summary>
      /// Must precede InitData, because AddTot reads m_dictColMeta and writes the dictionaries and
      /// key lists created here.
      /// </summary>
      public void InitMeta(DictIntOf<TblMeta> dictColMeta, object homeColumn, Action<TblLine> initLineData = null)
      {
        // hält für alle Meta-Columns Einträge bereit
        m_dictColMeta = dictColMeta;

        // werden von aussen per AddTot() hinzugefügt
        m_dictColTots = new(false);
        m_dictMapTots = new();

        // HomeColumn = Startspalte im Zellkontext bei Cut/Copy/Paste-Operationen
        HomeColumn = homeColumn;

        // InitLineData delegate = vom Anwender bereitgestelltes übergreifendes Init-Datum
        InitLineData = initLineData;

        // m_listTotKeys receives the column key of every AddTot call and may contain duplicates,
        // while the function and text lists each hold a column key at most once.
        m_listTotKeys = new();
        m_listFuncKeys = new();
        m_listTextKeys = new();

        // Commands für Tabelle und deren Zeilen
        InitLineCmd = new(ExeInitLineCmd, CanInitLineCmd);
        ShutLineCmd = new(ExeShutLineCmd, CanShutLineCmd);
        EmptyLineCmd = new(ExeEmptyLineCmd, CanEmptyLineCmd);
        InsertLineCmd = new(ExeInsertLineCmd, CanInsertLineCmd);
        RemoveLineCmd = new(ExeRemoveLineCmd, CanRemoveLineCmd);
        MoveLineUpCmd = new(ExeMoveLineUpCmd, CanMoveLineCmd) { ShortCtrlKey = Key.Up };
        MoveLineDnCmd = new(ExeMoveLineDnCmd, CanMoveLineCmd) { ShortCtrlKey = Key.Down };
        SelLineUpCmd = new(ExeSelLineUpCmd, CanSelLineCmd);
        SelLineDnCmd = new(ExeSelLineDnCmd, CanSelLineCmd);
        ClearTableCmd = new(ExeClearTableCmd, CanClearTableCmd);
      }

      /// <summary>
      /// The order matters: PageCount must be set before the totals are added, because AddTot
      /// creates one total cell per page in addition to the whole-table cell.
      /// </summary>
      public void InitData(
        object keyData, int keyView,
        TaxData taxData, object taxForm, Type colType,
        int rowCount, int[] rowPagination, int initCount, object[] totColumns)
      {
        // während der Initialisierung werden keine Trigger ausgelöst
        m_isRecalc = true;

        // füllt UI-DataGrid mit RowCount TblLine-Zeilen

        m_keyData = keyData;
        m_keyView = keyView;
        m_taxData = taxData;
        m_taxForm = taxForm;
        m_colType = colType;
        m_initCount = initCount;

        RowCount = rowCount;

        // Paging
        int pageBounds = PageCount;

        // A null pagination or one with a single entry means no paging: PageCount becomes 0 and
        // the only segment covers all rowCount rows.
        if (rowPagination == null || rowPagination.Length == 1)
        {
          PageCount = 0;
          pageBounds = 1;
          PageRowCount = new int[] { rowCount };
          PageRowOffset = new int[1];
        }
        else
        {
          // Example: rowCount 10 and rowPagination {4, 6} give PageCount 2, pageBounds 3,
          // PageRowCount {10, 4, 6} and PageRowOffset {0, 0, 4}.
          PageCount = rowPagination.Length;
          pageBounds = PageCount + 1;
          PageRowCount = new int[pageBounds];
          PageRowOffset = new int[pageBounds];

          // Running sum of the earlier page sizes, so each page starts where the previous one
          // ended.
          int rowoffset = 0; // => 0, p0-cnt, p1-cnt, p2-cnt, ..., pn-cnt
          PageRowOffset[0] = 0;
          PageRowCount[0] = rowCount;
          for (int pn = 1; pn < pageBounds; pn++)
          {
            PageRowOffset[pn] = rowoffset;
            PageRowCount[pn] = rowPagination[pn - 1];
            rowoffset += PageRowCount[pn];
          }
        }

        // Totals
        if (totColumns != null)
        {
          // A single entry whose integer value is -1 and whose text is "All" selects every meta
          // column; each column number is turned back into a value of m_colType before it is
          // added.
          if (totColumns.Length == 1 &&
            (int)totColumns[0] == -1 && totColumns[0].ToString().Equals("All", StringComparison.OrdinalIgnoreCase))
          {
            // alle TblCols Summieren
            foreach (int colNr in ListColKeys)
            {
              AddTot(Enum.ToObject(m_colType, colNr));
            }
          }
          else
          {
            // anwenderdefinierte TblCols Summieren
            for (int totix = 0; totix < totColumns.Length; totix++)
            {
              AddTot(totColumns[totix]);
            }
          }
        }


        TblLines = new NotifyUICollection<ITblLine>(false);

        // The lines are added inside one BeginUpdate/EndUpdate pair, so the collection is
        // batch-updated instead of changing row by row.
        TblLines.BeginUpdate(false);
        // erst die Istdaten Zeilen ...
        for (int i = 0; i < RowCount; i++)
        {
          TValue line = new();
          // The third argument is true only for the first m_initCount rows.
          line.Init(this, i, i < m_initCount);
          TblLines.Add(line);
        }
        TblLines.EndUpdate();

        // TblPage index 0 stands for the whole table and indices 1..PageCount for the pages,
        // matching the total-cell segments.
        DictTblPage = new TblPage[pageBounds];
        for (int tn = 0; tn < pageBounds; tn++)
        {
          DictTblPage[tn] = new(this, tn);
        }

        m_isInit = false;
        m_isRecalc = false;
      }

      bool m_hasData;
      public bool HasData { get { return m_hasData; } set { SetPropChanged(ref m_hasData, value); } }


      /// <summary>
      /// Uses the same value as the total key and the column key, with no filter and no dependency
      /// columns.
      /// </summary>
      public void AddTot(object tblCol)
      {
        // TaxDefines-Enum ist kompatibel zum MetaCols Index
        AddTot(tblCol, tblCol, null, null);
      }

      /// <summary>
      /// Builds one TblSum with 1 + PageCount read-only total cells and matching running values. It
      /// registers the sum by the totKey object in m_dictColTots and by its integer value in
      /// m_dictMapTots, and adds the column to the key lists. The column key must exist in the
      /// metadata.
      /// </summary>
      public void AddTot(object totKey, object colKey, Func<ITblLine, bool> filterFunc, params object[] colTrigger)
      {
        int iTotKey = Convert.ToInt32(totKey);
        int iColKey = Convert.ToInt32(colKey);
        TblMeta meta = m_dictColMeta.GetValue(iColKey);

        bool isText = meta.IsTextCell;

        // Cell-Objektliste für Cloning. Wird nur referenziert, nicht umkopiert
        List<ITaxCell> template = new();
        // Cloned Cells
        List<IVal> runVals = new();

        // Cell-Instanzerzeugung
        Instancer tblCellFactory = Factory.GetInstancer(typeof(TaxCell<>),
          ((isText) ? typeof(ValInt32) : meta.ValType) // Zahl anstatt String
          );

        // - erste Tot-Col ist Total/Sum über alle Lines
        ITaxCell tlCol = (ITaxCell)tblCellFactory.CreateNew();
        // The running value starts at the zero of the cell's value type and is reset to that zero
        // on every RecalcTots.
        IVal runVal = (tlCol.GetTaxVal().ValMeta.ZeroVal);
        // Cell-Objektzuweisung
        tlCol.InitCell(m_taxData, ETaxDict.Tot, m_taxForm, null, -1, null, EFrmCol.None, EPrsCol.None, meta.CellFmts);
        tlCol.SetReadOnly(true);
        template.Add(tlCol);
        runVals.Add(runVal);

        // - wenn PageCount gesetzt,
        //   [PageCount] folgende Tot-Cols sind Total/Sum je Teiltabellenbereich
        for (int pn = 0; pn < PageCount; pn++)
        {
          tlCol = (ITaxCell)tblCellFactory.CreateNew();
          runVal = (tlCol.GetTaxVal().ValMeta.ZeroVal);
          // Cell-Objektzuweisung
          tlCol.InitCell(m_taxData, ETaxDict.Tot, m_taxForm, null, -1, null, EFrmCol.None, EPrsCol.None, meta.CellFmts);
          tlCol.SetReadOnly(true);
          template.Add(tlCol);
          runVals.Add(runVal);
        }

        List<int> depKeys = new();
        // A null colTrigger gives an empty dependency array; each entry is cast to int.
        for(int tn = 0; tn < (colTrigger?.Length ?? 0); tn++)
        {
          depKeys.Add((int)colTrigger[tn]);
        }
        TblSum tblSum = new()
        {
          Key = iTotKey,
          Column = iColKey,
          IsText = isText,
          ZeroVal = template[0].GetTaxVal(),
          HasFilter = filterFunc != null,
          FilterFunc = filterFunc,
          TotSegments = template.Count,
          TotColumns = template.ToArray(),
          RunColumns = runVals.ToArray(),
          DepColumns = depKeys.ToArray()
        };
        m_dictColTots.MapValue(totKey, tblSum);

        // Tot-Key inkl. dessen Segmente, ggf. Key und Segmente inkl Filter
        m_dictMapTots.GetValue(iTotKey, () => new()).Add(tblSum);

        // Tot-Key mit Filter kennzeichnen (mehrere Filter - verschiedene Keys - können auf gleichen ColKey wirken).
        if (filterFunc != null && !m_listFuncKeys.Contains(iColKey))
          m_listFuncKeys.Add(iColKey);
        // Tot-Key mit Text-Zähler kennzeichnen (ColKeys können mehrfach summiert werden, mit und ohne filter)
        if (isText && !m_listTextKeys.Contains(iColKey))
          m_listTextKeys.Add(iColKey);
        // Tot-Mapping Table Col-Nr (Key)
        m_listTotKeys.Add(iColKey);
      }

      object[] m_arrChkColumns;
      /// <summary>
      /// Each call replaces the previous set of check columns instead of adding to it.
      /// </summary>
      public void AddChk(params object[] chkColumns)
      {
        // TblCol-Referenzen, deren Einträge auf IsUsed getestet werden (RecalcActiveRows)
        // wo mehrere Indizes angegeben sind, genügt ein benutzter Eintrag
        m_arrChkColumns = chkColumns;
      }

      /// <summary>
      /// The array has the whole-table cell at index 0 and page cells after it.
      /// </summary>
      public ITaxCell[] GetTots(object totKey)
      {
        // Summenzellen zurückgeben; null wenn SummenKey unbekannt
        return m_dictColTots.GetValue(totKey)?.TotColumns;
      }
      /// <summary>
      /// tablePage is a segment index: 0 for the whole table, 1..PageCount for a page.
      /// </summary>
      public ITaxCell GetTot(object totKey, int tablePage)
      {
        // Summenzelle der Tabellenseite zurückgeben
        return GetTots(totKey)[tablePage];
      }
      /// <summary>
      /// A null taxColumn recalculates every sum. Otherwise the column is first looked up as a
      /// total key in m_dictMapTots; if that finds nothing, every sum whose Column or DepColumns
      /// contains it is collected. Example: a sum on column 7 that depends on column 3 is
      /// recalculated when taxColumn is 3.
      /// </summary>
      public void RecalcTots(ITblLine[] tblLines, object taxColumn)
      {
        lock (m_lockTblCalc)
        {
          List<TblSum> tblSumList = null;

          if (taxColumn == null)
          {
            tblSumList = m_dictColTots.ValueList.ToList();
          }
          else
          {
            int ctxCol = (int)taxColumn;
            tblSumList = m_dictMapTots.GetValue(ctxCol);
            if (tblSumList == null)
            {
              for (int mn = 0; mn < m_dictMapTots.ValueList?.Count; mn++)
              {
                var tblFrmList = m_dictMapTots.ValueList[mn].Where(x => x.Column == ctxCol || x.DepColumns.Contains(ctxCol)).ToList();
                if (tblFrmList?.Count > 0)
                {
                  if (tblSumList == null)
                    tblSumList = new();
                  tblSumList.AddRange(tblFrmList);
                }
              }
            }
          }
          if (tblSumList?.Count > 0)
          {
            foreach (var tblSum in tblSumList)
            {
              // Running values are reset first so that repeated recalculations do not add onto
              // older results.
              for (int wn = 0; wn < tblSum.TotSegments; wn++)
              {
                tblSum.RunColumns[wn] = tblSum.RunColumns[wn].ValMeta.ZeroVal;
              }
            }

            ITblLine tblLine = null;
            ITaxCell tblCell = null;
            IVal tblVal = null;
            for (int tn = 0; tn < tblLines.Length; tn++)
            {
              tblLine = TblLines[tn];
              // Inactive lines and lines flagged SkipSum are left out of every sum.
              if (tblLine.IsActive && !tblLine.SkipSum)
              {
                foreach (var tblSum in tblSumList)
                {
                  if (!tblSum.HasFilter || tblSum.FilterFunc(tblLine))
                  {
                    tblCell = tblLine.GetColValCell(tblSum.Column);
                    if (tblCell != null)
                    {
                      if (tblSum.IsText)
                      {
                        // For a text sum an empty cell counts 0 and a filled one counts 1, so the
                        // total is the number of filled cells.
                        tblVal = (tblCell.IsEmpty ? ValInt32.Zero : ValInt32.One);
                      }
                      else
                      {
                        tblVal = tblCell.GetTaxVal();
                      }
                      // Adds the value only to this sum's own running totals.
                      UpdateRunningTotal(tn, tblSum, tblVal);
                    }
                  }
                }
              }

            }
            // The total cells are written only after all lines are processed, so each cell
            // receives a single SetTaxVal per recalculation.
            foreach (var tblSum in tblSumList)
            {
              for (int wn = 0; wn < tblSum.TotSegments; wn++)
              {
                tblSum.TotColumns[wn].SetTaxVal(tblSum.RunColumns[wn]);
              }
            }
          }
        }
      }

      /// <summary>
      /// ORs the non-empty state of segment tablePage across all sums, so tablePage must be below
      /// every sum's TotSegments.
      /// </summary>
      public bool GetHasTotal(int tablePage)
      {
        // true, falls irgendeine Teilspalte irgendeines Summenbereichs betragsmässig einen Wert hat
        bool hasSum = false;
        foreach (var totKey in m_dictColTots.ValueList)
        {
          hasSum = hasSum || (totKey.TotColumns[tablePage].IsEmpty == false);
        }
        return hasSum;
      }
      /// <summary>
      /// Returns the page's row offset only when there is more than one page, and 0 otherwise.
      /// </summary>
      public int GetPageFirstRow(int pageIndex)
      {
        if (this.PageCount > 1) return this.PageRowOffset[pageIndex];
        return 0;
      }

      Dict<object, TblSum> m_dictColTots; // BaseCol definieren welche Summen zu berechnen sind
      DictIntOf<List<TblSum>> m_dictMapTots; // BaseCol lauffende Summen
      /// <summary>
      /// Changes the totals by the difference between oldVal and newVal through SumUpdate instead
      /// of adding up all lines again. The whole-table cell is always changed; a page cell changes
      /// only when tblRow falls inside that page. The sums are found by tblCol in m_dictMapTots.
      /// </summary>
      private void UpdateColumnTotal(int tblRow, int tblCol, IVal oldVal, IVal newVal)
      {
        lock (m_lockTblCalc)
        {
          int rowOffset = 0;
          int pageRows = 0;

          List<TblSum> tblSumList = m_dictMapTots.GetValue(tblCol);
          TblSum tblSum = null;
          IVal tblVal = null;
          for (int tn = 0; tn < tblSumList.Count; tn++)
          {
            tblSum = tblSumList[tn];
            ITaxCell locTot = tblSum.TotColumns[0];
            tblVal = locTot.GetTaxVal();
            locTot.SetTaxVal(tblVal.SumUpdate(oldVal, newVal, true));                           // update sum over all lines

            // Page pn covers rows from PageRowOffset[pn] up to, but not including, that offset
            // plus PageRowCount[pn]. Example: offsets {0, 0, 4} and counts {10, 4, 6} place row 5
            // in page 2, which covers rows 4 to 9.
            for (int pn = 1; pn <= PageCount; pn++)
            {
              rowOffset = PageRowOffset[pn];
              pageRows = rowOffset + PageRowCount[pn];
              if (tblRow >= rowOffset && tblRow < pageRows)
              {
                if (tblSum.TotSegments <= pn) break; // invisible totals

                ITaxCell pageTot = tblSum.TotColumns[pn];
                tblVal = pageTot.GetTaxVal();
                pageTot.SetTaxVal(tblVal.SumUpdate(oldVal, newVal, true));                          // update sum per pagination
              }
            }
          }
        }
      }
      /// <summary>
      /// Called by RecalcTots while it holds the lock. Adds newVal to segment 0 and to the segment
      /// of the page that contains tblRow, using the same page test as UpdateColumnTotal.
      /// </summary>
      private void UpdateRunningTotal(int tblRow, TblSum tblSum, IVal newVal)
      {
        int rowOffset = 0;
        int pageRows = 0;

        tblSum.RunColumns[0] = tblSum.RunColumns[0].AddValue(newVal);                    // running total over all lines

        for (int pn = 1; pn <= PageCount; pn++)
        {
          rowOffset = PageRowOffset[pn];
          pageRows = rowOffset + PageRowCount[pn];
          if (tblRow >= rowOffset && tblRow < pageRows)
          {
            if (tblSum.TotSegments <= pn) break; // invisible totals

            tblSum.RunColumns[pn] = tblSum.RunColumns[pn].AddValue(newVal);              // running total per pagination
          }
        }
      }


      /// <summary>
      /// Always allows the update here; a derived class can override it to refuse one.
      /// </summary>
      public virtual bool AllowUpdateLine(ITblLine TblLine, object taxColumn, object oldValue, object newValue)
      {
        // sind Override möglich aus Controlling-Sicht
        return true;
      }
      public virtual bool AllowTriggerInvoke(ITblLine TblLine, object taxColumn)
      {
        // sind Override möglich aus Controlling-Sicht
        return true;
      }

      /// <summary>
      /// A YearUntil of 0 means the column has no year limit. Otherwise a line whose TaxYear is
      /// above YearUntil gets null, and IsColDepreceated reports true for the same case.
      /// </summary>
      public ITaxCell CreateCol(ITblLine tblLine, object taxColumn)
      {
        // gibt eine neue TaxCell zurück, wenn der MetaCol für das Steuerjahr dieser TblLine gültig ist
        // sonst null
        ITaxCell taxCell = null;

        int ctxCol = (int)taxColumn;
        TblMeta meta = m_dictColMeta.GetValue(ctxCol);

        if ((meta.YearUntil == 0) || (tblLine.TaxYear <= meta.YearUntil))
        {
          taxCell = (ITaxCell)Factory.GetInstancer(typeof(TaxCell<>), meta.ValType).CreateNew();
          taxCell.InitCell(m_taxData, ETaxDict.Tbl, m_taxForm, null, -1, null, EFrmCol.None, EPrsCol.None, meta.CellFmts);
          taxCell.AttachTable(tblLine, taxColumn);

          // Cells with an enum value also get their choice list from the column's cell formats.
          if (taxCell.IsEnumVal)
            taxCell.SetChoicesList(meta.CellFmts, null);
        }

        return taxCell;
      }

      /// <summary>
      /// Highest AbsRow known to the table. It is raised by IncrementAbsRow and RecalcActiveRows,
      /// restored by SetRawData and saved in the header by GetKeyData.
      /// </summary>
      private int m_maxAbsRow;
      public int IncrementAbsRow()
      {
        if (m_isInit)
          return 0;

        // Increments before returning, so starting from 0 the first call after initialisation
        // returns 1.
        return ++m_maxAbsRow;
      }

      public bool IsColDepreceated(ITblLine tblLine, object taxColumn)
      {
        int ctxCol = (int)taxColumn;
        TblMeta meta = m_dictColMeta.GetValue(ctxCol);

        return (meta.YearUntil > 0) && (tblLine.TaxYear > meta.YearUntil);
      }

      /// <summary>
      /// Forwards to TblLines; every BeginUpdate call should be matched by EndUpdate.
      /// </summary>
      public void BeginUpdate(bool lockTable = false)
      {
        TblLines.BeginUpdate(lockTable);
      }
      public void EndUpdate()
      {
        TblLines.EndUpdate();
      }

      ListCollectionView m_TblLinesUsed;
      public ListCollectionView TblLinesUsed // Filter aufgrund IsActive liegt bei EDT
      {
        get {
          // The default view is fetched on first access, and FilterPredicate is copied into it
          // only then, so a later change to FilterPredicate does not reach an existing view.
          if (m_TblLinesUsed == null)
          {
            m_TblLinesUsed = CollectionViewSource.GetDefaultView(TblLines) as ListCollectionView;
            m_TblLinesUsed.Filter = FilterPredicate;
          }
          return m_TblLinesUsed;
        }
      }
      /// <summary>
      /// Items that are not TblLine are kept; a TblLine is kept only if it is active.
      /// </summary>
      bool OnActiveOnlyFilterCallback(object lstItem)
      {
        bool Keep = true;
        TblLine objTblLine = lstItem as TblLine;

        if (objTblLine != null)
        {
          Keep = objTblLine.IsActive;
        }

        return Keep;
      }

      ITblLine m_currentLine;
      public ITblLine CurrentLine
      {
        get
        {
          return m_currentLine;
        }
        set
        {
          SetPropChanged(ref m_currentLine, value);
        }
      }

      object m_focusedColumn;

      public object FocusedColumn
      {
        get
        {
          return m_focusedColumn;
        }
        set
        {
          SetPropChanged(ref m_focusedColumn, value);
        }
      }

      /// <summary>
      /// This count and the two below are set only by RecalcActiveRows.
      /// </summary>
      int m_activeRowCount;
      public int ActiveRowCount
      {
        get { return m_activeRowCount; }
        private set { SetPropChanged(ref m_activeRowCount, value); }
      }

      int m_hasDataRowCount;
      public int HasDataRowCount
      {
        get { return m_hasDataRowCount; }
        private set { SetPropChanged(ref m_hasDataRowCount, value); }
      }

      int m_chkDataRowCount;
      public int ChkDataRowCount
      {
        get { return m_chkDataRowCount; }
        private set { SetPropChanged(ref m_chkDataRowCount, value); }
      }

      bool m_leadingEmptyRow;
      public bool LeadingEmptyRow
      {
        get { return m_leadingEmptyRow; }
        private set { SetPropChanged(ref m_leadingEmptyRow, value); }
      }

#region TblLines- und Cells-Handling
      public void InsertRowAt(int tableRow, bool doNotify)
      {
        // spare row wird an Zielposition verschoben
        int srcPos = tableRow;
        int dstPos = TblLines.Count - 1;  // last row is spare row

        // close spare TblLine
        TblLines[dstPos].ShutLine();

        // update TblLine-Indices of displaced rows
        for (int tmpPos = srcPos; tmpPos < dstPos; tmpPos++)
        {
          // Indices are changed before the Move so that UpdateChanges later finds TblRow equal to
          // each position.
          TblLines[tmpPos].SetTableRow(tmpPos + 1);
        }

        // update TblLine-Index of spare row
        TblLines[dstPos].SetTableRow(srcPos);

        // move spare row to insert position
        TblLines.Move(dstPos, srcPos);

        if (doNotify)
          UpdateChanges();

        CurrentLine = TblLines[tableRow];
      }
      public void RemoveRowAt(int tableRow, bool doNotify)
      {
        // current TblRow, wird ans Ende verschoben
        int srcPos = tableRow;
        int dstPos = TblLines.Count - 1;  // last row is spare row

        TblLines[srcPos].ShutLine();

        // Updating other TblLines
        for (int tmpPos = srcPos + 1; tmpPos < TblLines.Count; tmpPos++)
        {
          TblLines[tmpPos].SetTableRow(tmpPos - 1);
        }

        // Updating removed TblLine
        TblLines[srcPos].SetTableRow(dstPos);

        // move removed row to the end
        TblLines.Move(srcPos, dstPos);

        if (doNotify)
          UpdateChanges();

        CurrentLine = TblLines[tableRow];
      }
      public void SwapRows(int tableRow1, int tableRow2, object colFocus)
      {
        // Only adjacent rows inside the table are swapped; in any other case nothing moves and
        // execution reaches Debugger.Break.
        if (true &&
          tableRow1 != tableRow2 &&
          tableRow1 > -1 && tableRow2 > -1 &&
          tableRow1 < TblLines.Count && tableRow2 < TblLines.Count &&
          Math.Abs(tableRow1 - tableRow2) == 1 // restict to Up/Down movement
          )
        {
          // updating TblLines
          TblLines[tableRow1].SetTableRow(tableRow2);
          TblLines[tableRow2].SetTableRow(tableRow1);

          // swap raw row1 / row2 positions
          TblLines.Move(tableRow1, tableRow2 /*other current index*/);

          UpdateChanges();
        }
        else
        {
          System.Diagnostics.Debugger.Break();
        }
        // always make sure, the control is reselected
        if (CurrentLine != null && colFocus != null)
        {
          ITaxCell curCell = CurrentLine.GetColCell(colFocus);
          if (curCell != null)
          {
            // Focus is requested through the dispatcher, after the grid has handled the reset
            // caused by UpdateChanges.
            UIHelper.GetDispatcher().InvokeForgetOnInput(() => curCell.RequestCellFocus());
          }
        }
      }
      /// <summary>
      /// Does not move items in TblLines itself. It renumbers lines from one row before to one row
      /// after the two positions so that each TblRow matches its present index, then calls
      /// UpdateChanges. Example: tableRow 5 and tablePos 2 renumber rows 1 to 6.
      /// </summary>
      public void MoveRow(int tableRow, int tablePos, object colFocus)
      {
        if (true &&
          tableRow != tablePos &&
          tableRow > -1 && tablePos > -1 &&
          tableRow < TblLines.Count && tablePos < TblLines.Count
          )
        {
          int minTblRow = Math.Max(Math.Min(tableRow, tablePos) - 1, 0);
          int maxTblRow = Math.Min(Math.Max(tableRow, tablePos) + 1, TblLines.Count);
          // updating TblLines
          for (int i = minTblRow; i < maxTblRow; i++)
          { // alle im umfeld verschobener zeilen Updaten
            if (TblLines[i].TblRow != i)
              TblLines[i].SetTableRow(i);
          }

          UpdateChanges();
        }
        else
        {
          System.Diagnostics.Debugger.Break();
        }
        // always make sure, the control is reselected
        if (CurrentLine != null && colFocus != null)
        {
          ITaxCell curCell = CurrentLine.GetColCell(colFocus);
          if (curCell != null)
          {
            UIHelper.GetDispatcher().InvokeForgetOnInput(() => curCell.RequestCellFocus());
          }
        }
      }
#endregion

#region Istdaten lesen/schreiben
      /// <summary>
      /// Fast path: the line at index datRow usually has that DatRow; otherwise a linear scan over
      /// RowCount lines looks for the matching DatRow.
      /// </summary>
      public ITblLine GetAbsLine(int datRow) {
        // ggf angezeigte Table-Page-Line zurückgeben
        ITblLine tblLine = this.TblLines[datRow];
        if (tblLine.DatRow != datRow)
        {
          for (int tn = 0; tn < RowCount; tn++)
          {
            tblLine = this.TblLines[tn];
            if (tblLine.DatRow == datRow)
              break;
          }
        }
        return tblLine;
      }
      /// <summary>
      /// Returns the position of the line with the given DatRow, or datRow itself when the line at
      /// that index already matches or no line matches.
      /// </summary>
      public int GetTableRow(int datRow)
      {
        // ggf angezeigte Table-Page-Line-Pos zurückgeben
        if (this.TblLines[datRow].DatRow != datRow)
        {
          for (int tn = 0; tn < RowCount; tn++)
          {
            if (this.TblLines[tn].DatRow == datRow)
              return tn;
          }
        }
        return datRow;
      }
      public void RecalcActiveRows()
      {
        // check active/hasdata status for current DataSet
        ITblLine tblLine = null;
        int activRows = 0;
        int haveRows = 0;
        int maxAbsRow = m_maxAbsRow;
        int chkhaveRows = 0;
        bool chkData = ((m_arrChkColumns?.Length ?? 0) > 0);
        bool leadEmpty = false;
        for (int tn = 0; tn < TblLines.Count; tn++)
        {
          tblLine = TblLines[tn];
          activRows += (tblLine.IsActive) ? 1 : 0;
          haveRows += (tblLine.HasData) ? 1 : 0;
          if (chkData)
          {
            for (int cn = 0; cn < (m_arrChkColumns?.Length ?? 0); cn++)
            {
              ITaxCell taxCell = tblLine.GetColCell(m_arrChkColumns[cn]);
              if (taxCell is not null && taxCell.IsUsed)
              {
                chkhaveRows++;
                break;
              }
            }
          }
          else
          {
            chkhaveRows = haveRows;
          }
          if (tn == 0)
          {
            // Only the first line decides leadEmpty, because at index 0 chkhaveRows reflects that
            // line alone.
            leadEmpty = (chkhaveRows == 0);
          }
          // m_maxAbsRow only grows here; a smaller AbsRow never lowers it.
          maxAbsRow = Math.Max(maxAbsRow, tblLine.AbsRow);
        }
        m_maxAbsRow = maxAbsRow;

        // count active lines
        ActiveRowCount = activRows;
        // count lines with data - the lines not only active but used for some contents
        HasDataRowCount = haveRows;
        HasData = haveRows > 0;
        // count lines with data in the check columns
        ChkDataRowCount = chkhaveRows;
        // check if current lines data block starts with empty row
        LeadingEmptyRow = chkhaveRows > 0 && leadEmpty;
      }
#endregion

      // client instance attachments
      public ITblLine AttachViewLine(ref int dstPos, ITblLine srcLine)
      {
        // attach client line at dstPos and advance position
        if (TblLines.Count > dstPos)
        {
          // Replacing in place keeps Count unchanged; dstPos is advanced so that repeated calls
          // attach lines one after another, and a dstPos at or past the end throws
          // NotSupportedException.
          TblLines[dstPos] = srcLine;
          dstPos++;
          return null;
        }
        else
        {
          throw new NotSupportedException();
        }
      }

      public void CleanUpViewRows(int startPos)
      {
        // Starts at m_initCount or later, so the initial rows are never replaced. Each active line
        // after that point is swapped for a fresh line created with Init(..., false).
        for (int tn = Math.Max(startPos, m_initCount); tn < TblLines.Count; tn++)
        {
          if (TblLines[tn].IsActive)
          { // create InitLine (no datrow pickup)
            TValue viewLine = new();
            viewLine.Init(this, tn, false);
            TblLines[tn] = viewLine;
          }
        }
        RaiseTableRowsChanged();
      }

      /// <summary>
      /// CurrentLine is cleared while values are emptied and lines are re-initialised, then
      /// restored. Values, totals and active counts are recalculated afterwards, and
      /// TableRowsChanged is raised.
      /// </summary>
      public void ClearValues()
      {
        // CurrentLine zurücksetzen
        var currentLine = CurrentLine;
        CurrentLine = null;

        // alle Zeilen leeren
        ManualEmptyValues(false, false);
        // init all TblLines
        // Zeilen unter InitCount bleiben aktiv, alle weiteren werden geschlossen
        for (int tn = 0; tn < RowCount; tn++)
        {
          if (tn < m_initCount)
          {
            TblLines[tn].InitLine();
          }
          else
          {
            TblLines[tn].ShutLine();
          }
        }
        // recover CurrentLine
        CurrentLine = currentLine;

        ManualRecalcValues();
        ManualRecalcTots();
        RaiseTableRowsChanged();
      }

      /// <summary>
      /// Enforces the rule that every line's TblRow equals its index and throws otherwise. After
      /// that it resets the UI view, marks TaxData dirty, fires triggers, recalculates totals and
      /// counts, and raises TableRowsChanged.
      /// </summary>
      public void UpdateChanges()
      {
        // check TblRow order
        for (int tn = 0; tn < TblLines.Count; tn++)
        {
          if (TblLines[tn].TblRow != tn)
          {
            throw new InvalidOperationException("internal error: order of Table mismatch");
          }
        }

        // update TableLines UI accordingly
        TblLines.NotifyReset();

        m_taxData.SetDataDirty(null, true, false);
        InvokeTrigger();
        ManualRecalcTots();

        RaiseTableRowsChanged();
      }

      public void RemoveCurrent()
      {
        for (int tn = 0; tn < TblLines.Count; tn++)
        {
          TblLines[tn].IsCurrent = false;
        }
      }

      public void ManualEmptyValues(bool createBackup, bool cleanupBackup)
      {
        for (int tn = 0; tn < TblLines.Count; tn++)
        {
          // Each line receives its current index together with the backup flags.
          TblLines[tn].EmptyValues(tn, createBackup, cleanupBackup);
        }
      }

      public void ManualRecalcValues()
      {
        for (int tn = 0; tn < TblLines.Count; tn++)
        {
          TblLines[tn].RecalcValues();
        }
      }

      /// <summary>
      /// Recalculates totals first and then active counts; taxColumn limits the totals in the same
      /// way as in RecalcTots.
      /// </summary>
      public void ManualRecalcTots(object taxColumn = null)
      {
        RecalcTots(TblLines.ToArray(), taxColumn);
        RecalcActiveRows();
      }

      /// <summary>
      /// Only the first call's delay is used, because the queue is created once; each call adds
      /// another action that runs on every trigger.
      /// </summary>
      public void AddTrigger(int delay, Func<ITblCalc, Task> triggerAction)
      {
        if (TriggerQueue == null)
        {
          TriggerQueue = new TimerQueueHelper<bool>(delay, ExecuteTriggerAction);
        }
        if (TriggerActions == null)
        {
          TriggerActions = new();
        }
        TriggerActions.Add(triggerAction); // Recalc-Trigger, erneute Bilanzen...
      }

      /// <summary>
      /// Requires this table to have trigger actions. It then links the two tables both ways: the
      /// other table records this one in ListTableCalls, so a trigger on the other table also
      /// triggers this one.
      /// </summary>
      public void AddTriggerRef(ITblCalc tblCalc)
      {
        if (ListExt.IsEmpty(TriggerActions))
        {
          throw new NotSupportedException();
        }
        if (tblCalc != null)
        {
          if (ListTableRefs == null)
          {
            ListTableRefs = new();
          }
          ListTableRefs.Add(tblCalc);
          tblCalc.AddTriggerCall(this);
        }
      }

      /// <summary>
      /// Only a table that has a TriggerQueue can be registered as a caller.
      /// </summary>
      public void AddTriggerCall(ITblCalc tblCalc)
      {
        if (tblCalc.TriggerQueue == null)
        {
          throw new NotSupportedException();
        }
        if (ListTableCalls == null)
        {
          ListTableCalls = new();
        }
        ListTableCalls.Add(tblCalc);
      }

      /// <summary>
      /// Stops the queue, runs every registered action with this table and then passes the trigger
      /// on to the linked tables.
      /// </summary>
      private void ExecuteTriggerAction(List<bool> callbackData)
      {
        TriggerQueue.Stop();
        foreach (Func<ITblCalc, Task> triggerAction in TriggerActions)
        {
          triggerAction(this);
        }
        InvokeRefTriggers();
      }
      /// <summary>
      /// Skipped while TaxData is suspended; otherwise CheckTaxLock is called before each linked
      /// table's InvokeTrigger.
      /// </summary>
      private void InvokeRefTriggers()
      {
        // keine Weitergabe, solange TaxData ausgesetzt ist
        if (this.TaxData.IsSuspended) return;

        // trigger all referencing tables
        if (ListExt.IsUsed(ListTableCalls))
        {
          this.TaxData.CheckTaxLock();
          for (int tn = 0; tn < ListTableCalls.Count; tn++)
          {
            ListTableCalls[tn].InvokeTrigger();
          }
        }
      }

      /// <summary>
      /// Set during InitData and SetRawData so that InvokeTrigger does nothing while lines are
      /// being created or loaded.
      /// </summary>
      private bool m_isRecalc;
      /// <summary>
      /// With trigger actions, the timer queue is restarted and the actions run later from
      /// ExecuteTriggerAction. Without them, the linked tables are triggered at once.
      /// </summary>
      public void InvokeTrigger()
      {
        // own triggers are delayed by the TriggerQueue, otherwise referencing tables are triggered directly
        if (!m_isRecalc)
        {
          if (ListExt.IsUsed(TriggerActions))
          {
            TriggerQueue?.Restart(true, 0);
          }
          else
          {
            InvokeRefTriggers();
          }
        }
      }

      // USER COMMANDS
      private void ExeInitLineCmd(object param)
      {
        // A null param means the command acts on CurrentLine; popups are closed and keyboard focus
        // is cleared before the line changes.
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        (param == null ? CurrentLine : param as ITblLine).InitLine();

        RaiseTableRowsChanged();
      }
      private bool CanInitLineCmd(object param)
      {
        // Enabled only for an existing inactive line; CanShutLineCmd and CanEmptyLineCmd require
        // an active line.
        ITblLine tblLine = (param == null ? CurrentLine : param as ITblLine);
        if (tblLine == null) return false;
        return !tblLine.IsActive;
      }

      private void ExeShutLineCmd(object param)
      {
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        (param == null ? CurrentLine : param as ITblLine).ShutLine();

        RaiseTableRowsChanged();
      }
      private bool CanShutLineCmd(object param)
      {
        ITblLine tblLine = (param == null ? CurrentLine : param as ITblLine);
        if (tblLine == null) return false;
        return tblLine.IsActive;
      }

      private void ExeEmptyLineCmd(object param)
      {
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        (param == null ? CurrentLine : param as ITblLine).EmptyLine();
      }
      private bool CanEmptyLineCmd(object param)
      {
        ITblLine tblLine = (param == null ? CurrentLine : param as ITblLine);
        if (tblLine == null) return false;
        return tblLine.IsActive;
      }

      private void ExeInsertLineCmd(object param)
      {
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        var tblLine = param == null ? CurrentLine : param as ITblLine;
        // Inserts at the line's own position and notifies, so UpdateChanges runs its order check
        // and recalculation.
        InsertRowAt(tblLine.TblRow, true);
      }
      private bool CanInsertLineCmd(object param)
      {
        // Row insert, remove and move are disabled while BlockMoveLines is true or no line is
        // available.
        return BlockMoveLines != true && (param is ITblLine || CurrentLine != null);
      }

      private void ExeRemoveLineCmd(object param)
      {
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        var tblLine = (param == null ? CurrentLine : param as ITblLine);
        RemoveRowAt(tblLine.TblRow, true);
      }
      private bool CanRemoveLineCmd(object param)
      {
        return BlockMoveLines != true && (param is ITblLine || CurrentLine != null);
      }

      private void ExeMoveLineUpCmd(object param)
      {
        // use Cell focussed at UIControl when triggered by short-key
        object taxColumn = (Keyboard.FocusedElement as ITxCtrl)?.CellContext?.CalcCol;
        if (taxColumn == null)
        {
          taxColumn = HomeColumn;
        }

        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        var tblLine = (param == null ? CurrentLine : param as ITblLine);
        // On the first line the target is -1, which SwapRows rejects.
        SwapRows(tblLine.TblRow, tblLine.TblRow - 1, taxColumn);
      }
      private void ExeMoveLineDnCmd(object param)
      {
        // use Cell focussed at UIControl when triggered by short-key
        object taxColumn = (Keyboard.FocusedElement as ITxCtrl)?.CellContext?.CalcCol;
        if (taxColumn == null)
        {
          taxColumn = HomeColumn;
        }

        // clear Cell-Focus, cancel Popups
        UIHelper.CloseAllPopus();
        Keyboard.ClearFocus();
        var tblLine = (param == null ? CurrentLine : param as ITblLine);
        SwapRows(tblLine.TblRow, tblLine.TblRow + 1, taxColumn);
      }
      private bool CanMoveLineCmd(object param)
      {
        return BlockMoveLines != true && (param is ITblLine || CurrentLine != null);
      }

      private void ExeSelLineUpCmd(object param)
      {
        UIHelper.CloseAllPopus();
        var tblLine = (param == null ? CurrentLine : param as ITblLine);
        // CurrentLine changes only when the target lies between 0 and RowCount - 1, so selecting
        // past either end does nothing.
        int dstRow = tblLine.TblRow - 1;
        if (0 <= dstRow && dstRow < RowCount)
        {
          var newLine = TblLines[dstRow];
          CurrentLine = newLine;
        }
      }
      private void ExeSelLineDnCmd(object param)
      {
        UIHelper.CloseAllPopus();
        var tblLine = (param == null ? CurrentLine : param as ITblLine);
        int dstRow = tblLine.TblRow + 1;
        if (0 <= dstRow && dstRow < RowCount)
        {
          var newLine = TblLines[dstRow];
          CurrentLine = newLine;
        }
      }
      private bool CanSelLineCmd(object param)
      {
        return param is ITblLine || CurrentLine != null;
      }

      private void ExeClearTableCmd(object param)
      {
        // The table is cleared only after the user confirms the "txt_AskClearTable" prompt.
        if (DxDialog.AskConfirmation("txt_AskClearTable"))
        {
          ClearValues();
        }
      }
      private bool CanClearTableCmd(object param)
      {
        // Relies on the count from the last RecalcActiveRows.
        return HasDataRowCount > 0;
      }

#region TaxTableFileData
      /// <summary>
      /// Header bytes: RowCount followed by m_maxAbsRow, each written as an Int32 value; SetRawData
      /// reads them back in this order.
      /// </summary>
      byte[] GetKeyData()
      {
        List<byte> bytes = new(32);
        WriteVal keyData = new();
        keyData.SetValue(EBtonValue.Int32, false, RowCount);
        WriteVal maxAbs = new();
        maxAbs.SetValue(EBtonValue.Int32, false, m_maxAbsRow);

        bytes.AddRange(keyData.GetBytes());
        bytes.AddRange(maxAbs.GetBytes());
        return bytes.ToArray();
      }

      /// <summary>
      /// Writes a dictionary package whose key -1 holds the header and whose other keys are the
      /// TblRow of each line that returned data. It returns null when only the header would be
      /// written, and throws if any line has a negative DatRow.
      /// </summary>
      public byte[] GetRawData()
      {
        ITblLine tblLine = null;
        byte[] tblLinePack = null;
        List<int> dataKeys = new(RowCount);
        List<byte[]> dataList = new(RowCount);

        // keydata
        dataKeys.Add(-1);
        dataList.Add(GetKeyData());

        for (int tn = 0; tn < RowCount; tn++)
        {
          tblLine = TblLines[tn];
          if (tblLine.DatRow < 0)
          {
            throw new Exception("TblLine DatRow ungültig");
          }
          tblLinePack = tblLine?.GetRawData();
          if (tblLinePack != null)
          {
            dataKeys.Add(tblLine.TblRow);
            dataList.Add(tblLinePack);
          }
        }
        if (dataKeys.Count > 1)
        {
          return BtonFactory.WriteDictPackage(
            dataKeys,
            dataList,
            EBtonValue.Any,
            EBtonZip.None,
            EBtonSegment.None,
            EBtonValue.Int32);
        }
        else
        {
          return null;
        }
      }

      /// <summary>
      /// Loads saved lines into their TblRow positions with triggers suppressed. Lines that were
      /// active before but got no saved data are shut. Every line that still lacks a DatRow gets
      /// one that no other line uses.
      /// </summary>
      public void SetRawData(byte[] rawData)
      {
        // initialize locked phase / data cannot be change when fetched
        m_isRecalc = true;

        TblLine tblLine = null;
        // delActive starts as each line's active state and is cleared for each restored line;
        // keyPool starts with every DatRow and loses each one a restored line claims.
        bool[] delActive = new bool[RowCount];
        List<int> keyPool = new(RowCount);

        for (int i = 0; i < RowCount; i++)
        {
          delActive[i] = TblLines[i].IsActive;
          keyPool.Add(i);
        }

        // Restore Package
        if (rawData != null)
        {
          IList[] pack = BtonFactory.ReadPackage<IList[]>(rawData);

          // Keys and values are parallel lists; index 0 holds the header written by GetKeyData, so
          // the loop below starts at 1.
          IList keys = pack[0];
          IList vals = pack[1];

          int tableRows = keys.Count;
          int tableRow = -1;

          // -1 key holds the format information: row count and max abs row
          BtonReader btonReader = new(vals[0] as byte[]);
          // The saved row count is read only to advance the reader; the second value restores
          // m_maxAbsRow.
          _ = (int)new ReadVal(btonReader).Result;
          m_maxAbsRow = (int)new ReadVal(btonReader).Result;

          for (int tn = 1; tn < tableRows; tn++)
          {
            tableRow = (int)keys[tn];
            // Keys at or beyond the current line count are not loaded.
            if (tableRow < TblLines.Count)
            {
              tblLine = (TblLine)TblLines[tableRow];
              if (tblLine is not null)
              {
                // Restore linked Data
                tblLine.SetRawData(vals[tn] as byte[]);
                // keep line active
                delActive[tableRow] = false;
                // reserve list of used datarows ...
                keyPool.Remove(tblLine.DatRow);
              }
            }
            else
            {
              Debugger.Break();
            }
          }
        }

        // ensure all datarows are available, fill gaps
        bool allActive = (RowCount == keyPool.Count);
        for (int i = 0; i < RowCount; i++)
        {
          tblLine = (TblLine)TblLines[i];
          try
          {
            // check state and obtain unreferenced datarows
            if (tblLine.DatRow < 0)
            {
              // Lines without a DatRow take the lowest pooled key first. When the pool is empty,
              // they take the first DatRow no line uses and are shut.
              if (keyPool.Count > 0)
              {
                tblLine.DatRow = keyPool[0];
                keyPool.RemoveAt(0);
              }
              else
              {
                // no pooled rows - obtain any unused datarow
                List<int> usedRows = TblLines.Select(x => x.DatRow).ToList();
                for (int datRow = 0; datRow < RowCount; datRow++)
                {
                  if (!usedRows.Contains(datRow))
                  {
                    tblLine.DatRow = datRow;
                    break;
                  }
                }
                TblLines[i].ShutLine();
              }
            }

            if (delActive[i])
            {
              TblLines[i].ShutLine();
              if (i < m_initCount && allActive)
                TblLines[i].InitLine();
            }
          }
          catch { } // no break excution (release mode)
        }

        // A non-empty pool here means some DatRow was not assigned to any line.
        if (keyPool.Count > 0)
        {
          Debugger.Break();
        }

        // end lifecycle
        m_isRecalc = false;
      }
#endregion
    }
}

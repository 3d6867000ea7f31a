/*
 * Keeps one target cell's value in step with other cells. The sources are a sum of added and
 * subtracted cells, a list of reference cells summed or joined as text, a check function and a
 * calc function. Each registration method stores its source cells and subscribes a handler to
 * their ValueChanged. Handlers react only to EditValue changes: they update the target by a delta,
 * rebuild it from scratch, or set flags that a timer later runs through OnDelayElapsed when a
 * delay is set. ClearCellRefs unsubscribes and empties the lists. The static Calc* methods are
 * CalcFunc bodies that read their operands from index 1 up, because index 0 holds the target.
 */
using IxmeFen.Async;
using IxmeFen.Events;
using IxmeFen.Mvvm;
using IxmeFen.Value;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace IxmeFen.WpfTax
{
    public class TaxCellRef<TValue>
    {
        #region Constructor

        /// <summary>
        /// Only stores the target; every list stays null until a registration method creates it,
        /// which is why the readers test for null first.
        /// </summary>
        public TaxCellRef(TaxCell<TValue> taxCell)
        {
            TaxCell = taxCell;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The cell whose value this object computes and writes through UpdateCalcValue or
        /// UpdateTextValue; ClearCellRefs with shutCell set releases it.
        /// </summary>
        private TaxCell<TValue> TaxCell { get; set; }

        /// <summary>
        /// Operands added into the sum. BuildSum creates or nulls this list together with SubCells,
        /// so once either exists both exist, which RecalcSum relies on when it walks both.
        /// </summary>
        private List<ITaxCell> AddCells { get; set; }
        /// <summary>
        /// Operands subtracted from the sum; one handler, OnSumCell_ValueChanged, serves both
        /// lists, so a cell may sit in both with a single subscription.
        /// </summary>
        private List<ITaxCell> SubCells { get; set; }

        /// <summary>
        /// Ordered reference entries. Index 0 may be a ManValue slot pointing at the target itself,
        /// followed by GetValue entries, then entries of other types added by SetInfo once
        /// ReorderRefCells has run.
        /// </summary>
        internal List<RefTaxCell> RefCells { get; set; }

        /// <summary>
        /// Rows built by SetEditCells, one TaxSubEdit per text cell.
        /// </summary>
        internal List<TaxSubEdit> EditCells { get; set; }

        /// <summary>
        /// Arguments passed to CheckFunc; when built from refCells the target is at index 0 and the
        /// reference cells follow.
        /// </summary>
        private List<ITaxCell> CheckCells { get; set; }
        /// <summary>
        /// Arguments passed to CalcFunc, laid out like CheckCells, so with refCells [A, B] the list
        /// is [target, A, B] and the static functions read A at 1 and B at 2.
        /// </summary>
        internal List<ITaxCell> CalcCells { get; set; }

        private CalcFunc<TValue> CheckFunc { get; set; }
        private CalcFunc<TValue> CalcFunc { get; set; }
        /// <summary>
        /// Invoked only from CalcDialogCmd; its return value is not written back to the cell.
        /// </summary>
        private CalcFunc<TValue> CalcDlg { get; set; }

        /// <summary>
        /// Shared by CheckFunc, CalcFunc and CalcDlg, and each of SetCheckFunc, SetFunc and
        /// SetCalcDlg overwrites it, so the last setter's parameters are what all three receive.
        /// </summary>
        private object[] CalcParams { get; set; }

        internal VMCommand CalcDialogCmd { get; set; }

        // Control flags
        internal bool HasModifiers { get; set; } = false;
        /// <summary>
        /// Set by BuildSum when an operand belongs to a different TaxForm and HasModifiers is
        /// false; it switches both the sum and reference handlers from delta updates to full
        /// rebuilds. BuildSum never resets it; only ClearCellRefs with clearTots does.
        /// </summary>
        internal bool SumRecalcFull { get; set; } = false;

        #endregion Properties

        #region Housekeeping Methods

        /// <summary>
        /// Each flag clears one group independently. Lists are emptied but left allocated, so later
        /// registrations reuse them. The delay queue is torn down whichever flags are passed.
        /// </summary>
        public void ClearCellRefs(bool clearCheck, bool clearTots, bool clearCalc, bool shutCell)
        {
            if (clearCheck)
            {
                if (CheckCells != null)
                {
                    foreach (var cell in CheckCells)
                    {
                        cell.ValueChanged.DelHandler(OnCheckCell_ValueChanged);
                    }

                    CheckCells.Clear();
                }

                CheckFunc = null;
            }

            if (clearTots)
            {
                if (AddCells != null)
                {
                    foreach (var cell in AddCells)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }

                    AddCells.Clear();
                }

                if (SubCells != null)
                {
                    foreach (var cell in SubCells)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }

                    SubCells.Clear();
                }

                if (RefCells != null)
                {
                    foreach (var refCell in RefCells)
                    {
                        refCell.TaxCell.ValueChanged.DelHandler(OnRefCell_ValueChanged);
                        // Both reference handlers are removed because an entry does not record
                        // whether it came from AddRefSum/SubRefSum or from SetTxtGetFrom.
                        refCell.TaxCell.ValueChanged.DelHandler(OnRefCell_TextChanged);
                    }

                    RefCells.Clear();
                }

                SumRecalcFull = false;
            }

            if (clearCalc)
            {
                if (CalcCells != null)
                {
                    foreach (var cell in CalcCells)
                    {
                        cell.ValueChanged.DelHandler(OnCalcCell_ValueChanged);
                    }

                    CalcCells.Clear();
                }

                CalcFunc = null;
                CalcDlg = null;
                CalcDialogCmd = null;
            }

            if (shutCell)
            {
                TaxCell = null;
            }

            // Clear any timer-queue infrastructure.
            if (m_delayQueue != null)
            {
                // Pending flags are discarded under the same lock OnDelayElapsed takes, so a
                // deferred recalculation that has not yet run is dropped; nulling the queue makes
                // the next SignalDelay build a fresh one.
                lock (m_delayLock)
                {
                    m_delayQueue.Stop();
                    m_delaySum = false;
                    m_delayCheck = false;
                    m_delayCalc = false;
                    m_delayQueue = null;
                }
            }
        }

        #endregion Housekeeping Methods

        #region Delay Logic

        /// <summary>
        /// Guards the pending flags and the queue reference; SignalDelay, OnDelayElapsed and
        /// ClearCellRefs all take it.
        /// </summary>
        private object m_delayLock = new object();
        /// <summary>
        /// Set by SetCalcDelay; zero or a negative value turns deferral off.
        /// </summary>
        private int m_delayTime;
        private TimerQueueHelper<bool> m_delayQueue;
        /// <summary>
        /// Each flag marks one recalculation waiting for the timer; they are ORed in, so many edits
        /// before the timer fires collapse into one recalculation of each kind.
        /// </summary>
        private bool m_delaySum, m_delayCheck, m_delayCalc, m_delayValue;

        internal bool HasDialog
        {
            get { return CalcDlg != null; }
        }

        private bool HasDelay
        {
            // Deferral also needs TaxData to be accessible; otherwise every handler recalculates
            // at once even with a delay time set.
            get { return m_delayTime > 0 && TaxCell.TaxData.IsAccessible; }
        }

        /// <summary>
        /// The first signal creates the queue with m_delayTime and OnDelayElapsed as callback;
        /// later signals call Restart on the existing queue instead of creating a second one, while
        /// the flags keep accumulating.
        /// </summary>
        private void SignalDelay(
            bool delaySum, bool delayCheck, bool delayCalc, bool delayValue)
        {
            lock (m_delayLock)
            {
                m_delaySum |= delaySum;
                m_delayCheck |= delayCheck;
                m_delayCalc |= delayCalc;
                m_delayValue |= delayValue;

                if (m_delayQueue == null)
                {
                    m_delayQueue = new TimerQueueHelper<bool>(
                        m_delayTime, OnDelayElapsed);
                }
                else
                {
                    m_delayQueue.Restart(true, 0);
                }
            }
        }

        private void OnDelayElapsed(List<bool> callbackData)
        {
            // While TaxData is suspended the flags are left set and nothing is cleared, so the
            // pending work is still marked for a later callback.
            if (TaxCell.TaxData.IsSuspended)
            {
                return;
            }

            lock (m_delayLock)
            {
                // Capture the locked fields and zero for next timer.
                m_delayQueue.Stop();
                // Flags are copied and reset before any recalculation runs, so a change signalled
                // after this point is recorded for the next round rather than lost. Every recalc
                // here passes false for checkDelay so it runs now instead of signalling again.
                var delaySum = m_delaySum;
                var delayCheck = m_delayCheck;
                var delayCalc = m_delayCalc;
                var delayValue = m_delayValue;
                m_delaySum = false;
                m_delayCheck = false;
                m_delayCalc = false;
                m_delayValue = false;

                // Refresh the Sum values, if updated previously.
                if (delaySum)
                {
                    RecalcSum(false);
                }

                // Refresh the Check value, if updated previously.
                if (delayCheck)
                {
                    RecalcCheckFunc();
                }

                // Refresh the Total values, if updated previously.
                if (delayCalc)
                {
                    RecalcCalcFunc();
                }

                // Refresh the reference totals, if updated previously.
                if (delayValue)
                {
                    RecalcRefTotal(false);
                }
            }
        }

        #endregion Delay Logic

        #region Core Calc Method

        /// <summary>
        /// Full refresh in the order sum, reference total, check, calc. Each step writes the
        /// target, so the check function sees the freshly summed value. Only the sum and reference
        /// steps may defer; check and calc always run immediately.
        /// </summary>
        internal void RecalcValue()
        {
            RecalcSum(true);
            RecalcRefTotal(true);
            RecalcCheckFunc();
            RecalcCalcFunc();
        }

        #endregion Core Calc Method

        #region Sum Methods

        /// <summary>
        /// Passing both arrays null removes the sum entirely, nulling both lists. Otherwise a
        /// non-null array replaces its list, and a null one leaves the existing list untouched.
        /// </summary>
        internal void BuildSum(ITaxCell[] addCells, ITaxCell[] subCells)
        {
            if ((addCells == null) && (subCells == null))
            {
                if (AddCells != null)
                {
                    foreach (var cell in AddCells)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }

                    AddCells.Clear();
                    AddCells = null;
                }

                if (SubCells != null)
                {
                    foreach (var cell in SubCells)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }

                    SubCells.Clear();
                    SubCells = null;
                }

                return;
            }

            if (AddCells == null)
            {
                AddCells = new List<ITaxCell>();
            }
            else if (addCells != null)
            {
                foreach (var cell in AddCells)
                {
                    // A cell still listed among the subtracted operands keeps its subscription,
                    // because the same handler serves both lists; the null-conditional covers
                    // SubCells not yet created.
                    if (SubCells?.Contains(cell) != true)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }
                }

                AddCells.Clear();
            }

            if (SubCells == null)
            {
                SubCells = new List<ITaxCell>();
            }
            else if (subCells != null)
            {
                foreach (var cell in SubCells)
                {
                    if (!AddCells.Contains(cell))
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);
                    }
                }

                SubCells.Clear();
            }

            if (addCells != null)
            {
                foreach (var cell in addCells)
                {
                    if (cell != null)
                    {
                        // Removing before adding keeps exactly one subscription even when the cell
                        // was already subscribed or appears in both arrays.
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);

                        // Update SumRecalcFull based on forms.
                        if (!HasModifiers &&
                            (cell.TaxForm != TaxCell.TaxForm))
                        {
                            SumRecalcFull = true;
                        }

                        AddCells.Add(cell);
                        cell.ValueChanged.AddHandler(OnSumCell_ValueChanged);
                    }
                }
            }

            if (subCells != null)
            {
                foreach (var cell in subCells)
                {
                    if (cell != null)
                    {
                        cell.ValueChanged.DelHandler(OnSumCell_ValueChanged);

                        // Update SumRecalcFull based on forms.
                        if (!HasModifiers &&
                            (cell.TaxForm != TaxCell.TaxForm))
                        {
                            SumRecalcFull = true;
                        }

                        SubCells.Add(cell);
                        cell.ValueChanged.AddHandler(OnSumCell_ValueChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the sum from default(TValue), adding every AddCells value and subtracting every
        /// SubCells value. For example, add cells 100 and 50 and a sub cell 30 give 120. The result
        /// is written with the target's current IsManualEntry flag.
        /// </summary>
        private void RecalcSum(bool checkDelay)
        {
            if ((AddCells != null) || (SubCells != null))
            {
                if (checkDelay && HasDelay)
                {
                    SignalDelay(true, false, false, false);
                    return;
                }

                var calcVal = default(TValue) as IVal;

                foreach (var addCell in AddCells)
                {
                    calcVal = calcVal.AddValue(addCell.GetTaxVal());
                }

                foreach (var subCell in SubCells)
                {
                    calcVal = calcVal.SubValue(subCell.GetTaxVal());
                }

                TaxCell.UpdateCalcValue((TValue)(object)calcVal, TaxCell.IsManualEntry);
            }
        }

        /// <summary>
        /// Delta path: rather than re-reading every operand, it adjusts the target's current value
        /// by the changed cell's old and new values.
        /// </summary>
        private void OnSumCell_ValueChanged(object sender, ValueChangedArgs e)
        {
            if (e.PropertyName == nameof(ITaxCell.EditValue))
            {
                if (HasDelay)
                {
                    SignalDelay(true, false, false, false);
                    return;
                }

                // This local is always false here, so whether the full path is taken depends only
                // on SumRecalcFull.
                bool recalc = false;

                if (SumRecalcFull | recalc)
                {
                    RecalcSum(false);
                    return;
                }

                var oldVal = (IVal)e.CurValue;
                var newVal = (IVal)e.NewValue;
                var curVal = TaxCell.GetTaxVal();
                IVal calcVal = null;

                if (AddCells.Contains(sender))
                {
                    // With a total of 120 and an added cell moving from 100 to 110, SumUpdate
                    // receives 100, 110 and true and is applied to the 120 already in the target.
                    calcVal = curVal.SumUpdate(oldVal, newVal, true);
                }
                if (SubCells.Contains(sender))
                {
                    calcVal = curVal.SumUpdate(oldVal, newVal, false);
                }

                TaxCell.UpdateCalcValue((TValue)(object)calcVal, TaxCell.IsManualEntry);
            }
        }

        #endregion Sum Methods

        #region RefTot Methods

        /// <summary>
        /// EnsureRefCells creates the list, puts the manual slot first when the list is empty and
        /// hasManual is set, and returns true once SetInfo has added other entries; ReorderRefCells
        /// then moves the new GetValue entries ahead of those. Registering a cell twice adds two
        /// entries but keeps one subscription.
        /// </summary>
        internal void AddRefSum(bool hasManual, ITaxCell[] refCells)
        {
            var needOrder = EnsureRefCells(
                TaxDefines.ERefType.GetValue, hasManual);

            foreach (var refCell in refCells)
            {
                refCell.ValueChanged.DelHandler(OnRefCell_ValueChanged);
                RefCells.Add(new RefTaxCell(
                    refCell, TaxDefines.ERefType.GetValue, true));
                refCell.ValueChanged.AddHandler(OnRefCell_ValueChanged);
            }

            if (needOrder)
            {
                ReorderRefCells(hasManual);
            }
        }

        /// <summary>
        /// Same as AddRefSum, except each entry is marked as subtracted, so its value is taken away
        /// in the summary and in delta updates.
        /// </summary>
        internal void SubRefSum(bool hasManual, ITaxCell[] refCells)
        {
            var needOrder = EnsureRefCells(
                TaxDefines.ERefType.GetValue, hasManual);

            foreach (var refCell in refCells)
            {
                refCell.ValueChanged.DelHandler(OnRefCell_ValueChanged);
                RefCells.Add(new RefTaxCell(
                    refCell, TaxDefines.ERefType.GetValue, false));
                refCell.ValueChanged.AddHandler(OnRefCell_ValueChanged);
            }

            if (needOrder)
            {
                ReorderRefCells(hasManual);
            }
        }

        private void OnRefCell_ValueChanged(object sender, ValueChangedArgs e)
        {
            if (e.PropertyName == nameof(ITaxCell.EditValue))
            {
                bool recalc = false;
                // The first entry matching the sender decides the sign; null means the sender is
                // not in RefCells, and the change is then ignored.
                var isAddition = GetRefCellAddition((ITaxCell)sender);

                if (isAddition != null)
                {
                    if (HasDelay)
                    {
                        SignalDelay(false, false, false, true);
                        return;
                    }

                    if (SumRecalcFull | recalc)
                    {
                        RecalcRefTotal(false);
                        return;
                    }

                    var newCalcVal = default(TValue);
                    // Value cells get a delta update from the old and new values. Enum cells take
                    // the new value outright, since the code keeps a single reference per enum.
                    // Any other kind writes default(TValue).
                    var totalVal = TaxCell.CalcValue as IVal;
                    if (totalVal != null)
                    {
                        // Val-oriented Total: Use composition.
                        newCalcVal = (TValue)(object)totalVal.SumUpdate(
                            (IVal)e.CurValue, (IVal)e.NewValue, (bool)isAddition);
                    }
                    else if (TaxCell.IsEnumVal)
                    {
                        // Enum-oriented Total: Only one ref per Enum.
                        newCalcVal = (TValue)e.NewValue;
                    }

                    TaxCell.UpdateCalcValue(newCalcVal, TaxCell.IsManualEntry);
                }
            }
        }

        /// <summary>
        /// Text references are stored as GetValue addition entries, like AddRefSum's, but subscribe
        /// the text handler instead of the value handler.
        /// </summary>
        internal void SetTxtGetFrom(bool hasManual, ITaxCell[] refCells)
        {
            var needOrder = EnsureRefCells(
                TaxDefines.ERefType.GetValue, hasManual);

            foreach (var refCell in refCells)
            {
                refCell.ValueChanged.DelHandler(OnRefCell_TextChanged);
                RefCells.Add(new RefTaxCell(
                    refCell, TaxDefines.ERefType.GetValue, true));
                refCell.ValueChanged.AddHandler(OnRefCell_TextChanged);
            }

            if (needOrder)
            {
                ReorderRefCells(hasManual);
            }
        }

        /// <summary>
        /// Rebuilds the whole text on any reference edit. It joins the EditText of every GetValue
        /// addition entry in list order with no separator, then trims, so "A " and "B" give "A B".
        /// The manual slot is ManValue and is skipped.
        /// </summary>
        private void OnRefCell_TextChanged(object sender, ValueChangedArgs e)
        {
            if (e.PropertyName == nameof(ITaxCell.EditValue))
            {
                var newText = new StringBuilder();
                foreach (var refCell in RefCells)
                {
                    if (refCell.RefType == TaxDefines.ERefType.GetValue)
                    {
                        if (refCell.IsAddition)
                        {
                            newText.Append($"{refCell.TaxCell.EditText}");
                        }
                    }
                }

                TaxCell.UpdateTextValue(newText.ToString().Trim(), TaxCell.IsManualEntry);
            }
        }

        /// <summary>
        /// Adds entries of the given type without subscribing to them, and sets m_hasRefPutFunc so
        /// later GetValue registrations trigger a reorder. The manual slot is never added here, and
        /// the result of EnsureRefCells is ignored.
        /// </summary>
        internal void SetInfo(
            TaxDefines.ERefType eRefType, ITaxCell[] putCells)
        {
            EnsureRefCells(eRefType, false);

            foreach (var putCell in putCells)
            {
                RefCells.Add(new RefTaxCell(putCell, eRefType, true));
            }

            m_hasRefPutFunc = true;
        }

        private bool m_hasRefPutFunc;

        #endregion RefTot Methods

        #region RefTot Readers

        private void RecalcRefTotal(bool checkDelay)
        {
            if (RefCells != null)
            {
                // The summary is built before the delay test, so a list with no qualifying
                // reference never defers or writes anything.
                var (valSummary, textSummary, usedCount) =
                    GetRefCellsSummary(TaxDefines.ERefType.GetValue);

                if (usedCount > 0)
                {
                    if (checkDelay && HasDelay)
                    {
                        SignalDelay(false, false, false, true);
                        return;
                    }

                    if (TaxCell.IsTaxVal)
                    {
                        TaxCell.UpdateCalcValue((TValue)(object)valSummary, TaxCell.IsManualEntry);
                        return;
                    }
                    else if (TaxCell.IsEnumVal)
                    {
                        // Enum cells carry the summary as an Int32, which is converted back to the
                        // enum type TValue.
                        var newEnum = (TValue)Enum.ToObject(
                            typeof(TValue), valSummary.Int32Val);
                        TaxCell.UpdateCalcValue(newEnum, TaxCell.IsManualEntry);
                        return;
                    }
                    else if (TaxCell.IsStringVal)
                    {
                        TaxCell.UpdateTextValue(textSummary, TaxCell.IsManualEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the combined value, the combined text and the number of qualifying entries of
        /// refType. Only entries whose cell is an ITaxCell&lt;TValue&gt; with TaxDict Val or Tot
        /// count. Value cells add or subtract each value that IsValue, so +200 and -50 give 150
        /// with a count of 2; enum and string cells keep the last qualifying cell's value or
        /// non-empty text.
        /// </summary>
        private (IVal val, string txt, int count) GetRefCellsSummary(TaxDefines.ERefType refType)
        {
            IVal resultVal = null;
            string resultStr = string.Empty;

            ITaxCell<TValue> cell = null;
            IVal cellVal;
            string cellStr;
            int cellCount = 0;

            if (TaxCell.IsValType)
            {
                resultVal = default(TValue) as IVal;
            }
            else if (TaxCell.IsEnumVal)
            {
                resultVal = ValInt32.Zero;
            }
            else if (TaxCell.IsStringVal)
            {
                // Nothing...
            }
            else if (RefCells?.Count > 0)
            {
                var finalCell = RefCells[RefCells.Count - 1].TaxCell;
                throw new NotImplementedException(nameof(GetRefCellsSummary));
            }

            if (RefCells != null)
            {
                for (int i = 0; i < RefCells.Count; i++)
                {
                    if (RefCells[i].RefType == refType)
                    {
                        cell = RefCells[i].TaxCell as ITaxCell<TValue>;

                        if ((cell != null) && cell.TaxDict.IsAnyOf(
                                ETaxDict.Val, ETaxDict.Tot))
                        {
                            // The count rises even when the cell's value is not IsValue, so such a
                            // cell can make usedCount positive while adding nothing.
                            cellCount++;

                            if (TaxCell.IsValType)
                            {
                                cellVal = (IVal)cell.GetValue();
                                if (cellVal.IsValue)
                                {
                                    if (RefCells[i].IsAddition)
                                    {
                                        resultVal = resultVal.AddValue(cellVal);
                                    }
                                    else
                                    {
                                        resultVal = resultVal.SubValue(cellVal);
                                    }
                                }
                            }
                            else if (TaxCell.IsEnumVal)
                            {
                                resultVal = (ValInt32)cell.Int32Val;
                            }
                            else if (TaxCell.IsStringVal)
                            {
                                cellStr = cell.EditText.ToStringOrEmpty();
                                if (cellStr.IsUsed())
                                {
                                    resultStr = cellStr;
                                }
                            }
                        }
                    }
                }
            }

            return (resultVal, resultStr.Trim(), cellCount);
        }

        /// <summary>
        /// Returns true only for a GetValue request after SetInfo has run and the list was not just
        /// seeded. An empty list with includeManual gets the manual slot and returns false, even if
        /// put entries are expected later.
        /// </summary>
        private bool EnsureRefCells(TaxDefines.ERefType refType, bool includeManual)
        {
            if (RefCells == null)
            {
                RefCells = new List<RefTaxCell>();
            }

            if ((RefCells.Count == 0) && includeManual)
            {
                RefCells.Add(new RefTaxCell(
                    TaxCell, TaxDefines.ERefType.ManValue, true));

                return false;
            }

            if ((refType == TaxDefines.ERefType.GetValue) && m_hasRefPutFunc)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Skips index 0 only when it holds the manual slot, which is always rebuilt here. Called
        /// only after EnsureRefCells, so the list is not null.
        /// </summary>
        private void ReorderRefCells(bool includeManual)
        {
            // Example: [Man, Put A, Get B] becomes [Man, Get B, Put A]. The manual slot is put
            // first whatever includeManual holds, and ManValue entries found past index 0 end up
            // in the non-GetValue group.
            var oldRefCells = RefCells.ToArray();
            RefCells.Clear();
            RefCells.Add(new RefTaxCell(
                TaxCell, TaxDefines.ERefType.ManValue, true));

            var maxIndex = oldRefCells.Length;
            var startIndex = ((maxIndex > 0) &&
                (oldRefCells[0].RefType == TaxDefines.ERefType.ManValue)) ? 1 : 0;
            for (int i = startIndex; i < maxIndex; i++)
            {
                if (oldRefCells[i].RefType == TaxDefines.ERefType.GetValue)
                {
                    RefCells.Add(oldRefCells[i]);
                }
            }

            for (int i = startIndex; i < maxIndex; i++)
            {
                if (oldRefCells[i].RefType != TaxDefines.ERefType.GetValue)
                {
                    RefCells.Add(oldRefCells[i]);
                }
            }
        }

        /// <summary>
        /// Matches by reference and returns the first entry's sign. When nothing matches it calls
        /// Debugger.Break and returns null, which OnRefCell_ValueChanged treats as not a reference.
        /// </summary>
        private bool? GetRefCellAddition(ITaxCell taxCell)
        {
            if (RefCells != null)
            {
                for (int i = 0; i < RefCells.Count; i++)
                {
                    if (RefCells[i].TaxCell == taxCell)
                    {
                        return RefCells[i].IsAddition;
                    }
                }
            }

            System.Diagnostics.Debugger.Break();
            return null;
        }

        #endregion RefTot Readers

        #region Edit Methods

        /// <summary>
        /// The seven arrays are read in parallel up to txtCells.Length, so every other array must
        /// be at least that long. Each index forms one TaxSubEdit row.
        /// </summary>
        internal void SetEditCells(ITaxCell[] txtCells,
            ITaxCell[] nrmCellsS, ITaxCell[] cndCellsS, ITaxCell[] altCellsS,
            ITaxCell[] nrmCellsF, ITaxCell[] cndCellsF, ITaxCell[] altCellsF)
        {
            if (EditCells == null)
            {
                EditCells = new List<TaxSubEdit>();
            }

            if (nrmCellsS != null)
            {
                EditCells.Clear();
            }

            var max = txtCells.Length;
            for (int i = 0; i < max; i++)
            {
                EditCells.Add(new TaxSubEdit(
                    txtCells[i], nrmCellsS[i], cndCellsS[i], altCellsS[i],
                    nrmCellsF[i], cndCellsF[i], altCellsF[i]));
            }
        }

        #endregion Edit Methods

        #region Check Methods

        /// <summary>
        /// A null function unsubscribes and empties CheckCells. With refCells the list becomes
        /// [target, refs...], and the target itself is subscribed, so editing the cell reruns its
        /// own check. With refCells null the existing cells stay and only the function and
        /// parameters change.
        /// </summary>
        internal void SetCheckFunc(CalcFunc<TValue> checkFunc,
            object[] calcParams, ITaxCell[] refCells)
        {
            CheckFunc = checkFunc;
            CalcParams = calcParams;

            if (CheckFunc == null)
            {
                if (CheckCells != null)
                {
                    foreach (var cell in CheckCells)
                    {
                        cell.ValueChanged.DelHandler(OnCheckCell_ValueChanged);
                    }

                    CheckCells.Clear();
                }

                return;
            }

            if (CheckCells == null)
            {
                CheckCells = new List<ITaxCell>();
            }
            else if (refCells != null)
            {
                CheckCells.Clear();
            }

            if (refCells != null)
            {
                TaxCell.ValueChanged.DelHandler(OnCheckCell_ValueChanged);
                CheckCells.Add(TaxCell);
                TaxCell.ValueChanged.AddHandler(OnCheckCell_ValueChanged);

                foreach (var cell in refCells)
                {
                    cell.ValueChanged.DelHandler(OnCheckCell_ValueChanged);
                    CheckCells.Add(cell);
                    cell.ValueChanged.AddHandler(OnCheckCell_ValueChanged);
                }
            }
        }

        private void OnCheckCell_ValueChanged(object sender, ValueChangedArgs e)
        {
            // The membership test ignores events from cells subscribed here but since removed from
            // the list.
            if ((e.PropertyName == nameof(ITaxCell.EditValue)) &&
                CheckCells.Contains(sender))
            {
                if (HasDelay)
                {
                    SignalDelay(false, true, false, false);
                    return;
                }

                RecalcCheckFunc();
            }
        }

        /// <summary>
        /// String cells pass their text in as TValue and store the result's ToString as text; other
        /// cells pass GetValue and store the returned value. The result always goes back through
        /// the target's own update method with its current manual flag.
        /// </summary>
        private void RecalcCheckFunc()
        {
            if (CheckFunc != null)
            {
                TValue curValue = default(TValue);

                // Update the value from which we will check.
                if (TaxCell.IsStringVal)
                {
                    if (TaxCell.TextValue != null)
                    {
                        curValue = (TValue)(object)TaxCell.TextValue;
                    }

                    // Calculate the new string & update.
                    var newVal = CheckFunc.Invoke(curValue, CalcParams, CheckCells.ToArray());
                    var newStr = newVal.ToString();
                    TaxCell.UpdateTextValue(newStr, TaxCell.IsManualEntry);
                }
                else
                {
                    curValue = TaxCell.GetValue();

                    // Calculate the new value & update.
                    var newVal = CheckFunc.Invoke(curValue, CalcParams, CheckCells.ToArray());
                    TaxCell.UpdateCalcValue(newVal, TaxCell.IsManualEntry);
                }
            }
        }

        #endregion Check Methods

        #region Math Methods

        /// <summary>
        /// A queue already created keeps the interval it was built with; ClearCellRefs discards it
        /// so the next SignalDelay builds one from the current value.
        /// </summary>
        internal void SetCalcDelay(int delayTime)
        {
            m_delayTime = delayTime;
        }

        /// <summary>
        /// Like SetCheckFunc, but the target added at index 0 is not subscribed, so only reference
        /// edits rerun the calc, and null references are skipped. With hasManual the manual slot is
        /// placed in RefCells when that list is empty.
        /// </summary>
        internal void SetFunc(CalcFunc<TValue> calcFunc,
            bool hasManual, object[] calcParams, ITaxCell[] refCells)
        {
            CalcFunc = calcFunc;
            CalcParams = calcParams;

            if (CalcFunc == null)
            {
                if (CalcCells != null)
                {
                    foreach (var cell in CalcCells)
                    {
                        cell.ValueChanged.DelHandler(OnCalcCell_ValueChanged);
                    }

                    CalcCells.Clear();
                }

                return;
            }

            if (CalcCells == null)
            {
                CalcCells = new List<ITaxCell>();
            }
            else if (refCells != null)
            {
                CalcCells.Clear();
            }

            if (hasManual)
            {
                EnsureRefCells(TaxDefines.ERefType.ManValue, true);
            }

            if (refCells != null)
            {
                CalcCells.Add(TaxCell);

                foreach (var cell in refCells)
                {
                    if (cell != null)
                    {
                        cell.ValueChanged.DelHandler(OnCalcCell_ValueChanged);
                        CalcCells.Add(cell);
                        cell.ValueChanged.AddHandler(OnCalcCell_ValueChanged);
                    }
                }
            }
        }

        private void OnCalcCell_ValueChanged(object sender, ValueChangedArgs e)
        {
            // Unlike the sum and check handlers, this one drops changes outright while TaxData is
            // suspended.
            if (TaxCell.TaxData.IsSuspended)
            {
                return;
            }

            if ((e.PropertyName == nameof(ITaxCell.EditValue)) &&
                CalcCells.Contains(sender))
            {
                if (HasDelay)
                {
                    SignalDelay(false, false, true, false);
                    return;
                }

                RecalcCalcFunc();
            }
        }

        private void RecalcCalcFunc()
        {
            if (CalcFunc != null)
            {
                // CalcManualDummy is matched by delegate equality and never invoked, since it
                // throws. For a manual non-string cell, the target's own current value is pushed
                // back through UpdateCalcValue.
                if (CalcFunc == CalcManualDummy)
                {
                    if (!TaxCell.IsStringVal)
                    {
                        TaxCell.UpdateCalcValue(
                            TaxCell.GetValue(), TaxCell.IsManualEntry);
                    }

                    return;
                }

                TValue curValue = default(TValue);

                if (TaxCell.IsStringVal)
                {
                    if (TaxCell.TextValue != null)
                    {
                        curValue = (TValue)(object)TaxCell.TextValue;
                    }

                    var newVal = CalcFunc.Invoke(curValue, CalcParams, CalcCells.ToArray());
                    var newStr = newVal?.ToString();
                    TaxCell.UpdateTextValue(newStr, TaxCell.IsManualEntry);
                }
                else
                {
                    TValue newVal = default(TValue);

                    // When SetFunc was given no refCells, CalcCells is empty and default(TValue)
                    // is written instead of calling the function.
                    if (CalcCells.Count > 0)
                    {
                        curValue = TaxCell.CalcValue;
                        newVal = CalcFunc.Invoke(curValue, CalcParams, CalcCells.ToArray());
                    }

                    TaxCell.UpdateCalcValue(newVal, TaxCell.IsManualEntry);
                }
            }
        }

        #endregion Math Methods

        #region Dialog Methods

        internal void SetCalcDlg(CalcFunc<TValue> calcDlg, object[] calcParams)
        {
            CalcDlg = calcDlg;
            CalcParams = calcParams;

            if (CalcDlg != null)
            {
                // The closure reads CalcDlg, CalcParams and CalcCells when the command runs, not
                // when it is built, so later setter calls change what it passes. It passes null
                // when no calc list exists, and the result is discarded.
                CalcDialogCmd = new VMCommand(p =>
                {
                    CalcDlg.Invoke(TaxCell.CalcValue, CalcParams, CalcCells?.ToArray());
                });
            }
            else
            {
                CalcDialogCmd = null;
            }
        }

        #endregion Dialog Methods

        #region Core Hook Methods

        /// <summary>
        /// Appends to CalcCells without clearing it and without putting the target at index 0, so
        /// CalcCells must already exist from SetFunc. A cell already listed gains a second entry
        /// but keeps one subscription.
        /// </summary>
        internal void SetCalcHooks(ITaxCell[] refCells)
        {
            if (refCells != null)
            {
                foreach (var cell in refCells)
                {
                    if (cell != null)
                    {
                        cell.ValueChanged.DelHandler(OnCalcCell_ValueChanged);
                        CalcCells.Add(cell);
                        cell.ValueChanged.AddHandler(OnCalcCell_ValueChanged);
                    }
                }
            }
        }

        #endregion Core Hook Methods

        #region Static Utility Methods

        /// <summary>
        /// calcParams[0] is a decimal multiplier and the optional calcParams[1] a MidpointRounding.
        /// Two cells compute [1] times the multiplier; three compute [1] times [2] times the
        /// multiplier. For example, 200 × 0.15 = 30, rounded to the MoneyType precision. A zero
        /// factor, or a curValue that is not an IVal, returns default(TValue).
        /// </summary>
        internal static TValue CalcMultiplyValue(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var newValue = default(TValue);

            // Multiplier (1X or 100X), Rounding value (Optional default 1)
            var calcCount = calcCells.Length;
            var calcHdl = (decimal)calcParams[0];
            var calcRnd = (calcParams.Length > 1) ?
                (MidpointRounding)calcParams[1] : MidpointRounding.AwayFromZero;

            var initVal = calcCells[1].DecimalVal;
            var calcVal = calcHdl;

            // Could be per-share (Entry) and dollars (Value)...
            if (calcCount > 2)
            {
                calcVal = calcCells[2].DecimalVal * calcHdl;
            }
            
            if ((initVal != Decimal.Zero) &&
                (calcVal != Decimal.Zero))
            {
                // Since we are causing a rounding operation, it would 
                // be prudent to rely on the precision of the entry field
                // which sould be set to something above the required
                // rounding value of the taxable value.

                if (curValue is IVal curVal)
                {
                    var newVal = DecimalExt.ToRounded(initVal * calcVal,
                        curVal.ValMeta.MoneyType, calcRnd);
                    // The result takes its entry and money types from curValue, so the target's
                    // current value must already be an IVal carrying the right metadata.
                    newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                        curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType, newVal);
                }
            }

            return newValue;
        }

        /// <summary>
        /// calcParams[0] is a decimal. Two cells give [1] divided by it, for example 15 / 100 =
        /// 0.15; three cells give [1] times it divided by [2], for example 30 × 100 / 200 = 15. A
        /// zero numerator or denominator returns default(TValue), and rounding is always
        /// AwayFromZero.
        /// </summary>
        internal static TValue CalcDivideValue(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var newValue = default(TValue);

            // Divisor (100)
            var calcCount = calcCells.Length;
            var calcDiv = (decimal)calcParams[0];

            var calcNum = calcCells[1].DecimalVal;
            var calcDen = calcDiv;

            if (calcCount > 2)
            {
                calcNum *= calcDiv;
                calcDen = calcCells[2].DecimalVal;
            }
            
            if ((calcNum != Decimal.Zero) &&
                (calcDen != Decimal.Zero))
            {
                // Since we are after entry tax, the Entry Value is
                // presumabley set properly to use here.

                if (curValue is IVal curVal)
                {
                    // Always round any rate calculations, regardless.
                    var newVal = DecimalExt.ToRounded(calcNum / calcDen,
                        curVal.ValMeta.MoneyType, MidpointRounding.AwayFromZero);

                    newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                        curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType, newVal);
                }
            }

            return newValue;
        }

        /// <summary>
        /// calcParams[0] selects max (true) or min (false) over cells 1 and up. Max starts at zero,
        /// so only positive values can win, and all values at or below zero give default(TValue).
        /// Strict comparisons keep the first of equal values: 40, 75, 75 picks the cell at index 2.
        /// The winner's BoundValue, not its DecimalVal, is returned.
        /// </summary>
        internal static TValue CalcMathMinMax(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var newValue = default(TValue);

            // MinMax (0 is Min, 1 is Max)
            var isMax = (bool)calcParams[0];

            decimal boundSum = (isMax ? Decimal.Zero : Decimal.MaxValue);
            TaxCell<TValue> boundCell = null;

            if (curValue is IVal curVal)
            {
                if (isMax)
                {
                    for (int i = 1; i < calcCells.Length; i++)
                    {
                        if (calcCells[i].DecimalVal > boundSum)
                        {
                            boundSum = calcCells[i].DecimalVal;
                            // Operands must be TaxCell<TValue> instances, since the winning cell
                            // is cast to read BoundValue.
                            boundCell = (TaxCell<TValue>)calcCells[i];
                        }
                    }
                }
                else
                {
                    for (int i = 1; i < calcCells.Length; i++)
                    {
                        if (calcCells[i].DecimalVal < boundSum)
                        {
                            boundSum = calcCells[i].DecimalVal;
                            boundCell = (TaxCell<TValue>)calcCells[i];
                        }
                    }
                }

                if (boundCell != null)
                {
                    newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                        curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType,
                        boundCell.BoundValue);
                }
            }

            return newValue;
        }

        /// <summary>
        /// Compares cells[1] as Int32 with the int calcParams[0] using the ETaxValCheck in
        /// calcParams[1]; an operator not listed leaves the test false. For example, testNum 2 with
        /// EqualTo and a cell value of 2 passes.
        /// </summary>
        internal static TValue CalcInheritValue(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            var newValue = default(TValue);

            var testNum = (int)calcParams[0];
            var testOp = (ETaxValCheck)calcParams[1];

            var checkNum = calcCells[1].Int32Val;
            IVal newVal = null;

            bool resChecked = false;
            switch (testOp)
            {
                case ETaxValCheck.EqualTo:
                    resChecked = (checkNum == testNum);
                    break;

                case ETaxValCheck.NotEqualTo:
                    resChecked = (checkNum != testNum);
                    break;

                case ETaxValCheck.GreaterThan:
                    resChecked = (checkNum > testNum);
                    break;

                case ETaxValCheck.LessThen:
                    resChecked = (checkNum < testNum);
                    break;
            }

            if (curValue is IVal curVal)
            {
                if (resChecked)
                {
                    // With fewer than three parameters a passing test takes cell 2's inner value,
                    // or checkNum itself when there is no cell 2. With three or more it returns
                    // calcParams[2] cast to TValue.
                    if (calcParams.Length < 3)
                    {
                        if ((calcCells.Length > 2) && (calcCells[2] != null))
                        {
                            newVal = calcCells[2].GetTaxVal();
                            if (newVal != null)
                            {
                                newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                                    curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType, newVal.InnerVal);
                            }
                        }
                        else
                        {
                            newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                                    curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType, checkNum);
                        }
                    }
                    else
                    {
                        newValue = (TValue)calcParams[2];
                    }
                }
                else if (calcParams.Length < 3)
                {
                    if ((calcCells.Length > 3) && (calcCells[3] != null))
                    {
                        newVal = calcCells[3].GetTaxVal();
                        if (newVal != null)
                        {
                            newValue = (TValue)(object)ValFunc.CreateVal<TValue>(
                                curVal.ValMeta.EntryType, curVal.ValMeta.MoneyType, newVal.InnerVal);
                        }
                    }
                }
                else
                {
                    newValue = (TValue)calcParams[3];
                }
            }
            else
            {
                System.Diagnostics.Debugger.Break();
            }

            return newValue;
        }

        /// <summary>
        /// Marker only: RecalcCalcFunc recognises it by delegate equality and takes the manual
        /// path, so reaching this body throws.
        /// </summary>
        internal static TValue CalcManualDummy(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            throw new NotSupportedException();
        }

        internal static TValue CalcRefValue(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // Copies the first reference's value; the reference must be an ITaxCell<TValue> of the
            // same value type.
            return (calcCells[1] as ITaxCell<TValue>).GetValue();
        }

        internal static TValue CalcDefValue(
            TValue curValue, object[] calcParams, ITaxCell[] calcCells)
        {
            // Returns the constant in calcParams[0], which must already be of type TValue.
            return (TValue)calcParams[0];
        }

        #endregion Static Utility Methods
    }
}

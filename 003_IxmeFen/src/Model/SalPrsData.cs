/*
 * Holds one person's salary record for one year and derives its monthly coverage from the
 * employment assignments. Each member is persisted through its ObjMember attribute under an EField
 * id, and each setter goes through SetObjPropValue, so a change marks the record dirty, drops the
 * stored Bton bag of its segment and raises notifications. EvaluatePeriods reads fldPRSASSIGNS and
 * the inherited RecVIEW as the year, then writes fldPER_VALID and both day-count arrays through
 * their setters, so its result is tracked like any edit. A record is built empty or filled from
 * Bton bytes.
 */
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;
using System.Linq;

namespace IxmeFen.Model
{
    /// <summary>
    /// The salary record of a person for one year (RecVIEW): its month values (workload,
    /// department, group, unit) and its assignments (employment, allowances, payments, cost
    /// centres, equipment, tables).
    /// </summary>
    [RawStore(ERawStore.SAL, EObjEnum.SalPrsData, true)]
    public class SalPrsData : ObjData<SalPrsData>
    {
        /// <summary>
        /// A unique sorted index on the person key, so each person has at most one salary record a
        /// year.
        /// </summary>
        [ObjIndex(EIndexType.SortUnique)]
        [ObjMember(EField.keyADRPRS, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_keyADRPRS;

        /// <summary>
        /// The month arrays are indexed by period (1 = January ... 12 = December); entry 0 is not
        /// used.
        /// </summary>
        [ObjMember(EField.fldPER_VALID, EBtonSegment.Value, EBtonValue.UInt32)]
        private EFlgPeriod m_fldPER_VALID = EFlgPeriod.None;
        /// <summary>
        /// Both day-count arrays start zero-filled with ePeriod.Count entries and are never null by
        /// default, unlike the nullable arrays below. EvaluatePeriods indexes them by period up to
        /// (int)EPeriod.Dec, so ePeriod.Count must exceed that value.
        /// </summary>
        [ObjMember(EField.fldPER_DAYCOUNT1, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_fldPER_DAYCOUNT1 = new int[ePeriod.Count];
        [ObjMember(EField.fldPER_DAYCOUNT2, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[] m_fldPER_DAYCOUNT2 = new int[ePeriod.Count];
        /// <summary>
        /// Stays null until set or read from Bton bytes, as do the department, group and unit
        /// arrays; readers must handle null.
        /// </summary>
        [ObjMember(EField.fldPER_WORKLOADS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Money01)]
        private decimal[]? m_fldPER_WORKLOADS;
        [ObjMember(EField.fldPER_DEPARTMENTS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[]? m_fldPER_DEPARTMENTS;
        [ObjMember(EField.fldPER_GROUPS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[]? m_fldPER_GROUPS;
        [ObjMember(EField.fldPER_UNITS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Int32)]
        private int[]? m_fldPER_UNITS;

        /// <summary>
        /// Each assignment list is stored as a container array of nested records; a list element
        /// edited in place counts as a change for IsChanged, through ObjData's ValueEquals.
        /// </summary>
        [ObjMember(EField.fldPRSASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalPrsAssign[]? m_fldPRSASSIGNS;
        [ObjMember(EField.fldFAKASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalFakAssign[]? m_fldFAKASSIGNS;
        [ObjMember(EField.fldPAYASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalPayAssign[]? m_fldPAYASSIGNS;
        [ObjMember(EField.fldCSTASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalCstAssign[]? m_fldCSTASSIGNS;
        [ObjMember(EField.fldEQPASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalEqpAssign[]? m_fldEQPASSIGNS;
        [ObjMember(EField.fldTBLASSIGNS, EBtonSegment.Value, EBtonValue.Container, ObjContent = EBtonContent.Array, SubValType = EBtonValue.Container)]
        private SalTblAssign[]? m_fldTBLASSIGNS;

        /// <summary>
        /// Field numbers start after LastDefault (31); append new fields so stored ids stay stable.
        /// </summary>
        public enum EField
        {
            /// <summary>
            /// With LastDefault at 31, keyADRPRS gets id 32 (IDX_SUCCESSOR), and the others follow
            /// in declaration order: fldPER_VALID 33 through fldTBLASSIGNS 45.
            /// </summary>
            LastDefault = 31,
            keyADRPRS,
            fldPER_VALID, fldPER_DAYCOUNT1, fldPER_DAYCOUNT2,
            fldPER_WORKLOADS, fldPER_DEPARTMENTS, fldPER_GROUPS, fldPER_UNITS,
            fldPRSASSIGNS, fldFAKASSIGNS, fldPAYASSIGNS, fldCSTASSIGNS, fldEQPASSIGNS, fldTBLASSIGNS
        };
        /// <summary>
        /// The record type declares no relations.
        /// </summary>
        public enum ERelation { None = 0 };

        public SalPrsData()
        {
        }

        /// <summary>
        /// Members missing from the bytes keep their initial values, so absent day counts stay
        /// zero-filled arrays.
        /// </summary>
        public SalPrsData(byte[] rawBytes)
        {
            ReadBtonTag(rawBytes);
        }

        [ObjProperty(EField.keyADRPRS)]
        public int keyADRPRS
        {
            get { return m_keyADRPRS; }
            // An equal key is a no-op: SetObjPropValue returns false without marking the record
            // dirty or raising PropertyChanged.
            set { SetObjPropValue(EField.keyADRPRS, ref m_keyADRPRS, value); }
        }

        [ObjProperty(EField.fldPER_VALID, EObjFldDisplay.Hidden)]
        public EFlgPeriod fldPER_VALID
        {
            get { return m_fldPER_VALID; }
            set { SetObjPropValue(EField.fldPER_VALID, ref m_fldPER_VALID, value); }
        }

        [ObjProperty(EField.fldPER_DAYCOUNT1, EObjFldDisplay.Hidden)]
        public int[] fldPER_DAYCOUNT1
        {
            get { return m_fldPER_DAYCOUNT1; }
            // Arrays are compared by reference, so writing into the current array's entries raises
            // nothing, leaves the record clean and keeps the old stored bag. To record a change,
            // assign a new array.
            set { SetObjPropValue(EField.fldPER_DAYCOUNT1, ref m_fldPER_DAYCOUNT1, value); }
        }

        [ObjProperty(EField.fldPER_DAYCOUNT2, EObjFldDisplay.Hidden)]
        public int[] fldPER_DAYCOUNT2
        {
            get { return m_fldPER_DAYCOUNT2; }
            set { SetObjPropValue(EField.fldPER_DAYCOUNT2, ref m_fldPER_DAYCOUNT2, value); }
        }

        [ObjProperty(EField.fldPER_WORKLOADS, EObjFldDisplay.Hidden)]
        public decimal[]? fldPER_WORKLOADS
        {
            get { return m_fldPER_WORKLOADS; }
            set { SetObjPropValue(EField.fldPER_WORKLOADS, ref m_fldPER_WORKLOADS, value); }
        }

        [ObjProperty(EField.fldPER_DEPARTMENTS, EObjFldDisplay.Hidden)]
        public int[]? fldPER_DEPARTMENTS
        {
            get { return m_fldPER_DEPARTMENTS; }
            set { SetObjPropValue(EField.fldPER_DEPARTMENTS, ref m_fldPER_DEPARTMENTS, value); }
        }

        [ObjProperty(EField.fldPER_GROUPS, EObjFldDisplay.Hidden)]
        public int[]? fldPER_GROUPS
        {
            get { return m_fldPER_GROUPS; }
            set { SetObjPropValue(EField.fldPER_GROUPS, ref m_fldPER_GROUPS, value); }
        }

        [ObjProperty(EField.fldPER_UNITS, EObjFldDisplay.Hidden)]
        public int[]? fldPER_UNITS
        {
            get { return m_fldPER_UNITS; }
            set { SetObjPropValue(EField.fldPER_UNITS, ref m_fldPER_UNITS, value); }
        }

        /// <summary>
        /// The employment ranges; EvaluatePeriods derives the valid months and day counts from them.
        /// </summary>
        [ObjProperty(EField.fldPRSASSIGNS, EObjFldDisplay.Hidden)]
        public SalPrsAssign[]? fldPRSASSIGNS
        {
            get { return m_fldPRSASSIGNS; }
            set { SetObjPropValue(EField.fldPRSASSIGNS, ref m_fldPRSASSIGNS, value); }
        }

        [ObjProperty(EField.fldFAKASSIGNS, EObjFldDisplay.Hidden)]
        public SalFakAssign[]? fldFAKASSIGNS
        {
            get { return m_fldFAKASSIGNS; }
            set { SetObjPropValue(EField.fldFAKASSIGNS, ref m_fldFAKASSIGNS, value); }
        }

        [ObjProperty(EField.fldPAYASSIGNS, EObjFldDisplay.Hidden)]
        public SalPayAssign[]? fldPAYASSIGNS
        {
            get { return m_fldPAYASSIGNS; }
            set { SetObjPropValue(EField.fldPAYASSIGNS, ref m_fldPAYASSIGNS, value); }
        }

        [ObjProperty(EField.fldCSTASSIGNS, EObjFldDisplay.Hidden)]
        public SalCstAssign[]? fldCSTASSIGNS
        {
            get { return m_fldCSTASSIGNS; }
            set { SetObjPropValue(EField.fldCSTASSIGNS, ref m_fldCSTASSIGNS, value); }
        }

        [ObjProperty(EField.fldEQPASSIGNS, EObjFldDisplay.Hidden)]
        public SalEqpAssign[]? fldEQPASSIGNS
        {
            get { return m_fldEQPASSIGNS; }
            set { SetObjPropValue(EField.fldEQPASSIGNS, ref m_fldEQPASSIGNS, value); }
        }

        [ObjProperty(EField.fldTBLASSIGNS, EObjFldDisplay.Hidden)]
        public SalTblAssign[]? fldTBLASSIGNS
        {
            get { return m_fldTBLASSIGNS; }
            set { SetObjPropValue(EField.fldTBLASSIGNS, ref m_fldTBLASSIGNS, value); }
        }

        /// <summary>
        /// Derives, for each month of the record's year (RecVIEW), the days the employment ranges
        /// cover: the earliest range in a month counts into fldPER_DAYCOUNT1, a later one (a
        /// re-entry in the same month) into fldPER_DAYCOUNT2. Months with any day are set in
        /// fldPER_VALID. A range without an end date runs to the end of the year.
        /// </summary>
        public void EvaluatePeriods()
        {
            // Results are built in locals and assigned once at the end, so each setter fires once
            // rather than once per month.
            var perValid = EFlgPeriod.None;
            var dayCount1 = new int[ePeriod.Count];
            var dayCount2 = new int[ePeriod.Count];
            // Sorting by start date makes the earliest range in a month the one that fills
            // dayCount1. A null list becomes empty, leaving every count zero and fldPER_VALID
            // None.
            var prsAssigns = m_fldPRSASSIGNS?.OrderBy(itm => itm.fldDATE1).ToArray() ?? Array.Empty<SalPrsAssign>();

            for (int period = (int)EPeriod.Jan; period <= (int)EPeriod.Dec; period++)
            {
                // RecVIEW is taken as the calendar year; a value outside what DateOnly accepts
                // throws here.
                var perFirst = new DateOnly(RecVIEW, period, 1);
                // One month on from the first day, minus a day, gives the month's true last day,
                // so February ends on the 29th in a leap year.
                var perLast = perFirst.AddMonths(1).AddDays(-1);
                foreach (var prsAssign in prsAssigns)
                {
                    // Clips the assignment to the month: the later of the two starts and the
                    // earlier of the two ends.
                    var date1 = DateHelper.Max(prsAssign.fldDATE1, perFirst);
                    var date2 = DateHelper.Min(perLast, prsAssign.fldDATE2);
                    // An assignment that lies wholly before or after this month clips to an end
                    // before its start and is skipped.
                    if (date2 < date1)
                        continue;

                    // The count is inclusive: a clipped range from the 10th to the 20th gives 11
                    // days.
                    int days = date2.DayNumber - date1.DayNumber + 1;
                    // Every range that gets this far has at least one day, so a zero slot means no
                    // earlier range hit this month. For example, ranges from the 1st to the 10th
                    // and from the 21st to the 30th give 10 in dayCount1 and 10 in dayCount2. A
                    // third range would also add to dayCount2.
                    if (dayCount1[period] == 0)
                        dayCount1[period] = days;
                    else
                        dayCount2[period] += days;
                    // One bit per month at the period's own index: April (4) sets 1 << 4 = 16. Bit
                    // 0 stays unused, matching array entry 0.
                    perValid |= (EFlgPeriod)(1 << period);
                }
            }

            // fldPER_VALID is marked changed only when the flags differ. The two new arrays always
            // differ by reference, so this call leaves the record dirty even when no count
            // changed.
            fldPER_VALID = perValid;
            fldPER_DAYCOUNT1 = dayCount1;
            fldPER_DAYCOUNT2 = dayCount2;
        }
    }
}

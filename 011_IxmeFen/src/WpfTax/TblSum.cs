/*
 * Settings and cells for one column total: key, column, text flag, zero value, an optional row
 * filter, and per-segment total cells with running and dependent column data. Only code in the
 * same assembly can set the properties.
 */
using System;
using IxmeFen.Value;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public class TblSum {

        // ====================================================

        public int          Key { get; internal set; }
        public int          Column { get; internal set; }

        public bool         IsText { get; internal set; }

        public IVal         ZeroVal { get; internal set; }

        public bool         HasFilter { get; internal set; }
        public Func<ITblLine, bool>
                            FilterFunc { get; internal set; }

        public int          TotSegments { get; internal set; }
        public ITaxCell[]   TotColumns { get; internal set; }
        public IVal[]       RunColumns { get; internal set; }
        public int[]        DepColumns { get; internal set; }

        /// <summary>
        /// The key is unboxed to int and used as an index into TotColumns, which TblTots reads by
        /// page key.
        /// </summary>
        public ITaxCell     this[object index] => TotColumns[(int)index];
    }
}

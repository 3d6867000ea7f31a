/*
 * Describes a column's value type, cell formats and an optional last year; string columns are
 * flagged as text and always get ShowZero added to their formats.
 */
using System;
using IxmeFen.Value;

using IxmeFen.TaxDefines;

namespace IxmeFen.WpfTax {

    public struct TblMeta {
        public Type         ValType;
        public bool         IsTextCell;
        public ECellFmts    CellFmts;
        public int          YearUntil;

        public TblMeta(Type valType, ECellFmts cellFmts = default, int yearUntil = 0) {
            ValType = valType;
            IsTextCell = (valType == typeof(string));
            CellFmts = cellFmts;
            if (IsTextCell)
                CellFmts |= ECellFmts.ShowZero;
            YearUntil = yearUntil;
        }
    }
}

/*
 * Describes EuroNano decimal values with their own MoneyNano entry type, display with seven fixed
 * or up to seven optional decimal places, and ValDecNano.Zero as the zero value.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalNano : IValMeta {
        public EMoney MoneyType => EMoney.EuroNano;
        public EBtonValue EntryType => EBtonValue.MoneyNano;
        public string FixDecFormat => ValStringFormat.FixNanoStringFormat;
        public string VarDecFormat => ValStringFormat.VarNanoStringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecNano.Zero;
    }
}

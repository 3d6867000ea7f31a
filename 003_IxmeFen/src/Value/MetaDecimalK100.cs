/*
 * Describes Euro100k decimal values with their own Money100K entry type, display with five fixed
 * or up to five optional decimal places, and ValDecK100.Zero as the zero value.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalK100 : IValMeta {
        public EMoney MoneyType => EMoney.Euro100k;
        public EBtonValue EntryType => EBtonValue.Money100K;
        public string FixDecFormat => ValStringFormat.FixK100StringFormat;
        public string VarDecFormat => ValStringFormat.VarK100StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecK100.Zero;
    }
}

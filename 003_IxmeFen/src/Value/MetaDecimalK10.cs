/*
 * Describes Euro10k decimal values with their own Money10K entry type, display with four fixed or
 * up to four optional decimal places, and ValDecK10.Zero as the zero value.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalK10 : IValMeta {
        public EMoney MoneyType => EMoney.Euro10k;
        public EBtonValue EntryType => EBtonValue.Money10K;
        public string FixDecFormat => ValStringFormat.FixK10StringFormat;
        public string VarDecFormat => ValStringFormat.VarK10StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecK10.Zero;
    }
}

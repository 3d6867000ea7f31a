/*
 * Describes Euro1k decimal values with their own Money1K entry type, display with three fixed or
 * up to three optional decimal places, and ValDecK1.Zero as the zero value.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalK1 : IValMeta {
        public EMoney MoneyType => EMoney.Euro1k;
        public EBtonValue EntryType => EBtonValue.Money1K;
        public string FixDecFormat => ValStringFormat.FixK1StringFormat;
        public string VarDecFormat => ValStringFormat.VarK1StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecK1.Zero;
    }
}

/*
 * Supplies the fixed description of Euro01 decimal values: the Money01 entry type, display with
 * two fixed or up to two optional decimal places, and ValDecC01.Zero as zero.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalC01 : IValMeta {
        public EMoney MoneyType => EMoney.Euro01;
        public EBtonValue EntryType => EBtonValue.Money01;
        public string FixDecFormat => ValStringFormat.FixC00StringFormat;
        public string VarDecFormat => ValStringFormat.VarC00StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecC01.Zero;
    }
}

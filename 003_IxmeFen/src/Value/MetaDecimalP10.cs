/*
 * Describes Euro10 decimal values shown with one fixed or one optional decimal place and zero
 * ValDecP10.Zero; the entry type is Money01, so ValFunc tells it apart by money type.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalP10 : IValMeta {
        public EMoney MoneyType => EMoney.Euro10;
        public EBtonValue EntryType => EBtonValue.Money01;
        public string FixDecFormat => ValStringFormat.FixP10StringFormat;
        public string VarDecFormat => ValStringFormat.VarP10StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecP10.Zero;
    }
}

/*
 * Describes Euro05 decimal values, sharing the Money01 entry type and the two-place display
 * formats with Euro01 and differing only in money type and in using ValDecC05.Zero as zero.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalC05 : IValMeta {
        public EMoney MoneyType => EMoney.Euro05;
        public EBtonValue EntryType => EBtonValue.Money01;
        public string FixDecFormat => ValStringFormat.FixC00StringFormat;
        public string VarDecFormat => ValStringFormat.VarC00StringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecC05.Zero;
    }
}

/*
 * Describes EuroMicro decimal values with their own MoneyMicro entry type, display with six fixed
 * or up to six optional decimal places, and ValDecMicro.Zero as the zero value here.
 */
using System;

using IxmeFen.Defines;
using IxmeFen.Serializer;

namespace IxmeFen.Value {
    public struct MetaDecimalMicro : IValMeta {
        public EMoney MoneyType => EMoney.EuroMicro;
        public EBtonValue EntryType => EBtonValue.MoneyMicro;
        public string FixDecFormat => ValStringFormat.FixMicroStringFormat;
        public string VarDecFormat => ValStringFormat.VarMicroStringFormat;
        public Type InnerType => typeof(decimal);
        public TypeCode TypeCode => TypeCode.Decimal;
        public IVal ZeroVal => ValDecMicro.Zero;
    }
}

namespace IxmeFen.Serializer;

/// <summary>
/// Type tag of a stored value: the type in the low five bits, Container (0x1F) for a nested item,
/// and the flags Nullable, ValueInfo (a byte size follows) and NoValue (nothing follows).
/// </summary>
[System.Flags]
public enum EBtonValue : byte
{
   None = 0, Bytes, String, Boolean, SByte, Byte, Int16, UInt16, Int32, UInt32, Int64, UInt64,
   Single, Double, Guid, DateOnly = 16, TimeOnly, DateStamp,
   Money01, Money1K, Money10K, Money100K, MoneyMicro, MoneyNano,
   Container = 0x1F, Nullable = 0x20, ValueInfo = 0x40, NoValue = 0x80,

   // Names callers use for the same tags. None (Any, Object, Array) leaves the tag of a list to
   // its items' type; a decimal without a named scale is written as MoneyNano.
   Any = None, Object = None, Array = None, IObjData = Container,
   BL8 = Boolean, U08 = Byte, U16 = UInt16, I16 = Int16, I32 = Int32, I64 = Int64, STG = String,
   Date = DateOnly, DTE = DateOnly, DateTime = DateStamp, DbTimestamp = DateStamp, INF = None,
   NullableBoolean = Boolean | Nullable, Bool0 = Boolean | Nullable,
   NDateOnly = DateOnly | Nullable, DateOnly0 = DateOnly | Nullable,
   bt_money4_u = Money10K, bt_percent4_u = Money10K,
   Nominal = MoneyNano, Rate = MoneyNano, ETyp = MoneyNano, EValore = MoneyNano, ETaxDA1 = MoneyNano, ETaxDA1Release = MoneyNano,
}

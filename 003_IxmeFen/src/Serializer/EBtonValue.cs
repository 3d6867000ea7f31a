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
}

/*
 * Extension helpers write and read the fields of self-serializing Kursliste records on Perst
 * ObjectWriter and ObjectReader streams. Each Write method has a Read counterpart that consumes
 * exactly what it wrote. Optional values (decimals, dates) are written as a Boolean presence flag
 * followed by their payload, and arrays as a one-byte count followed by the packed items. Unpack
 * must call the readers in the same order that Pack called the writers, because the stream holds
 * no field names.
 */
using IxmeFen;
using IxmeFen.List;
using IxmeFen.Localizer;
using IxmeFen.Serializer;
using Perst;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxmeFen.WpfTax
{
    /// <summary>Zu serialisierende Elemente ist in einem Record im Sinne Perst zusammenzufassen.</summary>
    public static class KurslisteHelper
    {
        /// <summary>Vorlage</summary>
        public static void WriteSingleItem<TSource>(this ObjectWriter writer, TSource singleitem) where TSource : ISelfSerializable
        {
            singleitem.Pack(writer);
        }
        /// <summary>Vorlage</summary>
        public static Int32 WriteItemArray<TSource>(this ObjectWriter writer, TSource[] itemArray, Func<TSource, Boolean> criteria = null) where TSource : ISelfSerializable
        {
            // A null array is written as count 0, and ReadItemArray turns count 0 back into null,
            // so both null and empty arrays read back as null.
            if (itemArray == null)
            {
                writer.Write((Byte)0);
                return 0;
            }
            if (criteria == null)
            {
                // The count is a single byte, as ReadItemArray and the existing stores read it, so
                // it must stay below 256. A longer array throws an OverflowException instead of
                // wrapping the count (300 as 44) with all 300 items packed behind it.
                writer.Write(checked((Byte)itemArray.Length));
                for (int i = 0; i < itemArray.Length; i++)
                {
                    itemArray[i].Pack(writer);
                }
                return itemArray.Length;
            }
            else
            {
                // The criteria runs twice per item, once here to count and once below to pack, so
                // it must give the same answer both times. For example, if 3 of 5 items pass, the
                // count byte is 3 and exactly 3 items follow it.
                Int32 count = 0;
                for (int i = 0; i < itemArray.Length; i++)
                {
                    count += criteria(itemArray[i]) ? 1 : 0;
                }
                writer.Write(checked((Byte)count));
                for (int i = 0; i < itemArray.Length; i++)
                {
                    if (criteria(itemArray[i]))
                    {
                        itemArray[i].Pack(writer);
                    }
                }
                return count;
            }
        }
        public static void WriteInteger(this ObjectWriter writer, String numValue)
        {
            // The text is converted by ToInteger and stored as a plain Int32, which ReadInteger
            // reads back.
            writer.Write(numValue.ToInteger());
        }
        public static void WriteInteger(this ObjectWriter writer, Int32 numValue)
        {
            writer.Write(numValue);
        }
        public static void WriteDecimal(this ObjectWriter writer, Decimal decValue, EBtonValue tagValue, Boolean allowRounding = true)
        {
            // Zero is written as a lone false flag with no payload, and ReadDecimal returns 0 for
            // it, so a zero value and an absent value read back the same.
            var hasValue = decValue != 0;
            writer.Write(hasValue);
            if (hasValue)
            {
                writer.WriteBinArray(BtonWriter.GetPackedDecimalValue(decValue, tagValue));
            }
        }
        public static void WriteDateOnly(this ObjectWriter writer, String dateString)
        {
            // Only used strings get a payload. They are parsed as "d.M.yyyy", so "5.3.2024"
            // becomes 5 March 2024.
            var hasDate = dateString.IsUsed();
            writer.Write(hasDate);
            if (hasDate)
            {
                var treeDate = dateString.ToDateOnly("d.M.yyyy");
                writer.WriteBinArray(BtonWriter.GetBinaryDateOnly(treeDate));
            }
        }
        public static void WriteDateOnly(this ObjectWriter writer, DateTime dateTime)
        {
            // DateTime.MinValue marks a missing date: only a false flag is written, and
            // ReadDateOnly returns null for it.
            var hasDate = dateTime != DateTime.MinValue;
            writer.Write(hasDate);
            if (hasDate)
            {
                var treeDate = DateOnly.FromDateTime(dateTime);
                writer.WriteBinArray(BtonWriter.GetBinaryDateOnly(treeDate));
            }
        }
        public static void WriteEnum(this ObjectWriter writer, Byte enumValue)
        {
            // Callers cast their enum to a byte, and ReadEnum reads exactly one byte back.
            writer.Write(enumValue);
        }
        public static void WriteString(this ObjectWriter writer, String stringValue)
        {
            writer.WriteUTF8(stringValue);
        }
        public static void WriteBool(this ObjectWriter writer, Boolean boolValue)
        {
            writer.Write(boolValue);
        }
        /// <summary>Vorlage</summary>
        public static TSource ReadSingleItem<TSource>(this ObjectReader reader) where TSource : ISelfSerializable, new()
        {
            // The item consumes its own fields from the reader, so the reader's position
            // afterwards depends on its Unpack matching its Pack.
            var item = new TSource();
            item.Unpack(reader);
            return item;
        }
        /// <summary>Vorlage</summary>
        public static TSource[] ReadItemArray<TSource>(this ObjectReader reader) where TSource : ISelfSerializable, new()
        {
            var itemList = new List<TSource>();
            // The count is a single byte, matching the byte written by WriteItemArray.
            var itemCount = reader.ReadByte();
            if (itemCount == 0)
            {
                return null;
            }
            for (int i = 0; i < itemCount; i++)
            {
                var item = new TSource();
                item.Unpack(reader);
                itemList.Add(item);
            }
            return itemList.ToArray();
        }
        public static Int32 ReadInteger(this ObjectReader reader)
        {
            return reader.ReadInt32();
        }
        public static Decimal ReadDecimal(this ObjectReader reader, EBtonValue tagValue)
        {
            var hasValue = reader.ReadBoolean();
            return hasValue ? BtonReader.GetPackedDecimalValue(reader.ReadBinArray(), tagValue) : 0;
        }
        public static DateOnly? ReadDateOnly(this ObjectReader reader)
        {
            var hasDate = reader.ReadBoolean();
            if (hasDate)
            {
                var binDate = reader.ReadBinArray();
                // A date payload has four bytes: the year's low byte at index 0, its high byte at
                // index 1, then the month and the day. For example, the bytes 232, 7, 12, 31 give
                // 7<<8|232 = 2024, that is 31 December 2024.
                if (binDate != null && binDate.Length == 4)
                {
                    var xYear = binDate[1] << 8 | binDate[0];
                    if (xYear > 0 && binDate.Length > 2)
                    {
                        // An impossible month or day makes the DateOnly constructor throw. That
                        // exception is swallowed, so the method returns null, as it does for a
                        // false flag, a wrong length or year 0.
                        try
                        {
                            return new DateOnly(xYear, binDate[2], binDate[3]);
                        }
                        catch
                        { }
                    }
                }
            }
            return null;
        }
        public static TSource ReadEnum<TSource>(this ObjectReader reader) where TSource : Enum
        {
            // Enum.ToObject accepts any byte, including values that match no named member of
            // TSource.
            return (TSource)Enum.ToObject(typeof(TSource), reader.ReadByte());
        }
        public static String ReadString(this ObjectReader reader)
        {
            return reader.ReadUTF8();
        }
        public static Boolean ReadBool(this ObjectReader reader)
        {
            return reader.ReadBoolean();
        }
    }
}

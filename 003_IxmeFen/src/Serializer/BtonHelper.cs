/*
 * Maps between CLR types and Bton value tags. GetTag picks the tag a writer stores for a type,
 * matching on the simple type name and adding the Nullable flag for Nullable<T> of supported value
 * types. GetType turns a stored tag back into the CLR type a reader creates, for example when
 * sizing typed arrays. The two are not exact inverses, because several types share a tag and
 * several tags share a type.
 */
namespace IxmeFen.Serializer;

using System;
using System.Buffers;
using System.Collections.Generic;

public static class BtonHelper
{
   /// <summary>Used for writing of BtonWriter</summary>
   public static EBtonValue GetTag(Type classType)
   {
      // Types that reach the default branch without matching any test keep None.
      EBtonValue tagId = EBtonValue.None;
      bool checkIsNullable = false;

      // Matching uses Type.Name without the namespace, so int? and int both hit the Int32 case.
      // Any type whose simple name is ImageSource maps to Bytes, whichever namespace declares it.
      switch ((Nullable.GetUnderlyingType(classType) ?? classType).Name)
      {
         case "Int32": tagId = EBtonValue.Int32; checkIsNullable = true; break;
         case "String": tagId = EBtonValue.String; checkIsNullable = false; break;
         case "Byte[]": tagId = EBtonValue.Bytes; checkIsNullable = false; break;
         case "Boolean": tagId = EBtonValue.Boolean; checkIsNullable = true; break;
         // Char[] and Char are stored with the byte tags, so GetType reads them back as byte[] and
         // byte, not as characters.
         case "Char[]": tagId = EBtonValue.Bytes; checkIsNullable = false; break;
         case "ImageSource": tagId = EBtonValue.Bytes; checkIsNullable = true; break;
         case "Byte": tagId = EBtonValue.Byte; checkIsNullable = true; break;
         case "Char": tagId = EBtonValue.Byte; checkIsNullable = true; break;
         case "UInt16": tagId = EBtonValue.UInt16; checkIsNullable = true; break;
         case "UInt32": tagId = EBtonValue.UInt32; checkIsNullable = true; break;
         case "UInt64": tagId = EBtonValue.UInt64; checkIsNullable = true; break;
         case "SByte": tagId = EBtonValue.SByte; checkIsNullable = true; break;
         case "Int16": tagId = EBtonValue.Int16; checkIsNullable = true; break;
         case "Int64": tagId = EBtonValue.Int64; checkIsNullable = true; break;
         case "Single": tagId = EBtonValue.Single; checkIsNullable = true; break;
         case "Double": tagId = EBtonValue.Double; checkIsNullable = true; break;

         // Decimal is always written with the MoneyNano tag, while GetType turns every Money tag
         // back into decimal.
         case "Decimal": tagId = EBtonValue.MoneyNano; checkIsNullable = true; break;

         // Guid keeps checkIsNullable false, so Guid? gets the plain Guid tag without the Nullable
         // flag, whereas int? gets Int32 | Nullable.
         case "Guid": tagId = EBtonValue.Guid; checkIsNullable = false; break;
         case "DateOnly": tagId = EBtonValue.DateOnly; checkIsNullable = true; break;
         case "TimeOnly": tagId = EBtonValue.TimeOnly; checkIsNullable = true; break;
         case "DateTime": tagId = EBtonValue.DateStamp; checkIsNullable = true; break;

         default:

            // The test runs against the original type, so a Nullable<T> wrapping an IPocoSerialize
            // struct fails it and keeps None.
            if (typeof(IPocoSerialize).IsAssignableFrom(classType))
            {
               tagId = EBtonValue.Container; checkIsNullable = false;
            }
            else if (classType.BaseType != null && classType.BaseType.IsEnum)
            {
               throw new NotImplementedException();
            }
            else if (classType.IsGenericType && classType.GetGenericTypeDefinition() == typeof(List<>))
            {
               _ = classType.GetGenericArguments()[0];
            }
            break;
      }
      // Nullable<T> is matched in the switch by its underlying type name; the Nullable bit is
      // only added to types named in the switch.
      if (checkIsNullable && Nullable.GetUnderlyingType(classType) != null)
      {
         tagId |= EBtonValue.Nullable;
      }
      return tagId;
   }

   public static Type GetType(EBtonValue btonValue)
   {
      // The Nullable flag chooses the table. The nullable table has no String or Bytes entry, so
      // those tags carrying the flag yield null.
      bool isNullable = (btonValue & EBtonValue.Nullable) == EBtonValue.Nullable;
      // ANDing with Container keeps only the bits set in Container's value, so the switches
      // compare the base tag without any flag bits outside that mask.
      EBtonValue noramlizedTag = btonValue & EBtonValue.Container;

      // Tags not listed, including Container itself and None, return null. BtonSettings passes
      // this result to Array.CreateInstance, which throws ArgumentNullException for null.
      Type toType = null;
      if (isNullable)
      {
         toType = noramlizedTag switch
         {
            EBtonValue.Int32 => typeof(int?),
            EBtonValue.Boolean => typeof(bool?),
            EBtonValue.Byte => typeof(byte?),
            EBtonValue.UInt16 => typeof(ushort?),
            EBtonValue.UInt32 => typeof(uint?),
            EBtonValue.UInt64 => typeof(ulong?),
            EBtonValue.SByte => typeof(sbyte?),
            EBtonValue.Int16 => typeof(Int16?),
            EBtonValue.Int64 => typeof(Int64?),
            EBtonValue.Single => typeof(float?),
            EBtonValue.Double => typeof(Double?),
            EBtonValue.Money01 => typeof(decimal?),
            EBtonValue.Money1K => typeof(decimal?),
            EBtonValue.Money10K => typeof(decimal?),
            EBtonValue.Money100K => typeof(decimal?),
            EBtonValue.MoneyMicro => typeof(decimal?),
            EBtonValue.MoneyNano => typeof(decimal?),
            EBtonValue.Guid => typeof(Guid?),
            EBtonValue.DateOnly => typeof(DateOnly?),
            EBtonValue.TimeOnly => typeof(TimeOnly?),
            EBtonValue.DateStamp => typeof(DateTime?),
            _ => null,
         };
      }
      else
      {
         toType = noramlizedTag switch
         {
            EBtonValue.Int32 => typeof(int),
            EBtonValue.String => typeof(string),
            EBtonValue.Bytes => typeof(byte[]),
            EBtonValue.Boolean => typeof(bool),
            EBtonValue.Byte => typeof(byte),
            EBtonValue.UInt16 => typeof(ushort),
            EBtonValue.UInt32 => typeof(uint),
            EBtonValue.UInt64 => typeof(ulong),
            EBtonValue.SByte => typeof(sbyte),
            EBtonValue.Int16 => typeof(Int16),
            EBtonValue.Int64 => typeof(Int64),
            EBtonValue.Single => typeof(Single),
            EBtonValue.Double => typeof(Double),
            EBtonValue.Money01 => typeof(decimal),
            EBtonValue.Money1K => typeof(decimal),
            EBtonValue.Money10K => typeof(decimal),
            EBtonValue.Money100K => typeof(decimal),
            EBtonValue.MoneyMicro => typeof(decimal),
            EBtonValue.MoneyNano => typeof(decimal),
            EBtonValue.Guid => typeof(Guid),
            EBtonValue.DateOnly => typeof(DateOnly),
            EBtonValue.TimeOnly => typeof(TimeOnly),
            EBtonValue.DateStamp => typeof(DateTime),
            _ => null,
         };
      }

      return toType;
   }
}

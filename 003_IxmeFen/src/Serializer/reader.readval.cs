/*
 * Decodes one tagged value from a BtonReader into a boxed object, consuming exactly the bytes that
 * value occupies. The tag byte carries flags for an explicit size, absence of a value and
 * nullability, plus a type code that picks the reader method. Nested containers are delegated to
 * ReadItm on the same reader, so the position keeps advancing through the nested data.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace IxmeFen.Serializer {

  /// <summary>
  /// Reads a value from the Bton ByteStream.
  /// </summary>
  public struct ReadVal {

    /// <summary>Describes the type of the value as an EBtonValue.</summary>
    public EBtonValue TagValue { get; private set; }

    /// <summary>
    /// Returns the value read from the Bton Stream and casts it to a native System object type.
    /// </summary>
    public object Result { get; private set; }

    /// <summary>
    /// Read a value from the Bton Stream.
    /// </summary>
    /// <param name="reader">The prepared Bton Stream as input.</param>
    public ReadVal(BtonReader reader) {

      TagValue                  = (EBtonValue)reader.ReadByte();
      // When ValueInfo is set, a size descriptor follows the tag.
      bool bHasByteSize         = (TagValue & EBtonValue.ValueInfo) == EBtonValue.ValueInfo;
      // When NoValue is set, no payload bytes follow and a default or null is produced instead.
      bool bHasValue            = (TagValue & EBtonValue.NoValue) != EBtonValue.NoValue;
      bool bNullable            = (TagValue & EBtonValue.Nullable) == EBtonValue.Nullable;
      int byteSize            = 0;

      // Clears every bit outside EBtonValue.Container, so the switch compares the type code
      // without the flag bits.
      TagValue     &= EBtonValue.Container;

      if(bHasByteSize) {
        // The descriptor is read even for types that ignore it, so the stream stays aligned.
        byteSize                = reader.ReadDescriptor();
        }

      switch(TagValue) {
      case EBtonValue.Bytes:
        Result                  = bHasValue ? reader.ReadBytes(byteSize) : null;
        break;

      case EBtonValue.String:
        Result                  = bHasValue ? reader.ReadString(byteSize) : null;
        break;

      case EBtonValue.Boolean:
        // A nullable bool with no value yields null; a non-nullable one yields false.
        if(bNullable) {
          bool? val             = null;
          if(bHasValue) {
            val                 = reader.ReadBool();
            }
          Result                = val;
          }
        else {
          bool val              = false;
          if(bHasValue) {
            val                 = reader.ReadBool();
            }
          Result                = val;
          }
        break;

      case EBtonValue.SByte:
        // SByte, Int16, Byte, UInt16, Single and Double read fixed widths and ignore byteSize.
        Result                  = bHasValue ? (sbyte)reader.ReadByte() : (sbyte)0;
        break;
      case EBtonValue.Int16:
        Result                  = bHasValue ? reader.ReadInt16() : (short)0;
        break;
      case EBtonValue.Int32:
        // Packed integers use byteSize when it is present, and otherwise 4 or 8 bytes.
        Result                  = bHasValue ? reader.GetPackedSignedValue(byteSize, 4) : 0;
        break;
      case EBtonValue.Int64:
        Result                  = bHasValue ? reader.GetPackedSignedValue(byteSize, 8) : 0L;
        break;

      case EBtonValue.Byte:
        Result                  = bHasValue ? reader.ReadByte() : (byte)0;
        break;
      case EBtonValue.UInt16:
        Result                  = bHasValue ? reader.ReadUInt16() : (ushort)0;
        break;
      case EBtonValue.UInt32:
        Result                  = bHasValue ? reader.GetPackedUnsignedValue(byteSize, 4) : (uint)0;
        break;
      case EBtonValue.UInt64:
        Result                  = bHasValue ? (ulong)reader.GetPackedUnsignedValue(byteSize, 8) : (ulong)0;
        break;

      case EBtonValue.Single:
        Result                  = bHasValue ? reader.ReadSingle() : 0f;
        break;
      case EBtonValue.Double:
        Result                  = bHasValue ? reader.ReadDouble() : 0.0;
        break;

      case EBtonValue.Money01:
      case EBtonValue.Money1K:
      case EBtonValue.Money10K:
      case EBtonValue.Money100K:
      case EBtonValue.MoneyMicro:
      case EBtonValue.MoneyNano:
        // TagValue is passed along so the decoder picks the money scale matching this tag.
        Result                  = bHasValue ? reader.GetPackedDecimalValue(byteSize, 8, TagValue) : decimal.Zero;
        break;

      case EBtonValue.Guid:
        Result                  = bHasValue ? reader.ReadGuid() : Guid.Empty;
        break;

      case EBtonValue.DateOnly:
        // The cast to object lets the conditional mix a value with null; without a value, nullable
        // dates give null and the others give MinValue.
        Result                  = bHasValue ? (object)reader.GetBinaryDateOnlyValue() : bNullable ? null : DateOnly.MinValue;
        break;

      case EBtonValue.TimeOnly:
        Result                  = bHasValue ? (object)reader.GetBinaryTimeOnlyValue() : bNullable ? null : TimeOnly.MinValue;
        break;

      case EBtonValue.DateStamp:
        Result                  = bHasValue ? (object)reader.GetBinaryDateStampValue() : bNullable ? null : DateTime.MinValue;
        break;

      case EBtonValue.Container:
        // Reads the nested item, and the reader is left positioned after it.
        ReadItm nodeItm         = new ReadItm(reader);
        Result                  = nodeItm.GetResult();
        break;

      default:
        // Unknown type codes give null after breaking into an attached debugger, and no payload
        // bytes are consumed.
        Result                  = null;
        Debugger.Break();
        break;
        }
      }
    }
  }

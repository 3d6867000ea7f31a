using System.Collections.Generic;

namespace IxmeFen.Serializer {

  /// <summary>
  /// One field of an entity as ReadFld reads it: the field id (0, then the name, for a field known
  /// by name only) and its value.
  /// </summary>
  public struct WriteFld {

    public int FieldId { get; private set; }
    public string FieldName { get; private set; }

    /// <summary>False when the value is empty: such a field is not written.</summary>
    public bool HasValue { get; private set; }

    public WriteFld(int fieldId, string fieldName, EBtonValue tagValue, bool isNullable, object fieldValue, EBtonSegment objSegment = EBtonSegment.None,
                    EBtonContent tagContent = EBtonContent.None, EBtonValue tagSubVal = EBtonValue.None, EBtonValue tagSubKey = EBtonValue.None) {

      FieldId       = fieldId;
      FieldName     = fieldId == 0 ? fieldName : null;
      m_value       = new WriteVal();
      HasValue      = m_value.SetValue(tagValue & EBtonValue.Container, isNullable || (tagValue & EBtonValue.Nullable) == EBtonValue.Nullable, BtonWriter.ToTagType(fieldValue, tagValue), objSegment, tagContent, tagSubVal, tagSubKey);
      }

    public byte[] GetBytes() {
      var retVal    = new List<byte>(32);
      BtonWriter.AddDescriptor(retVal, FieldId);
      if(FieldId == 0) {
        byte[] nameBytes = FieldName.ToUTF8();
        BtonWriter.AddDescriptor(retVal, nameBytes.Length);
        retVal.AddRange(nameBytes);
        }
      retVal.AddRange(m_value.GetBytes());
      return retVal.ToArray();
      }

    private WriteVal m_value;
    }
  }

namespace IxmeFen.Serializer {
  public struct ReadFld {

    public int FieldId { get; private set; }
    public string FieldName { get; private set; }
    public ReadVal Value { get; private set; }

    /// <summary>
    /// A field id of 0 means a length-prefixed UTF-8 field name follows. The value always comes
    /// after the id or name.
    /// </summary>
    public ReadFld(BtonReader reader) {

      FieldId       = reader.ReadDescriptor();
      if (FieldId == 0) { // 0 is undefined, it's a field name, you have to read the string
        int fieldLen = reader.ReadDescriptor();
        byte[] nameBytes = reader.ReadBytes(fieldLen);
        FieldName   = nameBytes.FromUTF8();
        }
      else {
        FieldName = null;
        }
      Value         = new ReadVal(reader);
      }
    }
  }

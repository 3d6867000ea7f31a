using System;

namespace IxmeFen.Serializer {

  /// <summary>
  /// Reads the type structure from the Bton ByteStream.
  /// </summary>
  public class ReadType: IBtonInfo {

    /// <summary>Describes the type of data as an EBtonContent.</summary>
    public EBtonContent TagContent { get; private set; }

    /// <summary>Describes the type of data as an EBtonValue.</summary>
    public EBtonValue   TagValue { get; private set; }

    /// <summary>Describes the type of key for a dictionary list as an EBtonValue.</summary>
    public EBtonValue   TagDictKey { get; internal set; }

    /// <summary>
    /// Returns the TypeId, if greater than Zero, the user Type the object belongs to.
    /// </summary>
    public int          TypeId { get; private set; }

    /// <summary>
    /// Returns the FamilyId, if the object type belongs to a group defined in the program.
    /// </summary>
    public int          FamilyId { get; private set; }

    /// <summary>
    /// If the Type Id was saved as a guid, it is returned here as a Guid.
    /// </summary>
    public Guid         TypeGuid { get; private set; }

    /// <summary>
    /// Returns the TypeName if the Type Id was saved as a string.
    /// </summary>
    public string       TypeName { get; private set; }

    /// <summary>
    /// True if this entity has data as an IDataSerialize interfaced object.
    /// </summary>
    public bool         IsObjData { get; private set; }

    /// <summary>
    /// True if this entity is a a POCO object with reflected access properties.
    /// </summary>
    public bool         IsObjPoco { get; private set; }

    /// <summary>
    /// Reads the type data from the BtonReader Stream.
    /// </summary>
    /// <param name="reader">The prepared BtonReader Stream as input.</param>
    public ReadType(BtonReader reader) {
      int typeBytes = 0;
      byte[] typeStrm = null;

      // Binary reads one value tag. Array and Dict read a value tag, a key tag for Dict only, two
      // flags, and type and family ids only for data-object container elements. Any other content
      // reads this byte only.
      TagContent = (EBtonContent)reader.ReadByte();
      switch(TagContent) {
      case EBtonContent.Binary:
        TagValue = (EBtonValue)reader.ReadByte();
        break;

      case EBtonContent.Array:
      case EBtonContent.Dict:
        TagValue = (EBtonValue)reader.ReadByte();
        if(TagContent == EBtonContent.Dict) {
          TagDictKey = (EBtonValue)reader.ReadByte();
          }
        IsObjData = reader.ReadBool();
        IsObjPoco = reader.ReadBool();
        // the resolver creates the items of a list of entities by their type
        if(TagValue == EBtonValue.Container && IsObjData) {
          TypeId = reader.ReadDescriptor();
          FamilyId = reader.ReadDescriptor();
          }
        break;

      case EBtonContent.Entity:
        // Entities always report Container, so callers treat them like container elements.
        TagValue = EBtonValue.Container;
        IsObjData = reader.ReadBool();
        IsObjPoco = reader.ReadBool();
        // This id-kind byte selects integer ids, a Guid or a type name. Any other kind reads
        // nothing more.
        switch((EBtonValue)reader.ReadByte()) {
        case EBtonValue.Int32:
          TypeId = reader.ReadDescriptor();
          FamilyId = reader.ReadDescriptor();
          break;
        case EBtonValue.Guid:
          typeBytes = reader.ReadDescriptor();
          typeStrm = reader.ReadBytes(typeBytes);
          TypeGuid = typeStrm.ToGuid();
          break;
        case EBtonValue.String:
          typeBytes = reader.ReadDescriptor();
          typeStrm = reader.ReadBytes(typeBytes);
          TypeName = typeStrm.FromUTF8();
          break;
        }
      break;
      }
    }
  }
}

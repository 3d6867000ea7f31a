namespace IxmeFen.Serializer;

/// <summary>
/// Content of a stored item, in the low five bits; IsCompressed marks an LZF-packed payload. The
/// byte that closes an item is its content with the high bit set.
/// </summary>
[System.Flags]
public enum EBtonContent : byte
{
   None = 0, Value, Binary, Array, Dict, Entity,
   IsCompressed = 0x20,
}

/// <summary>
/// The part of an entity a member is written in: None is never written, Value holds the stored
/// values, Decor the looked-up values shown with them. Writing a segment writes it and all below.
/// </summary>
public enum EBtonSegment
{
   None = 0, Value, Decor, Abstract, Functional,
}

/// <summary>Whether a written package is LZF-compressed.</summary>
public enum EBtonZip
{
   None = 0, ZipOff = None, ZipOn,
}

/// <summary>What BtonFactory.ReadPackage hands back: the decoded value or the read item.</summary>
public enum EBtonOutput
{
   Object = 0, Element, Array,
}

/// <summary>Encryption mode of a member.</summary>
public enum EBtonEncrypt
{
   None = 0,
}

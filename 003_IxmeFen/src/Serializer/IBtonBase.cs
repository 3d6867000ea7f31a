namespace IxmeFen.Serializer;

using System.Collections;

/// <summary>Type identity that the writer puts ahead of an entity.</summary>
public interface IBtonBase
{
   int GetObjTypeId();
   int GetObjFamilyId();
}

/// <summary>An object written and read field by field (by id, or by name where the id is 0).</summary>
public interface IPocoSerialize : IBtonBase
{
   WriteFld[] GetFldElements();
   bool SetFldValue(int fieldId, object newValue);
   bool SetFldValue(string fieldName, object newValue);
}

/// <summary>An object whose fields are written in segments, each kept as a byte bag until a change.</summary>
public interface IDataSerialize : IPocoSerialize
{
   void UpdateSegments(EBtonSegment objSegment);
   void SetByteBag(int objSegment, byte[] byteBag, int elementCount);
   void InvalidateBags();
   byte[][] GetByteBags();
   int[] GetByteBagElements();
   byte[] WriteBtonTag(EBtonSegment objSegment);
   void ReadBtonTag(byte[] rawBytes);
}

/// <summary>A message part that writes and reads itself as bytes.</summary>
public interface IBag
{
   byte[] GetBinary();
   void SetBinary(byte[] rawBytes);
}

/// <summary>Type information read ahead of an item.</summary>
public interface IBtonInfo
{
   EBtonContent TagContent { get; }
   EBtonValue TagValue { get; }
   EBtonValue TagDictKey { get; }
   int TypeId { get; }
   int FamilyId { get; }
   bool IsObjData { get; }
   bool IsObjPoco { get; }
}

/// <summary>Creates the entities, arrays and key/value arrays a read fills.</summary>
public interface IBtonResolver
{
   object CreateEntity(IBtonInfo typeInfo);
   IList CreateArray(IBtonInfo typeInfo, int count);
   IList[] CreateDict(IBtonInfo typeInfo, int count);
}

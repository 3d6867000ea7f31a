namespace IxmeFen.Objects;

using System;
using System.Collections.Generic;
using IxmeFen.Store;

/// <summary>
/// Metadata of a record type, built once from its attributes: the store attribute, the fields by
/// id and by property name, their segments, defaults and keys.
/// </summary>
public interface IObjInfo
{
    int Index { get; }
    Type ObjType { get; }
    EObjEnum ObjEnum { get; }
    RawStoreAttribute MetaRawStore { get; }
    ObjRecSingletonAttribute MetaRecSingleton { get; }
    IReadOnlyList<IFldInfo> FieldInfos { get; }
    IFldInfo GetFieldInfo(object fieldEnum);
    IFldInfo GetFieldInfo(string propName);
    /// <summary>The field of a field enum member (or its number), as GetFieldInfo(object).</summary>
    IFldInfo GetEnumFieldInfo(object fieldEnum);
    void InitRelations();
    /// <summary>All records of the type are held in one catalog list per view (RawStore's IsCatalog).</summary>
    bool IsCatalog { get; }
    /// <summary>The records are kept per view (RawStore IsStoreView, e.g. the salary year as RecVIEW).</summary>
    bool IsRecView => MetaRawStore?.IsStoreView == true;
    /// <summary>The relations of the type by their index, built by InitRelations.</summary>
    IxmeFen.List.DictIntOf<RelInfo> EnumRelationInfo { get; }
    /// <summary>A new record of the type, filled from its Bton form when rawBytes is given.</summary>
    IObjData CreateNewObjData(byte[] rawBytes = null);
}

/// <summary>One change of a field: its old and new value.</summary>
public interface IObjEdit
{
    IFldInfo FieldInfo { get; }
    int FieldEnum { get; }
    bool IsIndexed { get; }
    object OldValue { get; }
    object NewValue { get; set; }
}

/// <summary>An index over one field of the records of a list.</summary>
public interface IObjIndex<TSource> where TSource : IObjData
{
    IFldInfo ObjFieldInfo { get; }
    EIndexType IndexType { get; }
    bool AllowDuplicates { get; }
    bool CheckIntegrity { get; }
    IEnumerable<int> Keys { get; }
    bool CheckIndex(TSource curItem, TSource updItem);
    void AddToIndex(TSource item);
    void RemoveFromIndex(TSource item);
    void ClearIndex();
    TSource SingleForKey(object fldValue);
    bool ContainsKey(object fldValue);
    TSource[] GetForeignKeys(object fldValue);
    TSource[] GetItemsWithKey(EFilterCriteria filterCriteria, object searchFrom, object searchTo);
    TSource[] GetItemsWithDate(bool onlyDate, EFilterCriteria filterCriteria, DateOnly? searchFrom, DateOnly? searchTo);
}

/// <summary>An image of the image store: its id and bytes.</summary>
public interface IObjImage
{
    Guid RecGUID { get; }
    byte[] RecVALUE { get; }
}

/// <summary>A document of the document store: its id, owner and bytes.</summary>
public interface IObjDocument
{
    Guid RecGUID { get; }
    Guid RecOWNER { get; }
    byte[] RecVALUE { get; }
}

/// <summary>A record that holds an image: P is the image id, V its bytes.</summary>
public interface IImgObj
{
    Guid P { get; }
    byte[] V { get; }
}

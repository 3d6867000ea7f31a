/*
 * Builds, once per record type, the field table that the rest of the object layer uses to look
 * fields up. The constructor walks the type and its base types for fields marked ObjMember, then
 * joins properties marked ObjProperty onto the same entries by field id. It adds a property-only
 * entry when no member exists, and each entry can be found by id, by enum name and by property
 * name. The last instance built becomes Current for TSource. InitRelations is a separate later
 * step that uses ObjInfoMgr to join foreign-key and result fields with the metadata of the types
 * they lead to.
 */
namespace IxmeFen.Objects;

using System;
using System.Collections.Generic;
using System.Reflection;
using IxmeFen.Store;

/// <summary>
/// Metadata of the record type TSource: every member with ObjMember (the common Rec* members of
/// ObjData included) joined with the property that carries ObjProperty for the same field.
/// </summary>
public class ObjInfo<TSource> : IObjInfo where TSource : IObjData
{
    /// <summary>
    /// Shared by every ObjInfo&lt;TSource&gt; of the same TSource and set by each constructor, so
    /// the most recent build wins.
    /// </summary>
    private static ObjInfo<TSource> s_current;

    /// <summary>The metadata of TSource, as ObjInfoMgr registered it or built on first use.</summary>
    public static ObjInfo<TSource> Current => s_current ??= new ObjInfo<TSource>(-1, typeof(TSource));

    /// <summary>
    /// Entries in the order they were added: the derived type's members first, then base members,
    /// then property-only entries.
    /// </summary>
    private readonly List<IFldInfo> m_fieldInfos = new List<IFldInfo>();
    /// <summary>
    /// Keyed by the numeric value of the field enum.
    /// </summary>
    private readonly Dictionary<int, ObjFieldInfo<TSource>> m_fieldById = new Dictionary<int, ObjFieldInfo<TSource>>();
    /// <summary>
    /// Holds two kinds of keys for one entry: the enum's ToString() and the name of each
    /// ObjProperty property bound to it, so enum member Name bound to property Title is found under
    /// both "Name" and "Title".
    /// </summary>
    private readonly Dictionary<string, ObjFieldInfo<TSource>> m_fieldByName = new Dictionary<string, ObjFieldInfo<TSource>>();

    public ObjInfo(int index, Type dataType)
    {
        Index = index;
        ObjType = dataType;
        this.GetObjTypeAttributes(dataType, out var rawStore);
        MetaRawStore = rawStore;
        // Falls back to EObjEnum.None when there is no RawStore attribute or its ObjEnum is not an
        // EObjEnum.
        ObjEnum = MetaRawStore?.ObjEnum is EObjEnum objEnum ? objEnum : EObjEnum.None;

        // DeclaredOnly combined with the walk up BaseType also reaches private fields of base
        // classes, which GetFields on the derived type alone would not return; object itself is
        // skipped.
        for (Type type = dataType; type != null && type != typeof(object); type = type.BaseType)
        {
            foreach (var member in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                var metaMember = member.GetCustomAttribute<ObjMemberAttribute>();
                // Derived types are visited first, so a base member whose id a derived member
                // already took is ignored.
                if (metaMember != null && !m_fieldById.ContainsKey(Convert.ToInt32(metaMember.FieldEnum)))
                    AddField(new ObjFieldInfo<TSource>(ObjEnum, metaMember.FieldEnum, member));
            }
        }
        // Without DeclaredOnly, inherited public properties are seen here, but private properties
        // of base types are not.
        foreach (var prop in dataType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            var metaProperty = prop.GetCustomAttribute<ObjPropertyAttribute>();
            if (metaProperty == null)
                continue;
            // A property with no matching member still gets an entry, with a null member, so the
            // field exists through the property alone.
            if (!m_fieldById.TryGetValue(Convert.ToInt32(metaProperty.FieldEnum), out var fldInfo))
                AddField(fldInfo = new ObjFieldInfo<TSource>(ObjEnum, metaProperty.FieldEnum, null));
            fldInfo.SetProperty(prop, metaProperty);
            m_fieldByName[prop.Name] = fldInfo;
        }
        s_current = this;
    }

    private void AddField(ObjFieldInfo<TSource> fldInfo)
    {
        m_fieldInfos.Add(fldInfo);
        m_fieldById[fldInfo.FieldId] = fldInfo;
        m_fieldByName[fldInfo.FieldEnum.ToString()] = fldInfo;
    }

    public int Index { get; private set; }
    public Type ObjType { get; private set; }
    public EObjEnum ObjEnum { get; private set; }
    public RawStoreAttribute MetaRawStore { get; private set; }
    public ObjLocalizeAttribute MetaLocalize { get; set; }
    public ObjRecSingletonAttribute MetaRecSingleton { get; set; }
    public ObjAxisSupplierAttribute MetaAxisSupplier { get; set; }
    public ObjAxisConsumerAttribute MetaAxisConsumer { get; set; }

    public IReadOnlyList<IFldInfo> FieldInfos => m_fieldInfos;

    public ObjFieldInfo<TSource> GetFieldInfo(int fieldId) => m_fieldById.GetValueOrDefault(fieldId);
    /// <summary>
    /// Enum values are turned into their int id; null gives null rather than throwing.
    /// </summary>
    public IFldInfo GetFieldInfo(object fieldEnum) => fieldEnum == null ? null : GetFieldInfo(Convert.ToInt32(fieldEnum));
    public IFldInfo GetEnumFieldInfo(object fieldEnum) => GetFieldInfo(fieldEnum);
    public IFldInfo GetFieldInfo(string propName) => propName == null ? null : m_fieldByName.GetValueOrDefault(propName);

    /// <summary>
    /// Types without a RawStore attribute count as catalogs.
    /// </summary>
    public bool IsCatalog => MetaRawStore?.IsCatalog ?? true;

    public IxmeFen.List.DictIntOf<RelInfo> EnumRelationInfo { get; } = new IxmeFen.List.DictIntOf<RelInfo>();

    public IObjData CreateNewObjData(byte[] rawBytes = null)
    {
        // The factory for ObjType makes the instance; with raw bytes ReadBtonTag then fills it,
        // otherwise it keeps its constructed values.
        var objData = (IObjData)IxmeFen.Func.Factory.GetInstancer(ObjType).CreateNew();
        if (rawBytes != null)
            objData.ReadBtonTag(rawBytes);
        return objData;
    }

    /// <summary>
    /// Marks the foreign keys and joins each relation (ObjForeign) with the type it leads to and
    /// the fields (ObjResult) that show that type's values.
    /// </summary>
    public void InitRelations()
    {
        // The two passes must stay in this order, because result fields can only join relations
        // that the first pass has made.
        foreach (ObjFieldInfo<TSource> fldInfo in m_fieldInfos)
            if (fldInfo.MetaForeign != null)
            {
                fldInfo.IsReferenced = true;
                // Fields sharing one relation index share one RelInfo, and the last such field
                // becomes its ForeignKey.
                var relInfo = EnumRelationInfo.GetValue(fldInfo.MetaForeign.RelationIndex, () => new RelInfo(fldInfo.MetaForeign.RelationEnum));
                relInfo.ForeignKey = fldInfo;
                relInfo.ReferenceInfo = ObjInfoMgr.Current.GetObjInfo(fldInfo.MetaForeign.DataType);
                EnumRelationInfo.MapValue(relInfo.RelationIndex, relInfo);
            }
        // A result field whose relation index has no RelInfo is left untouched.
        foreach (ObjFieldInfo<TSource> fldInfo in m_fieldInfos)
            if (fldInfo.MetaResult != null && EnumRelationInfo.GetValue(fldInfo.MetaResult.RelationIndex) is RelInfo relInfo)
            {
                fldInfo.MetaResult.ForeignKeyInfo = relInfo.ForeignKey;
                // The result field is looked up on the referenced type by its own FieldEnum; when
                // that type or field is unknown, only ForeignKeyInfo is set.
                var refField = relInfo.ReferenceInfo?.GetFieldInfo(fldInfo.MetaResult.FieldEnum);
                if (refField != null)
                    relInfo.ForeignResults.MapValue(fldInfo.FieldId, refField);
            }
    }
}

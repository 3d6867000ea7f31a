namespace IxmeFen.Objects;

using System;
using System.Collections;
using System.Reflection;
using IxmeFen.Func;
using IxmeFen.Serializer;

/// <summary>
/// Metadata of one field of a record type: its member (ObjMember), property (ObjProperty), index,
/// the attributes on its EField member (column type, default) and the compiled accessors.
/// </summary>
public class ObjFieldInfo<TSource> : IFldInfo where TSource : IObjData
{
    public ObjFieldInfo(EObjEnum objEnum, object fieldEnum, FieldInfo memberInfo)
    {
        ObjEnum = objEnum;
        FieldEnum = fieldEnum;
        FieldId = Convert.ToInt32(fieldEnum);
        MemberInfo = memberInfo;
        if (memberInfo != null)
        {
            MetaMember = memberInfo.GetCustomAttribute<ObjMemberAttribute>();
            MetaIndex = memberInfo.GetCustomAttribute<ObjIndexAttribute>();
            MetaDefault = memberInfo.GetCustomAttribute<EFldDefaultAttribute>();
            GetMemberCall = MethodCompiler.CreateGetHandler(typeof(TSource), memberInfo);
            SetMemberCall = MethodCompiler.CreateSetHandler(typeof(TSource), memberInfo);
        }
        var enumMember = fieldEnum.GetType().GetField(fieldEnum.ToString());
        MetaFldType = enumMember?.GetCustomAttribute<EObjFldTypeAttribute>();
        MetaDefault ??= enumMember?.GetCustomAttribute<EFldDefaultAttribute>();
    }

    /// <summary>Joins the property that carries ObjProperty with the same field.</summary>
    internal void SetProperty(PropertyInfo propInfo, ObjPropertyAttribute metaProperty)
    {
        PropertyInfo = propInfo;
        MetaProperty = metaProperty;
        GetPropertyCall = MethodCompiler.CreateGetHandler(typeof(TSource), propInfo);
        if (propInfo.CanWrite)
            SetPropertyCall = MethodCompiler.CreateSetHandler(typeof(TSource), propInfo);
        this.GetObjPropAttributes(propInfo);
    }

    public EObjEnum ObjEnum { get; private set; }
    public object FieldEnum { get; private set; }
    public int FieldId { get; private set; }
    public string PropertyName => PropertyInfo?.Name ?? FieldEnum.ToString();
    public FieldInfo MemberInfo { get; private set; }

    /// <summary>The segment the member is written in; None for a member that is not written.</summary>
    public EBtonSegment ObjSegment => MetaMember?.ObjSegment ?? EBtonSegment.None;

    public ObjMemberAttribute MetaMember { get; set; }
    public ObjPropertyAttribute MetaProperty { get; set; }
    public ObjUpdatingAttribute MetaUpdating { get; set; }
    public ObjForeignAttribute MetaForeign { get; set; }
    public ObjResultAttribute MetaResult { get; set; }
    public ObjIndexAttribute MetaIndex { get; set; }
    public ObjExportAttribute MetaExport { get; set; }
    public EObjFldTypeAttribute MetaFldType { get; private set; }
    public EFldDefaultAttribute MetaDefault { get; private set; }

    public PropertyInfo PropertyInfo { get; set; }
    public IEqualityComparer Comparer { get; set; }

    public GetHandler GetPropertyCall { get; set; }
    public SetHandler SetPropertyCall { get; set; }
    public GetHandler GetMemberCall { get; set; }
    public SetHandler SetMemberCall { get; set; }

    /// <summary>The value of the field in a record: its property, else its member; null when it has neither.</summary>
    public Func<TSource, object> GetLambdaCall()
    {
        var getCall = GetPropertyCall ?? GetMemberCall;
        return getCall == null ? null : item => getCall(item);
    }

    /// <summary>Sets the property from a value of another type (a decimal sum into an int field, bool? into bool).</summary>
    public void SetObjPropValueCasted<TValue>(object item, TValue value)
    {
        Type propType = PropertyInfo?.PropertyType;
        Type valueType = propType == null ? null : Nullable.GetUnderlyingType(propType) ?? propType;
        object newValue = value;
        if (value != null && valueType != null && !valueType.IsInstanceOfType(value))
            newValue = valueType.IsEnum ? Enum.ToObject(valueType, Convert.ToInt64(value)) : Convert.ChangeType(value, valueType);
        else if (value == null && valueType != null && valueType.IsValueType && propType == valueType)
            newValue = Activator.CreateInstance(valueType);
        SetPropertyCall(item, newValue);
    }

    /// <summary>Copies the member; a list of records is copied record by record, any other list as a new list.</summary>
    public void CopyMemberValue(object srcItem, object dstItem, bool applyCulture)
    {
        if (srcItem == null || dstItem == null || GetMemberCall == null || IsCultureText && !applyCulture)
            return;
        object value = GetMemberCall(srcItem);
        if (value is Array srcArray)
        {
            var dstArray = (Array)srcArray.Clone();
            for (int i = 0; i < dstArray.Length; i++)
            {
                if (dstArray.GetValue(i) is IObjData objData)
                    dstArray.SetValue(objData.CreateClone<IObjData>(), i);
            }
            value = dstArray;
        }
        else if (value is IObjData objData)
        {
            value = objData.CreateClone<IObjData>();
        }
        SetMemberCall(dstItem, value);
    }

    public bool IsUpdating => MetaUpdating?.UpdateFields.Count > 0;
    public bool IsReferenced { get; set; }
    public bool IsForeignKey => MetaForeign != null;
    public bool IsForeignResult => MetaResult != null;
    public bool IsIndexed => MetaIndex != null;
    public bool IsCultureText => MetaProperty?.IsCultureText == true;

    public override string ToString() => $"{typeof(TSource).Name}.{FieldEnum}";
}

namespace IxmeFen.Objects;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using IxmeFen.Func;
using IxmeFen.Localizer;
using IxmeFen.Serializer;

/// <summary>
/// A stored record: its common Rec* fields, its changes since it was loaded, its validation and
/// its Bton form.
/// </summary>
public interface IObjData : IObjBase, IDataSerialize, INotifyPropertyChanged, INotifyDataErrorInfo
{
    bool RecDEL { get; set; }
    bool RecACTIV { get; set; }
    DateTime RecCREATED { get; set; }
    DateTime RecCHANGED { get; set; }
    ELngKey RecCULTURE { get; set; }
    EObjView ObjView { get; }
    IObjInfo ObjInfo { get; }
    bool IsDirty { get; set; }
    bool IsChanged { get; }
    bool IsError { get; }
    void RevertChanges();
    /// <summary>The row's place in a sorted list (ERecordFld.SortVal: not stored).</summary>
    int SortVal { get; set; }
    void BeginEdit();
    void EndEdit(bool isChange, bool isNotify);
    TResult CreateClone<TResult>() where TResult : IObjData;
    void FinalizeObjInit();
    string GetObjDisplay(bool isDebug = false);
    string GetTagIndex();
    /// <summary>The record's own set-up of its working values once it has arrived (ObjList.ProcessQueryResult).</summary>
    void ManualPreProcessValues();
    void ManualPostProcessValues();
    bool ClientCheckRemoval(IObjRemoval objRemoval);
    bool ServerCheckRemoval(IObjRemoval objRemoval);
    bool ServerUpdateCmd(ObjStore objStore, ObjCmdInfo objCmdInfo);
}

/// <summary>
/// Base of the model's records. Members carry ObjMember (field id, segment, Bton type), the
/// properties ObjProperty; fields up to 31 are the common Rec* fields (ERecordFld), the model's own
/// start at IDX_SUCCESSOR. Properties set through SetObjPropValue, which keeps the first value of
/// each changed field for IsChanged and RevertChanges, drops the written bags and runs the field's
/// validators (AddValidator).
/// </summary>
public abstract class ObjData<TSource> : ObjErrorNotify, IObjData where TSource : ObjData<TSource>
{
    public const int IDX_SUCCESSOR = 32;

    /// <summary>The common fields; a model's own EField starts after LastDefault.</summary>
    public enum EField { LastDefault = 31 }

    #region Rec members

    [ObjMember(ERecordFld.RecSTORE, EBtonSegment.Value, EBtonValue.Guid)]
    private Guid m_recSTORE;
    [ObjMember(ERecordFld.RecKEY, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_recKEY;
    [ObjMember(ERecordFld.RecGUID, EBtonSegment.Value, EBtonValue.Guid)]
    private Guid m_recGUID;
    [ObjMember(ERecordFld.RecVIEW, EBtonSegment.Value, EBtonValue.Int32)]
    private int m_recVIEW;
    [ObjMember(ERecordFld.RecDEL, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_recDEL;
    [ObjMember(ERecordFld.RecACTIV, EBtonSegment.Value, EBtonValue.Boolean)]
    private bool m_recACTIV = true;
    [ObjMember(ERecordFld.RecCREATED, EBtonSegment.Value, EBtonValue.DateStamp)]
    private DateTime m_recCREATED;
    [ObjMember(ERecordFld.RecCHANGED, EBtonSegment.Value, EBtonValue.DateStamp)]
    private DateTime m_recCHANGED;
    [ObjMember(ERecordFld.RecCULTURE, EBtonSegment.None, EBtonValue.Byte)]
    private ELngKey m_recCULTURE;

    #endregion

    protected ObjData() { }

    protected ObjData(Guid storeId)
    {
        m_recSTORE = storeId;
    }

    public static ObjInfo<TSource> StaticInfo => ObjInfo<TSource>.Current;
    public IObjInfo ObjInfo => StaticInfo;

    public Guid RecSTORE { get => m_recSTORE; set => SetObjPropValue(ERecordFld.RecSTORE, ref m_recSTORE, value); }
    public int RecKEY { get => m_recKEY; set => SetObjPropValue(ERecordFld.RecKEY, ref m_recKEY, value); }
    public Guid RecGUID { get => m_recGUID; set => SetObjPropValue(ERecordFld.RecGUID, ref m_recGUID, value); }
    public int RecVIEW { get => m_recVIEW; set => SetObjPropValue(ERecordFld.RecVIEW, ref m_recVIEW, value); }
    public bool RecDEL { get => m_recDEL; set => SetObjPropValue(ERecordFld.RecDEL, ref m_recDEL, value); }
    public bool RecACTIV { get => m_recACTIV; set => SetObjPropValue(ERecordFld.RecACTIV, ref m_recACTIV, value); }
    public DateTime RecCREATED { get => m_recCREATED; set => SetObjPropValue(ERecordFld.RecCREATED, ref m_recCREATED, value); }
    public DateTime RecCHANGED { get => m_recCHANGED; set => SetObjPropValue(ERecordFld.RecCHANGED, ref m_recCHANGED, value); }
    public ELngKey RecCULTURE { get => m_recCULTURE; set => SetPropChanged(ref m_recCULTURE, value); }

    public EObjView ObjView => new EObjView(StaticInfo.ObjEnum, m_recVIEW);

    #region Changes

    private Dictionary<int, object> m_orgValues;

    /// <summary>A field was set since the record was loaded (or made).</summary>
    public bool IsDirty { get; set; }

    public int SortVal { get; set; }

    private (bool isDirty, HashSet<int> orgFields)? m_editState;

    /// <summary>Holds the property notifications of the values set until EndEdit.</summary>
    public void BeginEdit() => m_editState = (IsDirty, m_orgValues == null ? [] : [.. m_orgValues.Keys]);

    /// <summary>Ends the edit: without isChange the values set are no change of the record (not dirty, not
    /// reverted); with isNotify every property is told once.</summary>
    public void EndEdit(bool isChange, bool isNotify)
    {
        if (m_editState is not { } editState)
            return;
        m_editState = null;
        if (!isChange)
        {
            IsDirty = editState.isDirty;
            m_orgValues?.Keys.Where(fld => !editState.orgFields.Contains(fld)).ToList().ForEach(fld => m_orgValues.Remove(fld));
        }
        if (isNotify)
            RaisePropChanged(string.Empty);
    }

    /// <summary>A field holds another value than when the record was loaded.</summary>
    public bool IsChanged
    {
        get
        {
            if (m_orgValues == null)
                return false;
            foreach (var org in m_orgValues)
            {
                var fldInfo = StaticInfo.GetFieldInfo(org.Key);
                if (!ValueEquals(org.Value, fldInfo.GetMemberCall(this)))
                    return true;
            }
            return false;
        }
    }

    public bool IsError => HasErrors;

    /// <summary>Sets the member, keeps its first value and tells the property, the fields it updates and the field's listeners.</summary>
    protected bool SetObjPropValue<TValue>(object fieldEnum, ref TValue member, TValue newValue, [System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        => SetObjPropValue(fieldEnum, ref member, newValue, true, propName);

    /// <summary>As above; without isChange the value is no change of the record (not dirty, not reverted).</summary>
    protected bool SetObjPropValue<TValue>(object fieldEnum, ref TValue member, TValue newValue, bool isChange, [System.Runtime.CompilerServices.CallerMemberName] string propName = "")
    {
        if (EqualityComparer<TValue>.Default.Equals(member, newValue))
            return false;
        var fldInfo = StaticInfo.GetFieldInfo(Convert.ToInt32(fieldEnum));
        var oldValue = member;
        if (isChange)
        {
            m_orgValues ??= new Dictionary<int, object>();
            m_orgValues.TryAdd(Convert.ToInt32(fieldEnum), oldValue);
            IsDirty = true;
        }
        member = newValue;
        InvalidateBag(fldInfo?.ObjSegment ?? EBtonSegment.None);
        if (m_editState == null)
        {
            RaisePropChanged(fldInfo?.PropertyInfo?.Name ?? propName);
            if (fldInfo?.MetaUpdating != null)
                foreach (var updField in fldInfo.MetaUpdating.UpdateFields)
                    RaisePropChanged(updField as string ?? StaticInfo.GetFieldInfo(updField)?.PropertyName ?? updField.ToString());
            if (fldInfo?.MetaProperty != null && ActiveINFC)
                RaiseFieldChanged(new ObjEdit(fldInfo, oldValue, newValue));
        }
        SetObjPropError(fieldEnum);
        return true;
    }

    /// <summary>The member's value.</summary>
    protected TValue GetObjPropValue<TValue>(object fieldEnum, ref TValue member) => member;

    /// <summary>Runs the field's validators and sets or clears its error.</summary>
    protected void SetObjPropError(object fieldEnum)
    {
        var fldValidators = GetFldValidators((int)StaticInfo.ObjEnum, false);
        var fldValidator = fldValidators?.GetValue(fieldEnum.ToString(), default);
        if (fldValidator == null)
            return;
        var fldInfo = StaticInfo.GetFieldInfo(Convert.ToInt32(fieldEnum));
        var propName = fldInfo?.PropertyName ?? fieldEnum.ToString();
        if (fldValidator.IsValid(this, fldInfo?.GetMemberCall(this)))
            RemoveError(propName);
        else
            AddError(propName, fldValidator.ErrorMsg);
    }

    /// <summary>Runs the validators of every field that has one (a new record shows what it still lacks).</summary>
    public void CheckObjPropErrors()
    {
        foreach (var fldValidator in GetFldValidators((int)StaticInfo.ObjEnum, false)?.ValueList ?? [])
            SetObjPropError(fldValidator.FieldEnum);
    }

    /// <summary>Adds the rule for one field of a record type (from the record's static constructor).</summary>
    protected static void AddValidator(EObjEnum objEnum, object fieldEnum, bool isMandatory, Func<IObjData, object[], bool> validator, string errorMsg, params object[] validatorArgs)
    {
        GetFldValidators((int)objEnum, true).MapValue(fieldEnum.ToString(), new ObjFldValidator(fieldEnum, isMandatory, validator, errorMsg, validatorArgs));
    }

    /// <summary>Puts back the values the record was loaded with.</summary>
    public void RevertChanges()
    {
        if (m_orgValues != null)
        {
            var orgValues = m_orgValues;
            m_orgValues = null;
            foreach (var org in orgValues)
            {
                var fldInfo = StaticInfo.GetFieldInfo(org.Key);
                fldInfo.SetMemberCall(this, org.Value);
                RaisePropChanged(fldInfo.PropertyName);
            }
            InvalidateBags();
        }
        IsDirty = false;
        ClearErrors();
    }

    /// <summary>Takes the current values as the loaded ones (after a load or a write).</summary>
    public virtual void FinalizeObjInit()
    {
        m_orgValues = null;
        IsDirty = false;
    }

    /// <summary>A new record with the same values, lists of records copied record by record.</summary>
    public TResult CreateClone<TResult>() where TResult : IObjData
    {
        var clone = (ObjData<TSource>)Factory.GetInstancer(GetType()).CreateNew();
        foreach (var fldInfo in StaticInfo.FieldInfos)
            fldInfo.CopyMemberValue(this, clone, true);
        clone.m_recCULTURE = m_recCULTURE;
        clone.FinalizeObjInit();
        return (TResult)(IObjData)clone;
    }

    /// <summary>Lists are equal entry by entry; an entry edited in place (a record that changed) counts as another value.</summary>
    private static bool ValueEquals(object valueX, object valueY)
    {
        if (valueX is IList listX && valueY is IList listY)
        {
            if (listX.Count != listY.Count)
                return false;
            for (int i = 0; i < listX.Count; i++)
                if (!Equals(listX[i], listY[i]) || listY[i] is IObjData { IsChanged: true })
                    return false;
            return true;
        }
        return Equals(valueX, valueY);
    }

    #endregion

    #region Hooks

    public virtual string GetObjDisplay(bool isDebug = false) => $"{StaticInfo.ObjEnum} {RecKEY}";
    public virtual string GetTagIndex() => null;
    public virtual string GetFtsIndex() => null;
    public virtual string GetFcsIndex() => null;
    public virtual void ManualPreProcessValues() { }
    public virtual void ManualPostProcessValues() { }
    /// <summary>The client's check before it asks to remove the record (reasons go to objRemoval).</summary>
    public virtual bool ClientCheckRemoval(IObjRemoval objRemoval) => true;
    /// <summary>The server's check before it removes the record (foreign keys, records that go along).</summary>
    public virtual bool ServerCheckRemoval(IObjRemoval objRemoval) => objRemoval.IsValid;
    /// <summary>An update the removal of another record asks for; true when the record changed.</summary>
    public virtual bool ServerUpdateCmd(ObjStore objStore, ObjCmdInfo objCmdInfo) => false;

    #endregion

    #region Serialize

    private const int cSEGMENTS = (int)EBtonSegment.Functional;
    private byte[][] m_bags = new byte[cSEGMENTS][];
    private int[] m_bagItems = new int[cSEGMENTS];
    private int m_curSegment;

    public override int GetObjTypeId() => (int)StaticInfo.ObjEnum;

    public override int GetObjFamilyId() => (int)(StaticInfo.MetaRawStore?.ObjFamily is EObjFamily objFamily ? objFamily : EObjFamily.None);

    /// <summary>The fields of all segments up to the current one that hold a value.</summary>
    public override WriteFld[] GetFldElements()
    {
        var fields = new List<WriteFld>();
        for (int seg = 1; seg <= Math.Max(m_curSegment, 1); seg++)
            fields.AddRange(GetSegmentFields((EBtonSegment)seg));
        return fields.ToArray();
    }

    private List<WriteFld> GetSegmentFields(EBtonSegment objSegment)
    {
        var fields = new List<WriteFld>();
        foreach (ObjFieldInfo<TSource> fldInfo in StaticInfo.FieldInfos)
        {
            var meta = fldInfo.MetaMember;
            if (meta == null || meta.ObjSegment != objSegment)
                continue;
            bool isNullable = Nullable.GetUnderlyingType(fldInfo.MemberInfo.FieldType) != null;
            var fld = new WriteFld(fldInfo.FieldId, null, meta.ObjType, isNullable, fldInfo.GetMemberCall(this), objSegment, meta.ObjContent, meta.SubValType, meta.SubKeyType);
            if (fld.HasValue)
                fields.Add(fld);
        }
        return fields;
    }

    /// <summary>Writes the bags of the segments up to objSegment that a change has dropped.</summary>
    public override void UpdateSegments(EBtonSegment objSegment)
    {
        m_curSegment = (int)objSegment;
        for (int seg = 1; seg <= m_curSegment; seg++)
        {
            if (m_bags[seg - 1] != null)
                continue;
            var bag = new List<byte>();
            var fields = GetSegmentFields((EBtonSegment)seg);
            foreach (var fld in fields)
                bag.AddRange(fld.GetBytes());
            m_bags[seg - 1] = bag.ToArray();
            m_bagItems[seg - 1] = fields.Count;
        }
    }

    public override byte[][] GetByteBags() => m_bags[..m_curSegment];

    public override int[] GetByteBagElements() => m_bagItems[..m_curSegment];

    public override void SetByteBag(int objSegment, byte[] byteBag, int elementCount)
    {
        if (objSegment < 1 || objSegment > cSEGMENTS)
            return;
        m_bags[objSegment - 1] = byteBag;
        m_bagItems[objSegment - 1] = elementCount;
    }

    public override void InvalidateBags()
    {
        Array.Clear(m_bags);
        Array.Clear(m_bagItems);
    }

    private void InvalidateBag(EBtonSegment objSegment)
    {
        if (objSegment > EBtonSegment.None)
            m_bags[(int)objSegment - 1] = null;
    }

    /// <summary>Sets a member from a read value, without counting it as a change.</summary>
    public override bool SetFldValue(int fieldId, object newValue)
    {
        var fldInfo = StaticInfo.GetFieldInfo(fieldId);
        if (fldInfo?.SetMemberCall == null)
            return false;
        fldInfo.SetMemberCall(this, ToMemberType(fldInfo.MemberInfo.FieldType, newValue));
        InvalidateBag(fldInfo.ObjSegment);
        return true;
    }

    public override bool SetFldValue(string fieldName, object newValue)
    {
        var fldInfo = (ObjFieldInfo<TSource>)StaticInfo.GetFieldInfo(fieldName);
        return fldInfo != null && SetFldValue(fldInfo.FieldId, newValue);
    }

    /// <summary>The record's Bton form with the segments up to objSegment, without the package around it.</summary>
    public override byte[] WriteBtonTag(EBtonSegment objSegment) => BtonFactory.WriteBtonObj(this, objSegment);

    /// <summary>Fills the record from its Bton form; members that are not in it keep their values.</summary>
    public override void ReadBtonTag(byte[] rawBytes) => BtonFactory.ReadBtonObj(this, rawBytes);

    /// <summary>A read value in the member's type: a number as the enum or narrower number, a list element by element.</summary>
    private static object ToMemberType(Type memberType, object value)
    {
        if (value == null || memberType.IsInstanceOfType(value))
            return value;
        Type valueType = Nullable.GetUnderlyingType(memberType) ?? memberType;
        if (valueType.IsEnum)
            return Enum.ToObject(valueType, value);
        if (valueType.IsArray && value is IList srcList)
        {
            var dstArray = Array.CreateInstance(valueType.GetElementType(), srcList.Count);
            for (int i = 0; i < srcList.Count; i++)
                dstArray.SetValue(ToMemberType(valueType.GetElementType(), srcList[i]), i);
            return dstArray;
        }
        if (valueType == typeof(DateTime) && value is DateOnly dateOnly)
            return dateOnly.ToDateTime(TimeOnly.MinValue);
        if (valueType == typeof(DateOnly) && value is DateTime dateTime)
            return DateOnly.FromDateTime(dateTime);
        if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(valueType))
            return Convert.ChangeType(value, valueType);
        return value;
    }

    #endregion
}

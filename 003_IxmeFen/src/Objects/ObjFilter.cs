/*
 * Builds query conditions over records and converts them to bytes and back. A condition is an
 * ObjFilter bound to one record type; QueryHelper.CreateQueryFilter makes it by reflection when
 * the type is only known at runtime. WriteQueryFilter writes a count, then per filter its field
 * id, criteria byte, group flag and a tagged value. ReadQueryFilter reads the same order back into
 * QueryFilter, replacing what it held, and ComposeWhereCmd keeps the records of a list that pass
 * every filter's IsMatch.
 */
namespace IxmeFen.Objects;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxmeFen.Serializer;

/// <summary>One condition of a query: a field (or ERecordFld index such as TagINDEX), a criteria and a value.</summary>
public interface IObjFilter
{
    Type ObjType { get; }
    object FieldEnum { get; }
    EFilterCriteria FilterCriteria { get; }
    object FilterValue { get; }
    /// <summary>The value is compared with the field's display text (group info) instead of the field's value.</summary>
    bool IsGrpInfoValue { get; }
    bool IsMatch(IObjData objData);
}

public class ObjFilter<TSource> : IObjFilter where TSource : IObjData
{
    private readonly IFldInfo m_fldInfo;

    public ObjFilter(bool isGrpInfoValue, object fieldEnum, EFilterCriteria filterCriteria, object filterValue)
    {
        IsGrpInfoValue = isGrpInfoValue;
        FieldEnum = fieldEnum;
        FilterCriteria = filterCriteria;
        // Enum filter values are kept as int because IsMatch also turns enum field values into
        // int, and a boxed enum never Equals a boxed int.
        FilterValue = filterValue is Enum enumValue ? Convert.ToInt32(enumValue) : filterValue;
        // For a field id of zero or below m_fldInfo stays null, so only the ERecordFld cases in
        // IsMatch can give such a filter a value.
        if (Convert.ToInt32(fieldEnum) > 0)
            m_fldInfo = ObjInfo<TSource>.Current.GetFieldInfo(fieldEnum);
        // Lambda wraps IsMatch for callers that need a typed predicate over TSource.
        Lambda = itm => IsMatch(itm);
    }

    public Type ObjType => typeof(TSource);
    public object FieldEnum { get; private set; }
    public EFilterCriteria FilterCriteria { get; private set; }
    public object FilterValue { get; private set; }
    public bool IsGrpInfoValue { get; private set; }
    public Func<TSource, bool> Lambda { get; private set; }

    public bool IsMatch(IObjData objData)
    {
        object fldValue = (ERecordFld)Convert.ToInt32(FieldEnum) switch
        {
            ERecordFld.TagINDEX => objData.GetTagIndex(),
            ERecordFld.RecGUIDs => objData.RecGUID.ToString("N"),
            // the field's property, else its member: a computed field (vrtISSALARY) holds its value only in its property
            _ => (m_fldInfo?.GetPropertyCall ?? m_fldInfo?.GetMemberCall)?.Invoke(objData),
        };
        // Matches the int form of FilterValue set in the constructor: an enum member with value 2
        // then equals a filter value of 2.
        if (fldValue is Enum enumValue)
            fldValue = Convert.ToInt32(enumValue);
        // In group mode the field is compared as text, so an Equals filter needs a string value;
        // an int filter value of 5 does not equal "5".
        if (IsGrpInfoValue)
            fldValue = fldValue?.ToString();
        // A string array is a membership test for any criteria, inverted only by NotEquals. With
        // {"A","B"} and field text "B", Equals gives true and NotEquals gives false; a null field
        // never matches unless the array holds null.
        if (FilterValue is string[] values)
            return values.Contains(fldValue?.ToString()) != (FilterCriteria == EFilterCriteria.NotEquals);
        // Text criteria ignore case and treat a null field as no match (NotContains as a match); a
        // null filter value becomes "", which every text contains.
        return FilterCriteria switch
        {
            EFilterCriteria.Equals => Equals(fldValue, FilterValue),
            EFilterCriteria.NotEquals => !Equals(fldValue, FilterValue),
            EFilterCriteria.Contains => fldValue?.ToString().Contains(FilterValue?.ToString() ?? "", StringComparison.OrdinalIgnoreCase) == true,
            EFilterCriteria.NotContains => fldValue?.ToString().Contains(FilterValue?.ToString() ?? "", StringComparison.OrdinalIgnoreCase) != true,
            EFilterCriteria.StartsWith => fldValue?.ToString().StartsWith(FilterValue?.ToString() ?? "", StringComparison.OrdinalIgnoreCase) == true,
            EFilterCriteria.EndsWith => fldValue?.ToString().EndsWith(FilterValue?.ToString() ?? "", StringComparison.OrdinalIgnoreCase) == true,
            EFilterCriteria.Greater => Compare(fldValue) > 0,
            EFilterCriteria.GreaterOrEqual => Compare(fldValue) >= 0,
            EFilterCriteria.Less => Compare(fldValue) < 0,
            EFilterCriteria.LessOrEqual => Compare(fldValue) <= 0,
            EFilterCriteria.RegularExpr => System.Text.RegularExpressions.Regex.IsMatch(fldValue?.ToString() ?? "", FilterValue?.ToString() ?? ""),
            _ => throw new NotSupportedException(FilterCriteria.ToString()),
        };
    }

    /// <summary>
    /// The default comparer sorts null below any value and calls the field value's IComparable, so
    /// both values must be of a type it can compare with.
    /// </summary>
    private int Compare(object fldValue) => Comparer<object>.Default.Compare(fldValue, FilterValue);
}

/// <summary>
/// The filters of a query and their binary form (the query parameters of an entity request):
/// a count, then per filter the field, criteria, group flag and the value with its Bton type.
/// </summary>
public class QueryHelper
{
    /// <summary>
    /// Written in place of a Bton type tag to mark a string array value.
    /// </summary>
    private const byte cTEXTARRAY = 0xFF;

    public List<IObjFilter> QueryFilter { get; } = new List<IObjFilter>();

    public static IObjFilter CreateQueryFilter(Type objType, bool isGrpInfoValue, object fieldEnum, EFilterCriteria filterCriteria, object filterValue)
    {
        var filterType = typeof(ObjFilter<>).MakeGenericType(objType);
        return (IObjFilter)Activator.CreateInstance(filterType, isGrpInfoValue, fieldEnum, filterCriteria, filterValue);
    }

    public static byte[] WriteQueryFilter(params IObjFilter[] objFilters)
    {
        var writer = BinaryFactory.GetWriter();
        // The leading count tells ReadQueryFilter how many filters follow.
        writer.Write(objFilters.Length);
        foreach (var objFilter in objFilters)
        {
            writer.Write(Convert.ToInt32(objFilter.FieldEnum));
            writer.Write((byte)objFilter.FilterCriteria);
            writer.Write(objFilter.IsGrpInfoValue);
            var value = objFilter.FilterValue;
            if (value is string[] texts)
            {
                writer.Write(cTEXTARRAY);
                writer.WriteTextArray(texts);
                continue;
            }
            // A null value is written as the None tag with no payload after it.
            var tagValue = value == null ? EBtonValue.None : BtonHelper.GetTag(value.GetType());
            writer.Write((byte)tagValue);
            if (tagValue != EBtonValue.None)
                writer.WriteObjVal(tagValue, value);
        }
        return writer.GetBinary();
    }

    public void ReadQueryFilter(Type objType, byte[] binQuery)
    {
        // Clearing first makes a null or empty binary give no filters, so ComposeWhereCmd then
        // keeps every record.
        QueryFilter.Clear();
        if (binQuery == null || binQuery.Length == 0)
            return;
        var reader = BinaryFactory.GetReader(binQuery);
        for (int count = reader.ReadInt32(); count > 0; count--)
        {
            int fieldEnum = reader.ReadInt32();
            var filterCriteria = reader.ReadEnumByte<EFilterCriteria>();
            bool isGrpInfoValue = reader.ReadBoolean();
            byte tagValue = reader.ReadByte();
            // Reads must follow the exact order WriteQueryFilter writes, or every later filter is
            // misread.
            object value = tagValue switch
            {
                cTEXTARRAY => ReadTextArray(reader),
                (byte)EBtonValue.None => null,
                _ => reader.ReadObjVal((EBtonValue)tagValue),
            };
            // The field id is passed as a plain int; the filter's constructor and field lookup
            // receive that int, not an enum.
            QueryFilter.Add(CreateQueryFilter(objType, isGrpInfoValue, fieldEnum, filterCriteria, value));
        }
    }

    /// <summary>The records of the list that pass every filter.</summary>
    public IEnumerable<IObjData> ComposeWhereCmd(IObjList objList) =>
        objList.GetObjDataItems<IObjData>(true).Where(itm => QueryFilter.All(filter => filter.IsMatch(itm)));

    /// <summary>
    /// Reads an Int32 count and then that many strings, the layout the text array tag expects.
    /// </summary>
    private static string[] ReadTextArray(BinaryReader reader)
    {
        var texts = new string[reader.ReadInt32()];
        for (int i = 0; i < texts.Length; i++)
            texts[i] = reader.ReadString();
        return texts;
    }
}

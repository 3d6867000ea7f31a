namespace IxmeFen.Objects;

using System;

/// <summary>Column type of a field in the store.</summary>
public enum ESqlFldType
{
    Default = 0, Bool, Int, Guid, String, Date, Money01, Calc,
}

/// <summary>The field's column type, and its size for a string.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFldTypeAttribute : Attribute
{
    public EObjFldTypeAttribute(Type enumType, ESqlFldType fldType, int fldSize = 0)
    {
        FldType = fldType;
        FldSize = fldSize;
    }

    public ESqlFldType FldType { get; private set; }
    public int FldSize { get; private set; }
    public bool IsCalculated => FldType == ESqlFldType.Calc;
}

/// <summary>The edit control of the field (one of the EF* types), and whether it is tabbed to and edited.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class EObjEFTypeAttribute : Attribute
{
    public EObjEFTypeAttribute(Type editType, bool isTabStop = false, bool isEditable = false)
    {
        EditType = editType;
        IsTabStop = isTabStop;
        IsEditable = isEditable;
    }

    public Type EditType { get; private set; }
    public bool IsTabStop { get; private set; }
    public bool IsEditable { get; private set; }
}

/// <summary>The value a new record's member starts with (a constant, or a member of a type by name).</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EFldDefaultAttribute : Attribute
{
    public EFldDefaultAttribute(object defaultValue)
    {
        DefaultValue = defaultValue;
    }

    public EFldDefaultAttribute(Type sourceType, string memberName)
    {
        SourceType = sourceType;
        MemberName = memberName;
    }

    public object DefaultValue { get; private set; }
    public Type SourceType { get; private set; }
    public string MemberName { get; private set; }

    /// <summary>The constant, or the current value of the named static property or field.</summary>
    public object GetValue()
    {
        if (SourceType == null)
            return DefaultValue;
        var prop = SourceType.GetProperty(MemberName);
        return prop != null ? prop.GetValue(null) : SourceType.GetField(MemberName)?.GetValue(null);
    }
}

/// <summary>Defaults that are worked out when a record is made.</summary>
public static class EDefObject
{
    public static DateOnly CurDateOnly => DateOnly.FromDateTime(DateTime.Today);
}

// The edit controls named by EObjEFType.
public static class EFTextBox { }
public static class EFTextBoxNumeric { }
public static class EFTextBoxSearch { }
public static class EFDateTextBox { }
public static class EFCheckBox { }
public static class EFIndexComboBoxEnum { }
public static class LayIndexComboBox { }

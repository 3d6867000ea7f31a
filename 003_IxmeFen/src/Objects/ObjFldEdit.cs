namespace IxmeFen.Objects;

using System;

/// <summary>Full-text column kind of a field.</summary>
public enum ESqlFciType
{
    Default = 0,
}

/// <summary>Whether a companion field's value can be edited.</summary>
public enum EValueEnable
{
    None = 0,
}

/// <summary>The field's full-text column kind.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFciTypeAttribute : Attribute
{
    public EObjFciTypeAttribute(Type enumType, ESqlFciType fciType) => FciType = fciType;
    public ESqlFciType FciType { get; private set; }
}

/// <summary>The field holds the key of a record of the relation.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjForeignAttribute : Attribute
{
    public EObjForeignAttribute(object relation, Type foreignType)
    {
        Relation = relation;
        ForeignType = foreignType;
    }
    public object Relation { get; private set; }
    public Type ForeignType { get; private set; }
}

/// <summary>The field shows what the relation path leads to: relations and the last field.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class EObjResultAttribute : Attribute
{
    public EObjResultAttribute(params object[] resultPath) => ResultPath = resultPath;
    public object[] ResultPath { get; private set; }
}

/// <summary>The search button of the field: the kind of search and the field it fills.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjSearchBtnAttribute : Attribute
{
    public EObjSearchBtnAttribute(Type searchType, string targetField)
    {
        SearchType = searchType;
        TargetField = targetField;
    }
    public Type SearchType { get; private set; }
    public string TargetField { get; private set; }
}

/// <summary>The field is checked by the rules of the type.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjValidAttribute : Attribute
{
    public EObjValidAttribute(Type validType) => ValidType = validType;
    public Type ValidType { get; private set; }
}

/// <summary>The field's index kind.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjIndexAttribute : Attribute
{
    public EObjIndexAttribute(EIndexType indexType) => IndexType = indexType;
    public EIndexType IndexType { get; private set; }
}

/// <summary>The field's place in the edit form: new line, width, span and tab group (-1 for none).</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjEFLayAttribute : Attribute
{
    public EObjEFLayAttribute(bool isNewLine, int width, int span, int group)
    {
        IsNewLine = isNewLine;
        Width = width;
        Span = span;
        Group = group;
    }
    public bool IsNewLine { get; private set; }
    public int Width { get; private set; }
    public int Span { get; private set; }
    public int Group { get; private set; }
}

/// <summary>The field's companion (a format type), its index and whether it can be edited.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFldComAttribute : Attribute
{
    public EObjFldComAttribute(Type comType, int comIndex = 0, EValueEnable valueEnable = EValueEnable.None)
    {
        ComType = comType;
        ComIndex = comIndex;
        ValueEnable = valueEnable;
    }
    public Type ComType { get; private set; }
    public int ComIndex { get; private set; }
    public EValueEnable ValueEnable { get; private set; }
}

/// <summary>The input mask of the field, its placeholder, separator and the format the value must match.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjMaskAttribute : Attribute
{
    public EObjMaskAttribute(string mask, string placeHolder, string separator)
    {
        Mask = mask;
        PlaceHolder = placeHolder;
        Separator = separator;
    }
    public string Mask { get; private set; }
    public string PlaceHolder { get; private set; }
    public string Separator { get; private set; }
    public string DataFormatStr { get; set; }
}

/// <summary>The enum listed by the field's combo box.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjEFEnumAttribute : Attribute
{
    public EObjEFEnumAttribute(Type enumType) => EnumType = enumType;
    public Type EnumType { get; private set; }
}

/// <summary>The field's alignment and width in lists.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFldLayAttribute : Attribute
{
    public enum EFldLay { Left, Right, Left16 }

    public EObjFldLayAttribute(EFldLay fldLay, int width)
    {
        FldLay = fldLay;
        Width = width;
    }
    public EFldLay FldLay { get; private set; }
    public int Width { get; private set; }
}

/// <summary>The field's most characters.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFldMaxAttribute : Attribute
{
    public EObjFldMaxAttribute(int maxLength) => MaxLength = maxLength;
    public int MaxLength { get; private set; }
}

/// <summary>How the field's text is cleaned.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjFldWrapAttribute : Attribute
{
    public enum EString { None, Trim }

    public EObjFldWrapAttribute(EString wrap) => Wrap = wrap;
    public EString Wrap { get; private set; }
}

/// <summary>The field is an identifier of its own kind: its name and value type.</summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EObjIdfDefAttribute : Attribute
{
    public EObjIdfDefAttribute(string idfName, Type idfType)
    {
        IdfName = idfName;
        IdfType = idfType;
    }
    public string IdfName { get; private set; }
    public Type IdfType { get; private set; }
}

// The rules, searches and formats named by EObjValid, EObjSearchBtn and EObjFldCom/EObjEFEnum.
public static class EObjectVal { }
public static class ECl1dc { }
public static class EBnkAcc { }
public static class EFmtCurrency { }
public static class EFmtSalPayCalc { }

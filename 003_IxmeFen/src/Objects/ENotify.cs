namespace IxmeFen.Objects;
/// <summary>
/// RecGUID is zero, so the default index kind is the record GUID index.
/// </summary>
public enum EIndexType
{
    RecGUID = 0,
    HashDuplicate,
    SortDuplicate,
    SortUnique,
}

/// <summary>
/// "New", "Update", "Delete"
/// </summary>
public enum EObjChange
{
    Reset = 0,
    Add,
    Remove,
    Replace,
    Clear,
    // the grid query's names: a whole new list (Reset) is a change it rebuilds from
    Change = Reset, InsertRow = Add, DeleteRow = Remove, ReplaceRow = Replace,
    Delete = Remove
}

public enum EObjCmdInfo
{
    None = 0,
    UpdateField,
}

public enum EObjFamily
{
    None = 0,
}

/// <summary>
/// Default is zero. The LeftN members follow the width in their names, from Left2 to Left64.
/// </summary>
public enum EObjFldDisplay
{
    Default = 0,
    //
    // Summary:
    //     not in use, allways visible
    Hidden,
    //
    // Summary:
    //     bool type
    Boolean,
    DateOnly,
    DateFull,
    Guid,
    Int8,
    Int4,
    Byte,
    Left2,
    Left4,
    Left6,
    Left8,
    Left10,
    Left12,
    Left14,
    Left16,
    Left20,
    Left24,
    Left32,
    Left48,
    Left64,
}

namespace IxmeFen.Defines;
/// <summary>
/// Negative members mark index kinds rather than stored fields, so they carry no value and must
/// stay below None.
/// </summary>
public enum ERecordFld
{
    FtsINDEX = -4, // Full-Text-Search INDEX / no Value
    FcsINDEX = -3, // FullCultureTexts INDEX / no Value
    KeyINDEX = -2, // RecKEY-INDEX / no Value
    TagINDEX = -1, // RecGUID-INDEX / no Value
    RecOWNER = -5, // query: the records of an owner key / no Value
    RecGUIDs = -6, // query: the records of a list of GUIDs / no Value
    RecLCL = -7, // query: local records (not served) / no Value

    // Common Fields
    None = 0,
    RecSTORE = 1,
    RecKEY = 2,
    RecGUID = 3,
    RecVIEW = 4,
    RecINFO = 5,
    RecDEL = 6,
    RecACTIV = 7,
    RecARCHIV = 8,
    RecSECRET = 9,
    RecCREATED = 10,
    UsrCREATED = 11,
    RecCHANGED = 12,
    UsrCHANGED = 13,
    RecCANQUERY = 14,
    RecCANVIEW = 15,
    RecCANUPDATE = 16,
    RecCANDELETE = 17,

    // Common Sortable-Values (last value = 25)
    SortVal = 25, // only for unique sortable index / no storage
    /// <summary>
    /// Every localisable entity needs this field, and 31 keeps it clear of the reserved common
    /// range.
    /// </summary>
    RecCULTURE = 31, //  must exists in every localsable entity

    // Names callers use: the sort by key, and the filter pair "not deleted, active"
    KeyValue = RecKEY, RecINF = RecACTIV,
    fldRECDEL = RecDEL, fldDELETED = RecDEL, ISDELETED = RecDEL, ObjDELETE = RecDEL, OBJ_ISVOIDED = RecDEL, Paused = RecDEL,
    fldACTIVE = RecACTIV, ISACTIVE = RecACTIV, fldSYSTEM = RecACTIV, ObjISTEMP = RecACTIV, OBJ_ISSYSOBJ = RecACTIV, Removed = RecACTIV,
}

/*
 * Describes one field of an object type: its enum ids, property name, optional metadata
 * attributes, reflection info, an equality comparer, and get and set delegates for property and
 * member access. The metadata, comparer and delegates are settable and nullable, so callers must
 * check them for null before use. CopyMemberValue takes a source item and a destination item,
 * either of which may be null, and an applyCulture flag.
 */
using System.Collections;
using System.Reflection;
using IxmeFen.Defines;
using IxmeFen.Func;

namespace IxmeFen.Objects;

public interface IFldInfo
{
    EObjEnum ObjEnum { get; }
    object FieldEnum { get; }
    string PropertyName { get; }

    ObjMemberAttribute? MetaMember { get; set; }
    ObjPropertyAttribute? MetaProperty { get; set; }
    ObjUpdatingAttribute? MetaUpdating { get; set; }
    ObjForeignAttribute? MetaForeign { get; set; }
    ObjResultAttribute? MetaResult { get; set; }
    ObjIndexAttribute? MetaIndex { get; set; }
    ObjExportAttribute? MetaExport { get; set; }

    PropertyInfo? PropertyInfo { get; set; }
    IEqualityComparer? Comparer { get; set; }

    public GetHandler? GetPropertyCall { get; set; }
    public SetHandler? SetPropertyCall { get; set; }
    public GetHandler? GetMemberCall { get; set; }
    public SetHandler? SetMemberCall { get; set; }

    public void CopyMemberValue(object? srcItem, object? dstItem, bool applyCulture);

    bool IsUpdating { get; }
    bool IsReferenced { get; set; }
    bool IsForeignKey { get; }
    bool IsForeignResult { get; }
    bool IsIndexed { get; }
    bool IsCultureText { get; }
}

using System;
using IxmeFen.Serializer;

namespace IxmeFen.Objects;
/// <summary>
/// define common system fields, intent to set these fields by storage system only
/// </summary>
public interface IObjBase : IBtonBase
{
    Guid RecSTORE { get; set; }
    int RecKEY { get; set; }
    Guid RecGUID { get; set; }
    int RecVIEW { get; set; }
}

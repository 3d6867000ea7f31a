using System;

namespace IxmeFen.Objects;

/// <summary>
/// "0: Deleted ", "1: Active", "2: Archived"
/// </summary>
[Flags]
public enum ERecordState : byte
{
    None = 0b_0000_0000,              // not defined
    Deleted = 0b_0000_0001,              // marked as deleted
    Active = 0b_0000_0010,     // all cmds allowed
    Secret = 0b_0000_0100,                 // no change allowed
    Archived = 0b_0000_1000,             // establish only
}

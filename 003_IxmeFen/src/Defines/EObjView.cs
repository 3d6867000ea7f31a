namespace IxmeFen.Defines;

/// <summary>
/// An object type together with its record view (such as a year); Value joins both into one key.
/// </summary>
public readonly record struct EObjView(EObjEnum ObjEnum, int RecView = 0)
{
    public static readonly EObjView None = new(EObjEnum.None);

    public EObjView(long value) : this((EObjEnum)(value >> 32), (int)value) { }

    public long Value => ((long)ObjEnum << 32) | (uint)RecView;
}

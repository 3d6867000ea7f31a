namespace IxmeFen.Defines;
/// <summary>
/// Byte-backed. None is zero.
/// </summary>
public enum ETaxFormType : byte
{
    None,
    Natural,
    Legal
}

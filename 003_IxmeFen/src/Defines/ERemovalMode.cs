namespace IxmeFen.Defines;
/// <summary>
/// The numbering starts at 1, so a default zero value is not a valid mode.
/// </summary>
public enum ERemovalMode
{
    QueryRemove = 1,
    CheckRemove = 2,
    FinalRemove = 3,
    // the names the app server uses: only checked, removed
    Invalidate = CheckRemove,
    RemoveEntry = FinalRemove
}

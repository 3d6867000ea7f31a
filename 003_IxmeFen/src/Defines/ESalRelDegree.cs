namespace IxmeFen.Defines;
/// <summary>
/// "None", "Unrelated", "OwnerWife", "OwnerHusband", "OwnerBloodRelation", "OwnerSiblings", "OwnerAdoptedChild", "OwnerFosterChild"
/// </summary>
public enum ESalRelDegree : byte
{
    None,
    Unrelated,
    OwnerWife,
    OwnerHusband,
    OwnerBloodRelation,
    OwnerSiblings,
    OwnerAdoptedChild,
    OwnerFosterChild
}

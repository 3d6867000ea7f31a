namespace IxmeFen.Defines;
/// <summary>
/// "None", "IncEarned", "IncCompensation", "IncBenefits", "IncSupplement", "IncOther", "DedSocial", "DedTax"
/// </summary>
public enum ESalSumCat : byte
{
    None,
    IncEarned,
    IncCompensation,
    IncBenefits,
    IncSupplement,
    IncOther,
    RedSocial,
    RedTax = 11
}

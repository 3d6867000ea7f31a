namespace IxmeFen.Defines;
/// <summary>
/// "None", "Prior 12.18", "Prior 13.18", "Post 01.19"
/// </summary>
public enum ESalBVGCode : byte
{
    None,
    Pre12, // prior 12.18 => Coordination deduction = 75% of OASI Minimum LegPrvBox.AHVUnMin
    Pre13, // prior 13.18 => Coordination deduction = 75% of OASI Minimum
    Post // post 01.19 => Coordination deduction = CPI).
}

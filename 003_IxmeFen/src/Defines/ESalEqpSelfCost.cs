namespace IxmeFen.Defines;
/// <summary>
/// "None", "Vehicle Normal"
/// </summary>
public enum ESalEqpSelfCost : byte
{
    None,
    VehicleNormal
}

namespace IxmeFen.Defines;
/// <summary>
/// "Days per Month", "Fixed 30 Days"
/// </summary>
public enum ESalQSTDays : byte
{
    DaysMonth = 0,
    DaysFix30 = 1,
}

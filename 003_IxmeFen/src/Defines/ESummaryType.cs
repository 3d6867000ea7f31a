namespace IxmeFen.Defines;

/// <summary>
/// How a view column is summed up: RunSum is a running total, AllTrue holds while every value is
/// true.
/// </summary>
public enum ESummaryType
{
    Sum = 1,
    Average,
    Min,
    Max,
    Count,
    AllTrue,
    RunSum
}

namespace IxmeFen.WuiSalary;

/// <summary>The allowance (FAK) rates of a month: full or reduced; ARRAYSIZE is the number of rates (the size of the per-rate month arrays).</summary>
public enum ESalFAK
{
  Full,
  Reduced,
  ARRAYSIZE
}

namespace IxmeFen.Defines
{
  /// <summary>
  /// Defines tax address formats.
  /// </summary>
  public enum ETxAdrFormat
  {
    /// <summary>
    /// None
    /// </summary>
    None = 0,
    /// <summary>
    /// Full address
    /// </summary>
    Full = 1,
    /// <summary>
    /// Place only
    /// </summary>
    Place = 2,
    Multiline = Full, SingleLine = Full
  } // ETxAdrFormat enum
} // IxmeFen.Defines namespace

using System;

/// <summary>Extension methods for guids</summary>
public static class GuidExt {
    /// <summary>Any guid but Guid.Empty is used.</summary>
    public static bool IsUsed(this Guid guid) => guid != Guid.Empty;

    public static bool IsBlank(this Guid guid) => guid == Guid.Empty;
}

namespace IxmeFen.IniData;

/// <summary>
/// One instance of T for the process, made on first use.
/// </summary>
public class DxSingleton<T> where T : new()
{
    private static readonly Lazy<T> s_current = new(() => new T());

    public static T Current => s_current.Value;
}

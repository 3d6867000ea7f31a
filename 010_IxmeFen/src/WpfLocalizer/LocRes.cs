using IxmeFen.Localizer;

namespace IxmeFen.WpfLocalizer
{
  /// <summary>
  /// Texts of the resource keys for WPF code; the keys are ResText's.
  /// </summary>
  public class LocRes
  {
    private static LocRes s_current;

    public static LocRes Current
    {
      get { return s_current ?? (s_current = new LocRes()); }
    }

    /// <summary>The text of a key in the current language.</summary>
    public string ResolveSimple(string txtKey)
    {
      return ResText.Current.GetTxtKey(txtKey);
    }
  }
}

using System;
using System.Windows;
using System.Windows.Markup;
using IxmeFen.Localizer;


namespace IxmeFen.XamlLocalizer
{
  /// <summary>
  /// Markup-Extension (IV2YUV) for getting ResText String from ResKey
  /// </summary>
  [MarkupExtensionReturnType(typeof(string))]
  public class LocTxt : MarkupExtension
  {
    public LocTxt() { }
    public LocTxt(string resKey) : base()
    {
      this.ResKey = resKey;
    }


    [ConstructorArgument("resKey")]
    public string ResKey { get; set; }

    public string CheckSign { get; set; }

    public bool IsLowerCase { get; set; }

    public bool IsUpperCase { get; set; }

    public PropertyPath Path { get; set; }

    #region MarkupExtension Overrides

    /// <summary>
    /// Provide the value of the marked information/setting.
    /// </summary>
    /// <param name="serviceProvider"></param>
    /// <returns></returns>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // Resolved once when the XAML loads, so a later language switch does not refresh this text.
      // CheckSign, IsLowerCase, IsUpperCase and Path are not used here.
      if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget)
      {
        return ResText.Current.GetTxtKey(ResKey);
      }
      return null;
    }
    #endregion
  }
}

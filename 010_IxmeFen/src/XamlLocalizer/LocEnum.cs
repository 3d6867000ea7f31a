using System;
using System.Windows;
using System.Windows.Markup;
using IxmeFen.Localizer;


namespace IxmeFen.XamlLocalizer;

/// <summary>
/// Markup-Extension (IV2YUV) for getting ResText String from Enum
/// </summary>
[MarkupExtensionReturnType(typeof(string))]
public class LocEnum : MarkupExtension
{
  [ConstructorArgument("enumValue")]
  public object? EnumKey { get; set; }


  public LocEnum() { }
  public LocEnum(object enumKey)
  {
    this.EnumKey = enumKey;
  }

  #region MarkupExtension Overrides

  /// <summary>
  /// Provide the value of the marked information/setting.
  /// </summary>
  /// <param name="serviceProvider"></param>
  /// <returns></returns>
  public override object? ProvideValue(IServiceProvider serviceProvider)
  {
    if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget)
    {
      // Evaluated once when the XAML loads, like LocTxt; the text does not follow language
      // changes.
      return ResText.Current.GetTxtEnum(EnumKey);
    }
    return null;
  }
  #endregion
}

using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using IxmeFen.Localizer;


namespace IxmeFen.XamlLocalizer
{
  /// <summary>
  /// Markup-Extension for getting ResText String from a bound ResKey or Enum
  /// </summary>
  [MarkupExtensionReturnType(typeof(string))]
  public class LocTxtKey : MarkupExtension
  {
    public PropertyPath Path { get; set; }

    public bool IsEnum { get; set; }

    #region MarkupExtension Overrides

    /// <summary>
    /// Provide the value of the marked information/setting.
    /// </summary>
    /// <param name="serviceProvider"></param>
    /// <returns></returns>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // Returns null when there is no target provider service.
      if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget)
      {
        // A multi-binding whose blank ResKey makes ResTextConverter read the key or enum from the
        // single bound Path value.
        var multiBinding = new MultiBinding()
        {
          Converter = ResTextConverter.Current,
          ConverterParameter = new ResTextParams(null, IsEnum),
          NotifyOnSourceUpdated = false,
        };
        var binding = new Binding() { Path = Path };
        multiBinding.Bindings.Add(binding);
        return multiBinding.ProvideValue(serviceProvider);
      }
      return null;
    }
    #endregion
  }
}

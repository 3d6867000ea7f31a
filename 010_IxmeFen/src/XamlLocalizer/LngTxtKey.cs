/*
 * Defines a XAML markup extension that produces language-table text through LngTxtHelper. With a
 * Path, it binds to a value whose enum type and number choose the entry. With EnumKey and a
 * non-zero EnumIdx, it looks up one fixed record. Both forms return the MultiBinding built by
 * GetLngTextBinding.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using IxmeFen.WpfLocalizer;


namespace IxmeFen.XamlLocalizer
{

  /// <summary>
  /// Markup-Extension (IV3YUV) for getting LngText from LngKey or Enum(int) with optional Index
  /// </summary>
  [MarkupExtensionReturnType(typeof(string))]
  public class LngTxtKey : MarkupExtension
  {
    public LngTxtKey() { }

    /// <summary>
    /// Allows the enum type to be given as the positional argument in XAML.
    /// </summary>
    public LngTxtKey(Type enumType) : this()
    {
      EnumType = enumType;
    }

    public PropertyPath Path { get; set; }

    private Type enumType;
    public Type EnumType
    {
      get
      {
        return enumType;
      }
      set
      {
        enumType = value;
      }
    }

    private string enumKey;
    public string EnumKey
    {
      get
      {
        return enumKey;
      }
      set
      {
        enumKey = value;
      }
    }

    private int enumIdx;
    public int EnumIdx
    {
      get
      {
        return enumIdx;
      }
      set
      {
        enumIdx = value;
      }
    }


    #region MarkupExtension Overrides

    /// <summary>
    /// Provide the value of the marked information/setting.
    /// </summary>
    /// <param name="serviceProvider"></param>
    /// <returns></returns>
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
      // Without a target-provider service, no value is produced.
      if (serviceProvider.GetService(typeof(IProvideValueTarget)) is IProvideValueTarget)
      {
        Binding binding = null;
        // The Path form is used whenever EnumKey is blank or EnumIdx is 0. With EnumKey set but
        // EnumIdx 0, GetLngTextBinding receives the binding and ignores the key.
        if (EnumKey.IsBlank() || (EnumIdx == 0))
        {
          binding = new Binding() { Path = Path };
        }
        var multiBinding = LngTxtHelper.Current.GetLngTextBinding(binding, EnumType, EnumKey, EnumIdx);
        // Yields null when a fixed key has no matching record; otherwise the MultiBinding turns
        // itself into a binding expression for the target.
        return multiBinding?.ProvideValue(serviceProvider);
      }
      return null;
    }
    #endregion
  }
}

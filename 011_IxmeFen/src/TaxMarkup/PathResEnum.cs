/*
 * Two markup extensions look up resources by name in dictionaries loaded once, in static
 * constructors, from the tax library: PathRes reads the path resources and TaxStyle reads the tax
 * styles. Both prefix the requested name with res_ and return null when the lookup throws.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using IxmeFen.XamlControls;

namespace IxmeFen.TaxMarkup;

#region PathRes

[MarkupExtensionReturnType(typeof(object))]
public class PathRes : MarkupExtension {
  [ConstructorArgument("resName")]
  public string ResName { get; set; }
  static ResourceDictionary s_PathSource;

  static PathRes() {
    var src = new Uri(PackConstants.LibWpfTax + "/Styles/PathResources.xaml");
    s_PathSource = new ResourceDictionary() { Source = src };
  }

  public PathRes(string resName) {
    // PathRes("x") looks up the key res_x.
    ResName = "res_" + resName;
  }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    try {
      return s_PathSource[ResName];
    } catch {
      return null;
    }
  }
}
#endregion PathRes

#region TaxStyle

[MarkupExtensionReturnType(typeof(Style))]
public class TaxStyle : MarkupExtension {
  [ConstructorArgument("styleName")]
  public string StyleName { get; set; }
  static ResourceDictionary s_StyleSource;

  static TaxStyle() {
    var src = new Uri(PackConstants.LibWpfTax + "/Styles/TaxStyles.xaml");
    s_StyleSource = new ResourceDictionary() { Source = src };
  }

  public TaxStyle(string styleName) {
    StyleName = "res_" + styleName;
  }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    // A failed lookup yields null so XAML loading continues.
    try {
      return s_StyleSource[StyleName];
    } catch {
      return null;
    }
  }

}
#endregion TaxStyle

/*
 * Supplies XAML markup extensions and a value converter for tax form pages. Emc looks up a style
 * by name in a style dictionary that is loaded once from the tax library. Gai rewrites a
 * pipe-separated list into a comma and semicolon string, and Render and Skew build transforms from
 * their arguments. Pinf does not return text directly: it returns a one-way binding to its target
 * element's DataContext, run through the shared PageInfoConverter with the Pinf itself as
 * parameter, so the shown field label is recomputed whenever the DataContext changes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using IxmeFen.WpfTax;
using IxmeFen.XamlControls;

namespace IxmeFen.TaxMarkup;

#region PageInfoConverter

/// <summary>
/// Holds no state: it reads the page index from the bound item and the label parts from the Pinf
/// parameter.
/// </summary>
public class PageInfoConverter : IValueConverter {
  #region SingleTon

  /// <summary>
  /// Created on first access and then reused by every Pinf binding.
  /// </summary>
  public static PageInfoConverter Current { get { return s_current ?? (s_current = new PageInfoConverter()); } }
  private static PageInfoConverter s_current;

  #endregion SingleTon

  public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
    // Fallback text returned when the parameter is not a Pinf.
    string resTxt = "# pinf";
    ITxFrmItem frm = value as ITxFrmItem;
    Pinf pinf = parameter as Pinf;
    if (pinf != null) {
      // If the DataContext is not a form item, the raw field number is shown with a trailing
      // asterisk instead.
      if (frm != null) {
        // Field numbers continue across pages in blocks of ten, counted from page index 2:
        // PageIndex 3 with FldNumber 4 gives 10 + 4 = 14, and PageIndex 2 leaves FldNumber
        // unchanged.
        int fldNr = ((frm.PageIndex - 2) * 10) + pinf.FldNumber;
        resTxt = $"{pinf.PageInfo}{fldNr}";
      } else
        resTxt = $"{pinf.PageInfo}{pinf.FldNumber}*";
    }
    return resTxt;
  }
  /// <summary>
  /// Bindings built by Pinf are one-way, so converting back is not supported.
  /// </summary>
  public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) { throw new NotSupportedException(); }
}
#endregion PageInfoConverter

#region Emc

[MarkupExtensionReturnType(typeof(Style))]
public class Emc : MarkupExtension {
  static ResourceDictionary s_StyleSource;

  /// <summary>
  /// Runs once before first use, so every Emc instance shares one dictionary.
  /// </summary>
  static Emc() {
    var src = new Uri(PackConstants.LibWpfTax + "/Styles/GlyphStyles.xaml");
    s_StyleSource = new ResourceDictionary() { Source = src };
  }

  public Emc(string styleName) {
    // The lookup key is the given name with a black_ prefix, e.g. Emc("x") looks up black_x.
    StyleName = $"black_{styleName}";
  }

  [ConstructorArgument("styleName")]
  public string StyleName { get; set; }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    // Any exception during the lookup yields null rather than breaking XAML loading.
    try {
      return s_StyleSource[StyleName];
    } catch {
      return null;
    }
  }
}
#endregion Emc

#region Gai

[MarkupExtensionReturnType(typeof(string))]
public class Gai : MarkupExtension {
  [ConstructorArgument("idxList")]
  public string IdxList { get; set; }

  public Gai(string idxList) {
    // Null or one-character input leaves IdxList null.
    if (idxList != null && idxList.Length > 1) {
      int xmlLen = idxList.Length;
      var xmlBuilder = new System.Text.StringBuilder(xmlLen);
      string[] cellIDs = idxList.Split('|');
      int last = cellIDs.Length-1;
      // Element 0 is skipped. Middle entries get a leading comma and a trailing semicolon, and the
      // last gets only a leading comma: "a|b|c" becomes ",b;,c", and "ab" without a pipe becomes
      // ",ab".
      for (int i = 1; i < last; i++) {
        xmlBuilder.Append(",");
        xmlBuilder.Append(cellIDs[i]);
        xmlBuilder.Append(";");
      }
      xmlBuilder.Append(",");
      xmlBuilder.Append(cellIDs[last]);
      IdxList = xmlBuilder.ToString();
    }
  }
  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    return IdxList;
  }
}
#endregion Gai

#region Pinf

[MarkupExtensionReturnType(typeof(string))]
public class Pinf : MarkupExtension {
  [ConstructorArgument("pageInfo")]
  public string PageInfo { get; set; }
  [ConstructorArgument("fldNumber")]
  public int FldNumber { get; set; }

  public Pinf(string pageInfo, int fldNumber) {
    PageInfo = pageInfo;
    FldNumber = fldNumber;
  }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    var provideValueTarget = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
    var targetObject = provideValueTarget.TargetObject as FrameworkElement;
    // If the target is not a FrameworkElement, no binding is made and null is returned.
    if(targetObject != null) {
      var dataBinding = new Binding();
      dataBinding.Converter = PageInfoConverter.Current; // Set the converter as a property
      // Passing this lets the converter read PageInfo and FldNumber.
      dataBinding.ConverterParameter = this;
      dataBinding.Source = targetObject;
      // Binds to the target's own DataContext, so the page index comes from the item the element
      // shows.
      dataBinding.Path = new PropertyPath("DataContext");
      dataBinding.Mode = BindingMode.OneWay;
      dataBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
      // Returns what the Binding itself provides, so WPF treats it as if the Binding had been
      // written in XAML.
      return dataBinding.ProvideValue(serviceProvider); ;
    }
    return null;
  }

}
#endregion Pinf

#region Render

[MarkupExtensionReturnType(typeof(object))]
public class Render : MarkupExtension {
  [ConstructorArgument("rotation")]
  public double Rotation { get; set; } = double.NaN;
  [ConstructorArgument("scaleX")]
  public double ScaleX { get; set; } = double.NaN;

  public Render(double rotation, double scaleX) {
    Rotation = rotation;
    ScaleX = scaleX;
  }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    var provideValueTarget = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
    if (provideValueTarget.TargetObject is FrameworkElement) {
      var renderTransform = new System.Windows.Media.TransformGroup();
      // Children apply in order, scale on X first and then rotation about the origin; e.g.
      // Render(90, NaN) yields a group holding only a 90-degree rotation.
      if (!double.IsNaN(ScaleX))
        renderTransform.Children.Add(new System.Windows.Media.ScaleTransform(ScaleX, 1));
      if (!double.IsNaN(Rotation))
        renderTransform.Children.Add(new System.Windows.Media.RotateTransform(Rotation, 0, 0));
      return renderTransform;
    }
    return null;
  }

}
#endregion Render

#region Skew

[MarkupExtensionReturnType(typeof(System.Windows.Media.ScaleTransform))]
public class Skew : MarkupExtension {
  [ConstructorArgument("scale")]
  public string Scale { get; set; }
  /// <summary>
  /// Built once in the constructor, so every ProvideValue call returns this same instance.
  /// </summary>
  System.Windows.Media.ScaleTransform m_skew;
  public Skew(string scale) {
    Scale = scale;
    double[] values = new double[2] { 1, 1 };
    // scale must be non-null. "2" gives ScaleTransform(2, 1) and "2,0.5" gives (2, 0.5); parts
    // beyond two are ignored, and a non-number throws FormatException at construction.
    string[] splitted = scale.Split(',');
    if (splitted.Length > 0)
      values[0] = Convert.ToDouble(splitted[0], System.Globalization.CultureInfo.InvariantCulture);

    if (splitted.Length > 1)
      values[1] = Convert.ToDouble(splitted[1], System.Globalization.CultureInfo.InvariantCulture);
    m_skew = new System.Windows.Media.ScaleTransform(values[0], values[1]);
  }

  // Return a value based on the properties.
  public override object ProvideValue(IServiceProvider serviceProvider) {
    return m_skew;
  }
}
#endregion Skew

/*
 * Base radio button whose binding target is described by three dependency properties, EnumValue,
 * UseInteger and BoolValue, plus a Caption string. All three binding properties report changes to
 * one static callback. That callback drops null new values and unchanged values, then calls the
 * virtual OnBindingParamsChanged. The hook is empty here, so subclasses decide how the three
 * values combine. Caption changes reach a callback that does nothing.
 */
#pragma warning disable
#nullable disable

using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;


namespace IxmeFen.WpfControls
{
  // ---------------------------------------------------------------------

  public abstract class DxRadioBase : RadioButton
  {

    private static readonly Type ThisType;
    static DxRadioBase() 
    {
      ThisType = typeof(DxRadioBase);
      EnumValueProperty = DependencyProperty.Register("EnumValue", typeof(object), ThisType, new PropertyMetadata(null, OnBindingParamsChanged));
      UseIntegerProperty = DependencyProperty.Register("UseInteger", typeof(bool), ThisType, new PropertyMetadata(false, OnBindingParamsChanged));
      BoolValueProperty = DependencyProperty.Register("BoolValue", typeof(bool?), ThisType, new PropertyMetadata(null, OnBindingParamsChanged));
      // Caption defaults to string.Empty, so an unset caption reads as empty rather than null.
      CaptionProperty = DependencyProperty.Register("Caption", typeof(string), ThisType, new PropertyMetadata(string.Empty, OnCaptionChanged));
    }

    protected DxRadioBase() : base()
    {
    }

    internal static readonly DependencyProperty EnumValueProperty;
    public object EnumValue 
    { 
      get { return (object)this.GetValue(EnumValueProperty); }
      set { this.SetValue(EnumValueProperty, value); }
    }

    internal static readonly DependencyProperty UseIntegerProperty;
    public bool UseInteger 
    { 
      get { return (bool)this.GetValue(UseIntegerProperty); }
      set { this.SetValue(UseIntegerProperty, value); }
    }

    internal static readonly DependencyProperty BoolValueProperty;
    public bool? BoolValue 
    { 
      get { return (bool?)this.GetValue(BoolValueProperty); }
      set { this.SetValue(BoolValueProperty, value); }
    }

    protected static void OnBindingParamsChanged(
      DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Setting EnumValue or BoolValue to null stops here and never reaches the hook; UseInteger
      // holds a bool, so its new value is never null.
      if (d == null || e.NewValue == null) return;

      var elmt = (DxRadioBase)d;
      var nVal = e.NewValue; var oVal = e.OldValue;
      // Both values are typed object, so != compares references rather than contents.
      if (nVal != oVal) elmt.OnBindingParamsChanged();
    }

    protected virtual void OnBindingParamsChanged()
    {
      // use in derived classes only ...
    }

    public static readonly DependencyProperty CaptionProperty;
    public string Caption 
    { 
      get { return (string)this.GetValue(CaptionProperty); }
      set { this.SetValue(CaptionProperty, value); }
    }

    private static void OnCaptionChanged(
      DependencyObject dpObj, DependencyPropertyChangedEventArgs args)
    {
    }

  } // DxRadioBase

}
#pragma warning restore

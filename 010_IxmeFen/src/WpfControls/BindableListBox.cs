/*
 * Gives the control an untyped property, SelectedObjValue, and turns changes of it and of the
 * inherited Selector.SelectedValue into calls of two virtual hooks. The static constructor
 * registers the new property and overrides SelectedValue's metadata for this type. Each static
 * callback casts the sender back to BindableListBox and passes the old and new values to the
 * matching instance method. Both base hooks are empty, so any reaction to a change lives in
 * derived classes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace IxmeFen.WpfControls
{
  public class BindableListBox : DxCtrlListBase
  {

    private static readonly Type ThisType;
    public static readonly DependencyProperty SelectedObjValueProperty;

    static BindableListBox()
    {
      ThisType = typeof(BindableListBox);
      SelectedObjValueProperty = DependencyProperty.Register("SelectedObjValue", typeof(object),
        ThisType, new FrameworkPropertyMetadata(null, OnSelectedObjValueChanged));

      // OverrideMetadata affects only BindableListBox and its subclasses; AffectsRender makes a
      // SelectedValue change also invalidate rendering.
      Selector.SelectedValueProperty.OverrideMetadata(ThisType,
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnSelectedValueChanged));

    } // BindableListBox

    public BindableListBox()
    {

    } // BindableListBox

    #region UI Reflection

    private static void OnSelectedValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
    {
      var _this = (BindableListBox)sender;
      _this.OnSelectedValueChanged(args.OldValue, args.NewValue);
    }
    protected virtual void OnSelectedValueChanged(object oldValue, object newValue)
    {
      // use in derived classes only ...
    }

    #endregion

    #region Dependendy Props

    public object SelectedObjValue
    {
      get { return this.GetValue(SelectedObjValueProperty); }
      set { this.SetValue(SelectedObjValueProperty, value); }
    } // SelectedObjValue

    #endregion

    #region Private dependency callbacks

    /// <summary>
    /// Dependency Callback method to be executed on a DependencyProperty change.
    /// </summary>
    private static void OnSelectedObjValueChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
      var _this = (BindableListBox)dpObj;
      _this.OnSelectedObjValueChanged(eArgs.OldValue, eArgs.NewValue);
    }
    protected virtual void OnSelectedObjValueChanged(object oldValue, object newValue)
    {
      // use in derived classes only ...
    }

    #endregion

  } // BindableListBox

} // end ns

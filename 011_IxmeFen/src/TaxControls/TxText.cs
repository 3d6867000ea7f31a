/*
 * Provides a text entry field on top of TxEntry. Its static constructor adds an InputCasing
 * property and sets left text alignment and right menu alignment as defaults. CheckTemplate wires
 * the inner input box's selection and text events and copies the casing and multi-line flag onto
 * it. ApplyCursor returns false for Up and Down in multi-line text, and ApplyKey returns false for
 * Enter in a multi-line field inside a table cell; in both cases the base class is not asked.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;

namespace IxmeFen.TaxControls
{
  /// <summary>
  /// The <see cref="TxText"/> element represents a text entry style element 
  /// on a tax form. It is inherited from <see cref="TxEntry"/>.
  /// </summary>
  public class TxText : TxEntry
  {
    private static readonly Type ThisType;

    static TxText()
    {
      ThisType = typeof(TxText);

      InputCasingProperty = DependencyProperty.Register("InputCasing", typeof(CharacterCasing), ThisType, new UIPropertyMetadata(CharacterCasing.Normal));
      TextAlignmentProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(TextAlignment.Left, FrameworkPropertyMetadataOptions.AffectsRender));
      MenuAlignmentProperty.OverrideMetadata(ThisType, new UIPropertyMetadata(HorizontalAlignment.Right));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TxText"/> class.
    /// </summary>
    public TxText()
      : base()
    {
    }

    public override Boolean IsMultiLineText { get { return IsMultiLine; } }

    public override void CheckTemplate()
    {
      base.CheckTemplate();

      if (PART_InputCtrl != null) {
        PART_ContentHost = UIHelper.FindVisualChild<FrameworkElement>(PART_InputCtrl, false, "PART_ContentHost");
        PART_InputCtrl.SelectionChanged += OnInputSelectionChanged;
        PART_InputCtrl.TextChanged += OnInputTextChanged;
        // Casing is copied only when the template is checked. InputCasing has no change callback,
        // so a later change does not reach the input box until CheckTemplate runs again.
        PART_InputCtrl.CharacterCasing = InputCasing;
        PART_InputCtrl.AcceptsReturn = true;
        // After this line, the input box accepts Return only when IsMultiLine is true.
        PART_InputCtrl.AcceptsReturn = IsMultiLine;
      }
    }

    public override Boolean ApplyCursor(KeyEventArgs eArgs)
    {
      if (IsMultiLineText && eArgs.Key.IsAnyOf(Key.Up, Key.Down))
        return false;

      return base.ApplyCursor(eArgs);
    }
    
    public override Boolean ApplyKey(KeyEventArgs eArgs)
    {
      // Enter is reported as not applied only for a multi-line field inside a table cell. Outside
      // a cell, it still goes to the base handling.
      if (IsCellContext && IsMultiLine && eArgs.Key.IsAnyOf(Key.Return, Key.Enter))
        return false;

      return base.ApplyKey(eArgs);
    }

    #region Dependency Properties ..............................................

    public static readonly DependencyProperty InputCasingProperty;
    public CharacterCasing InputCasing
    {
      get { return (CharacterCasing)GetValue(InputCasingProperty); }
      set { SetValue(InputCasingProperty, value); }
    }

    #endregion // Dependency Properties ........................................

  } // TxText class
} // IxmeFen.TaxControls namespace

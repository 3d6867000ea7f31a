/*
 * A Control that shows one of four symbol strings in TextSymbol, chosen from its IsExpanded flag
 * and its ExpandTo side. Each of those two properties has a change callback that passes its new
 * value, together with the other property's current value, to setSymbol, so the symbol follows the
 * latest pair. TextSymbol starts as cArrowL, which is what setSymbol gives for the defaults
 * (collapsed, Left). RC places the control in a parent grid through DxGrid.OnRCPropertyChanged.
 * The style key override lets a theme style supply the template.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;


namespace IxmeFen.XamlControls;

public class DxExpand : Control
  {
  private static readonly Type ThisType;

  static DxExpand ()
    {
    ThisType = typeof (DxExpand);

    // (Set up the dependency properties)

    IsExpandedProperty = DependencyProperty.Register ("IsExpanded", typeof (bool), ThisType, new
        PropertyMetadata (false, new PropertyChangedCallback (onIsExpandedChanged)));
    ExpandToProperty = DependencyProperty.Register ("ExpandTo", typeof (Dock), ThisType,
        new FrameworkPropertyMetadata (Dock.Left, new PropertyChangedCallback (onExpandToChanged)));
    TextSymbolProperty = DependencyProperty.Register ("TextSymbol", typeof (string), ThisType, new
        PropertyMetadata (cArrowL));

    // RC is registered on this type rather than taken from DxGrid's attached property. It shares
    // DxGrid's callback, so setting it writes Grid.Row, Grid.Column and the spans onto this
    // control.
    RCProperty = DependencyProperty.Register ("RC", typeof (RowCol), ThisType,
        new FrameworkPropertyMetadata (null) { PropertyChangedCallback = DxGrid.OnRCPropertyChanged });

    // (Customizes the default style for the control)

    DefaultStyleKeyProperty.OverrideMetadata (ThisType, new FrameworkPropertyMetadata (ThisType));
    }

  private void setSymbol (bool isExpanded, Dock orientation)
    {
    // An expanded control shows the opposite symbol to the collapsed one for the same side. For
    // example, ExpandTo Right gives cArrowL when expanded and cArrowR when collapsed.
    if (isExpanded)
      {
      switch (orientation)
        {
        case Dock.Left:  TextSymbol = cArrowR;  break;
        case Dock.Right: TextSymbol = cArrowL;  break;
        case Dock.Top:   TextSymbol = cArrowDn; break;
        case Dock.Bottom:TextSymbol = cArrowUp; break;
        // Reached only by a Dock value outside the four named members, which clears the symbol.
        default:         TextSymbol = null;     break;
        }
      }
    else
      {
      switch (orientation)
        {
        case Dock.Left:  TextSymbol = cArrowL;  break;
        case Dock.Right: TextSymbol = cArrowR;  break;
        case Dock.Top:   TextSymbol = cArrowUp; break;
        case Dock.Bottom:TextSymbol = cArrowDn; break;
        default:         TextSymbol = null;     break;
        }
      }
    }

  #region Fields

  private const string cArrowL  = "\uF104";
  private const string cArrowR  = "\uF105";
  private const string cArrowDn = "\uF107";
  private const string cArrowUp = "\uF106";

  #endregion

  #region Properties

  public bool IsExpanded
    {
    get { return (bool) GetValue (IsExpandedProperty); }
    set { SetValue (IsExpandedProperty, value); }
    }

  public static readonly DependencyProperty IsExpandedProperty;

  private static void onIsExpandedChanged (DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
    {
    if (obj is DxExpand ext)
      {
      ext.setSymbol ((bool)eArgs.NewValue, ext.ExpandTo);
      }
    }


  public Dock ExpandTo
    {
    get { return (Dock) GetValue (ExpandToProperty); }
    set { SetValue (ExpandToProperty, value); }
    }

  public static readonly DependencyProperty ExpandToProperty;

  private static void onExpandToChanged (DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
    {
    if (obj is DxExpand ext)
      {
      ext.setSymbol (ext.IsExpanded, (Dock)eArgs.NewValue);
      }
    }


  internal string TextSymbol
    {
    get { return (string) GetValue (TextSymbolProperty); }
    set { SetValue (TextSymbolProperty, value); }
    }

  public static readonly DependencyProperty TextSymbolProperty;


  public RowCol RC
    {
    get { return (RowCol) GetValue (RCProperty); }
    set { SetValue (RCProperty, value); }
    }

  public static readonly DependencyProperty RCProperty;


  #endregion

  }

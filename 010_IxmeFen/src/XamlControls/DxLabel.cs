/*
 * A TextBlock that adds a Caption copied into Text, an optional underline, and a RowCol placement
 * handled by DxGrid.OnRCPropertyChanged. The underline lives in a separate DrawingVisual, appended
 * after the TextBlock's own visual children while UseUnderline is true and UnderlineBrush is set.
 * VisualChildrenCount and GetVisualChild expose it at the index just past the base children. Pens
 * come from a static dictionary keyed by brush and shared by all labels. EnsureDrawingPen fills it
 * before CreateDrawingVisual reads it, and a size change redraws the visual.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using IxmeFen.List;
using IxmeFen.WpfControls;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
public class DxLabel : TextBlock
  {
  private static readonly Type ThisType = typeof (DxLabel);
  #region Fields
  private DrawingVisual             m_drawingVisual;

  #endregion
  #region Properties


  internal static readonly DependencyProperty UseUnderlineProperty =
      DependencyProperty.Register ("UseUnderline", typeof (bool), ThisType,
          new PropertyMetadata (false, OnUseUnderlineChanged));

  internal static readonly DependencyProperty UnderlineBrushProperty =
      DependencyProperty.Register ("UnderlineBrush", typeof (Brush), ThisType,
          new PropertyMetadata (null, OnUnderlineBrushChanged));


  public static readonly DependencyProperty CaptionProperty =
      DependencyProperty.Register ("Caption", typeof (string), ThisType,
      new PropertyMetadata (null, OnCaptionChanged));


  public static readonly DependencyProperty IsInverseProperty =
      DependencyProperty.Register ("IsInverse", typeof (bool), ThisType, new PropertyMetadata (false));

  public static readonly DependencyProperty RCProperty =
      DependencyProperty.Register ("RC", typeof (RowCol), ThisType,
          new FrameworkPropertyMetadata (null)
            { PropertyChangedCallback = DxGrid.OnRCPropertyChanged });

  #endregion
  #region Fields

  private static Dict<Brush, Pen> s_dictDrawingPen = null;

  #endregion


  public DxLabel ()
    {
    // Set as a local value, so it takes precedence over a FontWeight setter in the default style.
    FontWeight = FontWeights.Normal;
    }

  protected override void OnInitialized (EventArgs e)
    {
    base.OnInitialized (e);
    // Padding still equal to the all-zero default after markup is applied becomes 2,4,2,0; an
    // explicit zero padding is treated the same way.
    if (Padding == default)
      {
      Padding = new Thickness (2, 4, 2, 0);
      }
    }

  protected override void OnPreviewMouseDown (MouseButtonEventArgs e)
    {
    base.OnPreviewMouseDown (e);

    var leftFocus = -1;
    var rightFocus = -1;
    if (leftFocus <=-1 && rightFocus <=-1)
      {
      return;
      }

    if (this.TryFindVisualParent<DxGrid>() == null)
      {
      return;
      }

    try
      {
      var col = (int)this.TryFindFirstChildOfVisualParent<DxGrid>().GetValue (Grid.ColumnProperty);
      if (leftFocus > -1 && col == leftFocus)
        {
        this.DxMoveFocus (FocusNavigationDirection.Next);
        }
      if (rightFocus > -1 && col == rightFocus)
        {
        this.DxMoveFocus (FocusNavigationDirection.Previous);
        }
      }
    catch
      { }
    }

  static DxLabel ()
    {    
    // Set Default Values
    s_dictDrawingPen = new Dict<Brush, Pen> (disposeResources: false);

    // We can adjust the default style; uses Generic.XAML style found in /Themes/Generic.XAML
    FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata (ThisType, new FrameworkPropertyMetadata (ThisType));
    }

  #region Dependency Properties


  protected override int VisualChildrenCount
    {
    get
      {
      int iChildren = base.VisualChildrenCount;
      if (UseUnderline && UnderlineBrush != null)
        {
        iChildren += 1;
        }
      return iChildren;
      }
    }

  protected override Visual GetVisualChild (int index)
    {
    // The underline visual sits at the index equal to the base count, which is reachable only
    // while VisualChildrenCount includes it.
    if (index == base.VisualChildrenCount)
      {
      return m_drawingVisual;
      }
    return base.GetVisualChild (index);
    }

  /// <summary>
  /// The base method is not called. When an underline is active, the old visual is removed and a new
  /// one is built for the new size and added with AddVisualChild.
  /// </summary>
  protected override void OnRenderSizeChanged (SizeChangedInfo sizeInfo)
    {
    if (UseUnderline && UnderlineBrush != null)
      {
      if (m_drawingVisual != null)
        {
        RemoveVisualChild (m_drawingVisual);
        }
      CreateDrawingVisual();
      AddVisualChild (m_drawingVisual);
      }
    }

  public bool UseUnderline
    {
    get { return (bool)GetValue (UseUnderlineProperty); }
    set { SetValue (UseUnderlineProperty, value); }
    }

  private static void OnUseUnderlineChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    if (d == null)
      {
      return;
      }

    var ctrl = d as DxLabel;
    ctrl.OnUnderlineChanged ((bool)e.NewValue, ctrl.UnderlineBrush);
    }

  public Brush UnderlineBrush
    {
    get { return (Brush)GetValue (UnderlineBrushProperty); }
    set { SetValue (UnderlineBrushProperty, value); }
    }
  private static void OnUnderlineBrushChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    if (d == null)
      {
      return;
      }

    var ctrl = d as DxLabel;
    ctrl.OnUnderlineChanged (ctrl.UseUnderline, (Brush)e.NewValue);
    }

  /// <summary>
  /// The current visual is always detached first, so toggling never leaves two underline children.
  /// A new one is added only when both the flag and a brush are present. Callers pass the new value
  /// of the property that changed and the current value of the other.
  /// </summary>
  private void OnUnderlineChanged (bool useUnderline, Brush brushUnderline)
    {
    if (m_drawingVisual != null)
      {
      RemoveVisualChild (m_drawingVisual);
      m_drawingVisual = null;
      }

    if (useUnderline && brushUnderline != null)
      {
      EnsureDrawingPen();
      if (m_drawingVisual == null)
        {
        CreateDrawingVisual();
        }
      AddVisualChild (m_drawingVisual);
      }
    }

  public string Caption
    {
    get { return (string) GetValue (CaptionProperty); }
    set { SetValue (CaptionProperty, value); }
    }
  /// <summary>
  /// Caption overwrites Text on every change; setting Text directly later is not reflected back
  /// into Caption.
  /// </summary>
  private static void OnCaptionChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    if (d is DxLabel ctrl)
      {
      ctrl.Text = e.NewValue?.ToString();
      }
    }

  public bool IsInverse
    {
    get { return (bool)GetValue (IsInverseProperty); }
    set { SetValue (IsInverseProperty, value); }
    }

  public RowCol RC { get => (RowCol)GetValue (RCProperty); set => SetValue (RCProperty, value); }
  #endregion

  private void EnsureDrawingPen ()
    {
    // The key is the brush alone, so the DPI of the label that builds the pen sets its width of
    // one unit rounded by UIHelper.RoundLayoutValue. The pen is frozen so all labels can share it.
    s_dictDrawingPen.GetValue (UnderlineBrush, () =>
        {
        var dpi = VisualTreeHelper.GetDpi (this);

        var width = UIHelper.RoundLayoutValue (1, dpi.DpiScaleX);
        var pen = new Pen (UnderlineBrush, width);
        pen.Freeze();

        return pen;
        });
    }

  private void CreateDrawingVisual()
    {
    var dv = new DrawingVisual();
    // Before the first layout ActualHeight is zero, so the visual stays empty until
    // OnRenderSizeChanged builds it again.
    if (ActualHeight > 0)
      {
      var pen = s_dictDrawingPen.GetValue (UnderlineBrush, null);    // Must have been already initialized
      if (pen != null)
        {
        // The line is raised by one unit plus one and a half pen widths, and inset one unit on
        // each side. For example, a pen 1 thick and ActualHeight 20 put it at y 17.5, from x 1 to
        // ActualWidth minus 1.
        var dy = 1 + pen.Thickness*1.5;
        var dc = dv.RenderOpen();
        dc.DrawLine (pen, new Point (1.0, ActualHeight-dy), new Point (ActualWidth-1, ActualHeight-dy));
        dc.Close();
        }
      }
    m_drawingVisual = dv;
    }
  }

}

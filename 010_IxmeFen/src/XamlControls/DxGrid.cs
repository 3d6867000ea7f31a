/*
 * A Grid that builds its rows and columns from DxGridPos lists and can draw its own border.
 * Setting Rows or Cols clears and rebuilds the matching definitions, and named entries get a
 * per-instance suffix from GridAlias. When a child's RC value is set, OnRCPropertyChanged resolves
 * the RowCol names back to indexes with IsPosName and writes Grid.Row, Grid.Column and the spans.
 * OnRender draws the border with up to four lazily built pens. A change of BorderBrush or
 * BorderThickness clears those pens, and BorderThickness also sets m_hasBorder, which gates all
 * border drawing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using IxmeFen.WpfControls;
using IxmeFen.WpfConverter;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
public class DxGrid : Grid
  {
  private static readonly Type ThisType = typeof (DxGrid);
  #region Fields

  private const int cAliasMax = 99999;
  private const int cAliasLen = 10;

  private string m_gridAlias = null;  // Holds the assigned random Grid alias code

  /// <summary>
  /// Set only by OnBorderSizeChanged. While it stays false, for example when BorderThickness was
  /// never set, OnRender draws no border.
  /// </summary>
  private bool   m_hasBorder;
  private Pen    m_leftPenCache;
  private Pen    m_rightPenCache;
  private Pen    m_topPenCache;
  private Pen    m_bottomPenCache;
  #endregion
  #region Properties

  private string GridAlias
    {
    // The alias is created on first read and then kept, so all named rows and columns of one grid
    // share the same suffix. The suffix is _RC plus a number from 0 to 99998.
    get { return m_gridAlias ?? (m_gridAlias = string.Format ("_RC{0}", new Random().Next(0, cAliasMax))); }
    }
  #endregion
  #region Constructors

  static DxGrid ()
    {
    // Makes device-pixel snapping the default for every DxGrid, including its border lines, unless
    // an instance sets it otherwise.
    SnapsToDevicePixelsProperty.OverrideMetadata (ThisType, new FrameworkPropertyMetadata (true));
    }
  #endregion

  protected override void OnRender (DrawingContext dc
    )
    {
    base.OnRender (dc);

    if (!m_hasBorder)
      {
      return;
      }

    var  useLayoutRounding = UseLayoutRounding;
    var     dpi            = VisualTreeHelper.GetDpi (this);

    var     thickness      = BorderThickness;
    var     margin         = BorderMargin;
    var     borderBrush    = BorderBrush;
    var     cornerRadius   = CornerRadius;
    // Only the top-left corner radius is read, and it is used for both radii of the rounded
    // rectangle.
    var     radius         = cornerRadius.TopLeft;
    var     isRounded      = !radius.IsNullVal();

    if (borderBrush == null)
      {
      return;
      }

    // The pens are cached on first render and rebuilt after a BorderBrush or BorderThickness
    // change; a DPI change does not reach a pen that already exists.
    var     leftPen        = m_leftPenCache;
    if (leftPen == null)
      {
      // The left pen is built even when only other sides have thickness, because the uniform case
      // below draws the whole rectangle with it.
      leftPen = new Pen
        {
        Brush     = borderBrush,
        Thickness = useLayoutRounding ? UIHelper.RoundLayoutValue (thickness.Left, dpi.DpiScaleX) : thickness.Left
        };
      // The pen is frozen only when its brush is already frozen; a brush that can still change is
      // left unfrozen.
      if (borderBrush.IsFrozen)
        {
        leftPen.Freeze();
        }
      m_leftPenCache = leftPen;
      }

    var halfPenWidth = 0.0;
    // With equal thickness on all sides, one rectangle is drawn. It is inset by half the pen width
    // plus the margin, so the stroke lies inside the bounds. For example, thickness 2 without
    // layout rounding, zero margin and size 100 by 50 give a rectangle from (1,1) to (99,49).
    if (thickness.IsUniform())
      {
      halfPenWidth = leftPen.Thickness*0.5;
      var rect = new Rect (new Point (halfPenWidth + margin.Left, halfPenWidth + margin.Top),
          new Point (RenderSize.Width-halfPenWidth-margin.Right, RenderSize.Height-halfPenWidth-margin.Bottom));
      if (isRounded)
        {
        dc.DrawRoundedRectangle (null, leftPen, rect, radius, radius);
        }
      else
        {
        dc.DrawRectangle        (null, leftPen, rect);
        }
      return;
      }

    // Draw left border line

    if (!thickness.Left.IsNullVal() && (thickness.Left > 0.0))
      {
      // Each side line spans the full height or width of the element and ignores the margins of
      // the other sides. Only its own side's margin, plus half its pen width, moves it inward.
      halfPenWidth = leftPen.Thickness*0.5;
      dc.DrawLine (leftPen, new Point (halfPenWidth+margin.Left, 0),
          new Point (halfPenWidth + margin.Left, RenderSize.Height));
      }


    // Draw right border line

    if (!thickness.Right.IsNullVal() && (thickness.Right > 0.0))
      {
      var rightPen = m_rightPenCache;
      if (rightPen == null)
        {
        // Left and right pens are rounded with the horizontal DPI scale, top and bottom pens with
        // the vertical one.
        rightPen = new Pen
          {
          Brush     = borderBrush,
          Thickness = useLayoutRounding ? UIHelper.RoundLayoutValue (thickness.Right, dpi.DpiScaleX) : thickness.Right
          };
        if (borderBrush.IsFrozen)
          {
          rightPen.Freeze();
          }
        m_rightPenCache = rightPen;
        }

      halfPenWidth = rightPen.Thickness*0.5;
      dc.DrawLine (rightPen,
          new Point (RenderSize.Width-halfPenWidth-margin.Right, 0),
          new Point (RenderSize.Width-halfPenWidth-margin.Right, RenderSize.Height));
      }


    // Draw top border line

    if (!thickness.Top.IsNullVal() && (thickness.Top > 0.0))
      {
      var topPen = m_topPenCache;
      if (topPen == null)
        {
        topPen = new Pen
          {
          Brush     = borderBrush,
          Thickness = useLayoutRounding ? UIHelper.RoundLayoutValue (thickness.Top, dpi.DpiScaleY) : thickness.Top
          };
        if (borderBrush.IsFrozen)
          {
          topPen.Freeze();
          }
        m_topPenCache = topPen;
        }

      halfPenWidth = topPen.Thickness*0.5;
      dc.DrawLine (topPen, new Point (0,  halfPenWidth+margin.Top),
          new Point (RenderSize.Width, halfPenWidth+margin.Top));
      }


    // Draw bottom border line

    if (!thickness.Bottom.IsNullVal() && (thickness.Bottom > 0.0))
      {
      var botPen = m_bottomPenCache;
      if (botPen == null)
        {
        botPen = new Pen
          {
          Brush     = borderBrush,
          Thickness = useLayoutRounding ? UIHelper.RoundLayoutValue (thickness.Bottom, dpi.DpiScaleY) : thickness.Bottom
          };
        if (borderBrush.IsFrozen)
          {
          botPen.Freeze();
          }
        m_bottomPenCache = botPen;
        }

      halfPenWidth = botPen.Thickness*0.5;
      dc.DrawLine (botPen, new Point (0,  RenderSize.Height-halfPenWidth-margin.Bottom),
          new Point (RenderSize.Width, RenderSize.Height-halfPenWidth-margin.Bottom));
      }
    }


  #region BorderThickness, Brush, CornerRadius


  /// <summary>Gets or sets a brush that describes the border of a DxGrid.</summary>
  public Brush BorderBrush
    {
    get { return (Brush) GetValue (BorderBrushProperty); }
    set { SetValue (BorderBrushProperty, value); }
    }

  /// <summary>Identifies the DxGrid.BorderBrush dependency property.</summary>
  public static readonly DependencyProperty BorderBrushProperty =
      DependencyProperty.Register ("BorderBrush", typeof (Brush), ThisType,
          new FrameworkPropertyMetadata ((Brush)null,
              FrameworkPropertyMetadataOptions.AffectsRender,
              OnBorderBrushChanged));


  /// <summary>Gets or sets the border thickness of the control.</summary>
  public Thickness BorderThickness
    {
    get { return (Thickness) GetValue (BorderThicknessProperty); }
    set { SetValue (BorderThicknessProperty, value); }
    }

  /// <summary>Identifies the DxGrid.BorderThickness dependency property.</summary>
  public static readonly DependencyProperty BorderThicknessProperty =
      DependencyProperty.Register ("BorderThickness", typeof (Thickness), ThisType,
          new FrameworkPropertyMetadata ((Thickness)default,
              FrameworkPropertyMetadataOptions.AffectsRender |
              FrameworkPropertyMetadataOptions.AffectsMeasure |
              FrameworkPropertyMetadataOptions.AffectsArrange,
              OnBorderSizeChanged));


  /// <summary>Gets or sets the border margin of the control.</summary>
  public Thickness BorderMargin
    {
    get { return (Thickness) GetValue (BorderMarginProperty); }
    set { SetValue (BorderMarginProperty, value); }
    }

  /// <summary>Identifies the DxGrid.BorderMargin dependency property.</summary>
  public static readonly DependencyProperty BorderMarginProperty =
      DependencyProperty.Register ("BorderMargin", typeof (Thickness), ThisType,
          new FrameworkPropertyMetadata ((Thickness)default,
              FrameworkPropertyMetadataOptions.AffectsRender));



  /// <summary>Gets or sets the corner radius of the border.</summary>
  public CornerRadius CornerRadius
    {
    get { return (CornerRadius)GetValue(CornerRadiusProperty); }
    set { SetValue (CornerRadiusProperty, value); }
    }

  /// <summary>Identifies the DxGrid.CornerRadius dependency property.</summary>
  public static readonly DependencyProperty CornerRadiusProperty =
      DependencyProperty.Register ("CornerRadius", typeof (CornerRadius), ThisType,
          new FrameworkPropertyMetadata ((CornerRadius)default,
              FrameworkPropertyMetadataOptions.AffectsRender));


  private static void OnBorderSizeChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    if (d is DxGrid ctrl && e.NewValue is Thickness thck)
      {
      ctrl.OnBorderSizeChanged (thck);
      }
    }

  /// <summary>
  /// m_hasBorder follows borderSize.IsZero(). The cached pens are dropped so the next render
  /// rebuilds them at the new widths.
  /// </summary>
  private void OnBorderSizeChanged (Thickness borderSize)
    {
    m_hasBorder = !borderSize.IsZero();
    ClearPenCache();
    }

  /// <summary>
  /// Each cached pen holds the brush it was built with, so a new brush invalidates all of them;
  /// AffectsRender then triggers the redraw.
  /// </summary>
  private static void OnBorderBrushChanged (DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    (d as DxGrid)?.ClearPenCache();
    }

  private void ClearPenCache ()
    {
    m_leftPenCache   = null;
    m_rightPenCache  = null;
    m_topPenCache    = null;
    m_bottomPenCache = null;
    }

  /// <summary>
  /// Matches a definition name against a RowCol name when the two are equal, or when the definition
  /// name is the RowCol name followed by _RC and anything after it (the GridAlias form). For
  /// example, Head matches Head and Head_RC42, but not Header_RC42.
  /// </summary>
  private static bool IsPosName (string defName, string posName)
    {
    return defName == posName || defName.StartsWith (posName + "_RC");
    }
  #endregion
  #region RC: Behaviors - Row / Col numbers

  public static RowCol GetRC (DependencyObject obj)
    {
    return (RowCol) obj.GetValue (RCProperty);
    }

  public static void SetRC (DependencyObject obj, RowCol value)
    {
    obj.SetValue (RCProperty, value);
    }

  /// <summary>
  /// DxLabel and DxExpand register their own RC properties with this same callback, so all these
  /// routes end in OnRCPropertyChanged.
  /// </summary>
  public static readonly DependencyProperty RCProperty =
      DependencyProperty.RegisterAttached ("RC", typeof (RowCol), ThisType,
          new FrameworkPropertyMetadata (null) { PropertyChangedCallback = OnRCPropertyChanged });

  /// <summary>
  /// Turns a RowCol into Grid.Row, Grid.Column and span values on dpObj. Names and negative spans
  /// need the definitions of the parent Grid, so they are resolved only if a visual parent Grid is
  /// found at the moment RC changes. Otherwise the stored Row and Col are applied as they are.
  /// Resolved indexes and spans are written back into val.
  /// </summary>
  public static void OnRCPropertyChanged (DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
    if (dpObj == null || (eArgs.NewValue == null))
      {
      return;
      }

    var val = (RowCol)eArgs.NewValue;
    Grid parentGrid = null;
    if (val == null)
      {
      return;
      }

    if (val.IsNamed || val.RowSpan < 0 || val.ColSpan < 0)
      {
      // Any Grid ancestor qualifies, not only a DxGrid; names without the alias suffix also match
      // through IsPosName.
      parentGrid = dpObj.TryFindVisualParent<Grid>();
      if (parentGrid != null)
        {

        // Test row names

        if (val.IsNamed)
          {
          if (val.Row1Name.IsUsed())
            {
            for (var ix = 0; ix < parentGrid.RowDefinitions.Count; ++ix)
              {
              // The match allows the alias suffix because DxGrid appends it to each name.
              // Only the exact name or the name followed by the suffix matches.
              if (!IsPosName (parentGrid.RowDefinitions[ix].Name, val.Row1Name))
                {
                continue;
                }
              val.Row = ix;
              // The first matching definition wins. A name that matches none leaves val.Row
              // unchanged.
              break;
              }
            }

          if (val.Row2Name.IsUsed())
            {
            for (var ix = 0; ix < parentGrid.RowDefinitions.Count; ++ix)
              {
              if (!IsPosName (parentGrid.RowDefinitions[ix].Name, val.Row2Name))
                {
                continue;
                }
              // The span is the index difference from the start row. For example, Row1Name at
              // index 1 and Row2Name at index 3 give RowSpan 2. Row1Name is resolved first, so
              // val.Row is already current here.
              val.RowSpan = ix - val.Row;
              break;
              }
            }

          // Test col names

          if (val.Col1Name.IsUsed())
            {
            for (var ix = 0; ix < parentGrid.ColumnDefinitions.Count; ++ix)
              {
              if (!IsPosName (parentGrid.ColumnDefinitions[ix].Name, val.Col1Name))
                {
                continue;
                }
              val.Col = ix;
              break;
              }
            }

          if (val.Col2Name.IsUsed())
            {
            for (var ix = 0; ix < parentGrid.ColumnDefinitions.Count; ++ix)
              {
              if (!IsPosName (parentGrid.ColumnDefinitions[ix].Name, val.Col2Name))
                {
                continue;
                }
              val.ColSpan = ix - val.Col;
              break;
              }
            }
          }

        // A negative span is replaced by the count from the start index to the end of the
        // definitions. For example, 5 rows and Row 2 give RowSpan 3.
        var rowsToEnd = parentGrid.RowDefinitions.Count - val.Row;
        if (val.RowSpan < 0)
          {
          val.RowSpan = rowsToEnd;
          }
        var colsToEnd = parentGrid.ColumnDefinitions.Count - val.Col;
        if (val.ColSpan < 0)
          {
          val.ColSpan = colsToEnd;
          }
        }
      }

    // Row and Column are always written. A span of zero or less leaves the element's current span
    // untouched.
    dpObj.SetValue (Grid.RowProperty,       val.Row);
    dpObj.SetValue (Grid.ColumnProperty,    val.Col);
    if (val.RowSpan > 0)
      {
      dpObj.SetValue (Grid.RowSpanProperty,   val.RowSpan);
      }
    if (val.ColSpan > 0)
      {
      dpObj.SetValue (Grid.ColumnSpanProperty,val.ColSpan);
      }
    }

  #endregion
  #region Rows - row specifications

  // Rows Dependency Properties - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

  /// <summary>Gets or sets the row positions and lengths.</summary>
  public DxGridPosList Rows
   {
   get => (DxGridPosList)GetValue (RowsProperty);
   set => SetValue (RowsProperty, value);
   }

  /// <summary>Identifies the DxGrid.Rows dependency property.</summary>
  public static readonly DependencyProperty RowsProperty = DependencyProperty.Register ("Rows",
      typeof (DxGridPosList), ThisType, new UIPropertyMetadata (null, OnRowsChanged));

  private static void OnRowsChanged (DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
    (dpObj as DxGrid)?.OnRowsChanged ((DxGridPosList)eArgs.NewValue);
    }

  /// <summary>
  /// Replaces all RowDefinitions, including any defined in markup, with one per DxGridPos; null
  /// leaves the grid with none. Children already placed by named RC values are not re-resolved
  /// here.
  /// </summary>
  private void OnRowsChanged (DxGridPosList rowsValue)
    {
    RowDefinitions.Clear();
    if (rowsValue == null)
      {
      return;
      }

    foreach (var rowInfo in rowsValue)
      {
      var rowDef = new RowDefinition { Height = rowInfo.PosLength };

      if (rowInfo.PosName.IsUsed())
        {
        // This suffix is why RC name lookups go through IsPosName instead of plain equality.
        rowDef.Name = rowInfo.PosName+GridAlias;
        }

      RowDefinitions.Add (rowDef);
      }
    }
  #endregion
  #region Columns

  /// <summary>Gets or sets the column positions and lengths.</summary>
  public DxGridPosList Cols
    {
    get => (DxGridPosList) GetValue (ColsProperty);
    set => SetValue (ColsProperty, value);
    }

  /// <summary>Identifies the DxGrid.Cols dependency property.</summary>
  public static readonly DependencyProperty ColsProperty = DependencyProperty.Register ("Cols",
      typeof (DxGridPosList), ThisType, new UIPropertyMetadata (null, OnColsChanged));


  private static void OnColsChanged (DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
    {
    (dpObj as DxGrid)?.OnColsChanged ((DxGridPosList)eArgs.NewValue);
    }

  /// <summary>
  /// Same as OnRowsChanged, for ColumnDefinitions and Width. Named columns get the same alias as
  /// named rows.
  /// </summary>
  private void OnColsChanged (DxGridPosList colsValue)
    {
    ColumnDefinitions.Clear();
    if (colsValue == null)
      {
      return;
      }

    foreach (var colInfo in colsValue)
      {
      var colDef = new ColumnDefinition { Width = colInfo.PosLength };

      if (colInfo.PosName.IsUsed())
        {
        colDef.Name = colInfo.PosName+GridAlias;
        }

      ColumnDefinitions.Add (colDef);
      }
    }
  #endregion
  }

}

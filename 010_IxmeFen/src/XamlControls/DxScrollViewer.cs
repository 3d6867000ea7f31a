using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using IxmeFen.Mvvm;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls;

/// <summary>
/// Scroll viewer whose content zoom is held in FormScale (clamped to 0.4..4.0) and whose scroll
/// position is mirrored into ScrollOffsetX/Y in unscaled units.
/// </summary>
public class DxScrollViewer : ScrollViewer
{

    public VMCommand FitPageCmd { get; private set; }		// scale needed to fit everything on screen (200%, 1000%, etc.)
    public VMCommand FitWidthCmd { get; private set; }		// scale needed to fit width (e.g., 5:7 data fill -> 140%)
    public VMCommand FitDefaultCmd { get; private set; }	// go to 100%

    public DxScrollViewer()		// define forms-specific commands
    {
        this.FitPageCmd		=  new VMCommand(this.ExeFitPageCmd,    this.CanFitPageCmd,     null);
        this.FitWidthCmd	=  new VMCommand(this.ExeFitWidthCmd,   this.CanFitWidthCmd,    null);
        this.FitDefaultCmd	=  new VMCommand(this.ExeFitDefaultCmd, this.CanFitDefaultCmd,  null);
        this.ScrollChanged += this.OnScrollChanged_X;
    }

    // maintain scroll offset for RowCol processing (synchronizes scrollviewer and RC)
    void OnScrollChanged_X(object sender, ScrollChangedEventArgs e)
    {
        // Dividing by FormScale stores the offset in unscaled units, so a binding keeps the same
        // logical position across zoom changes. At scale 2.0, an offset of 300 is stored as 150.
        this.ScrollOffsetX = this.HorizontalOffset / this.FormScale;	// in logical coordinates
        this.ScrollOffsetY = this.VerticalOffset   / this.FormScale;	// in logical coordinates
    }

    void ExeFitPageCmd(object param)
    {
        // Extent is divided by the current scale to recover the unscaled content size before
        // computing a new ratio.
        double extW = Math.Floor(this.ExtentWidth  / this.FormScale);
        double extH = Math.Floor(this.ExtentHeight / this.FormScale);

        double scaleW = this.ActualWidth  / extW;
        double scaleH = this.ActualHeight / extH;
        // The smaller of the two ratios is used so that both width and height fit. With a viewport
        // of 800x600 and content of 400x600, this gives min(2.0, 1.0) = 100.
        double newScale = Math.Min(scaleW, scaleH) * 100;
        newScale = Math.Floor(newScale);
        // Results between 99% and 102% snap to exactly 1. Other values are dropped by one percent
        // as a safety margin, so 187 becomes 1.86.
        newScale = newScale >= 99 && newScale <= 102 ?  1 : newScale*0.01 - 0.01;

        // Changes of 1.5% or less are ignored, so repeated fits do not nudge the scale back and
        // forth.
        if(Math.Abs(this.FormScale - newScale) > 0.015)
        {
            this.FormScale = newScale;
        }
    }
    /// <summary>
    /// Fitting needs a laid-out, non-empty extent, because a zero extent would divide by zero
    /// above.
    /// </summary>
    bool CanFitPageCmd(object param) =>
        this.ExtentWidth > 0 && this.ExtentHeight > 0;

    void ExeFitWidthCmd(object param)
    {
        // The parameter must be a boxed double when supplied, otherwise the cast throws. It
        // defaults to 2.0.
        double maxW    = param != null ? (double)param : 2.0;
        
        double extW    = Math.Floor(this.ExtentWidth / this.FormScale);
        // Five pixels plus the system vertical scrollbar width are reserved, so the fitted content
        // does not trigger a horizontal scrollbar.
        double newScale= (this.ActualWidth - 5 - SystemParameters.VerticalScrollBarWidth) / extW;
        newScale = Math.Floor(newScale * 100);
        newScale = Math.Min(newScale >= 99 && newScale <= 102 ? 1 : newScale*0.01 - 0.01, maxW);

        // Because maxW is positive, a large positive difference is capped at maxW. That cap still
        // exceeds 0.015, so it does not stop the change.
        if (Math.Abs(Math.Min(this.FormScale - newScale, maxW)) > 0.015)
        {
            this.FormScale = newScale;
        }
    }
    bool CanFitWidthCmd(object param) =>
        this.ExtentWidth > 0 && this.ExtentHeight > 0;

    void ExeFitDefaultCmd(object param)
    {
        this.FormScale = 1.0;
    }
    bool CanFitDefaultCmd(object param) =>
        this.ExtentWidth > 0 && this.ExtentHeight > 0;

    //======================== Support Stuff ========================

    #region FormScale DP

    private static readonly Type ThisType = typeof(DxScrollViewer);

    /// <summary>The Zoom factor of the content</summary>
    public double FormScale
    {
        get { return (double)GetValue(FormScaleProperty); }
        set { SetValue(FormScaleProperty, value); }
    }
    /// <summary>DependencyProperty backer for <see cref="FormScale"/></summary>
    public static readonly DependencyProperty FormScaleProperty =
        DependencyProperty.Register("FormScale", typeof(double), ThisType,
            new FrameworkPropertyMetadata(1.0, OnFormScaleChanged, OnFormScaleCoerce));	// see implementations with inheritance below

    private static void OnFormScaleChanged(DependencyObject context, DependencyPropertyChangedEventArgs args)
    {
        if (context is null) return;
        ((DxScrollViewer)context).OnFormScaleChanged((double)args.OldValue, (double)args.NewValue);
    }
    /// <summary>Override this event to implement an instance property change event handler</summary>
    protected virtual void OnFormScaleChanged(double oldValue, double newValue) { }

    /// <summary>
    /// Every assignment to FormScale, including those from the fit commands and the mouse wheel,
    /// passes through this clamp.
    /// </summary>
    private static object OnFormScaleCoerce(DependencyObject context, object value)
    {
        if (context is null) return DependencyProperty.UnsetValue;
        return ((DxScrollViewer)context).OnFormScaleCoerce((double)value);
    }
    /// <summary>Override this event to implement an instance property coersion value event handler</summary>
    protected object OnFormScaleCoerce(double newValue)
    {
        if (newValue < 0.4)  return 0.4;
        if (newValue > 4.0)  return 4.0;
        return newValue;				// default implementation
    }

    #endregion

    #region extra properties

    /// <summary>For Two-way Binding of ScrollViewer.ScrollH (in realworld units)</summary>
    public double ScrollOffsetX
    {
        get { return (double)GetValue(ScrollOffsetXProperty); }
        set { SetValue(ScrollOffsetXProperty, value); }
    }

    /// <summary>DependencyProperty backer for <see cref="ScrollOffsetX"/></summary>
    public static readonly DependencyProperty ScrollOffsetXProperty =
        DependencyProperty.Register("ScrollOffsetX", typeof(double), ThisType,
            new FrameworkPropertyMetadata((double)0, OnScrollOffsetXChanged));

    private static void OnScrollOffsetXChanged(DependencyObject context, DependencyPropertyChangedEventArgs args)
    {
        DxScrollViewer ctrl = context as DxScrollViewer;
        if (ctrl != null) ctrl.OnScrollOffsetXChanged((double)args.OldValue, (double)args.NewValue);
    }
    /// <summary>Override this event to implement an instance property change event handler</summary>
    public virtual void OnScrollOffsetXChanged(double oldValue, double newValue)
    {
        // The bound value is in unscaled units and is multiplied back by FormScale to get the real
        // offset.
        double scrollVal = newValue * this.FormScale;	// in unscaled form units
        // Differences of 25 pixels or less are ignored. This stops the round trip from
        // OnScrollChanged_X from re-scrolling on rounding noise or feedback.
        if(Math.Abs(this.HorizontalOffset - scrollVal) > 25)
        {
            this.ScrollToHorizontalOffset(scrollVal);
        }
    }

    /// <summary>For Two-way Binding of ScrollViewer.ScrollV (in realworld units)</summary>
    public double ScrollOffsetY
    {
        get { return (double)GetValue(ScrollOffsetYProperty); }
        set { SetValue(ScrollOffsetYProperty, value); }
    }

    /// <summary>DependencyProperty backer for <see cref="ScrollOffsetY"/></summary>
    public static readonly DependencyProperty ScrollOffsetYProperty =
        DependencyProperty.Register("ScrollOffsetY", typeof(double), ThisType,
            new UIPropertyMetadata((double)0, OnScrollOffsetYChanged));

    private static void OnScrollOffsetYChanged(DependencyObject context, DependencyPropertyChangedEventArgs args)
    {
        DxScrollViewer ctrl = context as DxScrollViewer;
        if (ctrl != null) ctrl.OnScrollOffsetYChanged((double)args.OldValue, (double)args.NewValue);
    }
    /// <summary>Override this event to implement an instance property change event handler</summary>
    public virtual void OnScrollOffsetYChanged(double oldValue, double newValue)
    {
        double scrollVal = newValue * this.FormScale;	// in unscaled form units
        // The same 25-pixel dead band as the horizontal case applies, for the same reason.
        if(Math.Abs(this.VerticalOffset - scrollVal) > 25)
        {
            this.ScrollToVerticalOffset(scrollVal);
        }
    }
    #endregion

    // add a mouse wheel handler to zoom control
    protected override void OnPreviewMouseWheel(MouseWheelEventArgs args)
    {
        if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))		// ctrl+wheel
        {
            // Below 100% each wheel step is 0.25; at or above 100% it is 0.1. Both are under 1, so
            // the additive branch is always taken.
            double incr = this.FormScale < 1 ? 0.25 : 0.1;
            double newScale = this.FormScale;

            if (args.Delta > 0)//zoom in
            {
                if (incr < 1) newScale += incr;
                else newScale = Math.Round(this.FormScale * (1 + incr), 1);
                // The upper bound matches the 4.0 limit applied in coercion.
                this.FormScale = Math.Min(newScale, 4);
            }
            else//zoom out
            {
                if (incr < 1) newScale -= incr;
                else newScale = Math.Round(this.FormScale * (1 - incr), 1);
                this.FormScale = Math.Max(newScale, 0.4);
            }
            // Marking the event handled stops the wheel from also scrolling the content while
            // zooming.
            args.Handled = true;
        }
        else base.OnPreviewMouseWheel(args);
    }

    // set scale to 100% if control+scroll wheel clicked
    protected override void OnPreviewMouseDown(MouseButtonEventArgs args)
    {
        // Ctrl plus a middle-button click resets the zoom to 100% and consumes the click.
        if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && args.MiddleButton == MouseButtonState.Pressed)
        {
            this.FormScale = 1.0;
            args.Handled = true;
        }
        else base.OnPreviewMouseDown(args);
    }

    #region RC DP

    /// <summary>Additional reference to the Grid containing this scrollviewer (web forms)</summary>
    public RowCol RC
    {
        get { return (RowCol)GetValue(RCProperty); }
        set { SetValue(RCProperty, value); }
    }
    /// <summary>DependencyProperty backer for <see cref="RC"/></summary>
    public static readonly DependencyProperty RCProperty =
        DependencyProperty.Register("RC", typeof(RowCol), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
            DxGrid.OnRCPropertyChanged));

    #endregion

}

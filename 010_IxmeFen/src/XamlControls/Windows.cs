/*
 * Gives borderless WPF windows their own title-bar commands, moving, edge resizing and an optional
 * watch on the application's service state. The template parts are found and their handlers are
 * attached in OnApplyTemplate. A resize drag works in three steps: DragStarted records the
 * starting size, position, cursor point and grip, DragDelta recomputes the bounds from those
 * values each time, and DragCompleted resets the cursor. Maximize, minimize, restore and the
 * system menu post WM_SYSCOMMAND messages to the native handle rather than setting WindowState
 * directly. When IsAppStateAware is switched on, a DateListener polls the service state every
 * second and closes the window once that state leaves Running.
 */
namespace IxmeFen.XamlControls
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Markup;
    using System.Windows.Media;
    using Func;
    using Utils;

    [TemplatePart(Name = cWindowSurfaceGridPartName, Type = typeof(Grid))]
    [TemplatePart(Name = cWindowRestoreThumbPartName, Type = typeof(Thumb))]
    [TemplatePart(Name = cWindowResizeThumbPartName, Type = typeof(Thumb))]
    public class DxWindow : Window
    {
        /// <summary>
        /// Shared by every DxWindow. It is overwritten by each constructor and each DPI change, so
        /// it holds the DPI of whichever window reported last.
        /// </summary>
        public static DpiScale CurrentDpi { get; private set; }

        /// <summary>
        /// Consulted only while the application's main window is closing. It is awaited, and a true
        /// result lets the close go ahead.
        /// </summary>
        public static Func<Task<bool>> CanWindowClose { get; set; }

        #region Static constants and vars

        static readonly Type ThisType = typeof(DxWindow);
        public const string cWindowSurfaceGridPartName = "PART_WindowSurface";
        public const string cWindowRestoreThumbPartName = "PART_WindowRestoreThumb"; //Returns native behavior of the Windows form layout
        public const string cWindowResizeThumbPartName = "PART_WindowResizeThumb"; // Mimics native behavior of the Windows form layout

        /// <summary>
        /// Width of the invisible resize band along the window edges. The same value drives the
        /// thumb clip, the grip detection and the minimum-size position clamp.
        /// </summary>
        const int cResizeMargin = 4;

        public static RoutedCommand SysMenuCmd = new ();
        public static RoutedCommand CloseWndCmd = new ();
        public static RoutedCommand RestoreWndCmd = new ();
        public static RoutedCommand MaximizeWndCmd = new ();
        public static RoutedCommand MinimizeWndCmd = new ();

        /// <summary>
        /// Each grip is listed in the side sets it moves, so a corner appears in two sets. For
        /// example, TopLeft is in sModeLeft and sModeTop, and a drag on it changes both width and
        /// height.
        /// </summary>
        static SizeGrip[] sModeLeft = new[] { SizeGrip.TopLeft, SizeGrip.Left, SizeGrip.BottomLeft };
        static SizeGrip[] sModeRight = new[] { SizeGrip.TopRight, SizeGrip.Right, SizeGrip.BottomRight };
        static SizeGrip[] sModeTop = new[] { SizeGrip.TopLeft, SizeGrip.Top, SizeGrip.TopRight };
        static SizeGrip[] sModeBottom = new[] { SizeGrip.BottomLeft, SizeGrip.Bottom, SizeGrip.BottomRight };

        /// <summary>
        /// Physical-pixel-to-DIP factors, read once by FetchDPI and then reused by all windows. A
        /// value of 1.25 means 125% scaling.
        /// </summary>
        static double sDpiXScale = 1.0d;
        static double sDpiYScale = 1.0d;
        static bool sDpiInitialized = false;
        #endregion

        #region Vars

        /// <summary>
        /// Baseline recorded in OnWindowResizeThumbOnDragStarted. Every DragDelta measures from
        /// these values, not from the previous delta, so small errors do not pile up.
        /// </summary>
        Size m_sizeWhenResizeBegan;
        Point m_screenMousePointWhenResizeBegan;
        Point m_windowLocationPointWhenResizeBegan;
        SizeGrip m_resizeType;
        #endregion

        /// <summary>
        /// Only feeds the CanExecute of CloseWndCmd. A direct call to Close() is not affected by
        /// it.
        /// </summary>
        public bool IsPreventClose { get; set; } = false;

        #region Ctors

        static DxWindow()
        {
            // Points the default style key at DxWindow so the theme style (and its PART_ template)
            // for this type is applied in place of the plain Window style.
            DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
        }

        [System.Security.SecurityCritical()]
        public DxWindow() : base()
        {
            _ = CommandBindings.Add(new CommandBinding(SysMenuCmd, RunSysMenuCmd, CanSysMenuCmd));
            _ = CommandBindings.Add(new CommandBinding(CloseWndCmd, RunCloseWndCmd, CanCloseWndCmd));
            _ = CommandBindings.Add(new CommandBinding(MaximizeWndCmd, RunMaximizeWndCmd));
            _ = CommandBindings.Add(new CommandBinding(MinimizeWndCmd, RunMinimizeWndCmd));
            _ = CommandBindings.Add(new CommandBinding(RestoreWndCmd, RunRestoreWndCmd));

            // Read once the visual exists. This value is refreshed later by OnDpiChanged.
            CurrentDpi = VisualTreeHelper.GetDpi(this);
        }
        #endregion

        #region Routed Cmds impls

        private void RunSysMenuCmd(object sender,
                                      ExecutedRoutedEventArgs e)
        {
            ShowSystemContextMenu();
        }

        void CanSysMenuCmd(object sender,
                                CanExecuteRoutedEventArgs e)
        {
            // Tool windows get no system menu. Bindings to SysMenuCmd are disabled when IsToolWnd
            // is true.
            e.CanExecute = !IsToolWnd;
        }

        [System.Security.SecurityCritical()]
        void ShowSystemContextMenu()
        {
            // Only right-clicks in the top 36 DIPs, treated as the caption strip, open the menu.
            // Clicks lower down do nothing.
            const int heightOfCaptionPlace = 36;

            Point menu = Mouse.GetPosition(this);
            Point menuPoint = PointToScreen(menu);

            if (menu.Y < heightOfCaptionPlace)
            {
                var hWnd = new WindowInteropHelper(this).Handle;
                // bRevert false returns the window's own copy of the system menu, so the Maximize
                // item's enabled state set below carries over to later openings.
                IntPtr hMenu = Win32Helper.GetSystemMenu(hWnd, bRevert: false);

                // Disable Maximize Menu Item when Window state is WindowState.Maximized

                if (this.WindowState == WindowState.Maximized)
                {
                    Win32Helper.EnableMenuItem(hMenu, Win32Constans.SC_MAXIMIZE, Win32Constans.MF_GRAYED);
                }
                else
                {
                    Win32Helper.EnableMenuItem(hMenu, Win32Constans.SC_MAXIMIZE, Win32Constans.MF_ENABLED);
                }

                // The menu is placed 2 pixels right of and below the cursor in screen coordinates.
                // The returned value is the chosen command id, or 0 when the menu is dismissed.
                int menuCmd = Win32Helper.TrackPopupMenuEx(hMenu, 256u,
                    Convert.ToInt32(menuPoint.X + 2.0), Convert.ToInt32(menuPoint.Y + 2.0),
                    hWnd, IntPtr.Zero);

                if (menuCmd != 0)
                {
                    // The chosen command is posted back as WM_SYSCOMMAND, so the native window
                    // performs the move, size, close or other action itself.
                    Win32Helper.PostMessage(hWnd, Win32Message.WM_SYSCOMMAND, new IntPtr(menuCmd), IntPtr.Zero);
                }
            }
        }

        void RunCloseWndCmd(object sender,
                                  ExecutedRoutedEventArgs e)
        {
            Close();
        }

        void CanCloseWndCmd(object sender,
                                  CanExecuteRoutedEventArgs e)
        {
            // Disables the close command while IsPreventClose is set.
            e.CanExecute = !IsPreventClose;
        }

        [System.Security.SecurityCritical()]
        void RunMaximizeWndCmd(object sender,
                                        ExecutedRoutedEventArgs e)
        {
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            // Maximizing through WM_SYSCOMMAND lets the window manager run its usual maximize
            // handling. PostMessage returns at once, so WindowState has not yet changed when this
            // handler returns.
            Win32Helper.PostMessage(helper.Handle, Win32Message.WM_SYSCOMMAND, (IntPtr)Win32Constans.SC_MAXIMIZE, IntPtr.Zero);
        }

        [System.Security.SecurityCritical()]
        void RunMinimizeWndCmd(object sender,
                                        ExecutedRoutedEventArgs e)
        {
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            Win32Helper.PostMessage(helper.Handle, Win32Message.WM_SYSCOMMAND, (IntPtr)Win32Constans.SC_MINIMIZE, IntPtr.Zero);
        }

        [System.Security.SecurityCritical()]
        void RunRestoreWndCmd(object sender,
                                        ExecutedRoutedEventArgs e)
        {
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            Win32Helper.PostMessage(helper.Handle, Win32Message.WM_SYSCOMMAND, (IntPtr)Win32Constans.SC_RESTORE, IntPtr.Zero);
        }
        #endregion

        #region Resize Window logic
        public override void OnApplyTemplate()
        {
            // Any of the three parts may be missing from the template. The as casts give null in
            // that case, and each use below is guarded.
            Grid windowSurface = GetTemplateChild(cWindowSurfaceGridPartName) as Grid;
            Thumb restoreThumb = GetTemplateChild(cWindowRestoreThumbPartName) as Thumb;
            Thumb resizeThumb = GetTemplateChild(cWindowResizeThumbPartName) as Thumb;

            // Each handler is detached before it is attached again, so a template that is applied
            // again does not leave the same handler subscribed twice.
            MouseDoubleClick -= new MouseButtonEventHandler(OnWindowMouseDblClick);

            if (windowSurface != null)
            {
                windowSurface.MouseLeftButtonDown -= new MouseButtonEventHandler(OnWindowSurfaceGridOnMouseLeftButtonDown);
            }

            if (restoreThumb != null)
            {
                restoreThumb.DragDelta -= new DragDeltaEventHandler(OnWindowMoveThumbOnDragDelta);
                restoreThumb.MouseDoubleClick -= new MouseButtonEventHandler(OnWindowRestoreThumbOnMouseDoubleClick);
            }

            if (resizeThumb == null)
            {
                // With no resize thumb the method ends here. No handlers are attached,
                // base.OnApplyTemplate is not called, and the size clamping below does not run.
                return;
            }

            resizeThumb.MouseMove -= new MouseEventHandler(OnWindowResizeThumbOnMouseMove);
            resizeThumb.DragStarted -= new DragStartedEventHandler(OnWindowResizeThumbOnDragStarted);
            resizeThumb.DragDelta -= new DragDeltaEventHandler(OnWindowResizeThumbOnDragDelta);
            resizeThumb.DragCompleted -= new DragCompletedEventHandler(OnWindowResizeThumbOnDragCompleted);

            this.LocationChanged -= OnWindowLocationChanged;
            this.Closing -= OnWindowClosing;

            base.OnApplyTemplate();

            // A window taller than the maximized primary screen is moved to the top and cut to
            // that height.
            if (Height > SystemParameters.MaximizedPrimaryScreenHeight)
            {
                Top = 0;
                Height = SystemParameters.MaximizedPrimaryScreenHeight;
            }

            if (Width > SystemParameters.MaximizedPrimaryScreenWidth)
            {
                // An oversized width is reduced to the screen width minus 40, starting 20 in from
                // the left. For example, a maximized width of 1936 gives 1896.
                Left = 20;
                Width = SystemParameters.MaximizedPrimaryScreenWidth - 40;
            }

            MouseDoubleClick += new MouseButtonEventHandler(OnWindowMouseDblClick);

            if (windowSurface != null)
            {
                windowSurface.MouseLeftButtonDown += new MouseButtonEventHandler(OnWindowSurfaceGridOnMouseLeftButtonDown);
            }

            if (restoreThumb != null)
            {
                restoreThumb.DragDelta += new DragDeltaEventHandler(OnWindowMoveThumbOnDragDelta);
                restoreThumb.MouseDoubleClick += new MouseButtonEventHandler(OnWindowRestoreThumbOnMouseDoubleClick);
            }

            if (resizeThumb != null)
            {
                // Tool windows get no edge resizing, no work-area cap and no closing hook. Only
                // non-tool windows subscribe here.
                if (!this.IsToolWnd)
                {
                    resizeThumb.MouseMove += new MouseEventHandler(OnWindowResizeThumbOnMouseMove);
                    resizeThumb.DragStarted += new DragStartedEventHandler(OnWindowResizeThumbOnDragStarted);
                    resizeThumb.DragDelta += new DragDeltaEventHandler(OnWindowResizeThumbOnDragDelta);
                    resizeThumb.DragCompleted += new DragCompletedEventHandler(OnWindowResizeThumbOnDragCompleted);

                    this.LocationChanged += OnWindowLocationChanged;
                    this.Closing += OnWindowClosing;
                }
            }

            // Applies the work-area cap once at startup, before any move has happened.
            OnWindowLocationChanged(null, null);
        }

        private bool m_closeConfirmed;

        /// <summary>
        /// The Closing event reads e.Cancel as soon as this async void handler reaches its first
        /// await. For that reason Cancel is set before awaiting, and the close is started again
        /// afterwards.
        /// </summary>
        private async void OnWindowClosing(object? sender, CancelEventArgs e)
        {
            if (this == Application.Current.MainWindow && !m_closeConfirmed)
            {
                if (CanWindowClose != null)
                {
                    e.Cancel = true;
                    bool cancel = await CanWindowClose();
                    // A false result from the delegate cancels the close; a true result closes again.
                    if (cancel)
                    {
                        // Set before the second Close() so that the repeated Closing event skips
                        // the confirmation and goes on to the listener cleanup.
                        m_closeConfirmed = true;
                        // Queued through the dispatcher rather than called inline, so the new
                        // close begins after the current cancelled close has fully returned.
                        Dispatcher.BeginInvoke(new Action(() => Close()));
                    }
                    return;
                }
            }

            // The listener is shut only when the window really closes, so a cancelled close keeps
            // the app-state checks running.
            if (m_dateListener != null)
            {
                m_dateListener.MinuteChanged -= OnMinuteChanged;
                m_dateListener.SecondsChanged -= OnSecondsChanged;
                m_dateListener.Shut();
            }
        }

        private void OnWindowLocationChanged(object sender, EventArgs? e)
        {
            // Caps the window at the primary work area on every move, so a maximize or drag cannot
            // cover the taskbar.
            this.MaxHeight = SystemParameters.WorkArea.Height;
            this.MaxWidth = SystemParameters.WorkArea.Width;
        }

        protected override void OnDpiChanged(DpiScale oldDpi, DpiScale newDpi)
        {
            base.OnDpiChanged(oldDpi, newDpi);
            // Keeps the shared CurrentDpi in step when this window moves to a monitor with a
            // different scale.
            CurrentDpi = newDpi;
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (GetTemplateChild(cWindowResizeThumbPartName) is Thumb resizeThumb)
            {
                // resize thumb will only be active on the outside border edges, and not whole window for the the safe resizer
                var outerRectangleGeometry = new RectangleGeometry(new Rect(sizeInfo.NewSize));
                // The inner rectangle is inset by cResizeMargin on each side. For an 800×600
                // window it is (4,4,792,592), and excluding it from the outer rectangle leaves a
                // 4-DIP frame.
                var innerRectangleGeometry = new RectangleGeometry(new Rect(cResizeMargin, cResizeMargin, sizeInfo.NewSize.Width - 2 * cResizeMargin, sizeInfo.NewSize.Height - 2 * cResizeMargin));

                // Clipping to that frame keeps the thumb from catching clicks in the window
                // interior, which stay with the content and the surface grid.
                resizeThumb.Clip = new CombinedGeometry(GeometryCombineMode.Exclude, outerRectangleGeometry, innerRectangleGeometry);
                resizeThumb.Visibility = Visibility.Visible;

            }
            base.OnRenderSizeChanged(sizeInfo);
        }

        protected IntPtr CriticalHandle
        {
            get
            {
                // Reads Window's non-public CriticalHandle property through reflection to get the
                // native handle for SendMessage.
                PropertyInfo pi = typeof(System.Windows.Window).GetProperty("CriticalHandle",
                    BindingFlags.Instance | BindingFlags.NonPublic);
                return (IntPtr)pi.GetValue(this);
            }
        }

        private void OnWindowMouseDblClick(object s, MouseButtonEventArgs eArgs)
        {
            // The 4-DIP band marks the edge region for a double-click. The 20-DIP slack stops an
            // already full-size dimension from being stretched again.
            const double _toleranceLarge = 4;
            const double _toleranceSmall = 20;

            if (eArgs.ChangedButton == MouseButton.Left && WindowState == WindowState.Normal)
            {
                if (eArgs.OriginalSource is FrameworkElement fe)
                {
                    // Reacts only when the element clicked has the same size as the window, that
                    // is, the full-window resize thumb, and not some inner control.
                    if (fe.ActualHeight.IsSame(ActualHeight) && fe.ActualWidth.IsSame(ActualWidth))
                    {
                        Point mousePos = eArgs.GetPosition(fe);
                        // A double-click within 4 DIPs of the top or bottom edge stretches the
                        // window to full primary-screen height, provided the window is narrower
                        // than the maximized width minus 20.
                        if (mousePos.Y < _toleranceLarge || mousePos.Y > (ActualHeight - _toleranceLarge))
                        {
                            eArgs.Handled = true;

                            if (ActualWidth < SystemParameters.MaximizedPrimaryScreenWidth - _toleranceSmall)
                            {
                                Top = 0;
                                Height = SystemParameters.MaximizedPrimaryScreenHeight;
                            }
                        }

                        // A double-click within 4 DIPs of the left or right edge stretches the
                        // window to full screen width. Both stretches can happen on a corner.
                        if (mousePos.X < _toleranceLarge || mousePos.X > (ActualWidth - _toleranceLarge))
                        {
                            eArgs.Handled = true;

                            if (ActualHeight < SystemParameters.MaximizedPrimaryScreenHeight - _toleranceSmall)
                            {
                                Left = 0;
                                Width = SystemParameters.MaximizedPrimaryScreenWidth;
                            }
                        }
                    }
                }
            }
        }

        void OnWindowSurfaceGridOnMouseLeftButtonDown(object s,
                                                      MouseButtonEventArgs eArgs)
        {
            if (eArgs.ChangedButton != MouseButton.Left)
            {
                return;
            }

            // The first click of a double-click also reaches here with ClickCount 1 and starts
            // DragMove, which returns once the button is released. The second click then toggles
            // maximize.
            if (eArgs.ClickCount == 1)
            {
                DragMove();
            }
            if (eArgs.ClickCount == 2)
            {
                if (this.WindowState == WindowState.Normal)
                {
                    WindowState = WindowState.Maximized;
                }
                else if (this.WindowState == WindowState.Maximized)
                {
                    WindowState = WindowState.Normal;
                }
            }
        }

        void OnWindowResizeThumbOnMouseMove(object s,
                                                       MouseEventArgs e)
        {
            var thumb = (Thumb)s;
            var mousePositionInThumb = Mouse.GetPosition(thumb);
            // The cursor is updated on every move over the thumb, so it shows the grip that a drag
            // starting at this point would use.
            thumb.Cursor = SelectCursor(SelectSizingMode(mousePositionInThumb, thumb.RenderSize));
        }
        void OnWindowRestoreThumbOnMouseDoubleClick(object s,
                                                       MouseButtonEventArgs e)
        {
            WindowState = WindowState.Normal;
        }

        void OnWindowResizeThumbOnDragCompleted(object s,
                                                           DragCompletedEventArgs e)
        {
            // Resets the window cursor once a resize drag ends.
            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Resizes the chrome-less window when its edges are dragged to resize.
        /// </summary>
        void OnWindowResizeThumbOnDragDelta(object s,
                                                       DragDeltaEventArgs e)
        {
            // Works from the live cursor position instead of the delta in e. That delta is
            // relative to the thumb, which moves along with the window.
            Point windowPoint = Mouse.GetPosition(this);
            Point windowPointToScreen = PointToScreen(windowPoint);

            double addedWidth = m_sizeWhenResizeBegan.Width;
            double addedHeight = m_sizeWhenResizeBegan.Height;
            double leftStart = m_windowLocationPointWhenResizeBegan.X;
            double topStart = m_windowLocationPointWhenResizeBegan.Y;

            if (sModeLeft.Contains(m_resizeType))
            {
                // Cursor movement in physical pixels is converted to DIPs. For example, at scale
                // 1.25, a move of −50 pixels becomes −40, so an 800-wide window at Left 100 grows
                // to 840 wide at Left 60.
                double deltaHori = windowPointToScreen.X - m_screenMousePointWhenResizeBegan.X;

                //Convert to DPI-aware
                deltaHori = deltaHori / DxWindow.sDpiXScale;

                addedWidth += -deltaHori;
                leftStart += deltaHori;
            }
            if (sModeRight.Contains(m_resizeType))
            {
                double deltaHori = windowPointToScreen.X - m_screenMousePointWhenResizeBegan.X;
                //Convert to DPI-aware
                deltaHori = deltaHori / DxWindow.sDpiXScale;
                addedWidth += deltaHori;
            }
            if (sModeTop.Contains(m_resizeType))
            {
                double deltaVert = windowPointToScreen.Y - m_screenMousePointWhenResizeBegan.Y;

                //Convert to DPI-aware
                deltaVert = deltaVert / DxWindow.sDpiYScale;

                addedHeight += -deltaVert;
                topStart += deltaVert;
            }
            if (sModeBottom.Contains(m_resizeType))
            {
                double deltaVert = windowPointToScreen.Y - m_screenMousePointWhenResizeBegan.Y;

                //Convert to DPI-aware
                deltaVert = deltaVert / DxWindow.sDpiYScale;

                addedHeight += deltaVert;
            }

            // enforce minimum window dimensions
            addedWidth = Math.Max(this.MinWidth, addedWidth);
            addedHeight = Math.Max(this.MinHeight, addedHeight);

            // prevent changing dimensions and location when min size is reached
            // the offsets are approximate since we can't know for sure how the windows manager is
            // calculating mousePositionInThumb [DWM-composited borders are outside the window rect]
            leftStart = Math.Min(leftStart, m_windowLocationPointWhenResizeBegan.X + m_sizeWhenResizeBegan.Width - cResizeMargin * 4);
            // Left and Top can go no further than the starting far edge minus 16 DIPs. For
            // example, with a start Left of 100 and width 800, Left stops at 884.
            topStart = Math.Min(topStart, m_windowLocationPointWhenResizeBegan.Y + m_sizeWhenResizeBegan.Height - cResizeMargin * 4);

            // SetCurrentValue updates the bounds without replacing any bindings or styles set on
            // these properties.
            SetCurrentValue(WidthProperty, addedWidth);
            SetCurrentValue(HeightProperty, addedHeight);
            SetCurrentValue(LeftProperty, leftStart);
            SetCurrentValue(TopProperty, topStart);
        }

        void OnWindowResizeThumbOnDragStarted(object sender,
                                                         DragStartedEventArgs dragStartedEventArgs)
        {
            // No baseline is recorded for a hidden or disabled window. DragDelta then works from
            // whatever values were left from an earlier drag.
            if (this.IsVisible && this.IsEnabled)
            {
                this.m_sizeWhenResizeBegan = new Size(ActualWidth, ActualHeight);
                this.m_windowLocationPointWhenResizeBegan = new Point(Left, Top);
                Point windowPoint = Mouse.GetPosition(this);
                this.m_screenMousePointWhenResizeBegan = PointToScreen(windowPoint);
                var thumb = (Thumb)sender;
                var mousePositionInThumb = Mouse.GetPosition(thumb);
                this.m_resizeType = SelectSizingMode(mousePositionInThumb, thumb.RenderSize);

                // The DPI factors must be ready before the first DragDelta divides by them.
                FetchDPI();
            }
        }

        void OnWindowMoveThumbOnDragDelta(object sender, DragDeltaEventArgs eArgs)
        {
            // drag from max to restored state
            if (this.WindowState == WindowState.Maximized)
            {
                // drag appears when ever you are moving the window and not explicitly dragging
       
                if (Math.Abs(eArgs.HorizontalChange) > 2 || Math.Abs(eArgs.VerticalChange) > 2)
                {
                    this.WindowState = WindowState.Normal;

                    FetchDPI();
                    Win32Helper.POINT lpPoint = Win32Helper.GetRawCursorPos();
                    // Places the restored window 2 DIPs above the cursor, converting the raw
                    // cursor position from physical pixels to DIPs.
                    this.Top = (double)lpPoint.Y / DxWindow.sDpiYScale - 2;

                    var horProportion = (double)lpPoint.X / DxWindow.sDpiXScale;
                    // Centres the restored width on the cursor. For example, a cursor at X 1000
                    // with scale 1.25 is 800 DIPs, so a 600-wide restore puts Left at 500.
                    this.Left = horProportion - this.RestoreBounds.Width / 2;
                    // Packs the cursor point into one lParam, with X in the low 16 bits and Y in
                    // the high 16. For X 300 and Y 10 this is (10 << 16) | 300 = 655660.
                    int lParam = (int)((uint)lpPoint.X | (uint)lpPoint.Y << 16);
                    // Ends the current button press on the native side, then hands control to a
                    // system move command, so the restored window keeps following the mouse.
                    Win32Helper.SendMessage(this.CriticalHandle, Win32Message.WM_LBUTTONUP, (IntPtr)2, (IntPtr)lParam);
                    Win32Helper.SendMessage(this.CriticalHandle, Win32Message.WM_SYSCOMMAND, (IntPtr)61458, IntPtr.Zero);
                }                
            }
        }

        private void FetchDPI()
        {
            // The factors are read only once for the whole process. Windows later placed on
            // monitors with other scales reuse the first values.
            if (sDpiInitialized) return;
            
            // TransformToDevice maps DIPs to device pixels. M11 and M22 are the horizontal and
            // vertical scale factors.
            Matrix m = PresentationSource.FromVisual(this).CompositionTarget.TransformToDevice;
            sDpiXScale = m.M11;
            sDpiYScale = m.M22;
            sDpiInitialized = true;
        }

        static SizeGrip SelectSizingMode(Point mousePositionInThumb, Size thumbSize)
        {
            SizeGrip sizingMode;

            // Left or right bands are checked first, and the top or bottom test within them picks
            // a corner. For an 800×600 thumb, (2,300) gives Left, (798,2) gives TopRight, and
            // (400,598) gives Bottom.
            if (mousePositionInThumb.X <= cResizeMargin) //Left
            {
                if (mousePositionInThumb.Y <= cResizeMargin) //Top
                {
                    sizingMode = SizeGrip.TopLeft;
                }
                else if (mousePositionInThumb.Y >= (thumbSize.Height - cResizeMargin))//Bottom
                {
                    sizingMode = SizeGrip.BottomLeft;
                }
                else
                {
                    sizingMode = SizeGrip.Left;
                }
            }
            else if (mousePositionInThumb.X >= (thumbSize.Width - cResizeMargin))//Right
            {
                if (mousePositionInThumb.Y <= cResizeMargin) //Top
                {
                    sizingMode = SizeGrip.TopRight;
                }
                else if (mousePositionInThumb.Y >= (thumbSize.Height - cResizeMargin))//Bottom
                {
                    sizingMode = SizeGrip.BottomRight;
                }
                else
                {
                    sizingMode = SizeGrip.Right;
                }
            }
            else if (mousePositionInThumb.Y <= cResizeMargin) //Top
            {
                sizingMode = SizeGrip.Top;
            }
            else
            {
                // Every point not within the left, right or top band counts as Bottom. Because the
                // thumb is clipped to its edge frame, the only points left over are near the
                // bottom.
                sizingMode = SizeGrip.Bottom;
            }

            return sizingMode;
        }

        static Cursor SelectCursor(SizeGrip sizeGrip)
        {
            Cursor cursor;

            // Grips on opposite ends of one axis share a cursor. Opposite corners share a
            // diagonal: TopLeft and BottomRight use NWSE, and TopRight and BottomLeft use NESW.
            switch (sizeGrip)
            {
                case SizeGrip.Left:
                    cursor = Cursors.SizeWE;
                    break;
                case SizeGrip.TopLeft:
                    cursor = Cursors.SizeNWSE;
                    break;
                case SizeGrip.Top:
                    cursor = Cursors.SizeNS;
                    break;
                case SizeGrip.TopRight:
                    cursor = Cursors.SizeNESW;
                    break;
                case SizeGrip.Right:
                    cursor = Cursors.SizeWE;
                    break;
                case SizeGrip.BottomRight:
                    cursor = Cursors.SizeNWSE;
                    break;
                case SizeGrip.Bottom:
                    cursor = Cursors.SizeNS;
                    break;
                case SizeGrip.BottomLeft:
                    cursor = Cursors.SizeNESW;
                    break;
                default:
                    cursor = Cursors.Arrow;
                    break;
            }

            return cursor;
        }

        #endregion

        #region Dependency Property
        public bool IsToolWnd
        {
            // Read by OnApplyTemplate when the template is applied, so changing it later does not
            // attach or detach the resize handlers.
            get { return (bool)GetValue(IsToolWndProperty); }
            set { SetValue(IsToolWndProperty, value); }
        }

        public bool IsAppStateAware
        {
            get => (bool)GetValue(IsAppStateAwareProperty);
            set => SetValue(IsAppStateAwareProperty, value);
        }

        /// <summary>
        /// Defaults to false, so windows resize and show the system menu unless marked as tool
        /// windows.
        /// </summary>
        public static readonly DependencyProperty IsToolWndProperty =
            DependencyProperty.Register("IsToolWnd", typeof(bool), ThisType,
                                        new FrameworkPropertyMetadata(false));

        // Indicates that the app status should be listened and checked
        public static readonly DependencyProperty IsAppStateAwareProperty =
            DependencyProperty.Register("IsAppStateAware", typeof(bool), ThisType,
                                        new FrameworkPropertyMetadata(false, OnIsAppStateAwareChanged));

        private static void OnIsAppStateAwareChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
        {
            if (obj is DxWindow window)
            {
                // Only a change to true starts the listener. Setting the property back to false
                // does not stop it.
                if ((bool)eArgs.NewValue)
                {
                    window.StartAppStateListener();
                }
            }
        }

        #region App State Listener logic

        private DateListener? m_dateListener;
        private DxAppStateInfo m_appStateInfo;
        private bool m_awaitClosing;
        private int m_stateCounter;

        void StartAppStateListener()
        {
            // Resetting the counter to 0 means the immediate poll at the end of this method takes
            // the first-check path in OnSecondsChanged.
            m_stateCounter = 0;
            m_appStateInfo = new(Defines.ESysPrdName.DordeDor);
            // The listener is created and subscribed only once per window, even if IsAppStateAware
            // is switched on again.
            if (m_dateListener == null)
            {
                m_dateListener = new();
                m_dateListener.MinuteChanged += OnMinuteChanged;
                m_dateListener.SecondsChanged += OnSecondsChanged;
                m_dateListener.Start();
            }
            // Polls at once instead of waiting for the first tick.
            OnSecondsChanged(null, null);
        }

        private async void OnMinuteChanged(object? sender, EventArgs? e)
        {
            // Once a stopped state has been seen, the next minute tick closes the window when the
            // dispatcher is idle.
            if (m_awaitClosing)
            {
                await Task.CompletedTask;
                this.Dispatcher.InvokeForgetOnContextIdle(() => this.Close());
            }
        }

        private async void OnSecondsChanged(object? sender, EventArgs? e)
        {
            // After m_awaitClosing is set, no further polls run and the counter stops advancing.
            // The minute tick then handles the close.
            if (!m_awaitClosing)
            {
                var serviceState = m_appStateInfo.GetState();
                if (serviceState != Defines.ESvcState.Running)
                {
                    m_awaitClosing = true;
                    // A service that is not running at the very first check counts as locked. An
                    // error is shown and the window closes once the dialog returns.
                    if (m_stateCounter == 0)
                    {
                        await this.Dispatcher.InvokeResultOnInput(
                            () =>
                            {
                                DxDialog.ShowError("err_IsAppLocked");
                            });

                        this.Dispatcher.InvokeForgetOnInput(() => this.Close());
                    }
                    else
                    {
                        // A service that stops later gets an information message with the state
                        // name. For states other than Install and Stopped, state stays null and
                        // string.Format inserts an empty string.
                        string msg = Localizer.ResText.Current.errIsAppStopped;
                        string? state = null;
                        switch (serviceState) 
                        {
                            case Defines.ESvcState.Install:
                                state = "Installation";
                                break;
                            case Defines.ESvcState.Stopped:
                                state = "Stop";
                                break;

                        }
                        msg = string.Format(msg, state);
                        DxDialog.ShowInformation(msg);
                    }                    
                }
                m_stateCounter++;
            }
        }
        #endregion
        #endregion

    }

    /// <summary>
    /// Declares only a type reference and a parameterless constructor that defers to the DxChildWnd
    /// constructor.
    /// </summary>
    public class DxWizard : DxChildWnd
    {
        static readonly Type ThisType = typeof(DxWizard);
        
        public DxWizard() : base()
        {
        }
    }

}

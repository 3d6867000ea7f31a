/*
 * Drives a ScrollViewer from a separate scroll bar. Once a viewer is bound, the bar hides the
 * viewer's own bar for its orientation, binds its Maximum and ViewportSize to the viewer's
 * scrollable and viewport sizes, and keeps Value in step with the viewer's offset. Moving the bar
 * calls OnScroll, which scrolls the viewer; the viewer's ScrollChanged then feeds the offset back
 * into Value and decides visibility. A ListBox can be bound instead, and its inner ScrollViewer is
 * looked up and bound. Orientation must be set before binding, because it picks the axis.
 */
namespace IxmeFen.XamlControls
{
	using System;
	using System.Windows;
	using System.Windows.Data;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;

	using IxmeFen.WpfControls;

	/// <summary>A light weight ScrollBar.</summary>
	public class DxScrollBar : System.Windows.Controls.Primitives.ScrollBar
	{
		static Type ThisType = typeof(DxScrollBar);

		#region Data members

		/// <summary>
		/// Set by the first UpdateBindings call; it stops the scroll handlers and bindings from
		/// being added a second time.
		/// </summary>
		private Boolean m_hasHandler;

		#endregion Data members
		#region Construction

		#region BoundScrollViewer - The ScrollViewer instance attached to the scrollbar.

		public static readonly DependencyProperty BoundScrollViewerProperty =
			DependencyProperty.Register(
				nameof(BoundScrollViewer), typeof(ScrollViewer), ThisType,
				new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnBoundScrollViewerChanged))
				);

		public ScrollViewer BoundScrollViewer
		{
			get { return (ScrollViewer)GetValue(BoundScrollViewerProperty); }
			set { SetValue(BoundScrollViewerProperty, value); }
		}

		/// <summary>
		/// A null new value is ignored, so clearing BoundScrollViewer leaves the earlier handlers,
		/// bindings and hidden bar in place.
		/// </summary>
		static void OnBoundScrollViewerChanged(
			DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			DxScrollBar ctx = dpObj as DxScrollBar;

			if (ctx != null)
			{
				ScrollViewer scrollViewer = eArgs.NewValue as ScrollViewer;

				if (scrollViewer != null)
				{
					ctx.UpdateBindings();

					// Turn the primitive scrollbar off.
					if (ctx.Orientation == Orientation.Horizontal)
					{
						scrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
					}
					else
					{
						scrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
					}
				}
			}
		}

		#endregion BoundScrollViewer

		#region BoundListBox

		public static readonly DependencyProperty BoundListBoxProperty =
			DependencyProperty.Register(
				nameof(BoundListBox), typeof(ListBox), ThisType,
				new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnBoundListBoxChanged))
				);

		public ListBox BoundListBox
		{
			get { return (ListBox)GetValue(BoundListBoxProperty); }
			set { SetValue(BoundListBoxProperty, value); }
		}

		static void OnBoundListBoxChanged(
			DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			DxScrollBar ctx = dpObj as DxScrollBar;

			if (ctx != null)
			{
				ListBox listBox = eArgs.NewValue as ListBox;

				if (listBox != null)
				{
					// Whatever the visual-tree search returns goes through BoundScrollViewer's own
					// callback, and a null result changes no wiring.
					ctx.BoundScrollViewer =
						WpfFunc.UIHelper.FindVisualChild<ScrollViewer>(
							listBox, false, "");
				}
			}
		}

		#endregion

		#region NonScrollVisibility

		/// <summary>
		/// Gets or sets a the visibility state when
		///	ScrollViewer bars (a bound of the scrollbar) are not being used
		///	and the EnterPrise ScrollBar is bound to a scrollviewer.
		/// </summary>
		/// <remarks>
		/// Usually set to Collapsed or Visible.
		/// This is needed because when the user wants the ScrollViewer bars shown
		/// but doesn't want the DxScrollBar to be visible when the scrollviewer doesn't
		/// need them.
		/// </remarks>
		public static readonly DependencyProperty NonScrollVisibilityProperty =
			DependencyProperty.Register(
				nameof(NonScrollVisibility), typeof(Visibility), ThisType,
				new PropertyMetadata(Visibility.Collapsed)
				);

		public Visibility NonScrollVisibility
		{
			get { return (Visibility)GetValue(NonScrollVisibilityProperty); }
			set { SetValue(NonScrollVisibilityProperty, value); }
		}

		#endregion NonScrollVisibility

		public DxScrollBar()
		{
		}

		/// <summary>
		/// Orientation is assigned first because setting BoundScrollViewer runs its callback at
		/// once, and that callback reads Orientation to choose which bar to hide and which sizes to
		/// bind.
		/// </summary>
		public DxScrollBar(ScrollViewer scrollViewer, Orientation orientation)
		{
			Orientation		= orientation;
			BoundScrollViewer	= scrollViewer;
		}

		private void UpdateBindings()
		{
			if (!m_hasHandler)
			{
				AddHandler(ScrollEvent, new ScrollEventHandler(OnScroll));

				BoundScrollViewer.AddHandler(ScrollViewer.ScrollChangedEvent, new ScrollChangedEventHandler(OnBoundScrollChanged));

				// With Minimum at 0 and Maximum bound to the scrollable size, Value covers the
				// same range as the viewer's offsets. Example: extent 1000 and viewport 300 give
				// Maximum 700 and ViewportSize 300, which sizes the thumb.
				Minimum = 0;

                if (Orientation == Orientation.Horizontal)
				{
					SetBinding(
						MaximumProperty,
				        new Binding(ScrollViewer.ScrollableWidthProperty.Name)
						{
							Source = BoundScrollViewer,
							Mode = BindingMode.OneWay
						});

					SetBinding(
						ViewportSizeProperty,
				        new Binding(ScrollViewer.ViewportWidthProperty.Name)
						{
							Source = BoundScrollViewer,
							Mode = BindingMode.OneWay
						});
				}
				else
				{
					SetBinding(
						MaximumProperty, new Binding
						(
							ScrollViewer.ScrollableHeightProperty.Name)
						{
							Source = BoundScrollViewer,
							Mode = BindingMode.OneWay
						});

					SetBinding(
						ViewportSizeProperty, new Binding
						(
							ScrollViewer.ViewportHeightProperty.Name)
						{
							Source = BoundScrollViewer,
							Mode = BindingMode.OneWay
						});
				}

				// Fixed step sizes for the bar's page and line moves.
				LargeChange = 242;
				SmallChange = 16;
			}
			else
			{
				System.Diagnostics.Debugger.Break();
			}

			m_hasHandler = true;
		}
        #endregion Construction

        #region Update from ScrollViewer

        /// <summary>
        /// Runs for each ScrollChanged the viewer raises, including those caused by OnScroll, so
        /// Value is set back from the viewer's own offset.
        /// </summary>
        void OnBoundScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			if (Orientation == Orientation.Horizontal)
			{
				Value = e.HorizontalOffset;
				// When the content fits, NonScrollVisibility is used instead of Visible. Example:
				// viewport width 400 and extent width 350 give NonScrollVisibility, which is
				// Collapsed by default; an extent of 500 gives Visible.
				Visibility =
					BoundScrollViewer.ViewportWidth >= BoundScrollViewer.ExtentWidth ?
						NonScrollVisibility : Visibility.Visible;
			}
			else
			{
				Value = e.VerticalOffset;
				Visibility =
					BoundScrollViewer.ViewportHeight >= BoundScrollViewer.ExtentHeight ?
						NonScrollVisibility : Visibility.Visible;
			}
		}

		/// <summary>
		/// Pushes the new track value into the viewer, whose resulting ScrollChanged comes back
		/// through OnBoundScrollChanged.
		/// </summary>
		void OnScroll(object sender, ScrollEventArgs eArgs)
		{
			if (Orientation == Orientation.Horizontal)
			{
				BoundScrollViewer.ScrollToHorizontalOffset(eArgs.NewValue);
			}
			else
			{
				BoundScrollViewer.ScrollToVerticalOffset(eArgs.NewValue);
			}
		}

		#endregion Update from ScrollViewer
		#region RC

		/// <summary>
		/// The change callback is DxGrid's shared RC handler.
		/// </summary>
		public static readonly DependencyProperty RCProperty =
			DependencyProperty.Register(
				nameof(RC), typeof(RowCol), ThisType,
				new FrameworkPropertyMetadata(
					null, FrameworkPropertyMetadataOptions.None,
					new PropertyChangedCallback(DxGrid.OnRCPropertyChanged)
					) );

		public RowCol RC
		{
			get { return (RowCol)GetValue(RCProperty); }
			set { SetValue(RCProperty, value); }
		}

		#endregion

	}
}

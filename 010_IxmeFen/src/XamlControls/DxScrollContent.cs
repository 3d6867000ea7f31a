/*
 * Hosts content in a templated DxScrollViewer and, while IsAutoScale is on, asks that viewer to
 * fit its width by executing its FitWidthCmd. The viewer is taken from the template part in
 * OnApplyTemplate. The fit is then triggered by the control's SizeChanged, which
 * IsAutoScaleChanged attaches and detaches, and by the viewer's ScrollChanged, which is attached
 * only if IsAutoScale is already true when the template is applied. FormScale and ScrollOffsetY
 * only store values here; FormScale offers an overridable change hook.
 */
namespace IxmeFen.XamlControls
{
	using System;

	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;

	/// <summary>Represents a contol that scrolls 1 item at a time.</summary>
	[TemplatePart(Name = "PART_ScrollViewer", Type = typeof(DxScrollViewer))]
	public class DxScrollContent : DxContent
	{
		#region Construction

		static private readonly Type ThisType = typeof(DxScrollContent);

		#region PART_ScrollViewer

		internal static readonly DependencyProperty PART_ScrollViewerProperty =
			DependencyProperty.Register(
				nameof(PART_ScrollViewer), typeof(DxScrollViewer), ThisType,
				new UIPropertyMetadata(null)
				);

		#endregion PART_ScrollViewer
		#region FormScaleProperty

		public static readonly DependencyProperty FormScaleProperty =
			DependencyProperty.Register(
				nameof(FormScale), typeof(Double), ThisType,
				new UIPropertyMetadata(1.0, new PropertyChangedCallback(IsFormScaleChanged))
				);

		#endregion FormScaleProperty

		#region ScrollOffsetYProperty

		internal static readonly DependencyProperty ScrollOffsetYProperty =
			DependencyProperty.Register(
				nameof(ScrollOffsetY), typeof(Double), ThisType,
				new UIPropertyMetadata(0.0)
				);

		#endregion ScrollOffsetYProperty
		#region IsAutoScaleProperty

		internal static readonly DependencyProperty IsAutoScaleProperty =
			DependencyProperty.Register(
				nameof(IsAutoScale), typeof(Boolean), ThisType,
				new UIPropertyMetadata(false,new PropertyChangedCallback(IsAutoScaleChanged) )
				);

		#endregion IsAutoScaleProperty

		static DxScrollContent()
		{
			// Tell the framework to take XAML defaults.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				ThisType, new FrameworkPropertyMetadata(ThisType));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The explicit cast requires any part found under this name to be a DxScrollViewer.
			PART_ScrollViewer =
				 (DxScrollViewer)GetTemplateChild("PART_ScrollViewer");

            if (IsAutoScale)
            {
				// Subscribed only here, so the scroll-triggered fit depends on IsAutoScale being
				// true when the template is applied; turning it on later attaches only
				// SizeChanged.
				PART_ScrollViewer.ScrollChanged += OnScrollViewer_ScrollChanged;

                ApplyAutoScale();
			}
        }

		#region PART_ScrollViewer

		public DxScrollViewer PART_ScrollViewer
		{
			get
			{
				return (DxScrollViewer)GetValue(PART_ScrollViewerProperty);
			}
			set { SetValue(PART_ScrollViewerProperty, value); }
		}

		#endregion PART_ScrollViewer
		#region AutoScale

		private void OnScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ApplyAutoScale();
        }

        void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			ApplyAutoScale();
        }

        /// <summary>
        /// IsAutoScale is checked again because the ScrollChanged handler stays attached after it
        /// is turned off. The null-conditional calls make a missing viewer or command do nothing,
        /// and 1.0 is passed to FitWidthCmd as it is.
        /// </summary>
        private void ApplyAutoScale()
		{
			if (IsAutoScale)
			{
				PART_ScrollViewer?.FitWidthCmd?.Execute(1.0);
			}
		}

		#endregion AutoScale
		#region FormScale

		public Double FormScale
		{
			get { return (Double)GetValue(FormScaleProperty); }
			set { SetValue(FormScaleProperty, value); }
		}

		private static void IsFormScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (obj is DxScrollContent ctx)
			{
				ctx.IsFormScaleChanged((Double)eArgs.OldValue, (Double)eArgs.NewValue);
			}
		}

		/// <summary>
		/// Empty hook for subclasses; it receives the old and new FormScale after each change of
		/// the property.
		/// </summary>
		protected virtual void IsFormScaleChanged(Double oldValue, Double newValue)
		{
		}

		#endregion FormScale
		#region ScrollOffsetY

		public Double ScrollOffsetY
		{
			get { return (Double)GetValue(ScrollOffsetYProperty); }
			set { SetValue(ScrollOffsetYProperty, value); }
		}

		#endregion ScrollOffsetY

		#region IsAutoScale

		public Boolean IsAutoScale
		{
			get { return (Boolean)GetValue(IsAutoScaleProperty); }
			set { SetValue(IsAutoScaleProperty, value); }
		}

		private static void IsAutoScaleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
		{
			if (obj is DxScrollContent ctx)
			{
				ctx.IsAutoScaleChanged((Boolean)eArgs.OldValue, (Boolean)eArgs.NewValue);
			}
		}

		/// <summary>
		/// Detaching before attaching keeps toggling from stacking SizeChanged handlers. Turning it
		/// on fits at once instead of waiting for the next resize.
		/// </summary>
		protected virtual void IsAutoScaleChanged(Boolean oldValue, Boolean newValue)
		{
			if (oldValue)
			{
				this.SizeChanged -= OnSizeChanged;
			}

			if (newValue)
			{
				this.SizeChanged += OnSizeChanged;

				ApplyAutoScale();
			}
		}

		# endregion IsAutoScale

		#endregion Construction
	}
}

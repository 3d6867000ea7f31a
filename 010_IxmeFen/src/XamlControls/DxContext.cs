/*
 * Hosts at most one UIElement as both its logical and visual child, sizing itself to the child's
 * desired size and arranging the child over the whole final size. The element starts collapsed
 * through a local Visibility value. Assigning a non-null Child clears that value, so the element
 * then follows its style or default visibility. IsReadOnly and BoundVisibility are only stored
 * here; nothing in this class reads them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// Represent render area of data context.
	/// </summary>
	[System.Windows.Markup.ContentProperty(nameof(Child))]
	public class DxContext : System.Windows.FrameworkElement
	{
		private static readonly Type ThisType = typeof(DxContext);

		internal static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register("IsReadOnly", typeof(bool), ThisType, new PropertyMetadata(false));

		internal static readonly DependencyProperty BoundVisibilityProperty =
			DependencyProperty.Register("BoundVisibility", typeof(Visibility), ThisType, new PropertyMetadata(Visibility.Collapsed));

		static DxContext()
		{
		}
		public DxContext() : base()
		{
			// A local value, so the element stays hidden until a non-null Child clears it.
			SetValue(VisibilityProperty, Visibility.Collapsed);
		}

		/// <summary>
		/// Indicates whether its content is read only.
		/// </summary>
		public bool IsReadOnly
		{
			get { return (bool)GetValue(IsReadOnlyProperty); }
			set { SetValue(IsReadOnlyProperty, value); }
		}

		/// <summary>
		/// Holds visibility of current DataContext previously bound.
		/// </summary>
		public Visibility BoundVisibility
		{
			get { return (Visibility)GetValue(BoundVisibilityProperty); }
			set { SetValue(BoundVisibilityProperty, value); }
		}

		private UIElement m_child;

		/// <summary>
		/// The element the context renders; with a child the context is shown.
		/// </summary>
		public UIElement Child
		{
			get { return m_child; }
			set
			{
				// The old child is detached before the new one is attached, so a replaced element
				// never stays parented here.
				RemoveVisualChild(m_child);
				RemoveLogicalChild(m_child);
				m_child = value;
				AddLogicalChild(value);
				AddVisualChild(value);
				// Setting Child back to null does not collapse the element again; it just reports
				// no children and measures to zero.
				if (value != null) ClearValue(VisibilityProperty);
				InvalidateMeasure();
			}
		}

		protected override int VisualChildrenCount => m_child == null ? 0 : 1;

		/// <summary>
		/// The index is ignored because VisualChildrenCount is at most 1, so 0 is the only valid
		/// index.
		/// </summary>
		protected override Visual GetVisualChild(int index) => m_child;

		protected override System.Collections.IEnumerator LogicalChildren => (m_child == null ? Array.Empty<object>() : new object[] { m_child }).GetEnumerator();

		protected override Size MeasureOverride(Size availableSize)
		{
			m_child?.Measure(availableSize);
			// Without a child the desired size is 0 by 0.
			return m_child?.DesiredSize ?? new Size();
		}

		protected override Size ArrangeOverride(Size finalSize)
		{
			m_child?.Arrange(new Rect(finalSize));
			return finalSize;
		}
	}
}

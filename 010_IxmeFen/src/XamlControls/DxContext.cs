using System;
using System.Windows;
using System.Windows.Controls;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// Represent render area of data context.
	/// </summary>
	public class DxContext : System.Windows.FrameworkElement
	{
		private static readonly Type ThisType = typeof(DxContext);

		internal static readonly DependencyProperty IsReadOnlyProperty =
			DependencyProperty.Register("IsReadOnly", typeof(bool), ThisType, new PropertyMetadata(false));

		/// <summary>
		/// Defaults to Collapsed to match the element's own starting visibility.
		/// </summary>
		internal static readonly DependencyProperty BoundVisibilityProperty =
			DependencyProperty.Register("BoundVisibility", typeof(Visibility), ThisType, new PropertyMetadata(Visibility.Collapsed));

		static DxContext()
		{
		}
		public DxContext() : base()
		{
			// The element starts collapsed. It holds context values and never renders them.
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
	}
}

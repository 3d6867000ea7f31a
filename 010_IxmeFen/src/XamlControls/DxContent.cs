/*
 * Keeps the data context and visibility of a FrameworkElement content in step with this control's
 * own visibility, but only while NoContextOnHide is true and no ContentTemplateSelector is set.
 * Turning NoContextOnHide on subscribes to DataContextChanged and IsVisibleChanged. Those events,
 * content changes and InnerContext changes all lead to SetInnerDataContext. While visible, the
 * content receives InnerContext, or DataContext when InnerContext is null; while hidden, it is
 * collapsed and receives DefaultContext. RC changes are handled by DxGrid.OnRCPropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls
{
	/// <summary>
	/// Represent dynamic-template content.
	/// </summary>
	public class DxContent : ContentControl
	{
		private static readonly Type ThisType = typeof(DxContent);

		/// <summary>
		/// Property for setting data context for hidden content.
		/// </summary>
		public static readonly DependencyProperty NoContextOnHideProperty =
			DependencyProperty.Register("NoContextOnHide", typeof(bool), ThisType, new UIPropertyMetadata(false, OnNoContextOnHideChanged));

		/// <summary>
		/// Value handed to the content while this control is hidden; null unless set.
		/// </summary>
		internal static readonly DependencyProperty DefaultContextProperty =
			DependencyProperty.Register("DefaultContext", typeof(object), ThisType, new UIPropertyMetadata(null));

		/// <summary>
		/// Any change re-applies the content's context at once through OnInnerContextChanged, with
		/// no need to wait for a visibility or DataContext event.
		/// </summary>
		internal static readonly DependencyProperty InnerContextProperty =
			DependencyProperty.Register("InnerContext", typeof(object), ThisType, new UIPropertyMetadata(null, OnInnerContextChanged));

		/// <summary>
		/// Identifies the <see cref="RCProperty"/> property.
		/// </summary>
		public static readonly DependencyProperty RCProperty =
			DependencyProperty.Register("RC", typeof(RowCol), ThisType, new FrameworkPropertyMetadata(null, DxGrid.OnRCPropertyChanged));

		static DxContent()
		{
		}
		public DxContent() : base()
		{
			// The wrapper itself takes no keyboard focus and draws no focus rectangle.
			SetValue(UIElement.FocusableProperty, false);
			SetValue(FocusVisualStyleProperty, null);
		}

		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			// Runs on every content swap, so new content gets the right context and visibility at
			// once; SetInnerDataContext does nothing unless NoContextOnHide is set.
			SetInnerDataContext();
		}

		// Kills data context
		// 1. if NoContextOnHide is true
		// 2. if Content is a FrameworkElement
		private void SetInnerDataContext()
		{
			// A template selector turns the handling off entirely, and non-FrameworkElement
			// content is left untouched.
			if (NoContextOnHide && ContentTemplateSelector == null)
			{
				FrameworkElement context = (Content as FrameworkElement);
				if (context != null)
				{
					context.SetValue(UIElement.VisibilityProperty, (IsVisible ? Visibility.Visible : Visibility.Collapsed));
					// ?? binds tighter than ?:, so this reads IsVisible ? (InnerContext ??
					// DataContext) : DefaultContext; for example, visible with InnerContext null
					// gives the content this control's DataContext.
					context.SetValue(FrameworkElement.DataContextProperty, (IsVisible ? InnerContext ?? DataContext : DefaultContext));
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the data context of the content is replaced while hidden.
		/// </summary>
		public bool NoContextOnHide
		{
			get { return (bool)GetValue(NoContextOnHideProperty); }
			set { SetValue(NoContextOnHideProperty, value); }
		}

		private static void OnNoContextOnHideChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs e)
		{
			((DxContent)dpObj).OnNoContextOnHideChanged((bool)e.NewValue);
		}

		/// <summary>
		/// The callback only fires when the value actually changes, so handlers are never added
		/// twice; turning the flag on applies nothing until the next event.
		/// </summary>
		private void OnNoContextOnHideChanged(bool newValue)
		{
			if (newValue)
			{
				DataContextChanged += OnDataContextChanged;
				IsVisibleChanged += OnIsVisibleChanged;
			}
			else
			{
				DataContextChanged -= OnDataContextChanged;
				IsVisibleChanged -= OnIsVisibleChanged;
			}
		}

		public object DefaultContext
		{
			get { return GetValue(DefaultContextProperty); }
			set { SetValue(DefaultContextProperty, value); }
		}

		public object InnerContext
		{
			get { return GetValue(InnerContextProperty); }
			set { SetValue(InnerContextProperty, value); }
		}

		private static void OnInnerContextChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs e)
		{
			((DxContent)dpObj).SetInnerDataContext();
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			SetInnerDataContext();
		}

		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			SetInnerDataContext();
		}

		/// <summary>
		/// Gets RC.
		/// </summary>
		public RowCol RC
		{
			get { return (RowCol)GetValue(RCProperty); }
			set { SetValue(RCProperty, value); }
		}
	}
}

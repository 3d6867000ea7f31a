/*
 * Setting FocusFirst to true on a Control hooks its Loaded event. Once the control loads, focus
 * moves to the next element in tab order from that control.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxmeFen.XamlControls
{
	public class FocusBehavior : DependencyObject
	{
		private static readonly System.Type ThisType = typeof(FocusBehavior);

		public static readonly DependencyProperty FocusFirstProperty =
			DependencyProperty.RegisterAttached(
				"FocusFirst", typeof(bool), ThisType,
				new UIPropertyMetadata(false, OnFocusFirstChanged));
		public static bool GetFocusFirst(DependencyObject obj)
		{
			return (bool)obj.GetValue(FocusFirstProperty);
		}
		public static void SetFocusFirst(DependencyObject obj, bool value)
		{
			obj.SetValue(FocusFirstProperty, value);
		}
		public static void OnFocusFirstChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			if (obj is Control ctrl && (bool)e.NewValue)
			{
				// Removing the handler before adding it keeps at most one Loaded handler on the
				// control, even if this runs again.
				ctrl.Loaded -= OnControlLoaded;
				ctrl.Loaded += OnControlLoaded;
			}
		}
		private static void OnControlLoaded(object sender, RoutedEventArgs e)
		{
			if (sender is Control ctrl)
			{
				// Focus goes to the next element in traversal order from this control, not
				// necessarily to the control itself.
				ctrl.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
		}
	} //eoc
}

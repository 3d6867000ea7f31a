/*
 * Links a DxMenuBoxHost to the UserControl that contains it. When IsHost changes on a
 * DxMenuBoxHost, the callback finds the nearest logical UserControl ancestor with
 * UIHelper.FindLogicalParent. It then stores the host on that ancestor in the private HostCtrl
 * attached property.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfFunc;

namespace IxmeFen.XamlControls
{
	public class MenuBox : DependencyObject
	{
		private static readonly System.Type ThisType = typeof(MenuBox);

		public static readonly DependencyProperty IsHostProperty =
			DependencyProperty.RegisterAttached(
				"IsHost", typeof(bool), ThisType,
				new FrameworkPropertyMetadata(false, onIsHostChanged));
		public static bool GetIsHost(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsHostProperty);
		}
		public static void SetIsHost(DependencyObject obj, bool value)
		{
			obj.SetValue(IsHostProperty, value);
		}

		private static void onIsHostChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
		{
			// The callback ignores the new value, so a change to false also records the host. On
			// any element that is not a DxMenuBoxHost it does nothing.
			if (obj is DxMenuBoxHost ctrl)
			{
				UserControl path = UIHelper.FindLogicalParent<UserControl>(ctrl);
				SetHostCtrl(path, ctrl);
			}
		}

		/// <summary>
		/// Stored on the ancestor UserControl rather than on the host. Its getter and setter are
		/// private to this class.
		/// </summary>
		public static readonly DependencyProperty HostCtrlProperty =
			DependencyProperty.RegisterAttached(
				"HostCtrl", typeof(DxMenuBoxHost), ThisType,
				new FrameworkPropertyMetadata(null));
		private static DxMenuBoxHost GetHostCtrl(DependencyObject obj)
		{
			return (DxMenuBoxHost)obj.GetValue(HostCtrlProperty);
		}
		private static void SetHostCtrl(DependencyObject obj, DxMenuBoxHost value)
		{
			obj.SetValue(HostCtrlProperty, value);
		}
	} //eoc
}

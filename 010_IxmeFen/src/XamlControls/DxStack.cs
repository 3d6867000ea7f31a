/*
 * Stack panels that carry an RC value, with horizontal and vertical variants that fix the
 * StackPanel orientation when constructed; every change to RC is passed to DxGrid's shared
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls
{
	public class DxHStack : DxStack
	{
		private static readonly Type ThisType = typeof(DxHStack);

		// note: also headerless 'table' across
		public DxHStack() : base()
		{
			// Set as a local value, so a style setter for Orientation cannot override it, though a
			// value set in markup afterwards can.
			this.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
		}
	}

	public abstract class DxStack : StackPanel
	{
		private static readonly Type ThisType= typeof(DxStack);

		public DxStack()
		{
		}

		public RowCol RC 
        {	get { return (RowCol)GetValue(RCProperty); }
            set { SetValue(RCProperty, value); }
        }
        /// <summary>
        /// Defaults to null; DxGrid.OnRCPropertyChanged runs on every change, as it does for the
        /// other controls registering RC.
        /// </summary>
        public static readonly DependencyProperty RCProperty =
            DependencyProperty.Register("RC", typeof(RowCol), ThisType,
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
            DxGrid.OnRCPropertyChanged));
   }

	public class DxVStack : DxStack
	{
		private static readonly Type ThisType = typeof(DxVStack);

		// note: also headerless 'tble' down
		public DxVStack() : base()
		{
			// Vertical is already StackPanel's default; setting it locally still blocks style
			// setters from changing it.
			this.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);
		}
	}
}

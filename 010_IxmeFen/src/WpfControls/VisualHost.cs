/*
 * Hosts one Visual as the element's only visual child, reporting one child when Visual is set and
 * none when it is null.
 */
using System.Windows;
using System.Windows.Media;

namespace IxmeFen.WpfControls
{
	/// <summary>
	/// 
	/// See: https://learn.microsoft.com/en-us/dotnet/desktop/wpf/graphics-multimedia/how-to-host-visuals-in-a-container
	/// </summary>
	public class VisualHost : FrameworkElement
	{
		public Visual Visual { get; set; }
		protected override int VisualChildrenCount => this.Visual == null ? 0 : 1;
		protected override Visual GetVisualChild(int index) => this.Visual;
	}
}

/*
 * Subclasses the Barcode128 control only to change its default size to 124 by 42, through metadata
 * overrides in the static constructor.
 */
using System.Windows;

namespace IxmeFen.XamlControls
{
	public class Bc128 : AlriRio.BarcodeLib.XAML.Barcode128
	{
		private static readonly System.Type ThisType = typeof(Bc128);
		static Bc128()
		{
			WidthProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(124.0));
			HeightProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(42.0));
		}
	} //eoc
}

/*
 * A DxGrid subtype that sets DefaultStyleKey to its own type, so it picks up the style keyed by
 * that type.
 */
using System;
using System.Windows;

namespace IxmeFen.XamlControls
{
	public class DxMenuBoxItem : DxGrid
	{
		static DxMenuBoxItem()
		{
			DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
		}

		public DxMenuBoxItem()
		{
		}

		private static readonly Type ThisType = typeof(DxMenuBoxItem);
	}
}

/*
 * A transparent, non-focusable DxVStack that marks itself with MenuBox.IsHostProperty once
 * initialized and swaps in the DxMenuBoxItem it is given.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace IxmeFen.XamlControls
{
	public class DxMenuBoxHost : DxVStack
	{
		static DxMenuBoxHost()
		{
			FocusableProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(false));
			BackgroundProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(Brushes.Transparent));
			FocusVisualStyleProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(null));
		}

		protected override void OnInitialized(EventArgs e)
		{
			base.OnInitialized(e);
			SetValue(MenuBox.IsHostProperty, true);
		}

		public void SetMenuBox(DxMenuBoxItem newBoxItem)
		{
			// Passing the item that is already the first child does nothing. Another item or null
			// clears the children only when the first child is a DxMenuBoxItem, and then a
			// non-null item is added.
			if(Children.Count > 0)
			{
				if(Children[0] is DxMenuBoxItem boxItem)
				{
					if(boxItem == newBoxItem) return;

					Children.Clear();
				}
			}
			if(newBoxItem != null)
			{
				Children.Add(newBoxItem);
			}
		}

		public DxMenuBoxHost()
		{
		}

		private static readonly Type ThisType = typeof(DxMenuBoxHost);
	}
}

/*
 * A grid used as a status bar whose static constructor changes only this type's defaults: a
 * one-unit top margin and inverse colouring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls
{
	/// <summary>Grid-based status bar with inverse colouring by default</summary>
	public class DxStatusbar : DxGrid
	{
		private static readonly Type ThisType = typeof(DxStatusbar);

        static DxStatusbar()
        {
            FrameworkElement.MarginProperty.OverrideMetadata(ThisType,
                new FrameworkPropertyMetadata(new Thickness(0, 1, 0, 0)));
			// Only the default changes, so an explicit IsInverse value still wins.
			DxCtrlEditBase<Control>.IsInverseProperty.OverrideMetadata(ThisType, new PropertyMetadata(true));
        }

        public DxStatusbar(): base()
		{
		}

	}
}

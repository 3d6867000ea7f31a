/*
 * Keeps the list box's SelectedItems and an outside collection, MultipleItems, matching in both
 * directions. Assigning MultipleItems subscribes to that collection's CollectionChanged and to the
 * box's own SelectionChanged, then copies the outside items into the selection once. Each handler
 * clears its target and refills it from the other side. m_withinMultiSync stops a refill from
 * echoing back to where it came from.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfControls;

namespace IxmeFen.XamlControls
{
	public class DxListBox : ListBox
	{
		private static readonly Type ThisType = typeof(DxListBox);

		static DxListBox()
		{
			// For this type, virtualization is off by default, so the panel creates a container
			// for every item and not only for the visible ones. Pixel snapping is on by default.
			VirtualizingStackPanel.IsVirtualizingProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(false));
			SnapsToDevicePixelsProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(true));
		}

		#region Custom Properties
		public INotifyCollectionChanged MultipleItems
		{
			get { return (INotifyCollectionChanged)GetValue(MultipleItemsProperty); }
			set { SetValue(MultipleItemsProperty, value); }
		}
		public static readonly DependencyProperty MultipleItemsProperty =
			DependencyProperty.Register("MultipleItems", typeof(INotifyCollectionChanged), ThisType,
				new UIPropertyMetadata(null, OnMultipleItemsChanged));

		private static void OnMultipleItemsChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs e)
		{
			((DxListBox)dpObj).OnMultipleItemsChanged((INotifyCollectionChanged)e.OldValue, (INotifyCollectionChanged)e.NewValue);
		}
		private void OnMultipleItemsChanged(INotifyCollectionChanged oldValue, INotifyCollectionChanged newValue)
		{
			if(oldValue != null)
			{
				oldValue.CollectionChanged -= this.onSelectionExternalChanged;
				SelectionChanged -= this.onSelectionInternalChanged;
			}
			if(newValue != null)
			{
				newValue.CollectionChanged += this.onSelectionExternalChanged;
				SelectionChanged += this.onSelectionInternalChanged;
				// A synthetic Reset makes the selection match the new collection's current
				// contents at once, without waiting for the collection's first change.
				this.onSelectionExternalChanged(newValue, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}
		private void onSelectionExternalChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Adding to SelectedItems raises SelectionChanged, and with the flag set
			// onSelectionInternalChanged returns at once. For example, an outside list [A, B]
			// gives the selection [A, B] without MultipleItems being cleared partway through the
			// copy.
			if(!m_withinMultiSync)
			{
				m_withinMultiSync = true;
				// The sender must itself be an IList; a notifying collection that is not a list is
				// ignored.
				if(sender is IList internalItems)
				{
					if(SelectedItems is IList selectedItems)
					{
						selectedItems.Clear();
						for(var i = 0; i < internalItems.Count; i++)
						{
							selectedItems.Add(internalItems[i]);
						}
					}
				}
				m_withinMultiSync = false;
			}
		}
		private void onSelectionInternalChanged(object sender, SelectionChangedEventArgs e)
		{
			if(!m_withinMultiSync)
			{
				m_withinMultiSync = true;
				if(SelectedItems is IList selectedItems)
				{
					if(MultipleItems is IList externalItems)
					{
						externalItems.Clear();
						for(var i = 0; i < selectedItems.Count; i++)
						{
							externalItems.Add(selectedItems[i]);
						}
					}
				}
				m_withinMultiSync = false;
			}
		}

		private bool m_withinMultiSync = false;

		public RowCol RC
		{
			get { return (RowCol)GetValue(RCProperty); }
			set { SetValue(RCProperty, value); }
		}
		public static readonly DependencyProperty RCProperty =
			DependencyProperty.Register("RC", typeof(RowCol), ThisType,
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, DxGrid.OnRCPropertyChanged));
		#endregion
	}
}

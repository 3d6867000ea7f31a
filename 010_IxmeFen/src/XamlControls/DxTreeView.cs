/*
 * A TreeView whose SelectedItem is mirrored into a CurrentItem dependency property. Setting
 * CurrentItem from outside selects or deselects the matching item container. Every level uses
 * DxTreeViewItem containers, which work out their own depth lazily on first read. Columns and RC
 * extend the tree for column display, and RC is routed to DxGrid's handler.
 */
using System.Windows;
using System.Windows.Controls;
using IxmeFen.WpfControls;
namespace IxmeFen.XamlControls {
#region Class DxTreeView
/// <summary>
/// TreeView control.</summary>
/// <remarks>
/// Wraps System.Windows.Controls.TreeView.
/// </remarks>
public class DxTreeView : TreeView
{
#region Members
private static readonly System.Type ThisType = typeof(DxTreeView);
/// <summary>
/// Stays null until Columns is first read; HasColumns checks it without creating it.
/// </summary>
GridViewColumnCollection m_columns;
#endregion
#region Dependency Property
internal static readonly DependencyProperty AllowsColumnReorderProperty = DependencyProperty.Register("AllowsColumnReorder", typeof(bool), ThisType, new UIPropertyMetadata(false));
internal static readonly DependencyProperty CurrentItemProperty = DependencyProperty.Register("CurrentItem", typeof(object), ThisType, new UIPropertyMetadata(null, new PropertyChangedCallback(OnCurrentItemChanged)));
/// <summary>
/// RC changes are handled by DxGrid.OnRCPropertyChanged.
/// </summary>
public static readonly DependencyProperty RCProperty = DependencyProperty.Register("RC", typeof(RowCol), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, new PropertyChangedCallback(DxGrid.OnRCPropertyChanged)));
#endregion
static DxTreeView()
{
	FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
}
public DxTreeView() => SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(OnSelectedItemChanged);

/// <summary>
/// Copies the selection into CurrentItem. OnCurrentItemChanged then finds the container already
/// selected and leaves it alone.
/// </summary>
private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) => SetValue(CurrentItemProperty, SelectedItem);
/// <summary>
/// DxTreeViewItem containers here and in DxTreeViewItem keep the same item type at every depth.
/// </summary>
protected override DependencyObject GetContainerForItemOverride() => new DxTreeViewItem();
protected override bool IsItemItsOwnContainerOverride(object item) => item is DxTreeViewItem;

//// Characteristics ////

// Columns
public bool HasColumns { get => m_columns?.Count > 0; }
/// <summary>
/// Created lazily on first access.
/// </summary>
public GridViewColumnCollection Columns { get => m_columns ??= new GridViewColumnCollection(); }

#region Public Properties

// AllowsColumnReorder

public bool AllowsColumnReorder { get => (bool)GetValue(AllowsColumnReorderProperty); set => SetValue(AllowsColumnReorderProperty, value); }

// CurrentItem

public object CurrentItem {
	get => GetValue(CurrentItemProperty);
	set => SetValue(CurrentItemProperty, value);
}
private static void OnCurrentItemChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs e)
{
	((DxTreeView)dpObj).OnCurrentItemChanged(e.OldValue, e.NewValue);
}
// https://stackoverflow.com/questions/1285861/databinding-treeview-selecteditem-in-wpf
private void OnCurrentItemChanged(object oldValue, object newValue)
{
	// Objects are compared by reference here.
	if (oldValue != newValue)
	{
		if (newValue == null)
		{
			// This generator only knows the tree's direct items, so for a nested item, or one
			// without a generated container, the result is null and nothing changes.
			var tvi = (TreeViewItem)ItemContainerGenerator.ContainerFromItem(oldValue);
			if (tvi?.IsSelected == true)
			{
				tvi.IsSelected = false;
			}
		}
		else
		{
			var tvi = (TreeViewItem)ItemContainerGenerator.ContainerFromItem(newValue);
			if (tvi?.IsSelected == false)
			{
				tvi.IsSelected = true;
			}
		}
	}
}

// RC

public RowCol RC { get => (RowCol)GetValue(RCProperty); set => SetValue(RCProperty, value); }

#endregion
}
#endregion
#region Class DxTreeViewItem
public class DxTreeViewItem : TreeViewItem
{
	/// <summary>
	/// -1 marks the level as not yet computed.
	/// </summary>
	int m_treeLevel = -1;
	private static readonly System.Type ThisType = typeof(DxTreeViewItem);
	static DxTreeViewItem()
	{
		FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(ThisType, new FrameworkPropertyMetadata(ThisType));
	}
	protected override DependencyObject GetContainerForItemOverride() => new DxTreeViewItem();
	protected override bool IsItemItsOwnContainerOverride(object item) => item is DxTreeViewItem;
	public int TreeLevel
	{
		get
		{
			if (m_treeLevel == -1)
			{
				// Only a DxTreeViewItem parent counts. A top-level item's parent is the tree, so
				// it stays at -1 and is recomputed on every read. Its children get -1 + 1 = 0, and
				// grandchildren get 1.
				if (ItemsControlFromItemContainer(this) is DxTreeViewItem parent)
				{
					m_treeLevel = parent?.TreeLevel + 1 ?? 0;
				}
			}
			return m_treeLevel;
		}
	}
}
#endregion
}	// namespace IxmeFen.XamlControls

// Stand-in for GongSolutions.Wpf.DragDrop, which the package registry here does not serve: the
// attached properties and handler interfaces 011's TxTable sets, and a plain row drag within one
// ItemsControl (mouse down and move starts it, a drop moves the item in the ItemsSource and then
// tells the drag handler). No adorners, no scrolling while dragging.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
  public interface IDragInfo
  {
    object Data { get; set; }
    DragDropEffects Effects { get; set; }
    IEnumerable SourceItems { get; }
  }

  public interface IDropInfo
  {
    object Data { get; }
    object TargetItem { get; }
  }

  public interface IDragSource
  {
    void StartDrag(IDragInfo dragInfo);
    bool CanStartDrag(IDragInfo dragInfo);
    void Dropped(IDropInfo dropInfo);
    void DragDropOperationFinished(DragDropEffects operationResult, IDragInfo dragInfo);
    void DragCancelled();
    bool TryCatchOccurredException(Exception exception);
  }

  internal class DragInfo : IDragInfo
  {
    public object Data { get; set; }
    public DragDropEffects Effects { get; set; }
    public IEnumerable SourceItems { get; init; }
  }

  internal record DropInfo(object Data, object TargetItem) : IDropInfo;

  public static class DragDrop
  {
    public static readonly DependencyProperty IsDragSourceProperty = Register("IsDragSource", typeof(bool), false, OnIsDragSourceChanged);
    public static readonly DependencyProperty IsDropTargetProperty = Register("IsDropTarget", typeof(bool), false, OnIsDropTargetChanged);
    /// <summary>
    /// DragDirectlySelectedOnly, the adorner settings and DropTargetScrollViewer are stored but
    /// never read in this stub, while the library acts on them.
    /// </summary>
    public static readonly DependencyProperty DragDirectlySelectedOnlyProperty = Register("DragDirectlySelectedOnly", typeof(bool), false);
    public static readonly DependencyProperty ShowAlwaysDropTargetAdornerProperty = Register("ShowAlwaysDropTargetAdorner", typeof(bool), false);
    public static readonly DependencyProperty SelectDroppedItemsProperty = Register("SelectDroppedItems", typeof(bool), false);
    public static readonly DependencyProperty DropTargetAdornerBrushProperty = Register("DropTargetAdornerBrush", typeof(Brush), null);
    public static readonly DependencyProperty DropTargetScrollViewerProperty = Register("DropTargetScrollViewer", typeof(ScrollViewer), null);
    public static readonly DependencyProperty DragHandlerProperty = Register("DragHandler", typeof(IDragSource), null);

    private static readonly DependencyProperty DragStartProperty = Register("DragStart", typeof(Point?), null);

    private static DependencyProperty Register(string name, Type type, object defValue, PropertyChangedCallback changed = null)
      => DependencyProperty.RegisterAttached(name, type, typeof(DragDrop), new PropertyMetadata(defValue, changed));

    private static void OnIsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Only an ItemsControl gets drag handling here; the library accepts any UIElement as a drag
      // source.
      if (d is not ItemsControl items) return;
      items.PreviewMouseLeftButtonDown -= OnMouseDown;
      items.PreviewMouseMove -= OnMouseMove;
      if ((bool)e.NewValue)
      {
        items.PreviewMouseLeftButtonDown += OnMouseDown;
        items.PreviewMouseMove += OnMouseMove;
      }
    }

    private static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is not ItemsControl items) return;
      items.AllowDrop = (bool)e.NewValue;
      items.Drop -= OnDrop;
      if ((bool)e.NewValue) items.Drop += OnDrop;
    }

    private static void OnMouseDown(object sender, MouseButtonEventArgs e)
      => ((DependencyObject)sender).SetValue(DragStartProperty, e.GetPosition((IInputElement)sender));

    private static void OnMouseMove(object sender, MouseEventArgs e)
    {
      var items = (ItemsControl)sender;
      if (e.LeftButton != MouseButtonState.Pressed || items.GetValue(DragStartProperty) is not Point start) return;
      var delta = e.GetPosition(items) - start;
      if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance) return;
      items.ClearValue(DragStartProperty);

      var handler = (IDragSource)items.GetValue(DragHandlerProperty);
      var selected = items is ListBox list ? list.SelectedItems : null;
      var dragInfo = new DragInfo { SourceItems = selected ?? Array.Empty<object>() };
      // Without a DragHandler no drag starts here, whereas the library then falls back to its
      // default drag handler.
      if (handler == null || !handler.CanStartDrag(dragInfo)) return;
      handler.StartDrag(dragInfo);
      if (dragInfo.Data == null || dragInfo.Effects == DragDropEffects.None) return;
      try
      {
        var result = System.Windows.DragDrop.DoDragDrop(items, new DataObject(typeof(DragInfo), dragInfo), dragInfo.Effects);
        if (result == DragDropEffects.None) handler.DragCancelled();
        else handler.DragDropOperationFinished(result, dragInfo);
      }
      catch (Exception ex) when (handler.TryCatchOccurredException(ex))
      {
      }
    }

    /// <summary>Moves the dragged item to the place of the item it is dropped on, then tells the drag handler.</summary>
    private static void OnDrop(object sender, DragEventArgs e)
    {
      var items = (ItemsControl)sender;
      if (e.Data.GetData(typeof(DragInfo)) is not DragInfo dragInfo) return;
      var target = (e.OriginalSource as DependencyObject) is { } hit ? items.ContainerFromElement(hit) : null;
      object targetItem = target == null ? null : items.ItemContainerGenerator.ItemFromContainer(target);
      var list = items.ItemsSource as IList ?? (items.ItemsSource as ICollectionView)?.SourceCollection as IList;
      // The drop always moves the item within this control's own list; the library instead hands
      // the drop to a drop handler, its default one if none is set.
      if (list != null && targetItem != null && !ReferenceEquals(targetItem, dragInfo.Data))
      {
        int from = list.IndexOf(dragInfo.Data), to = list.IndexOf(targetItem);
        if (from < 0 || to < 0) return;
        list.RemoveAt(from);
        list.Insert(to, dragInfo.Data);
        if ((bool)items.GetValue(SelectDroppedItemsProperty) && items is Selector selector) selector.SelectedItem = dragInfo.Data;
        ((IDragSource)items.GetValue(DragHandlerProperty))?.Dropped(new DropInfo(dragInfo.Data, targetItem));
      }
      e.Handled = true;
    }
  }
}

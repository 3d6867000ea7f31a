/*
 * Adds file drag-and-drop to any FrameworkElement through two attached properties.
 * IsFileDragDropEnabled hooks or unhooks the element's DragOver and Drop events.
 * FileDragDropTarget names an IFileDragDropTarget that receives the dropped file paths. Both event
 * handlers go through GetFileDropList, which returns the target and the paths only when both are
 * present.
 */
using System.Windows;
using IxmeFen.Mvvm;

namespace IxmeFen.XamlControls
{
	public class FileDropBehavior : DependencyObject
	{
		private static readonly System.Type ThisType = typeof(FileDropBehavior);

		public static readonly DependencyProperty IsFileDragDropEnabledProperty =
			DependencyProperty.RegisterAttached(
				"IsFileDragDropEnabled", typeof(bool), ThisType,
				new PropertyMetadata(false, OnIsFileDragDropEnabledChanged));
		public static bool GetIsFileDragDropEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsFileDragDropEnabledProperty);
		}
		public static void SetIsFileDragDropEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFileDragDropEnabledProperty, value);
		}
		public static void OnIsFileDragDropEnabledChanged(DependencyObject obj, DependencyPropertyChangedEventArgs eArgs)
		{
			// WPF calls this only when the value actually changes. Setting true twice therefore
			// does not hook the handlers twice.
			if ((bool)eArgs.NewValue)
			{
				if (obj is FrameworkElement elPnl)
				{
					elPnl.DragOver += OnFileDragOver;
					elPnl.Drop += OnFileDragDrop;
				}
			}
			else if (obj is FrameworkElement elOff)
			{
				elOff.DragOver -= OnFileDragOver;
				elOff.Drop -= OnFileDragDrop;
			}
		}

		public static readonly DependencyProperty FileDragDropTargetProperty =
			DependencyProperty.RegisterAttached(
				"FileDragDropTarget", typeof(object), ThisType,
				new PropertyMetadata(null));
		public static object GetFileDragDropTarget(DependencyObject obj)
		{
			return obj.GetValue(FileDragDropTargetProperty);
		}
		public static void SetFileDragDropTarget(DependencyObject obj, object value)
		{
			obj.SetValue(FileDragDropTargetProperty, value);
		}

		private static void OnFileDragOver(object sender, DragEventArgs eArgs)
		{
			// The copy cursor shows, and the event is marked handled, only when a target and a
			// file list both exist. Otherwise the effect is None and the event is left for other
			// handlers.
			bool hasFl = GetFileDropList(sender, eArgs).Item1 != null;
			eArgs.Effects = hasFl ? DragDropEffects.Copy : DragDropEffects.None;
			eArgs.Handled = hasFl;
		}
		private static void OnFileDragDrop(object sender, DragEventArgs eArgs)
		{
			(IFileDragDropTarget target, var list)
				= GetFileDropList(sender, eArgs);
			// The target is null whenever no file list was found, so such a drop does nothing.
			target?.OnFileDrop(list);
		}
		private static (IFileDragDropTarget, string[]) GetFileDropList(
			object sender, DragEventArgs eArgs)
		{
			if (sender is DependencyObject depObj)
			{
				// The target is read from the sender itself. It therefore has to be set on the
				// same element that enables dropping.
				var target = depObj.GetValue(FileDragDropTargetProperty) as IFileDragDropTarget;
				if (target != null &&
					eArgs.Data.GetDataPresent(DataFormats.FileDrop) &&
					eArgs.Data.GetData(DataFormats.FileDrop) is string[] list)
				{
					return (target, list);
				}
			}
			// Data that is not a file drop, a missing target, or a sender that is not a
			// DependencyObject all end here.
			return (null, null);
		}
	} //eoc
}

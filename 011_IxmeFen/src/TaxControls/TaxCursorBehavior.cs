/*
 * Turns navigation keys pressed in tax form controls into focus moves and scrolling. OnKeyDown
 * sorts each key into a line, page or edge move and passes it to MoveFocusLine, MoveFocusPage or
 * MoveFocusEdge. Page and edge moves follow the PredictFocus chain, then scroll the enclosing
 * ScrollViewer found by GetCurrentScrollViewer. Line moves try a neighbouring table cell first,
 * then a position search over ITxCtrl children of a popup or edit layer, then PredictFocus, then
 * sibling cells of a parent Grid; the position search keeps its candidates in static fields shared
 * by all calls.
 */
using IxmeFen.TaxDefines;
using IxmeFen.WpfFunc;
using IxmeFen.WpfTax;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace IxmeFen.TaxControls
{
	public class TaxCursorBehavior : DependencyObject
	{
		#region Property/Event

		// ScrollView
		static readonly Type ThisType = typeof(TaxCursorBehavior);
		/// <summary>
		/// Inherits down the element tree, so a viewer set on a container is seen by every
		/// descendant; GetCurrentScrollViewer relies on this when it stores a viewer it found on a
		/// FixedPage.
		/// </summary>
		public static readonly DependencyProperty ScrollViewProperty = DependencyProperty.RegisterAttached("ScrollView", typeof(ScrollViewer), ThisType, new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
		[AttachedPropertyBrowsableForType(typeof(System.Windows.Controls.Control)), AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static ScrollViewer GetScrollView(DependencyObject obj) { return (ScrollViewer)obj.GetValue(ScrollViewProperty); }
		public static void SetScrollView(DependencyObject obj, ScrollViewer value) { obj.SetValue(ScrollViewProperty, value); }

		#endregion
		#region Event

		/// <summary>
		/// If focus is on an element that is not an ITxCtrl, the key is marked handled, and so
		/// swallowed, unless the element is a ListBoxItem, TextBox or MenuItem. An ITxCtrl that is
		/// not a FrameworkElement, or one flagged as a dialog control, is left alone.
		/// </summary>
		internal static void OnKeyDown(object sender, KeyEventArgs e)
		{
			var direction = FocusNavigationDirection.Next;
			bool isRelayCtrl = false;
			bool isPageScroll = false;
			bool isEdgeScroll = false;
			bool ignore = false;

			var focusedCtrl = Keyboard.FocusedElement as ITxCtrl;
			var focusedElem = Keyboard.FocusedElement as FrameworkElement;
			if (focusedCtrl == null || focusedElem == null)
			{
				if (focusedCtrl == null)
				{
					bool handle = true;
					handle &= !(focusedElem is System.Windows.Controls.ListBoxItem);
					handle &= !(focusedElem is System.Windows.Controls.TextBox);
					handle &= !(focusedElem is System.Windows.Controls.MenuItem);
					e.Handled = handle;
				}
				return;
			}
			else if (focusedCtrl != null && focusedCtrl.IsDialogCtrl)
				return;
			
			// Home/End become vertical edge moves and PageUp/PageDown vertical page moves, while
			// the arrows are line moves; Tab is flagged so it returns unhandled below, and any
			// other key returns at once.
			switch (e.Key)
			{
				case Key.Home:
					direction = FocusNavigationDirection.Up;
					isRelayCtrl = true;
					isEdgeScroll = true;
					break;
				case Key.End:
					direction = FocusNavigationDirection.Down;
					isRelayCtrl = true;
					isEdgeScroll = true;
					break;
				case Key.Left:
					direction = FocusNavigationDirection.Left;
					break;
				case Key.Right:
					direction = FocusNavigationDirection.Right;
					break;
				case Key.PageUp:
					direction = FocusNavigationDirection.Up;
					isRelayCtrl = true;
					isPageScroll = true;
					break;
				case Key.Up:
					direction = FocusNavigationDirection.Up;
					isRelayCtrl = true;
					break;
				case Key.PageDown:
					direction = FocusNavigationDirection.Down;
					isRelayCtrl = true;
					isPageScroll = true;
					break;
				case Key.Down:
					direction = FocusNavigationDirection.Down;
					isRelayCtrl = true;
					break;
				case Key.Tab:
					ignore = true;
					break;
				default:
					return;
			}
			// Auto-repeat of Home, End, PageUp or PageDown is left unhandled, so holding the key
			// gives a single jump.
			if (isEdgeScroll | isPageScroll)
			{
				if (e.IsRepeat)
					return;
			}

			var taxCell = focusedCtrl?.CellContext;
			var combo = focusedElem as ComboBox;
			if (ignore)
				return;
			// While a ComboBox list is open, the keys stay with the drop-down.
			if (combo == null || !combo.IsDropDownOpen)
			{
				if (isRelayCtrl | ignore | taxCell != null)
				{
					// Shift turns PageUp/PageDown into a jump to the first or last control, like
					// Home/End; Ctrl swallows the key with no move.
					if (isPageScroll)
					{
						var isShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
						var isControl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
						var isAlt = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
						if (isShift)
						{
							isEdgeScroll = true;
							isPageScroll = false;
						}
						else if (isControl)
						{
							e.Handled = true;
							return;
						}
					}
					if (isPageScroll)
					{
						MoveFocusPage(focusedElem, direction, 0);
						e.Handled = true;
					}
					else if (isEdgeScroll)
					{
						MoveFocusEdge(focusedElem, direction);
						e.Handled = true;
					}
					else
						e.Handled = MoveFocusLine(focusedElem, direction, taxCell);
				}
				else if (!isRelayCtrl && taxCell == null)
					e.Handled = MoveFocusLine(focusedElem, direction, taxCell);
			}
		}

		/// <summary>
		/// Moves focus about one screen. It follows PredictFocus until the next element is missing
		/// or not displayed in the viewer, with controlPrev trailing the stop point. At the end of
		/// the chain it moves from controlPrev and scrolls to the edge. If at most one more visible
		/// element was found (controlPrev is still the start), it scrolls a page and queues a retry
		/// on the dispatcher; entranceCount stops the retries after two, as 0 → 1 → 2 returns.
		/// </summary>
		private static void MoveFocusPage(FrameworkElement focusedControl, FocusNavigationDirection direction, int entranceCount)
		{
			var curScrollViewer = GetCurrentScrollViewer(focusedControl);
			if (curScrollViewer == null || entranceCount > 1)
				return;

			bool flag = true;
			var controlPrev = focusedControl;
			var controlCurr = focusedControl;
			var controlNext = focusedControl;

			flag = true;
			while (flag)
			{
				controlPrev = controlCurr;
				controlCurr = controlNext;
				controlNext = (FrameworkElement)controlNext.PredictFocus(direction);
				if (controlNext == null || !ScrollViewerExtension.IsDisplayed(curScrollViewer, controlNext, true))
					flag = false;
			}
			if (controlNext == null)
			{
				ControlExtensions.DxMoveFocus(controlPrev, direction);
				ScrollPage(focusedControl, direction, true);
			}
			else if (controlPrev == focusedControl)
			{
				ScrollPage(focusedControl, direction, false);
				DispatcherExtension.InvokeForgetOnInput(curScrollViewer.Dispatcher, () =>
				{
					MoveFocusPage(focusedControl, direction, ++entranceCount);
				});
			}
			else
				ControlExtensions.DxMoveFocus(controlPrev, direction);
		}

		/// <summary>
		/// Follows PredictFocus until it returns null, with no visibility check, then moves focus
		/// from controlPrev and scrolls the viewer to its top or bottom.
		/// </summary>
		private static void MoveFocusEdge(FrameworkElement focusedControl, FocusNavigationDirection direction)
		{
			bool flag = true;
			var controlPrev = focusedControl;
			var controlCurr = focusedControl;
			var controlNext = focusedControl;
			while (flag)
			{
				controlPrev = controlCurr;
				controlCurr = controlNext;
				controlNext = (FrameworkElement)controlNext.PredictFocus(direction);
				if (controlNext == null)
					flag = false;
			}
			ControlExtensions.DxMoveFocus(controlPrev, direction);
			ScrollPage(focusedControl, direction, true);
		}

		/// <summary>
		/// Returns whether the key was consumed. A held Ctrl, Alt or Shift, or a direction other
		/// than an arrow, returns false so the key passes on.
		/// </summary>
		private static bool MoveFocusLine(FrameworkElement focusedControl, FocusNavigationDirection direction, ITaxCell taxCell)
		{
			bool ret = false;
			bool isControl = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
			bool isAlt = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt);
			bool isShift = Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
			if (isControl || isAlt || isShift)
				return ret;
			if (!direction.IsAnyOf(new object[4] { FocusNavigationDirection.Up, FocusNavigationDirection.Down, FocusNavigationDirection.Left, FocusNavigationDirection.Right }))
				return ret;
			try
			{
				if (direction.IsAnyOf(new object[2] { FocusNavigationDirection.Left, FocusNavigationDirection.Right }))
				{
					// Inside a table line, Left/Right go to the neighbour cell; the key counts as
					// handled even when there is no neighbour, so focus stays put at the ends of a
					// row.
					if (taxCell?.TblLine != null)
					{
						if (focusedControl?.DataContext is ITblLine)
						{
							var nextCell = taxCell.TblLine.GetNeighbor(taxCell, direction);
							if (nextCell != null && nextCell != taxCell)
								nextCell.RequestCellFocus();
							ret = true;
							return ret;
						}
					}
				}

				FrameworkElement nextFocus = null;
				UIElement tmpUIElement = null;
				UIElement focusParent = null;
				// A TxPopup ancestor takes precedence over the canvas named LayerEdit as the area
				// FindNextFormFocus searches.
				tmpUIElement = UIHelper.FindLogicalParent<TxPopup>(focusedControl, "");
				focusParent = tmpUIElement ?? UIHelper.FindLogicalParent<Canvas>(focusedControl, "LayerEdit");
				if (focusParent != null)
					nextFocus = FindNextFormFocus(focusParent, focusedControl, direction);
				if (nextFocus == null)
					nextFocus = (FrameworkElement)focusedControl.PredictFocus(direction);
				if (nextFocus != null)
				{
					UIElement elem_x = nextFocus;
					elem_x.Focus();
					Keyboard.Focus(elem_x);
					ret = elem_x.IsKeyboardFocused;
				}
				else
				{
					// As a last resort, this steps one row or column at a time through the parent
					// Grid. For example, at column 2 moving Left, column 1 and then column 0 are
					// tried; in each, the first visible child is taken, and the search stops at
					// the first one that is an ITxCtrl.
					var parentGrid = focusedControl.Parent as Grid;
					FrameworkElement candidateFrameworkElement = null;
					var isHorz = direction.IsAnyOf(new object[2] { FocusNavigationDirection.Left, FocusNavigationDirection.Right });
					if (parentGrid != null)
					{
						var cellMax = isHorz ? parentGrid.ColumnDefinitions.Count : parentGrid.RowDefinitions.Count;
						var cellDelta = direction.IsAnyOf(new object[2] { FocusNavigationDirection.Left, FocusNavigationDirection.Up }) ? -1 : +1;
						int newCell = (int)focusedControl.GetValue(isHorz ? Grid.ColumnProperty : Grid.RowProperty) + cellDelta;
						var isExit = false;
						while (!isExit && (newCell > -1 && newCell < cellMax))
						{
							if (isHorz)
								candidateFrameworkElement = parentGrid.Children.Cast<FrameworkElement>().FirstOrDefault(x => x.IsVisible && Grid.GetColumn(x) == newCell);
							else
								candidateFrameworkElement = parentGrid.Children.Cast<FrameworkElement>().FirstOrDefault(x => x.IsVisible && Grid.GetRow(x) == newCell);
							isExit = (candidateFrameworkElement is ITxCtrl);
							newCell += cellDelta;
							if (isExit)
							{
								nextFocus = candidateFrameworkElement;
								UIElement elem_y = nextFocus;
								elem_y.Focus();
								Keyboard.Focus(elem_y);
								ret = elem_y.IsKeyboardFocused;
							}
						}
					}
				}
				// With no target, a popup still reports the key as handled so focus stays inside
				// it; elsewhere Up/Down scroll to the viewer's edge and false is returned.
				if (nextFocus == null)
				{
					if (tmpUIElement != null)
						ret = true;
					else
						ScrollPage(focusedControl, direction, true);
				}
			}
			catch { }
			return ret;
		}

		/// <summary>
		/// Picks a neighbour from the ITxCtrl logical children of parentCtrl, kept in logical-tree
		/// order with rectangles relative to parentCtrl. Returns null when curFocus is not in the
		/// list, so the caller falls back to PredictFocus.
		/// </summary>
		private static FrameworkElement FindNextFormFocus(UIElement parentCtrl, FrameworkElement curFocus, FocusNavigationDirection direction)
		{
			List<(FrameworkElement candidate, Rect rect)> candidateList = null;
			long newTicks = DateTime.Now.Ticks;
			int indexCurFocus = -1;
			int elmCount = 0;
			// The list is rebuilt when the parent changes or more than 10 s have passed since the
			// last call (ticks are 100 ns, so 10000000 * 10 is 10 s). The time is refreshed on
			// every call, so a steady run of keys keeps reusing rectangles measured when the list
			// was built.
			if (parentCtrl != sCachedParent || (newTicks - sCachedTicks) > 10000000 * 10)
			{
				var objList = WpfFunc.UIHelper.FindLogicalChildren<FrameworkElement>(parentCtrl, x => x is ITxCtrl).ToList();
				FrameworkElement element = null;
				candidateList = new List<(FrameworkElement, Rect)>();
				elmCount = objList.Count();
				for (int i = 0; i < elmCount; i++)
				{
					element = objList[i];
					if (element == curFocus)
						indexCurFocus = i;
					candidateList.Add((element, new Rect(element.TranslatePoint(new System.Windows.Point(0, 0), parentCtrl), new System.Windows.Size(element.ActualWidth, element.ActualHeight))));
				}
			}
			else
			{
				elmCount = sCachedElements.Count();
				candidateList = sCachedElements;
				for (int i = 0; i < elmCount; i++)
				{
					if (candidateList[i].candidate == curFocus)
					{
						indexCurFocus = i;
						break;
					}
				}
			}
			sCachedTicks = newTicks;
			sCachedParent = parentCtrl;
			sCachedElements = candidateList;
			var curLocY = 0d;
			FrameworkElement lastCandidateHit = null;
			Rect curRect = Rect.Empty;
			(FrameworkElement candidate, Rect rect) aheadItem = (null, Rect.Empty);
			if (indexCurFocus > -1)
			{
				switch (direction)
				{
					// Left and Right take the nearest visible, enabled entry before or after
					// curFocus in list order, whatever its position.
					case FocusNavigationDirection.Left:
						// Horz Back
						for (var i = indexCurFocus - 1; i >= 0; i--)
						{
							aheadItem = candidateList[i];
							if (aheadItem.candidate.IsVisible && aheadItem.candidate.IsEnabled)
								return aheadItem.candidate;
						}
						break;
					case FocusNavigationDirection.Right:
						// Horz Forward
						for (var i = indexCurFocus + 1; i < elmCount; i++)
						{
							aheadItem = candidateList[i];
							if (aheadItem.candidate.IsVisible && aheadItem.candidate.IsEnabled)
								return aheadItem.candidate;
						}
						break;
					case FocusNavigationDirection.Up:
						curRect = new Rect(curFocus.TranslatePoint(new System.Windows.Point(0, 0), parentCtrl), new System.Windows.Size(curFocus.ActualWidth, curFocus.ActualHeight));
						// The 4-unit slack lets slightly overlapping rows count as above. With
						// curFocus at Top 100, Left 50, Right 150, a candidate at Bottom 103, Left
						// 140, Right 200 qualifies and overlaps horizontally, so it is returned.
						// If no candidate overlaps, the first qualifying entry met in the backward
						// scan is returned.
						curLocY = curRect.Top + 4;
						for (var i = indexCurFocus - 1; i >= 0; i--)
						{
							aheadItem = candidateList[i];
							if (aheadItem.candidate.IsVisible && aheadItem.candidate.IsEnabled && aheadItem.rect.Bottom < curLocY)
							{
								if (aheadItem.rect.Left < curRect.Right && aheadItem.rect.Right > curRect.Left)
									return aheadItem.candidate;
								if (lastCandidateHit == null)
									lastCandidateHit = aheadItem.candidate;
							}
						}
						return lastCandidateHit;
					case FocusNavigationDirection.Down:
						curRect = new Rect(curFocus.TranslatePoint(new System.Windows.Point(0, 0), parentCtrl), new System.Windows.Size(curFocus.ActualWidth, curFocus.ActualHeight));
						// Vert Forward
						curLocY = curRect.Bottom - 4;
						for (var i = indexCurFocus + 1; i < elmCount; i++)
						{
							aheadItem = candidateList[i];
							if (aheadItem.candidate.IsVisible && aheadItem.candidate.IsEnabled && aheadItem.rect.Top > curLocY)
							{
								if (aheadItem.rect.Left < curRect.Right && aheadItem.rect.Right > curRect.Left)
									return aheadItem.candidate;
								if (lastCandidateHit == null)
									lastCandidateHit = aheadItem.candidate;
							}
						}
						return lastCandidateHit;
				}
			}
			return null;
		}

		/// <summary>
		/// Up and First scroll to the top or one page up; Down and Last scroll to the bottom or one
		/// page down. Left and Right scroll nothing.
		/// </summary>
		private static void ScrollPage(FrameworkElement focusedControl, FocusNavigationDirection direction, bool scrollToEdge)
		{
			var curScrollViewer = GetCurrentScrollViewer(focusedControl);
			if (curScrollViewer == null)
				return;
			switch (direction)
			{
				case FocusNavigationDirection.First:
				case FocusNavigationDirection.Up:
					if (scrollToEdge)
						curScrollViewer.ScrollToTop();
					else
						curScrollViewer.PageUp();
					break;
				case FocusNavigationDirection.Last:
				case FocusNavigationDirection.Down:
					if (scrollToEdge)
						curScrollViewer.ScrollToBottom();
					else
						curScrollViewer.PageDown();
					break;
			}
		}

		/// <summary>
		/// Uses the inherited ScrollView value when it is set. Otherwise it climbs the logical tree
		/// to a FixedPage, then the visual tree from that page to a ScrollViewer, and stores the
		/// result on the page so later lookups from its descendants inherit it. Returns null if
		/// either climb runs out.
		/// </summary>
		private static ScrollViewer GetCurrentScrollViewer(FrameworkElement focusedControl)
		{
			var curScrollViewer = TaxCursorBehavior.GetScrollView(focusedControl);
			DependencyObject parent;
			if (curScrollViewer == null)
			{
				var flag = true;
				FixedPage currFixedPage = null;
				if (currFixedPage == null)
				{
					parent = focusedControl;
					while (currFixedPage == null && flag)
					{
						parent = LogicalTreeHelper.GetParent(parent);
						currFixedPage = parent as FixedPage;
						flag = parent != null;
					}
				}
				if (currFixedPage != null)
				{
					parent = currFixedPage;
					while (curScrollViewer == null && flag)
					{
						parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
						curScrollViewer = parent as ScrollViewer;
						flag = parent != null;
					}
					if (curScrollViewer != null)
						TaxCursorBehavior.SetScrollView(currFixedPage, curScrollViewer);
				}
				if (curScrollViewer == null)
					return null;
			}
			return curScrollViewer;
		}

		// Cache
		static Int64 sCachedTicks = 0;
		static UIElement sCachedParent = null;
		static List<(FrameworkElement candidate, Rect rect)> sCachedElements = null;

		#endregion
	}
}

/*
 * Keeps DxToggle controls mutually exclusive, like radio buttons. A group-name change moves a
 * control between per-thread lists of weak references keyed by group name, and a map records the
 * name each control is registered under. UpdateRadioButtonGroup then unchecks the other checked
 * members: those of the same named group under the same data-context root, or, with no name, the
 * unnamed siblings in the same logical parent.
 */
using IxmeFen.List;
using IxmeFen.WpfFunc;
using IxmeFen.XamlControls;
using System;
using System.Collections;
using System.Linq;
using System.Windows;

namespace IxmeFen.WpfControls
{
	public class DxRadioHelper
	{
		#region [EVENTS][PUBLIC][1/1]
		/// <summary>
		/// The new name is compared with the name recorded at the last registration, not with
		/// eArgs.OldValue. A blank new name only unregisters, because Register returns early on it.
		/// </summary>
		internal static void OnGroupNameChanged(DependencyObject dpObj, DependencyPropertyChangedEventArgs eArgs)
		{
			DxToggle rdoBtnElement = dpObj as DxToggle;

			if (rdoBtnElement != null)
			{
				string setDisp = eArgs.NewValue as string;
				string viewDisp = s_registeredGroupNames.GetValue(rdoBtnElement, null);
				if (!Equals(viewDisp, setDisp))
				{
					Unregister(viewDisp, rdoBtnElement);
					Register(setDisp, rdoBtnElement);
				}
			} // END --- if (rdoBtnElement != null)
		} // END --- OnGroupNameChanged ---
		#endregion
		#region [METHODS][PRI][5/5]
		private static void Register(string groupName, DxToggle radioButton)
		{
			if (StringExt.IsBlank(groupName))
			{
				return;
			}

			// The table is ThreadStatic, so each thread starts with null and builds its own table.
			// Controls registered on one thread are not seen from another.
			if (s_groupNameToElements == null)
			{
				// The 1 element capacity is to optimize the scenario
				// where only one group exists.  The table will grow if necessary.
				s_groupNameToElements = new Hashtable(1);
			}

			lock (s_groupNameToElements)
			{
				ArrayList elementsInGroup = (ArrayList)s_groupNameToElements[groupName];

				if (elementsInGroup == null)
				{
					// The 1 element capacity is to optimize the scenario 
					// where only one radiobutton is in the group. The 
					// list will grow if necessary.
					elementsInGroup = new ArrayList(1);
					s_groupNameToElements[groupName] = elementsInGroup;
				}
				else
				{
					// An existing group is cleared of collected controls before the new weak
					// reference is added, so the list does not keep growing with dead entries.
					PurgeDead(elementsInGroup, null);
				}

				elementsInGroup.Add(new WeakReference(radioButton));
			}

			s_registeredGroupNames.MapValue(radioButton, groupName);
		} // END --- Register ---
		private static void Unregister(string groupName, DxToggle radioButton)
		{
			if (s_groupNameToElements == null || StringExt.IsBlank(groupName))
			{
				return;
			}

			lock (s_groupNameToElements)
			{
				ArrayList elementsInGroup = (ArrayList)s_groupNameToElements[groupName];
				if (elementsInGroup != null)
				{
					PurgeDead(elementsInGroup, radioButton);

					// An emptied group is removed from the table, and Register creates a new list
					// the next time the name is used.
					if (elementsInGroup.Count == 0)
					{
						s_groupNameToElements.Remove(groupName);
					}
				}
			}

			s_registeredGroupNames.MapValue(radioButton, null, true);
		} // END --- Unregister ---
		/// <summary>
		/// Removes in place every entry whose control was collected or is elementToRemove. The
		/// index advances only when nothing was removed, because RemoveAt shifts later entries
		/// down. For example, [dead, A, B] with A to remove: index 0 drops dead, index 0 again
		/// drops A, and B stays.
		/// </summary>
		private static void PurgeDead(ArrayList elements, object elementToRemove)
		{
			int i = 0;

			while (i < elements.Count)
			{
				WeakReference weakRef = (WeakReference)elements[i];
				object radBtn = weakRef.Target;

				if (radBtn == null || radBtn == elementToRemove)
				{
					elements.RemoveAt(i);
				}
				else
				{
					++i;
				}
			}
		} // END --- PurgeDead ---
		#endregion
		#region [METHODS][INT][2/2]
		internal static void UpdateRadioButtonGroup(DxToggle curCtrl)
		{
			string groupName = curCtrl.GroupName;

			if (StringExt.IsUsed(groupName))
			{
				FrameworkElement rootCtrl = UIHelper.FindDataContextRoot(curCtrl);

				if (s_groupNameToElements == null)
				{
					// The 1 element capacity is to optimize the scenario
					// where only one group exists.  The table will grow if necessary.
					s_groupNameToElements = new Hashtable(1);
				}

				lock (s_groupNameToElements)
				{
					ArrayList elementsInGroup = (ArrayList)s_groupNameToElements[groupName];
					int index = 0;

					while (index < elementsInGroup.Count)
					{
						DxToggle groupCtrl = ((WeakReference)elementsInGroup[index]).Target as DxToggle;

						if (groupCtrl == null)
						{
							elementsInGroup.RemoveAt(index);
						}
						else
						{
							// Equal group names under different data-context roots act as separate
							// groups. SetCurrentValue unchecks the control without replacing a
							// binding on IsChecked.
							if (groupCtrl.GetHashCode() != curCtrl.GetHashCode() && groupCtrl.IsChecked == true && rootCtrl == UIHelper.FindDataContextRoot(groupCtrl))
							{
								groupCtrl.SetCurrentValue(DxCtrlEditBase<System.Windows.Controls.Control>.IsCheckedProperty, false);
							}

							++index;
						} // END --- if (groupCtrl == null) ... else ...
					} // END --- while (index < elementsInGroup.Count)
				} // END --- lock (s_groupNameToElements)			
			}
			else
			{
				// Without a group name, exclusivity covers only the other unnamed DxToggle
				// children of the same logical parent.
				DependencyObject parent = LogicalTreeHelper.GetParent(curCtrl);
				if (parent != null)
				{
					foreach (object obj in LogicalTreeHelper.GetChildren(parent))
					{
						DxToggle groupCtrl = obj as DxToggle;

						if (groupCtrl != null && groupCtrl != curCtrl && StringExt.IsBlank(groupCtrl.GroupName) && groupCtrl.IsChecked == true)
						{
							groupCtrl.SetCurrentValue(DxCtrlEditBase<System.Windows.Controls.Control>.IsCheckedProperty, false);
						}
					}
				}
			}
		} // END --- UpdateRadioButtonGroup ---
		#endregion
		#region [MEMBERS][PRIVATE][2/2]
		[ThreadStatic]
		private static Hashtable s_groupNameToElements;
		private static readonly IxmeFen.List.Dict<DependencyObject, string> s_registeredGroupNames = null;
		#endregion
		#region [PROPS][PUBLIC][1/1]
		/// <summary>
		/// Static initializers run in text order, so s_registeredGroupNames is first set to null
		/// and then assigned this same Dict. Moving this field above it would leave it null.
		/// </summary>
		internal static readonly IxmeFen.List.Dict<DependencyObject, string> RegisteredGroupNames =
		s_registeredGroupNames ?? (s_registeredGroupNames = new Dict<DependencyObject, string>(false));
		#endregion
	}
}

using IxmeFen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace IxmeFen.WpfFunc
{
  public static class UIHelper
  {
    /// <summary>
    /// Gets a dispatcher instance that is bound to the calling thread, if available.
    /// </summary>
    public static System.Windows.Threading.Dispatcher GetDispatcher()
    {
      // A dispatcher bound to the current thread is preferred only if this thread may access it;
      // otherwise the application dispatcher is used, which can be null outside an application.
      var result = System.Windows.Threading.Dispatcher.FromThread(Thread.CurrentThread);
      if (result?.CheckAccess() == true) { 
        return result; 
      }
      else {
        return Application.Current?.Dispatcher;
      }
    }

    /// <summary>
    /// Finds a visual child with the given DOM-parent elment.
    /// <para>
    /// - Call as FindVisualChild&lt;MyItemType&gt;(dpParentElmt, true).
    /// - The returned child must by type TChild, and must have WPF-Designer or code-behind Name=&lt;childName&gt;.
    /// - If bVisibleChildOnly == true, the returned child is expected to be Visibility=Visible.
    /// </para>
    /// </summary>
    /// <typeparam name="T">Wanted xmal/xaml child type</typeparam>
    /// <param name="parent">Recursive DOM-parent item</param>
    /// <param name="visibleOnly">Accept visible children only</param>
    /// <param name="childName">A c# name as indicated in Designer, typically needed for Templates only</param>
    public static T FindVisualChild<T>(this DependencyObject parent, bool visibleOnly = false, string childName = "") where T : DependencyObject
    {

      if (parent == null) return default;

      T result = null;

      // Applying the template first ensures templated children exist in the visual tree before
      // they are counted.
      if (parent is FrameworkElement) { 
        (parent as FrameworkElement).ApplyTemplate();
      }

      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
      {
        // The loop stops at the first hit, giving a depth-first, first-match search.
        if (result != null) break;

        DependencyObject child = VisualTreeHelper.GetChild(parent, i);
        // Children of the wrong type are searched recursively rather than skipped.
        if ((child as T) == null) {
          result = FindVisualChild<T>(child, visibleOnly, childName);
        }
        else if (visibleOnly || childName.IsUsed()) {

          bool bIsSet = false;
          // A T that is not a FrameworkElement never satisfies the conditions, so its subtree is
          // searched instead.
          if (child is FrameworkElement chldFramew) {
            bIsSet = visibleOnly ? chldFramew.Visibility == Visibility.Visible : true;
            bIsSet = bIsSet && (childName.IsBlank() || chldFramew.Name == childName);
          }

          // A failing candidate is not returned, but its own descendants may still match.
          if (bIsSet) result = (T)child;
          else result = FindVisualChild<T>(child, visibleOnly, childName);
        }

        else {
          result = (T)child;
        }

      } // for

      return result;

    } // FindVisualChild

    /// <summary>
    /// Finds a visual child with the given DOM-parent elment.
    /// <para>
    /// - Call as FindVisualChild&lt;MyItemType&gt;(dpParentElmt).
    /// - The returned child must by type TChild.
    /// - The 'filterFunc' delegate expression will be called to identify the desired control
    ///   => use for non-critical options only, as identification may be unclear ...
    /// </para>
    /// </summary>
    /// <typeparam name="T">Wanted xmal/xaml child type</typeparam>
    /// <param name="parent">Recursive DOM-parent item</param>
    public static T FindVisualChild<T>(DependencyObject parent, Func<T, bool> filterFunc) where T : DependencyObject
    {

      if (parent == null) return default;
      T result = null;

      // This overload does not apply templates, so only children already generated are searched.
      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
      {
        if (result != null) break;

        DependencyObject child = VisualTreeHelper.GetChild(parent, i);
        T typedChild = child as T;
        if (typedChild == null) {
          result = FindVisualChild<T>(child, filterFunc);
        }
        else if (filterFunc(typedChild)) {
          result = (T)child;
        }
        else {
          result = FindVisualChild<T>(child, filterFunc);
        }

      } // for

      return result;

    } // FindVisualChild

    /// <summary>
    /// Snaps a layout value to whole device pixels; at scale 1.5, 10.2 becomes round(15.3)/1.5 =
    /// 10.0.
    /// </summary>
    public static double RoundLayoutValue(double orgValue, double dpiScale)
    {
      double newVal = double.NaN;
      if (!dpiScale.IsSame(1.0)) {
        newVal = Math.Round(orgValue * dpiScale) / dpiScale;
        // Results that are NaN, infinite or maximal fall back to the unrounded input.
        if (double.IsNaN(newVal) || double.IsInfinity(newVal) || newVal.IsSame(double.MaxValue)) {
          newVal = orgValue;
        }
      } else {
        // At a scale of exactly 1 the value is simply rounded to whole units.
        newVal = Math.Round(orgValue);
      }
      return newVal;
    }

    public static Size HelperCollapseThickness(Thickness th)
    {
      return new Size(th.Left + th.Right, th.Top + th.Bottom);
    }

    public static Rect HelperDeflateRect(Rect rt, Thickness thick)
    {
      // Width and height are clamped at zero so a thickness larger than the rectangle gives an
      // empty rect, not a negative size.
      return new Rect(rt.Left + thick.Left, rt.Top + thick.Top, Math.Max(0.0, rt.Width - thick.Left - thick.Right), Math.Max(0.0, rt.Height - thick.Top - thick.Bottom));
    }

    /// <summary>
    /// Finds a logical parent of type TParent, optionally with the given Name
    /// </summary>
    /// <typeparam name="T">Wanted xmal/xaml parent type</typeparam>
    /// <param name="child">Recursive VisualTree-parent item</param>
    /// <param name="parentName">A c# name as indicated in Designer, typically needed for Templates only</param>
    public static T FindLogicalParent<T>(DependencyObject child, string parentName = "") where T : class
    {

      if (child == null) return default(T);
      T returnParent = null;

      DependencyObject logParent = LogicalTreeHelper.GetParent(child);
      // Without a logical parent the search falls back to the templated parent, then to the visual
      // or content parent.
      if (logParent == null) {
        FrameworkElement childFwElmt = child as FrameworkElement;
        FrameworkContentElement childFwContElmt = child as FrameworkContentElement;
        if (childFwElmt != null && childFwElmt.TemplatedParent != null) logParent = childFwElmt.TemplatedParent;
        else if (childFwContElmt != null && childFwContElmt.TemplatedParent != null) logParent = childFwContElmt.TemplatedParent;
        else if (childFwElmt != null) logParent = UIHelper.GetParent(childFwElmt);
      }

      // Check if the type matches and the optional condition is met ...
      if ((logParent as T) == null) {
        // The recursion passes parentName on, so every level applies the same name filter.
        returnParent = FindLogicalParent<T>(logParent, parentName);
      }
      else if (!string.IsNullOrEmpty(parentName)) {
        var parentFwElmt = logParent as FrameworkElement;
        var parentFwContElmt = logParent as FrameworkContentElement;
        if (parentFwElmt != null && parentFwElmt.Name == parentName) returnParent = logParent as T;
        else if (parentFwContElmt != null && parentFwContElmt.Name == parentName) returnParent = logParent as T;
        else {
          returnParent = FindLogicalParent<T>(logParent, parentName);
        }
      }

      // Match condtion ok ...
      else {
        returnParent = logParent as T;
      }

      return returnParent;

    } // FindLogicalParent

    /// <summary>
    /// Loops down the visual element tree under the current (control) element.
    /// For non-leaf nodes, recursive visits the children.
    /// Returns the default button, if found, null otherwise.
    /// </summary>
    public static Button FindDefaultButton(DependencyObject depObj, bool isEntry)
    {
      bool isCall = isEntry;
      Button result = null;

      // On the entry call the search starts at the nearest logical Control ancestor rather than
      // the given object.
      var chkObj = isCall ? FindLogicalParent<Control>(depObj) : depObj;
      if (chkObj == null) return result;

      for (int i = 0; i < VisualTreeHelper.GetChildrenCount(chkObj); i++)
      {
        DependencyObject child = VisualTreeHelper.GetChild(chkObj, i);
        if (child is Button) {
          var button = child as Button;
          // A default button counts only while enabled; disabled defaults are passed over.
          if (button.IsDefault && button.IsEnabled) {
            result = child as Button;
            break;
          }
        }

        // A non-matching Button is still searched below, so nested default buttons are found.
        result = FindDefaultButton(child, false);
        if (result != null) break;
      }

      // If nothing is found, the search repeats from the ancestor control, climbing one control
      // level per call until no Control parent remains.
      if (isCall && result == null)
        result = FindDefaultButton(chkObj, true);

      return result;

    } // FindDefaultButton

    /// <summary>
    /// Goes up the logical tree to find the outermost element that uses the same data context.
    /// </summary>
    /// <param name="control">The element to start from</param>
    /// <returns>The outermost element sharing the data context, or the given control</returns>

    public static FrameworkElement FindDataContextRoot(FrameworkElement control)
    {
      FrameworkElement currentControl = control;
      var currentContext = control.DataContext;
      // An element without a data context is its own root.
      if (currentContext == null) return currentControl;

      FrameworkElement parentControl;

      while (true) {
        parentControl = LogicalTreeHelper.GetParent(currentControl) as FrameworkElement;

        // Normally null happens when it goes past the window object
        if (parentControl == null) break;

        // Stop going up the chain when you find an element that 
        // has a different DataContext
        if (parentControl.DataContext != currentContext) break;

        // Stop as well if we go past the user control to avoid overreaching
        if (parentControl is UserControl) break;

        // Stop as well if we go past the window to avoid overreaching
        if (parentControl is Window) break;

        // Move up the chain
        currentControl = parentControl;
      }

      return currentControl;

    } // FindDataContextRoot

    /// <summary>
    /// Closes all popus, e.g. before navigating to a new screen.
    /// </summary>
    /// <param name="linkOnly">Optionally closes TxLink popus only, e.g. when wanting 
    /// to keep the Login-, Profile-, or Options popup open.</param>
    public static void CloseAllPopus(bool linkOnly = false)
    {
      // The popups are copied to a list first so closing them does not disturb the lazy query.
      var popus = GetOpenPopups().ToList();
      for (int i = 0; i < popus.Count; i++) {
        try {
          var popu = popus[i];
          if (linkOnly) {
            // The match is by type name only, so any type named TxLink counts.
            if (popu.TemplatedParent?.GetType().Name == "TxLink") {
              popus[i].IsOpen = false;
            }
          }
          else popus[i].IsOpen = false;
        }
        catch { /* Do nothing */ }
      }
    } // CloseAllPopus

    /// <summary>
    /// Gets a list all open popups, which may normally help closing them.
    /// </summary>
    /// <returns>List of Popups</returns>
    public static IEnumerable<Popup> GetOpenPopups()
    {
      // Open popups are found through their own window sources, whose root visual's logical parent
      // is the Popup.
      return PresentationSource.CurrentSources.OfType<System.Windows.Interop.HwndSource>()
                                              .Select(h => h.RootVisual)
                                              .OfType<FrameworkElement>()
                                              .Select(f => f.Parent)
                                              .OfType<Popup>()
                                              .Where(p => p.IsOpen);
    } // GetOpenPopups

    /// <summary>
    /// Recursively gets all logical children of type T that match the given filter.
    /// </summary>
    /// <returns>List of matching children</returns>
    public static IEnumerable<T> FindLogicalChildren<T>(DependencyObject dpObj, Func<T, bool> filterFunc) where T : DependencyObject
    {
      if (dpObj != null) { 
        foreach (var child in LogicalTreeHelper.GetChildren(dpObj))
        {
          // Logical children can be plain objects such as strings; only dependency objects are
          // examined and descended.
          if (child is DependencyObject)
          {
            var dpChild = (DependencyObject)child;
            var typedChild = dpChild as T;
            if (typedChild != null && filterFunc(typedChild)) {
              // Matches are yielded parent before descendants, in depth-first order, lazily as
              // enumerated.
              yield return typedChild;
            }

            foreach (T found in FindLogicalChildren<T>(dpChild, filterFunc))
            {
              yield return found;
            }
          }
        } // foreach
      }
    } // FindLogicalChildren

    /// <summary>
    /// Goes up the visual tree to find the first ancestor of type T.
    /// </summary>
    public static T TryFindVisualParent<T>(this DependencyObject child) where T : DependencyObject
    {
      DependencyObject parentObject = UIHelper.GetParent(child);
      if (parentObject == null) return null;

      T parent = parentObject as T;
      if (parent != null) return parent;
      else return TryFindVisualParent<T>(parentObject);
    }

    public static DependencyObject GetParent(DependencyObject child)
    {

      if (child == null)  return null;

      // Content elements have no visual parent, so their content parent, then logical parent, then
      // templated parent is used.
      ContentElement contentElmt = child as ContentElement;
      if (contentElmt != null) { 

        DependencyObject parent = ContentOperations.GetParent(contentElmt);
        if (parent != null) return parent;

        FrameworkContentElement fwContentElmt = contentElmt as FrameworkContentElement;
        if (fwContentElmt == null) return null;
        return fwContentElmt.Parent == null ? fwContentElmt.TemplatedParent : fwContentElmt.Parent;

      }
      else return VisualTreeHelper.GetParent(child);

    } // GetParent

    public static DependencyObject TryFindFirstChildOfVisualParent<T>(this DependencyObject child) where T : DependencyObject
    {
      DependencyObject parentObject = UIHelper.GetParent(child);
      if (parentObject == null) return null;

      T parent = parentObject as T;
      // Returns the direct child below the first ancestor of type T, not the ancestor itself.
      if (parent != null) return child;
      else return TryFindFirstChildOfVisualParent<T>(parentObject);
    }

    /// <summary>
    /// Goes up the logical tree to find the first ancestor of type T.
    /// </summary>
    public static T TryFindLogicalParent<T>(DependencyObject child) where T : DependencyObject
    {
      // Unlike TryFindVisualParent, this climbs the logical tree only and stops where it has no
      // parent.
      DependencyObject parentObject = LogicalTreeHelper.GetParent(child);
      if (parentObject == null) return null;

      T parent = parentObject as T;
      if (parent != null) return parent;
      else return TryFindLogicalParent<T>(parentObject);
    }

  } // UIHelper

} // end ns

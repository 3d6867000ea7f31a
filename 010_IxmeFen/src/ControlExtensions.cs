/*
 * Moves keyboard focus to or away from a WPF element by queuing the work on the element's
 * dispatcher at a chosen priority, Input by default. The call returns before focus changes, and
 * pending work of higher priority runs first.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

public static class ControlExtensions
{
   public static void DxSetFocus(this UIElement ctrl)
   {
      DxSetFocus(ctrl, DispatcherPriority.Input);
   }
   public static void DxSetFocus(this UIElement ctrl, DispatcherPriority priority)
   {
      if(ctrl == null) return;
      ctrl?.Dispatcher.InvokeForgetPriority(priority, () => 
      {
         try
         {
            if (ctrl.Focusable) 
            {
               // Logical focus within the element's focus scope is set first, then Focus and
               // Keyboard.Focus; non-focusable elements are left alone and any exception is
               // swallowed.
               FocusManager.SetFocusedElement(FocusManager.GetFocusScope(ctrl), ctrl); 
               ctrl.Focus(); 
               Keyboard.Focus(ctrl);
            }
         }
         catch {}
         return;
      });
   }
   public static void DxMoveFocus(this FrameworkElement ctrl, FocusNavigationDirection navDirection)
   {
      DxMoveFocus(ctrl, DispatcherPriority.Input, navDirection);
   }
   /// <summary>
   /// The direction follows TraversalRequest rules; for example, Next moves to the following tab
   /// stop.
   /// </summary>
   public static void DxMoveFocus(this FrameworkElement ctrl, DispatcherPriority priority, FocusNavigationDirection navDirection)
   {
      if(ctrl == null) return;
      ctrl?.Dispatcher.InvokeForgetPriority(priority, () => 
      {
         ctrl?.MoveFocus(new TraversalRequest(navDirection));
         return;
      });
   }
}

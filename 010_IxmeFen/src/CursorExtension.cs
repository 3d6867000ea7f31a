/*
 * Shows the wait cursor for the whole application at once and queues its reset on the element's
 * dispatcher, at ApplicationIdle by default, so it clears once queued work of higher priority has
 * run.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

public static class CursorExtension
{
   //-------------------------------------------------------------------
   /// <summary>UseWaitCursor. </summary>
   public static void UseWaitCursor(this FrameworkElement element, DispatcherPriority priority = DispatcherPriority.ApplicationIdle)
   {
      Mouse.OverrideCursor = Cursors.Wait;
      element.Dispatcher.InvokeForgetPriority(priority, () =>
      {
         Mouse.OverrideCursor = null;
      });
   }
}

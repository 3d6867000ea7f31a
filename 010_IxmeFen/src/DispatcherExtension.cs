/*
 * Queues actions on a WPF dispatcher. The InvokeForget methods post the action with BeginInvoke at
 * a fixed or given priority and return at once, giving no way to observe completion. The
 * InvokeResult methods use InvokeAsync and return its Task, which completes after the action has
 * run. With a null dispatcher every method does nothing, and the Task methods return null.
 */
using System;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Windows;

public static class DispatcherExtension
{
   public static void InvokeForgetOnAppIdle(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.ApplicationIdle, runAction);
   }
   public static void InvokeForgetOnContextIdle(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.ContextIdle, runAction);
   }
   public static void InvokeForgetOnBackground(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.Background, runAction);
   }
   public static void InvokeForgetOnInput(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.Input, runAction);
   }
   public static void InvokeForgetOnLoaded(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.Loaded, runAction);
   }
   public static void InvokeForgetOnDataBind(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.DataBind, runAction);
   }
   public static void InvokeForgetOnNormal(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.Normal, runAction);
   }
   public static void InvokeForgetOnSend(this Dispatcher dispatcher, Action runAction)
   {
      dispatcher?.BeginInvoke(DispatcherPriority.Send, runAction);
   }
   /// <summary>
   /// Generic form used by the focus, cursor and text box helpers, which pass their own priority.
   /// </summary>
   public static void InvokeForgetPriority(this Dispatcher dispatcher, DispatcherPriority runPriority, Action runAction)
   {
      dispatcher?.BeginInvoke(runPriority, runAction);
   }
	/// <summary>
	/// Awaiting the Task resumes the caller after the action has run at Normal priority; the next
	/// two methods differ only in priority.
	/// </summary>
	public static Task InvokeResultOnNormal(this Dispatcher dispatcher, Action runAction)
   {
		return dispatcher?.InvokeAsync(runAction, DispatcherPriority.Normal).Task;
   }
	public static Task InvokeResultOnDataBind(this Dispatcher dispatcher, Action runAction)
   {
		return dispatcher?.InvokeAsync(runAction, DispatcherPriority.DataBind).Task;
   }
	public static Task InvokeResultOnInput(this Dispatcher dispatcher, Action runAction)
   {
		return dispatcher?.InvokeAsync(runAction, DispatcherPriority.Input).Task;
   }
 	/// <summary>
 	/// Queues a no-op at DataBind priority. Awaiting it yields until the dispatcher has worked
 	/// through pending operations of higher priority, such as Normal and Send, and those queued
 	/// earlier at DataBind.
 	/// </summary>
 	public static Task InvokeEmptyOnDataBind(this Dispatcher dispatcher)
   {
		return dispatcher?.InvokeAsync(()=>{}, DispatcherPriority.DataBind).Task;
   }
}

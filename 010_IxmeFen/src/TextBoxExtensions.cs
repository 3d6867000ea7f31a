/*
 * Selects all text of a text box and scrolls back to its start, queued on its dispatcher at Input
 * priority by default; a null text box does nothing.
 */
using System.Windows.Controls;
using System.Windows.Threading;

public static class TextBoxExtensions
{
   public static void SelectFull(this TextBox textBox, DispatcherPriority priority = DispatcherPriority.Input)
   {
      if(textBox != null)
      { 
         textBox.Dispatcher.InvokeForgetPriority(priority, () => 
         { 
            textBox.SelectAll(); 
            textBox.ScrollToHome(); 
         });
      }
   }
}

/*
 * Typed wrappers over GetValue and SetValue; GetValue casts the stored value, so a value of
 * another type throws InvalidCastException.
 */
using System.Windows;

public static class DependencyExtensions
{
   public static TValue GetValue<TValue>(this DependencyObject dpObj, DependencyProperty dpProp)
   {
      return (TValue)dpObj.GetValue(dpProp);
   }
 	public static void SetValue<TValue>(this DependencyObject dpObj, DependencyProperty dpProp, TValue value)
   {
      dpObj.SetValue(dpProp, value);
   }
}

/*
 * IsZero holds when IsNullVal holds for all four sides; IsUniform compares Top, Right and Bottom
 * with Left through IsSame.
 */
using System.Windows;

public static class ThicknessExtension
{
   public static bool IsZero(this Thickness value)
   {
      return value.Left.IsNullVal() && value.Right.IsNullVal() && value.Top.IsNullVal() && value.Bottom.IsNullVal();
   }
   public static bool IsUniform(this Thickness value)
   {
      return value.Left.IsSame(value.Top) && value.Left.IsSame(value.Right) && value.Left.IsSame(value.Bottom);
   }
}

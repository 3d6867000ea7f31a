/*
 * Converts millimetre offsets into whole device-independent pixels at 96 per inch; a negative
 * offset counts from the right or bottom page edge. Example: 10 mm gives 96 × 10 / 25.4 ≈ 37.8,
 * truncated to 37. With a page width of 794 and leftMM −10, X becomes 794 − 37.8, truncated to
 * 756.
 */
using System;
using System.Printing;
using System.Windows;

public static class PageSizeExtension
{
   //-------------------------------------------------------------------
   /// <summary>GetPointFromMM. Side = 96 x (Millimeter / 25.4) </summary>
   public static Point GetPointFromMM(this Size pageSize, double leftMM, double topMM)
   { 
      double toX = 96 *  (Math.Abs(leftMM) / 25.4);
      double toY = 96 * (Math.Abs(topMM) / 25.4);

      if(leftMM < 0)
      { 
         toX = pageSize.Width - toX;
      }
      if(topMM < 0)
      {
         toY = pageSize.Height - toY;
      }

      toX = (int)toX; 
      toY = (int)toY; 

      return new Point(toX, toY);
   }

}

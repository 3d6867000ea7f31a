/*
 * Turns column descriptions into key selectors and sort directions and passes them as parallel
 * arrays to the OrderByMany overload that takes a selector array and a direction array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.Defines;
using IxmeFen.Linq;

public static class LinqExtensionsOrder
{
   //-------------------------------------------------------------------
   /// <summary>OrderByMany. </summary>
   /// <param name="elements">elements. </param>
   /// <param name="sortInfo">sortInfo. </param>
   public static IEnumerable<TSource> OrderByMany<TSource>(this IEnumerable<TSource> elements, IViewColumnInfo[] sortInfo) where TSource : IObjData
   {
      List<Func<TSource, object>> itemList = new List<Func<TSource, object>>();
      List<ListSortDirection?> sortList = new List<ListSortDirection?>();
      Func<TSource, object> valueLambda = null;
      ViewColumnInfo<TSource> curInfo = null;

      foreach (IViewColumnInfo info in sortInfo)
      {
         // Every entry must be a ViewColumnInfo<TSource>. Both lists grow together, so index i in
         // each describes the same column.
         curInfo = info as ViewColumnInfo<TSource>; 
         valueLambda = curInfo.ValueLambda; 
         if(valueLambda != null)
         { 
            itemList.Add(valueLambda); 
            sortList.Add(curInfo.SortDirection);
         }
      }
      // With no usable column, including an empty sortInfo, the record's KeyValue field in
      // ascending order becomes the sort key. If even that gives no lambda, the elements are
      // returned unchanged.
      if(itemList.Count == 0) 
      {
         curInfo = new ViewColumnInfo<TSource>(ERecordFld.KeyValue, ListSortDirection.Ascending);
         valueLambda = curInfo.ValueLambda; 
         if(valueLambda != null)
         { 
            itemList.Add(valueLambda); 
            sortList.Add(curInfo.SortDirection);
         }
         else
         {
            return elements;
         }
      }

      return elements.OrderByMany<TSource>(itemList.ToArray(), sortList.ToArray());
   }
}

/*
 * Turns column descriptions into key selectors and sort directions and passes them as parallel
 * arrays to the GroupByMany overload that takes those arrays, after copying the elements into a
 * new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.Linq;

public static class LinqExtensionsGroup
{
   //-------------------------------------------------------------------
   /// <summary>GroupByMany. </summary>
   public static List<IxmeFen.Linq.GroupResult<TSource>> GroupByMany<TSource>(this IEnumerable<TSource> elements, IViewColumnInfo[] groupInfo) where TSource : IObjData
   {
      List<Func<TSource, object>> itemList = new List<Func<TSource, object>>();
      List<ListSortDirection?> sortList = new List<ListSortDirection?>();
      Func<TSource, object> valueLambda = null;
      ViewColumnInfo<TSource> curInfo = null;

      foreach (IViewColumnInfo info in groupInfo)
      {
         // Each entry must be a ViewColumnInfo<TSource>, because the next line dereferences the
         // result of the as cast. Columns without a value lambda are skipped in both lists, so the
         // lists stay aligned by index.
         curInfo = info  as ViewColumnInfo<TSource>; 
         valueLambda = curInfo.ValueLambda; 
         if(valueLambda != null)
         { 
            itemList.Add(valueLambda); 
            sortList.Add(curInfo.SortDirection);
         }
      }
      return new List<TSource>(elements).GroupByMany<TSource>(itemList.ToArray(), sortList.ToArray());
   }
}

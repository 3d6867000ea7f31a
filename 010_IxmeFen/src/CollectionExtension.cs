/*
 * Finds the neighbour of an item as a grouped and sorted view would present it, and copies an
 * ArrayList into a typed list. GetMoveItem wraps the collection in a new CollectionViewSource and
 * adds group and ascending sort descriptions by property name. It then puts the view's current
 * position on the given item and steps forward or backward until an item passes the optional
 * filter. The view is built for each call and then dropped, so the collection itself keeps its
 * order.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;

public static class CollectionExtension
{
   public static TSource GetMoveItem<TSource>(this Collection<TSource> dataSource, TSource curItem, bool moveNext, string[] grpPropNames, string[] sortPropNames, Predicate<object> filterFunc = null) where TSource : class
   { 
      if(dataSource != null && curItem != null)
      {
         try
         {
            CollectionViewSource collSource = new CollectionViewSource();
            ICollectionView cview = null;
            TSource retItem = default(TSource);

            collSource.Source = dataSource;
            if (ListExt.IsUsed(grpPropNames))
            {
               foreach (string group in grpPropNames)
                  collSource.GroupDescriptions.Add(new PropertyGroupDescription(group));
            }
            if (ListExt.IsUsed(sortPropNames))
            {
               // Every sort property is ascending, and the names are added in array order, so the
               // first name is the primary sort key.
               foreach(string sort in sortPropNames)
                  collSource.SortDescriptions.Add(new SortDescription(sort, ListSortDirection.Ascending));
            }
            cview = collSource.View;
            cview.MoveCurrentTo(curItem);

            bool hasFilter = (filterFunc != null);
            bool isMoved = false;
            bool doAgain = true;

            // The filter is not set on the view; it only decides whether stepping goes on.
            // Example: sorted items A, B, C, current A, moving next, and a filter that rejects B.
            // B is skipped and C is returned. If C were rejected too, the next move would fail
            // past the end and the loop would stop.
            do 
            { 
               if(moveNext)
               { 
                  isMoved = cview.MoveCurrentToNext();
               }
               else
               { 
                  isMoved = cview.MoveCurrentToPrevious();
               }
               if(isMoved)
               {
                  retItem = cview.CurrentItem as TSource;
                  if(hasFilter)
                  { 
                     doAgain = ! filterFunc(retItem); 
                  }
                  else 
                  { 
                     doAgain = false; 
                  }
               }
               else 
               { 
                  doAgain = false; 
               }
            }
            while(doAgain);

            // An item is returned only after a successful last move to a different, non-null item.
            // Otherwise, including when any step throws, the method falls through to default,
            // which is null under the class constraint.
            if(isMoved && curItem != retItem && retItem != null) return retItem;
         }
         catch { }
      }
      return default(TSource);
   }
   //-------------------------------------------------------------------
   /// <summary>The items of an ArrayList as a list of TItem; an item of another type throws.</summary>
   public static List<TItem> ArrayToList<TItem>(this System.Collections.ArrayList arrayList)
   {
      return arrayList.Cast<TItem>().ToList();
   }
}

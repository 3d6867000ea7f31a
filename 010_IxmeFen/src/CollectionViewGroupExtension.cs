/*
 * Reads WPF view groups: the parent of a group, through reflection on a non-public property, and
 * whether an item sits anywhere below a group, searching nested subgroups depth first.
 */
using System.Windows.Data;
using System.Reflection;

public static class CollectionViewGroupExtension
{
   /// <summary>
   /// Looked up once, from the first group type seen, and reused on every later call for all group
   /// instances.
   /// </summary>
   private static PropertyInfo s_parentProperty;
   //-------------------------------------------------------------------
   /// <summary>GetGroupParent. </summary>
   public static object GetGroupParent(this CollectionViewGroup collectionViewGroup)
   {
      if(collectionViewGroup == null) { return null; }

      var curType = collectionViewGroup.GetType();
      // The root group is recognised by its type name and has no parent to report, so null is
      // returned without using reflection.
      if(curType.Name == "CollectionViewGroupRoot") { return null; }

      if(s_parentProperty == null)
      {
         s_parentProperty =  curType.GetProperty("Parent", BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.GetProperty);
      }
      return s_parentProperty.GetValue(collectionViewGroup, null);
   }
   //-------------------------------------------------------------------
   /// <summary>IsItemContained. </summary>
   public static bool IsItemContained(this CollectionViewGroup collectionViewGroup, object checkItem)
   { 
      if(collectionViewGroup != null)
      { 
         foreach(var item in collectionViewGroup.Items)
         {
            if(item is CollectionViewGroup childGrp)
            { 
               if(childGrp.IsItemContained(checkItem)) return true;
            }
            else
            {
               // Leaf items are compared by reference, since both sides are typed object; an equal
               // but distinct instance is not found.
               if(item == checkItem) return true;
            }
         }
      }
      return false;
   }
}

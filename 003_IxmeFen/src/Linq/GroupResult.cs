using System.Collections.Generic;

namespace IxmeFen.Linq
{
    /// <summary>
    /// One node of a grouping tree; a node may hold rows, subgroups or both.
    /// </summary>
    public class GroupResult<TSource>
    {
        public object Key { get; set; }

        public int ItemCount { get; set; }

        public List<TSource> RowItems { get; set; }

        public List<GroupResult<TSource>> SubGroups { get; set; }

        /// <summary>
        /// Rows of this node count only when it has no subgroups, since GroupByMany gives a node
        /// all its rows and its subgroups hold them again; then each subgroup's rows depth-first;
        /// null or empty lists add nothing.
        /// </summary>
        public List<TSource> GetFlatList()
        {
            var allItems = new List<TSource>();
            if (RowItems != null && RowItems.Count > 0 && (SubGroups == null || SubGroups.Count == 0))
            {
                allItems.AddRange(RowItems);
            }
            if (SubGroups != null && SubGroups.Count > 0)
            {
                foreach (var subGroup in SubGroups)
                {
                    allItems.AddRange(subGroup.GetFlatList());
                }
            }
            return allItems;
        }

        public override string ToString()
        {
            // ItemCount is set by the caller and is not checked against the rows held.
            return $"{Key} [{ItemCount}]";
        }
    }
}

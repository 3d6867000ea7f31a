/*
 * Wraps one field index and chooses its implementation from the field's index type: HashDuplicate
 * gives a hash index, while SortDuplicate and SortUnique give a sorted index. Add, remove, clear
 * and check calls pass straight through to that index, and RowIndex exposes it for queries.
 */
using System.Collections.Generic;

namespace IxmeFen.Objects {
    public class IndexDefinition<TSource> where TSource : IObjData {
        protected ObjFieldInfo<TSource> ObjFieldInfo { get; set; }

        private IObjIndex<TSource> InternalIndex { get; set; }

        public IndexDefinition(ObjFieldInfo<TSource> objFieldInfo, IEnumerable<TSource> items) {
            ObjFieldInfo = objFieldInfo;
            if (ObjFieldInfo.MetaIndex.IndexType == EIndexType.HashDuplicate) {
                InternalIndex = new HashIndexData<TSource>(objFieldInfo, items);
            } else if (ObjFieldInfo.MetaIndex.IndexType == EIndexType.SortDuplicate) {
                InternalIndex = new SortIndexData<TSource>(objFieldInfo, items);
            } else if (ObjFieldInfo.MetaIndex.IndexType == EIndexType.SortUnique) {
                // SortUnique uses the same class as SortDuplicate; SortIndexData reads the index
                // type itself to decide whether duplicates are allowed.
                InternalIndex = new SortIndexData<TSource>(objFieldInfo, items);
            }
        }

        public IObjIndex<TSource> RowIndex {
            get { return InternalIndex; }
        }

        public bool CheckIndex(TSource curItem, TSource updItem) {
            return InternalIndex.CheckIndex(curItem, updItem);
        }

        public void AddToIndex(TSource item) {
            InternalIndex.AddToIndex(item);
        }

        public void RemoveFromIndex(TSource item) {
            InternalIndex.RemoveFromIndex(item);
        }

        public void ClearIndex() {
            InternalIndex.ClearIndex();
        }
    }
}

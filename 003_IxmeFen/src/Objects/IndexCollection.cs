/*
 * Holds one IndexDefinition per indexed field in a concurrent dictionary keyed by the field's
 * ObjFieldInfo. Each index is added together with its initial items. Indexes are found or removed
 * by field enum or property name through a linear scan of the keys. Enumeration yields the
 * definitions themselves, not the indexed items.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace IxmeFen.Objects {
    internal class IndexCollection<TSource> : IEnumerable<IndexDefinition<TSource>> where TSource : IObjData {
        private ConcurrentDictionary<ObjFieldInfo<TSource>, IndexDefinition<TSource>> InternalList { get; set; }

        // .........................................................

        public IndexCollection() {
            InternalList = new ConcurrentDictionary<ObjFieldInfo<TSource>, IndexDefinition<TSource>>();
        }

        // IEnumerable<IndexDefinition<TSource>> ...................

        public IEnumerator<IndexDefinition<TSource>> GetEnumerator() {
            return InternalList.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return InternalList.Values.GetEnumerator();
        }

        public void AddIndex(ObjFieldInfo<TSource> objFieldInfo, IEnumerable<TSource> items) {
            IndexDefinition<TSource> indexRow = new IndexDefinition<TSource>(objFieldInfo, items);
            // TryAdd keeps any index already present for the same field; in that case the
            // definition just built from items is discarded.
            InternalList.TryAdd(objFieldInfo, indexRow);
        }

        public bool ContainsIndex(object fldEnum, string propName) {
            return SearchIndexInfo(fldEnum, propName) != null;
        }

        public bool RemoveIndex(object fldEnum, string propName) {
            ObjFieldInfo<TSource> objFieldInfo = SearchIndexInfo(fldEnum, propName);
            if (objFieldInfo != null) {
                IndexDefinition<TSource> indexRow = null;
                InternalList.TryRemove(objFieldInfo, out indexRow);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the underlying index object, or null when no index matches.
        /// </summary>
        public IObjIndex<TSource> SearchIndex(object fldEnum, string propName) {
            ObjFieldInfo<TSource> objFieldInfo = SearchIndexInfo(fldEnum, propName);
            if (objFieldInfo == null)
                return null;
            // .........................
            return InternalList[objFieldInfo].RowIndex;
        }

        /// <summary>
        /// The field enum takes precedence: propName is consulted only when fldEnum is null, and
        /// the first matching key is returned. fldEnum must box an int or an int-based enum, or the
        /// cast throws.
        /// </summary>
        private ObjFieldInfo<TSource> SearchIndexInfo(object fldEnum, string propName) {
            if (fldEnum != null) {
                foreach (ObjFieldInfo<TSource> objFieldInfo in InternalList.Keys) {
                    if ((int)objFieldInfo.FieldEnum == (int)fldEnum)
                        return objFieldInfo;
                }
            } else if (propName.IsUsed()) {
                foreach (ObjFieldInfo<TSource> objFieldInfo in InternalList.Keys) {
                    if (objFieldInfo.PropertyName.Equals(propName))
                        return objFieldInfo;
                }
            }
            return null;
        }

        public void Clear() {
            InternalList.Clear();
        }
    }
}

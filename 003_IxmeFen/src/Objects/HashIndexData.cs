/*
 * Indexes items by the hash code of one field, so a lookup by value goes to one bucket instead of
 * scanning every item. HashKeyChildren groups items per hash code, and LookupHashKey remembers for
 * each RecGUID which hash code the item was filed under. Adding writes to both maps. Removing
 * reads the remembered hash code first, so an item can be taken out even after its field value has
 * changed. The constructor indexes the initial items, and queries hash the searched value the same
 * way, with null mapped to 0.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using IxmeFen.Defines;

namespace IxmeFen.Objects {
    internal class HashIndexData<TSource> : IObjIndex<TSource> where TSource : IObjData {
        public IFldInfo ObjFieldInfo { get; private set; }

        /// <summary>
        /// Buckets are keyed by hash code rather than by value, so distinct values whose hash codes
        /// are equal share one list.
        /// </summary>
        protected ConcurrentDictionary<int, ConcurrentList<TSource>> HashKeyChildren { get; set; }
        /// <summary>
        /// Holds the hash code each record was added under; RemoveFromIndexInternal uses it instead
        /// of reading the field again.
        /// </summary>
        protected ConcurrentDictionary<Guid, int> LookupHashKey { get; set; }

        public EIndexType IndexType { get; private set; }

        public bool AllowDuplicates { get; private set; }

        public bool CheckIntegrity { get; private set; }

        public HashIndexData(ObjFieldInfo<TSource> objFieldInfo, IEnumerable<TSource> items) {
            ObjFieldInfo = objFieldInfo;
            HashKeyChildren = new ConcurrentDictionary<int, ConcurrentList<TSource>>();
            LookupHashKey = new ConcurrentDictionary<Guid, int>();
            IndexType = objFieldInfo.MetaIndex.IndexType;
            AllowDuplicates = IndexType == EIndexType.HashDuplicate;
            // Checks apply only to non-duplicate indexes on fields whose enum value is above
            // ERecordFld.RecCULTURE; a HashDuplicate index never sets this flag.
            CheckIntegrity = !AllowDuplicates && (int)ObjFieldInfo.FieldEnum > ERecordFld.RecCULTURE.ToInt32();
            if (items == null)
                throw new ArgumentNullException("items");
            foreach (TSource item in items)
                AddToIndexInternal(item);
        }

        // ..............................................

        public virtual bool CheckIndex(TSource curItem, TSource updItem) {
            if (CheckIntegrity) {
                throw new NotImplementedException();
            } else {
                return true;
            }
        }

        public virtual void AddToIndex(TSource item) {
            AddToIndexInternal(item);
        }

        public void RemoveFromIndex(TSource item) {
            RemoveFromIndexInternal(item);
        }

        public void ClearIndex() {
            HashKeyChildren.Clear();
            LookupHashKey.Clear();
        }

        // ..............................................

        private ConcurrentList<TSource> GetHashKeyChildren(int hashCode, bool createIfEmpty) {
            ConcurrentList<TSource> hashList = null;
            HashKeyChildren.TryGetValue(hashCode, out hashList);
            // With createIfEmpty false, a missing bucket yields null, and callers must test for
            // it.
            if (hashList == null && createIfEmpty) {
                hashList = new ConcurrentList<TSource>();
                HashKeyChildren.TryAdd(hashCode, hashList);
            }
            return hashList;
        }

        private void AddToIndexInternal(TSource item) {
            object fldValue = ObjFieldInfo.GetPropertyCall(item);
            // Null field values are filed under hash code 0, the same bucket as any value whose
            // hash code is 0.
            int hashCode = fldValue != null ? fldValue.GetHashCode() : 0;
            ConcurrentList<TSource> hashList = GetHashKeyChildren(hashCode, true);
            hashList.Add(item);
            // Only the first hash code per RecGUID is kept, so adding the same record again
            // appends it to a bucket without replacing the remembered code.
            if (!LookupHashKey.ContainsKey(item.RecGUID))
                LookupHashKey.TryAdd(item.RecGUID, hashCode);
        }

        private void RemoveFromIndexInternal(TSource item) {
            // Records that were never added have no remembered hash code and are ignored.
            if (LookupHashKey.TryGetValue(item.RecGUID, out int hashCode)) {
                ConcurrentList<TSource> hashList = GetHashKeyChildren(hashCode, false);
                hashList.Remove(item);
                // Empty buckets are dropped, so Keys and ContainsKey report only hash codes that
                // still hold items.
                if (hashList.Count == 0) {
                    ConcurrentList<TSource> removeList = null;
                    HashKeyChildren.TryRemove(hashCode, out removeList);
                }
                LookupHashKey.TryRemove(item.RecGUID, out hashCode);
            }
        }

        // .......................................................

        public IEnumerable<int> Keys {
            get { return HashKeyChildren.Keys; }
        }

        public TSource SingleForKey(object fldValue) {
            // Null is hashed to 0 as on insert, and the first item of that bucket is returned, or
            // default when there is none.
            int hashCode = fldValue != null ? fldValue.GetHashCode() : 0;
            ConcurrentList<TSource> objChilds = GetHashKeyChildren(hashCode, false);
            if (objChilds != null)
                return objChilds.FirstOrDefault();
            return default;
        }

        public bool ContainsKey(object fldValue) {
            // Null returns false here, even though items with a null field are stored under hash
            // code 0.
            if (fldValue == null)
                return false;
            // .........................
            int hashCode = fldValue.GetHashCode();
            return HashKeyChildren.ContainsKey(hashCode);
        }

        public TSource[] GetForeignKeys(object fldValue) {
            // same as GetItemsWithKey(EFilterCriteria.Equals y) but faster
            int hashCode = fldValue != null ? fldValue.GetHashCode() : 0;
            ConcurrentList<TSource> objChilds = GetHashKeyChildren(hashCode, false);
            if (objChilds != null)
                return objChilds.ToArray();
            // A missing bucket gives null, not an empty array.
            return null;
        }

        // ..............................................

        public TSource[] GetItemsWithKey(EFilterCriteria filterCriteria, object searchFrom, object searchTo) {
            throw new ArgumentOutOfRangeException("GetItemsWithKey");
        }

        public TSource[] GetItemsWithDate(bool onlyDate, EFilterCriteria filterCriteria, DateOnly? searchFrom, DateOnly? searchTo) {
            throw new NotImplementedException("GetItemsWithDate");
        }

        public IEnumerator<KeyValuePair<int, IList<TSource>>> GetEnumerator() {
            // Each bucket is copied into a new list, so callers enumerate snapshots rather than
            // the live concurrent lists.
            return HashKeyChildren.Select(s => new KeyValuePair<int, IList<TSource>>(s.Key, s.Value.ToList())).GetEnumerator();
        }
    }
}

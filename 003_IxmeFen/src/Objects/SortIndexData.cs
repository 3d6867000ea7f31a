/*
 * Keeps items in a sorted collection ordered by one field's value, using an IndexComparer built on
 * that field. Duplicates are allowed only for SortDuplicate indexes. For unique indexes on fields
 * past RecCULTURE, CheckIndex rejects values already held by another record. SingleForKey and
 * ContainsKey find one match, GetForeignKeys runs an equality range, and GetItemsWithKey and
 * GetItemsWithDate map filter criteria onto range or between searches.
 */
using System;
using System.Collections.Generic;
using IxmeFen.Defines;

namespace IxmeFen.Objects {
    internal class SortIndexData<TSource> : IObjIndex<TSource> where TSource : IObjData {
        public IFldInfo ObjFieldInfo { get; private set; }

        protected SortedCollection<TSource> SortedList { get; set; }

        private IndexComparer<TSource> SortComparer { get; set; }

        public EIndexType IndexType { get; private set; }

        public bool AllowDuplicates { get; private set; }

        public bool CheckIntegrity { get; private set; }

        public SortIndexData(ObjFieldInfo<TSource> objFieldInfo, IEnumerable<TSource> items) {
            ObjFieldInfo = objFieldInfo;
            IndexType = objFieldInfo.MetaIndex.IndexType;
            AllowDuplicates = IndexType == EIndexType.SortDuplicate;
            // Same rule as the hash index: checks run only on unique indexes for fields whose enum
            // value is above ERecordFld.RecCULTURE.
            CheckIntegrity = !AllowDuplicates && (int)ObjFieldInfo.FieldEnum > ERecordFld.RecCULTURE.ToInt32();

            SortComparer = new IndexComparer<TSource>(objFieldInfo);
            SortedList = new SortedCollection<TSource>(SortComparer, AllowDuplicates);

            if (items == null)
                throw new ArgumentNullException("items");

            foreach (TSource item in items)
                AddToIndexInternal(item);
        }

        // ..............................................

        public virtual bool CheckIndex(TSource curItem, TSource updItem) {
            if (CheckIntegrity) {
                // Starts false, so a null new value fails the check on both insert and update.
                bool noCollusion = false;
                if (curItem == null) {
                    // this is a new record insert (no current item exists)
                    object updValue = ObjFieldInfo.GetMemberCall(updItem);
                    if (updValue != null) {
                        // For example, if an existing item holds 42, inserting 42 fails while
                        // inserting 43 passes.
                        noCollusion = SingleForKey(updValue) == null;
                    }
                    return noCollusion;
                } else {
                    // this is an existing record update 
                    object curValue = ObjFieldInfo.GetMemberCall(curItem);
                    object updValue = ObjFieldInfo.GetMemberCall(updItem);
                    if (updValue != null) {
                        TSource updItemIndex = SingleForKey(updValue);
                        // The match may be the record being updated, identified by RecGUID, so
                        // keeping its own value passes, while a value held by another record
                        // fails.
                        noCollusion = updItemIndex == null || updItemIndex.RecGUID == curItem.RecGUID;
                    }
                    return noCollusion;
                }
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
            SortedList.Clear();
        }

        // ..............................................

        private void AddToIndexInternal(TSource item) {
            SortedList.Add(item);
        }

        private void RemoveFromIndexInternal(TSource item) {
            SortedList.Remove(item);
        }

        // .......................................................

        public IEnumerable<int> Keys {
            get { return null; } // can produce errors -> use index.GetEnumerator() instead
        }

        public TSource SingleForKey(object fldValue) {
            // The first argument is the onlyDate flag that GetItemsWithDate passes through; key
            // searches always pass false.
            return SortedList.FindElementSingle(false, fldValue);
        }

        public bool ContainsKey(object fldValue) {
            return SingleForKey(fldValue) != null;
        }

        public TSource[] GetForeignKeys(object fldValue) {
            // The same value serves as both bounds, and for Equals only searchFrom is read.
            return GetItemsWithKey(EFilterCriteria.Equals, fldValue, fldValue);
        }

        // ..............................................

        public TSource[] GetItemsWithKey(EFilterCriteria filterCriteria, object searchFrom, object searchTo) {
            // Lower-bound criteria read searchFrom, upper-bound criteria read searchTo, and
            // between criteria need both; for example, Less with searchTo 10 ignores searchFrom.
            switch (filterCriteria) {
                case EFilterCriteria.Equals:
                case EFilterCriteria.Greater:
                case EFilterCriteria.GreaterOrEqual:
                    if (searchFrom != null) {
                        return SortedList.FindElementRange(false, filterCriteria, searchFrom);
                    }
                    break;
                case EFilterCriteria.Less:
                case EFilterCriteria.LessOrEqual:
                    if (searchTo != null) {
                        return SortedList.FindElementRange(false, filterCriteria, searchTo);
                    }
                    break;
                case EFilterCriteria.BetweenIncluding:
                case EFilterCriteria.BetweenExcluding:
                    if (searchFrom != null && searchTo != null) {
                        return SortedList.FindElementBetween(false, filterCriteria, searchFrom, searchTo);
                    }
                    break;
            }
            // Any other criterion, or a missing bound for the chosen one, ends here.
            throw new ArgumentOutOfRangeException("GetItemsWithKey");
        }

        public TSource[] GetItemsWithDate(bool onlyDate, EFilterCriteria filterCriteria, DateOnly? searchFrom, DateOnly? searchTo) {
            // Same mapping as GetItemsWithKey, with nullable dates as bounds and onlyDate handed
            // to the collection on each search.
            switch (filterCriteria) {
                case EFilterCriteria.Equals:
                case EFilterCriteria.Greater:
                case EFilterCriteria.GreaterOrEqual:
                    if (searchFrom.HasValue) {
                        return SortedList.FindElementRange(onlyDate, filterCriteria, searchFrom.Value);
                    }
                    break;
                case EFilterCriteria.Less:
                case EFilterCriteria.LessOrEqual:
                    if (searchTo.HasValue) {
                        return SortedList.FindElementRange(onlyDate, filterCriteria, searchTo.Value);
                    }
                    break;
                case EFilterCriteria.BetweenIncluding:
                case EFilterCriteria.BetweenExcluding:
                    if (searchFrom.HasValue && searchTo.HasValue) {
                        return SortedList.FindElementBetween(onlyDate, filterCriteria, searchFrom.Value, searchTo.Value);
                    }
                    break;
                default:
                    break;
            }
            // Reached for an unlisted criterion or for a bound without a value.
            throw new ArgumentOutOfRangeException("GetItemsWithDate");
        }

        public IEnumerator<KeyValuePair<int, IList<TSource>>> GetEnumerator() {
            return null; // can produce errors -> use SortedList.GetEnumerator() instead
        }
    }
}

/*
 * Orders items by one field's value, read through ObjFieldInfo and compared as IComparable.
 */
using System;

namespace IxmeFen.Objects {
    internal class IndexComparer<TSource> : IObjComparer<TSource> where TSource : IObjData {
        private ObjFieldInfo<TSource> ObjFieldInfo { get; set; }

        public IndexComparer(ObjFieldInfo<TSource> objFieldInfo) {
            ObjFieldInfo = objFieldInfo;
        }

        public int Compare(TSource elementX, TSource elementY) {
            IComparable valueX = (IComparable)ObjFieldInfo.GetMemberCall(elementX);
            IComparable valueY = (IComparable)ObjFieldInfo.GetMemberCall(elementY);
            return valueX.CompareTo(valueY);
        }

        /// <summary>
        /// Compares an item's field with a raw value. With onlyDate, both sides are cast to
        /// DateTime and cut to their date, so 10:30 and 18:00 on the same day compare as 0.
        /// </summary>
        public int DirectCompare(bool onlyDate, TSource elementX, object valueY) {
            IComparable valueX = (IComparable)ObjFieldInfo.GetMemberCall(elementX);
            IComparable valueCompareTo = (IComparable)valueY;
            if (onlyDate) {
                valueX = ((DateTime)valueX).Date;
                valueCompareTo = ((DateTime)valueCompareTo).Date;
            }
            return valueX.CompareTo(valueCompareTo);
        }
    }
}

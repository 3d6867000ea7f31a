/*
 * Describes one view column over TSource rows by resolving an enum field to field metadata and a
 * getter lambda, which it then uses to read, write and compare row values. InitColumnInfo must run
 * first, through a parameterized constructor or directly. Until it does, GetValue returns null and
 * SetValue does nothing. CompareValue orders rows by the column's sort direction.
 */
using System.ComponentModel;
using IxmeFen.Objects;

namespace IxmeFen.Query
{
    /// <summary>
    /// Record for object property details as source of VIEW column, reference of sort direction and column field info.
    /// </summary>
    /// <typeparam name="TSource">Type of source object data the ViewColumn handled.</typeparam>
    public class ViewColumnInfo<TSource> : IViewColumnInfo
        where TSource : IObjData
    {
        public ViewColumnInfo()
        {
        }

        public ViewColumnInfo(ParamViewGroupInfo param)
            : this(param.Field, param.SortDirection)
        {
        }

        public ViewColumnInfo(object fieldEnum, ListSortDirection? sortDirection)
        {
            InitColumnInfo(fieldEnum, sortDirection);
        }

        #region METHODS

        /// <summary>
        /// A null fieldEnum fails at ToString before any lookup; the cast throws if the looked-up
        /// field info is not an ObjFieldInfo of TSource.
        /// </summary>
        public void InitColumnInfo(object fieldEnum, ListSortDirection? sortDirection)
        {
            Field = fieldEnum;
            FieldName = fieldEnum.ToString();

            ObjField = (ObjFieldInfo<TSource>)ObjInfoExt.GetObjInfo(typeof(TSource)).GetEnumFieldInfo(fieldEnum);
            ValueLambda = ObjField.GetLambdaCall();

            SortDirection = sortDirection;
        }

        /// <summary>
        /// Returns only -1, 0 or 1. Ascending with X=3 and Y=5 gives -1, and descending gives 1.
        /// Nulls sort first when ascending and last when descending, and a null sort direction
        /// makes every pair equal.
        /// </summary>
        public int CompareValue(object rowX, object rowY)
        {
            if(SortDirection == null)
                return 0;

            int resultCompare = 0;
            bool isAscending = SortDirection == ListSortDirection.Ascending;

            //row data sorting is not commutative
            int resultNull = isAscending ? -1 : 1;
            int resultNonNull = isAscending ? 1 : -1;

            // Each value must implement IComparable or this cast throws InvalidCastException.
            var valX = (IComparable)GetValue(rowX);
            var valY = (IComparable)GetValue(rowY);

            if(valX == null && valY == null) //object null is equal
                return 0;
            if(valX == null)
                return resultNull;
            if(valY == null)
                return resultNonNull;

            resultCompare = valX.CompareTo(valY);

            if(resultCompare != 0)
                resultCompare = (resultCompare < 0) ?
                    resultNull :    //data.X < data.Y
                    resultNonNull;  //data.X > data.Y

            return resultCompare;
        }

        /// <summary>
        /// A non-null rowItem that is not a TSource throws on the cast.
        /// </summary>
        public object? GetValue(object? rowItem)
        {
            if(ValueLambda != null)
                return ValueLambda.Invoke((TSource)rowItem);

            return null;
        }

        public void SetValue(object? rowItem, object? newValue)
        {
            if(ObjField != null)
                ObjField.SetPropertyCall(rowItem, newValue);
        }

        #endregion

        #region PROPERTIES

        public object? Field { get; private set; }

        public string FieldName { get; private set; }

        internal ObjFieldInfo<TSource>? ObjField { get; private set; }

        internal Func<TSource, object>? ValueLambda { get; private set; }

        public ListSortDirection? SortDirection { get; set; }

        #endregion
    }
}

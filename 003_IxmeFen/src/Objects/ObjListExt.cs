/*
 * LINQ-style Join and Where for object lists. They inspect the expression trees of the key
 * selectors or predicate to find a member name and a comparison value. When the shape and indexes
 * allow it, they use the lists' hash or sorted indexes; otherwise they fall back to LINQ to
 * Objects over the compiled delegates. The internal Get helpers take the member from the left side
 * and evaluate the right side into a Guid, a hash code or a plain object, whichever the index type
 * needs. Join and the typed Where are iterators, so their analysis runs when enumeration starts.
 */
using IxmeFen.Defines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IxmeFen.Objects
{
    public static class ObjListExt
    {
        static public ObjList<T> ToRowList<T>(this IEnumerable<T> enumerable, int recView) where T : IObjData
        {
            // The source is cast to IObjData and copied into an array once, before the new list is
            // filled.
            var rowList = new ObjList<T>(recView, false, true);
            rowList.InitDataList(enumerable.Cast<IObjData>().ToArray());
            return rowList;
        }
        static public IEnumerable<TResult> Join<T, TInner, TKey, TResult>(this ObjList<T> outer, ObjList<TInner> inner, Expression<Func<T, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector, Func<T, TInner, TResult> resultSelector, IEqualityComparer<TKey> comparer) where T : IObjData where TInner : IObjData
        {
            // Because this is an iterator, ArgumentNullException is thrown only when enumeration
            // begins, not at the call.
            if (outer == null || inner == null || outerKeySelector == null || innerKeySelector == null || resultSelector == null)
                throw new ArgumentNullException();

            var haveIndex = false;
            // The index path applies only when both selectors are plain member accesses such as x
            // => x.Key; any computed key goes to the plain join.
            if (innerKeySelector.NodeType == ExpressionType.Lambda && innerKeySelector.Body.NodeType == ExpressionType.MemberAccess &&
                outerKeySelector.NodeType == ExpressionType.Lambda && outerKeySelector.Body.NodeType == ExpressionType.MemberAccess)
            {
                var innerMemberAccess = (MemberExpression)innerKeySelector.Body;
                var outerMemberAccess = (MemberExpression)outerKeySelector.Body;
                var innerKeyName = innerMemberAccess.Member.Name;
                var outerKeyName = outerMemberAccess.Member.Name;

                IObjIndex<TInner> innerIndex = null;
                IObjIndex<T> outerIndex = null;
                // Both sides need a hash index on their member; if either is missing, the whole
                // join uses the fallback.
                if (inner.ContainsHashIndex(innerKeyName) && outer.ContainsHashIndex(outerKeyName))
                {
                    innerIndex = inner.SearchIndex<int>(null, innerKeyName);
                    outerIndex = outer.SearchIndex<int>(null, outerKeyName);
                    haveIndex = true;
                }
                if (haveIndex)
                {
                    // Matching runs bucket by bucket in the inner index's key order, so results
                    // come grouped by key rather than in the outer list's order as in the
                    // fallback.
                    foreach (int key in innerIndex.Keys)
                    {
                        var innerList = innerIndex.GetForeignKeys(key);
                        // A hash present only on the inner side gives a null outer list: nothing joins.
                        var outerList = outerIndex.GetForeignKeys(key);
                        if (innerList != null && innerList.Length > 0 && outerList != null)
                        {
                            var innerRows = innerList.AsEnumerable();
                            // Inside a bucket, the ordinary Join applies both selectors and the
                            // comparer again, so rows that share a bucket but not the actual key
                            // are not paired.
                            var joinedItems = outerList.AsEnumerable().Join<T, TInner, TKey, TResult>(innerRows, outerKeySelector.Compile(), innerKeySelector.Compile(), resultSelector, comparer);
                            foreach (var item in joinedItems)
                                yield return item;
                        }
                    }
                }
            }
            // Once the indexed path is taken, its result is final, even if empty; the fallback
            // runs only when no usable index pair was found.
            if (!haveIndex)
            {
                var enumerable = outer.AsEnumerable().Join<T, TInner, TKey, TResult>(inner, outerKeySelector.Compile(), innerKeySelector.Compile(), resultSelector, comparer);
                foreach (var item in enumerable)
                    yield return item;
            }
        }
        static public IEnumerable<TResult> Join<T, TInner, TKey, TResult>(this ObjList<T> outer, ObjList<TInner> inner, Expression<Func<T, TKey>> outerKeySelector, Expression<Func<TInner, TKey>> innerKeySelector, Func<T, TInner, TResult> resultSelector) where T : IObjData where TInner : IObjData
        {
            return outer.Join<T, TInner, TKey, TResult>(inner, outerKeySelector, innerKeySelector, resultSelector, EqualityComparer<TKey>.Default);
        }

        internal static MemberExpression GetPropertyOnLeft(Expression leftSide)
        {
            MemberExpression leftMemberExpression;
            // Recognises three shapes of left operand. A call named CompareString has the member
            // as its first argument. A Convert node, such as a nullable or enum cast, is unwrapped
            // to its operand. A bare member access is used directly. Anything else, including
            // other calls, yields null. Example: for x => (int?)x.Qty == 5 the Convert branch
            // returns x.Qty.
            if (leftSide.NodeType == ExpressionType.Call)
            {
                var methodCall = (MethodCallExpression)leftSide;
                if (methodCall.Method.Name == "CompareString")
                {
                    leftMemberExpression = methodCall.Arguments[0] as MemberExpression;
                }
                else
                    leftMemberExpression = leftSide as MemberExpression;
            }
            else if (leftSide.NodeType == ExpressionType.Convert)
            {
                leftMemberExpression = (leftSide as UnaryExpression).Operand as MemberExpression;
            }
            else
                leftMemberExpression = leftSide as MemberExpression;

            return leftMemberExpression;
        }
        internal static Guid? GetGuidFilterValue(Expression leftSide, Expression rightSide)
        {
            Guid? keyValue;
            if (leftSide.NodeType == ExpressionType.Call)
            {
                var methodCall = (MethodCallExpression)leftSide;
                if (methodCall.Method.Name == "CompareString")
                {
                    // For a CompareString call, the value is the call's second argument, compiled
                    // into a parameterless lambda and invoked; this also resolves captured local
                    // variables.
                    return (Guid?)Expression.Lambda(methodCall.Arguments[1]).Compile().DynamicInvoke();
                }
            }
            // A constant is read directly. Anything else, such as a captured variable, is compiled
            // and invoked to get its current value.
            if (rightSide.NodeType == ExpressionType.Constant)
            {
                var constant = (ConstantExpression)rightSide;
                keyValue = (Guid?)constant.Value;
            }
            else
                keyValue = (Guid?)Expression.Lambda(rightSide).Compile().DynamicInvoke();
            return keyValue;
        }
        internal static int? GetHashFilterValue(Expression leftSide, Expression rightSide)
        {
            int? keyValue;
            if (leftSide.NodeType == ExpressionType.Call)
            {
                var methodCall = (MethodCallExpression)leftSide;
                if (methodCall.Method.Name == "CompareString")
                {
                    // The key is the value's GetHashCode, which is how Where probes a
                    // HashDuplicate index. For x => x.Code == name, the key is name.GetHashCode().
                    return Expression.Lambda(methodCall.Arguments[1]).Compile().DynamicInvoke().GetHashCode();
                }
            }
            if (rightSide.NodeType == ExpressionType.Constant)
            {
                var constant = (ConstantExpression)rightSide;
                // A null constant becomes the hash of 0, which is 0.
                keyValue = (constant.Value ?? 0).GetHashCode();
            }
            else
                keyValue = Expression.Lambda(rightSide).Compile().DynamicInvoke().GetHashCode();
            return keyValue;
        }

        internal static object GetObjFilterValue(Expression leftSide, Expression rightSide)
        {
            object keyValue;
            if (leftSide.NodeType == ExpressionType.Call)
            {
                var methodCall = (MethodCallExpression)leftSide;
                if (methodCall.Method.Name == "CompareString")
                {
                    // The value is returned unchanged, for the sorted index lookups that compare
                    // by value rather than by hash.
                    return Expression.Lambda(methodCall.Arguments[1]).Compile().DynamicInvoke();
                }
            }
            if (rightSide.NodeType == ExpressionType.Constant)
            {
                var constant = (ConstantExpression)rightSide;
                keyValue = constant.Value ?? null;
            }
            else
                keyValue = Expression.Lambda(rightSide).Compile().DynamicInvoke();
            return keyValue;
        }

        public static IEnumerable<IObjData> Where(this IObjList rowList, Expression<Func<IObjData, bool>> predicate, bool checkIndexes = true)
        {
            // The untyped overload passes the work to the list's own IndexedWhere.
            return rowList.IndexedWhere(predicate, checkIndexes);
        }
        public static IEnumerable<TSource> Where<TSource>(this IObjList rowList, Expression<Func<TSource, bool>> predicate, bool checkIndexes = true) where TSource : IObjData
        {
            // The explicit cast throws InvalidCastException when the list does not implement
            // IObjList<TSource>.
            return ((IObjList<TSource>)rowList).Where<TSource>(predicate, checkIndexes);
        }

        public static IEnumerable<TSource> Where<TSource>(this IObjList<TSource> rowList, Expression<Func<TSource, bool>> predicate, bool checkIndexes = true) where TSource : IObjData
        {
            var isGuidIndex = false;
            var isIndexed = false;
            IEnumerable<TSource> enData = null;
            Expression left = null;
            Expression right = null;
            string exprKeyName = null;
            // The body's node type is kept for later. Only Equal reaches the index lookup; the
            // other shapes only help decide whether the member is indexed.
            var curExpr = predicate.Body.NodeType;
            if (rowList == null)
                yield return default(TSource);

            if (checkIndexes)
            {
                // Exceptions in this analysis are swallowed and leave isIndexed false, so the
                // predicate goes to the full scan. One example is a unary body whose operand is
                // not a member.
                try
                { // trying to use Indexes here for equal filter
                    MemberExpression leftMemberExpression = null;
                    // A binary body such as x => x.Code == value gives both operands. If its left
                    // side has no recognisable member, exprKeyName stays null and no index is
                    // considered.
                    if (predicate.Body is BinaryExpression binExpr)
                    {
                        left = binExpr.Left;
                        right = binExpr.Right;
                        leftMemberExpression = GetPropertyOnLeft(left);
                        if (leftMemberExpression != null)
                        {
                            exprKeyName = leftMemberExpression.Member.Name;
                        }
                    }
                    else if (predicate.Body is UnaryExpression unyExpr)
                    {
                        // For x => !x.Flag, the operand is the member and the implied comparison
                        // value is false.
                        left = unyExpr.Operand;
                        if (curExpr == ExpressionType.Not)
                            right = Expression.Constant(false);
                        leftMemberExpression = GetPropertyOnLeft(left);
                        exprKeyName = leftMemberExpression.Member.Name;
                    }
                    else if (predicate.Body.NodeType.IsAnyOf(ExpressionType.MemberAccess, ExpressionType.Lambda))
                    {
                        left = predicate.Body;
                        // For x => x.Flag, the implied comparison value is true, unless the lambda
                        // is flagged TailCall.
                        if (!predicate.TailCall)
                            right = Expression.Constant(true);
                        leftMemberExpression = GetPropertyOnLeft(left);
                        exprKeyName = leftMemberExpression.Member.Name;
                    }
                    else
                        checkIndexes = false;

                    // For any other body, such as a method call, checkIndexes is false by now, so
                    // the final scan runs whatever isIndexed says.
                    if (checkIndexes && exprKeyName.IsUsed())
                    {
                        // A member named RecGUID counts as indexed without asking the list,
                        // because it is resolved through GetObjDataByGuid.
                        isGuidIndex = exprKeyName.Equals("RecGUID");
                        isIndexed = isGuidIndex || rowList.ContainsIndex(exprKeyName);
                    }
                }
                catch
                {
                }
            }
            if (isIndexed)
            {
                // Only equality uses the index; every other operator takes the full scan below.
                switch (curExpr)
                {
                    case ExpressionType.Equal:
                        { // SearchIndex for Equal 
                            if (isGuidIndex)
                            {
                                var guidValue = GetGuidFilterValue(left, right);
                                // A guid that matches no row leaves enData null, so nothing is yielded.
                                var rowObj = (TSource)rowList.GetObjDataByGuid(guidValue.Value);
                                if (rowObj != null)
                                    enData = new List<TSource>() { rowObj };
                            }
                            else
                            {
                                var keyIndex = rowList.SearchIndex<int>(null, exprKeyName);
                                // Each index type needs a different key: HashDuplicate takes a
                                // hash code, while SortDuplicate and SortUnique take the raw
                                // value.
                                if (keyIndex.IndexType == EIndexType.HashDuplicate)
                                {
                                    var keyValue = GetHashFilterValue(left, right);
                                    if (keyIndex.ContainsKey(keyValue.Value))
                                    {
                                        var keyRows = keyIndex.GetForeignKeys(keyValue.Value);
                                        // Bucket rows are filtered again by the compiled
                                        // predicate, which drops rows that merely share the same
                                        // hash.
                                        enData = keyRows.Where<TSource>(predicate.Compile());
                                    }
                                }
                                else if (keyIndex.IndexType == EIndexType.SortDuplicate)
                                {
                                    var keyValue = GetObjFilterValue(left, right);
                                    if (keyIndex.ContainsKey(keyValue))
                                    {
                                        var keyRows = keyIndex.GetForeignKeys(keyValue);
                                        enData = keyRows.Where<TSource>(predicate.Compile());
                                    }
                                }
                                else if (keyIndex.IndexType == EIndexType.SortUnique)
                                {
                                    var keyValue = GetObjFilterValue(left, right);
                                    var keyRow = keyIndex.SingleForKey(keyValue);
                                    if (keyRow != null)
                                    {
                                        // A unique index returns at most one row, and that row is
                                        // yielded without checking the predicate again.
                                        enData = new TSource[] { keyRow };
                                    }
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            // A key that is not found leaves enData null, so nothing is yielded from the index.
            if (isIndexed && enData != null)
            {
                foreach (var rowObj in enData)
                    yield return rowObj;
            }
            // For an indexed equality the scan is skipped, so rows already yielded from the index
            // are not yielded twice. In every other case the compiled predicate runs over the
            // whole list.
            if (rowList != null && (!checkIndexes || !isIndexed || curExpr != ExpressionType.Equal))
            {
                foreach (var rowObj in rowList.Where(predicate.Compile()))
                    yield return rowObj;
            }
        }

    }
}

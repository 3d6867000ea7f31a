/*
 * Builds nested group trees and multi-key sorts over lists by taking the first key selector and
 * recursing on the rest. GroupByMany turns each level into GroupResult nodes holding the key, the
 * count, the rows and the next level's groups, and ToFlatList turns such a tree back into a flat
 * list. OrderByMany sets the primary order and hands the remaining keys to ThenByMany, which keeps
 * chaining secondary orders on itself. Selector and direction arrays are read by matching index,
 * so their entries must line up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using IxmeFen.Linq;

public static class LinqExt {
    #region GroupByMany<TSource>()

    public static List<GroupResult<TSource>> GroupByMany<TSource>(this List<TSource> elements, params Func<TSource, object>[] groupSelectors) {
        // Recursion ends when no selectors remain; that level returns null, so the deepest groups
        // have SubGroups set to null rather than an empty list.
        if (groupSelectors.Length > 0) {
            var selector = groupSelectors.First();
            var selectors = groupSelectors.Skip(1).ToArray();
            // GroupBy keeps groups in the order their keys first appear in the list, and the rows
            // in each group keep their list order.
            return elements.GroupBy(selector).Select(g => {
                return new GroupResult<TSource>() {
                    Key = g.Key,
                    ItemCount = g.Count(),
                    RowItems = g.ToList(),
                    SubGroups = g.ToList().GroupByMany<TSource>(selectors)
                };
            }).ToList();
        }
        return null;
    }

    public static List<GroupResult<TSource>> GroupByMany<TSource>(this List<TSource> elements, Func<TSource, object>[] groupSelectors, ListSortDirection?[] groupDirections) {
        if (groupSelectors.Length > 0) {
            var selector = groupSelectors.First();
            var direction = groupDirections.First();
            var selectors = groupSelectors.Skip(1).ToArray();
            var directions = groupDirections.Skip(1).ToArray();

            // Sorting before grouping puts the groups in key order; with [Ascending, Descending],
            // groups come out ascending by the first key, and each holds subgroups in descending
            // order of the second key.
            if (direction == ListSortDirection.Ascending) {
                return elements.OrderBy(selector).GroupBy(selector).Select(g => {
                    return new GroupResult<TSource>() {
                        Key = g.Key,
                        ItemCount = g.Count(),
                        RowItems = g.ToList(),
                        SubGroups = g.ToList().GroupByMany<TSource>(selectors, directions)
                    };
                }).ToList<GroupResult<TSource>>();
            } else if (direction == ListSortDirection.Descending) {
                return elements.OrderByDescending(selector).GroupBy(selector).Select(g => {
                    return new GroupResult<TSource>() {
                        Key = g.Key,
                        ItemCount = g.Count(),
                        RowItems = g.ToList(),
                        SubGroups = g.ToList().GroupByMany<TSource>(selectors, directions)
                    };
                }).ToList<GroupResult<TSource>>();
            } else {
                // A null direction groups without sorting, so groups stay in the order their keys
                // first appear.
                return elements.GroupBy(selector).Select(g => {
                    return new GroupResult<TSource>() {
                        Key = g.Key,
                        ItemCount = g.Count(),
                        RowItems = g.ToList(),
                        SubGroups = g.ToList().GroupByMany<TSource>(selectors, directions)
                    };
                }).ToList<GroupResult<TSource>>();
            }
        }
        return null;
    }

    #endregion
    #region ToFlatList<TSource>()

    public static List<TSource> ToFlatList<TSource>(this List<GroupResult<TSource>> elements) {
        // Groups are flattened in order, each through its own GetFlatList; a null group list gives
        // null rather than an empty list.
        if (elements != null) {
            var flatList = new List<TSource>();
            foreach (var element in elements) {
                flatList.AddRange(element.GetFlatList());
            }
            return flatList;
        }
        return null;
    }

    #endregion
    #region OrderByMany<TSource>()

    public static IEnumerable<TSource> OrderByMany<TSource>(this IEnumerable<TSource> elements, Func<TSource, Object>[] sortSelectors, ListSortDirection?[] sortDirections) {
        Func<TSource, Object> selector = null;
        ListSortDirection? direction = default(ListSortDirection?);
        Func<TSource, Object>[] selectors = null;
        ListSortDirection?[] directions = null;

        // With two or more keys, the tail passed on starts at the next key whose direction is not
        // null, and keys with null directions in between are dropped. For [Ascending, null,
        // Descending] this gives OrderBy on key 0 and ThenByMany on key 2 alone.
        if (sortDirections.Length > 1) {
            selector = sortSelectors.First();
            direction = sortDirections.First();
            for (int i = 1; i < sortDirections.Length; ++i) {
                if (sortDirections[i] != null) {
                    selectors = sortSelectors.Skip(i).ToArray();
                    directions = sortDirections.Skip(i).ToArray();
                    break;
                }
            }
            // If every later direction is null, directions stays null and only the first key is
            // applied below.
            if (directions != null) {
                if (direction == ListSortDirection.Ascending) {
                    return elements.OrderBy(selector).ThenByMany<TSource>(selectors, directions);
                } else {
                    return elements.OrderByDescending(selector).ThenByMany<TSource>(selectors, directions);
                }
            }
        }
        if (sortDirections.Length > 0) {
            selector = sortSelectors.First();
            direction = sortDirections.First();
            if (direction == ListSortDirection.Ascending) {
                return elements.OrderBy(selector);
            } else {
                return elements.OrderByDescending(selector);
            }
        }
        // With no directions nothing is sorted, and the input sequence is returned as it is.
        return elements;
    }

    public static IOrderedEnumerable<TSource> ThenByMany<TSource>(this IOrderedEnumerable<TSource> elements, Func<TSource, Object>[] sortSelectors, ListSortDirection?[] sortDirections) {
        Func<TSource, Object> selector = null;
        ListSortDirection? direction = default(ListSortDirection?);
        Func<TSource, Object>[] selectors = null;
        ListSortDirection?[] directions = null;

        // Uses the same tail search as OrderByMany, but adds each key with ThenBy or
        // ThenByDescending, so earlier keys keep priority and later keys only break ties.
        if (sortDirections.Length > 1) {
            selector = sortSelectors.First();
            direction = sortDirections.First();
            for (int i = 1; i < sortDirections.Length; ++i) {
                if (sortDirections[i] != null) {
                    selectors = sortSelectors.Skip(i).ToArray();
                    directions = sortDirections.Skip(i).ToArray();
                    break;
                }
            }
            if (directions != null) {
                if (direction == ListSortDirection.Ascending) {
                    return elements.ThenBy(selector).ThenByMany<TSource>(selectors, directions);
                } else {
                    return elements.ThenByDescending(selector).ThenByMany<TSource>(selectors, directions);
                }
            }
        }
        if (sortDirections.Length > 0) {
            selector = sortSelectors.First();
            direction = sortDirections.First();
            if (direction == ListSortDirection.Ascending) {
                return elements.ThenBy(selector);
            } else {
                return elements.ThenByDescending(selector);
            }
        }
        return elements;
    }

    #endregion
}

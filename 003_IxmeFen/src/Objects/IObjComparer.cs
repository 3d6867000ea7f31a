using System.Collections.Generic;

namespace IxmeFen.Objects;

/// <summary>
/// Orders records by one field, and compares a record's field with a plain value for searches.
/// </summary>
public interface IObjComparer<TSource> : IComparer<TSource> {
    int DirectCompare(bool onlyDate, TSource elementX, object valueY);
}

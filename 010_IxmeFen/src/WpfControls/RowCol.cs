using System.ComponentModel;
using IxmeFen.WpfConverter;

namespace IxmeFen.WpfControls;

/// <summary>
/// Structure to define elements screen position within a grid layout.
/// </summary>
[TypeConverter(typeof(RowColConverter))]
public class RowCol
{
    #region Properties

    /// <summary>
    /// Grid row.
    /// </summary>
    public int Row { get; set; } = 0;

    /// <summary>
    /// Grid column.
    /// </summary>
    public int Col { get; set; } = 0;

    /// <summary>
    /// Number of rows spanned.
    /// </summary>
    public int RowSpan { get; set; } = 0;

    /// <summary>
    /// Number of columns spanned.
    /// </summary>
    public int ColSpan { get; set; } = 0;

    /// <summary>
    /// Is element to be named.
    /// </summary>
    public bool IsNamed { get; set; } = false;

    /// <summary>
    /// Grid-definition object Row.
    /// </summary>
    public string? Row1Name { get; set; } = null;

    /// <summary>
    /// Grid-definition object Column.
    /// </summary>
    public string? Col1Name { get; set; } = null;

    /// <summary>
    /// Separator object Row.
    /// </summary>
    public string? Row2Name { get; set; } = null;

    /// <summary>
    /// Separator object Column.
    /// </summary>
    public string? Col2Name { get; set; } = null;
    #endregion
}

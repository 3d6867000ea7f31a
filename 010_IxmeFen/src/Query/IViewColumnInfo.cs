using System.ComponentModel;
using IxmeFen.Defines;

namespace IxmeFen.Query
{
    /// <summary>A view column as the grid query groups and sorts by it (ViewColumnInfo&lt;TSource&gt;).</summary>
    public interface IViewColumnInfo
    {
        object Field { get; }
        string FieldName { get; }
        ListSortDirection? SortDirection { get; set; }
        void InitColumnInfo(object fieldEnum, ListSortDirection? sortDirection);
        int CompareValue(object rowX, object rowY);
        object GetValue(object rowItem);
        void SetValue(object rowItem, object newValue);
    }

    /// <summary>A view summary as the grid query computes it (ViewSummaryInfo&lt;TResult&gt;).</summary>
    public interface IViewSummaryInfo
    {
        object Field { get; }
        EViewType ViewType { get; set; }
        ESummaryType SummaryType { get; set; }
        bool? HeaderComputedIsChecked { get; }
        bool HideEmptyCell { get; }
        ParamViewSummaryInfo GetParamData();
    }
}

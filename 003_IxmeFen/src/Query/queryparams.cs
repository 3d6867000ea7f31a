/*
 * Two value types carry query view settings, set only by their constructors: a grouping field with
 * an optional sort direction, and a summary field with its view and summary types.
 */
using System.ComponentModel;
using IxmeFen.Defines;

namespace IxmeFen.Query;

public struct ParamViewGroupInfo
{
    public ParamViewGroupInfo(object field, ListSortDirection? sortDirection)
    {
        this.Field = field;
        this.SortDirection = sortDirection;
    }

    public object Field { get; private set; }
    public ListSortDirection? SortDirection { get; private set; }
}

public struct ParamViewSummaryInfo
{
    /// <summary>
    /// RunSumField is optional and stays null when left out. Field is typed as object, so any kind
    /// of field identifier fits.
    /// </summary>
    public ParamViewSummaryInfo(object field, EViewType viewType, ESummaryType summaryType, object? runSumField = null)
    {
        this.Field = field;
        this.ViewType = viewType;
        this.SummaryType = summaryType;
        this.RunSumField = runSumField;
    }

    public object Field { get; private set; }
    public EViewType ViewType { get; private set; }
    public ESummaryType SummaryType { get; private set; }
    public object? RunSumField { get; private set; }
}

/*
 * Tests the column-driven sorting, grouping, value comparison and summary parameters of the query
 * layer on a small registered record type. Row declares two fields through attributes and property
 * setters that go through SetObjPropValue. The static constructor registers Row with ObjInfoMgr
 * before any test reads its columns. Each column is a ViewColumnInfo over one field and an
 * optional sort direction.
 */
using System.ComponentModel;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Query;
using IxmeFen.Serializer;
using IxmeFen.Store;

// the program registers its record types once, at start: two test classes that register the same row type at once
// may each make the first ObjInfoMgr, and a test then finds none of its type in the one that is kept
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewQueryTests
{
    [RawStore(ERawStore.None, EObjEnum.Test8)]
    public class Row : ObjData<Row>
    {
        /// <summary>
        /// The values continue after LastDefault, so fldCITY is 32 and fldAMOUNT is 33.
        /// </summary>
        public new enum EField { LastDefault = 31, fldCITY, fldAMOUNT }

        [ObjMember(EField.fldCITY, EBtonSegment.Value, EBtonValue.String)]
        private string m_fldCITY;
        [ObjMember(EField.fldAMOUNT, EBtonSegment.Value, EBtonValue.Int32)]
        private int m_fldAMOUNT;

        [ObjProperty(EField.fldCITY)]
        public string fldCITY { get => m_fldCITY; set => SetObjPropValue(EField.fldCITY, ref m_fldCITY, value); }
        [ObjProperty(EField.fldAMOUNT)]
        public int fldAMOUNT { get => m_fldAMOUNT; set => SetObjPropValue(EField.fldAMOUNT, ref m_fldAMOUNT, value); }
    }

    // the program registers its record types at start (ObjInfoMgr.Fetch)
    static ViewQueryTests() => ObjInfoMgr.Current.Register(typeof(Row));

    /// <summary>
    /// The keys are out of order so that a sort by key is visible. Cities alternate, and each city
    /// has two amounts.
    /// </summary>
    static readonly Row[] Rows =
    [
        new Row { RecKEY = 3, fldCITY = "Bern", fldAMOUNT = 10 },
        new Row { RecKEY = 1, fldCITY = "Aarau", fldAMOUNT = 5 },
        new Row { RecKEY = 2, fldCITY = "Bern", fldAMOUNT = 30 },
        new Row { RecKEY = 4, fldCITY = "Aarau", fldAMOUNT = 7 },
    ];

    static IViewColumnInfo Column(Row.EField field, ListSortDirection? dir) => new ViewColumnInfo<Row>(field, dir);

    [Fact]
    public void GridRowsSortByTheirColumnsAndByKeyWithoutOne()
    {
        var sorted = Rows.OrderByMany([Column(Row.EField.fldCITY, ListSortDirection.Ascending), Column(Row.EField.fldAMOUNT, ListSortDirection.Descending)]);
        // Aarau sorts first with its amounts descending, 7 (key 4) then 5 (key 1). Bern follows
        // with 30 (key 2) then 10 (key 3).
        Assert.Equal(new[] { 4, 1, 2, 3 }, sorted.Select(r => r.RecKEY));
        // With no columns, the rows fall back to RecKEY order.
        Assert.Equal(new[] { 1, 2, 3, 4 }, Rows.OrderByMany([]).Select(r => r.RecKEY));
    }

    [Fact]
    public void GridRowsGroupByColumnsInTheirDirection()
    {
        var groups = Rows.GroupByMany([Column(Row.EField.fldCITY, ListSortDirection.Descending), Column(Row.EField.fldAMOUNT, ListSortDirection.Ascending)]);
        // A descending city puts Bern first, and its two rows split into amount subgroups in
        // ascending order.
        Assert.Equal(new object[] { "Bern", "Aarau" }, groups.Select(g => g.Key));
        Assert.Equal(2, groups[0].ItemCount);
        Assert.Equal(new object[] { 10, 30 }, groups[0].SubGroups.Select(g => g.Key));
    }

    [Fact]
    public void CompareValuePutsNullFirstAscendingAndLastDescending()
    {
        var withCity = new Row { fldCITY = "Chur" };
        var noCity = new Row();
        var asc = Column(Row.EField.fldCITY, ListSortDirection.Ascending);
        var desc = Column(Row.EField.fldCITY, ListSortDirection.Descending);
        // A null city compares below Chur when ascending, and both signs flip when descending.
        Assert.Equal((-1, 1), (asc.CompareValue(noCity, withCity), asc.CompareValue(withCity, noCity)));
        Assert.Equal((1, -1), (desc.CompareValue(noCity, withCity), desc.CompareValue(withCity, noCity)));
        // When descending, Aarau sorts after Chur, so the result is positive.
        Assert.Equal(1, desc.CompareValue(new Row { fldCITY = "Aarau" }, withCity));
        // A column without a direction treats the two values as equal.
        Assert.Equal(0, Column(Row.EField.fldCITY, null).CompareValue(noCity, withCity));
        Assert.Equal("Chur", asc.GetValue(withCity));
    }

    [Fact]
    public void SummaryParamsRebuildTheSameSummary()
    {
        var summary = new ViewSummaryInfo<Row>(Row.EField.fldAMOUNT, EViewType.Integer, ESummaryType.Sum, Row.EField.fldCITY);
        var param = summary.GetParamData();
        Assert.Equal((Row.EField.fldAMOUNT, ESummaryType.Sum, Row.EField.fldCITY), (param.Field, param.SummaryType, param.RunSumField));
        // The summary is rebuilt from its parameters alone, and its field and view type must
        // survive the round trip.
        var back = new ViewSummaryInfo<Row>(param);
        Assert.Equal((summary.Field, summary.ViewType), (back.Field, back.ViewType));
        Assert.Null(new ViewSummaryInfo<Row>(Row.EField.fldAMOUNT, EViewType.Integer, ESummaryType.Count, null).GetParamData().RunSumField);
    }
}

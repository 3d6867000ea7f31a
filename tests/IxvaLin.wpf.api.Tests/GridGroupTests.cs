/*
 * Checks how grouped grid rows are laid out. The rows are grouped with GroupByMany, and
 * ObjGrpBuilder turns each group into a header, its rows and a footer. It keeps per-row state in
 * an info dictionary keyed by RecGUID and per-group expand state in a tree dictionary keyed by
 * field and group path. Both dictionaries come from the caller, so a second build over the same
 * ones reuses the header records and picks up changes to the expand state.
 */
using System.ComponentModel;
using IxmeFen.Defines;
using IxmeFen.List;
using IxmeFen.Objects;
using IxmeFen.Query;
using Row = ViewQueryTests.Row;

public class GridGroupTests
{
    static GridGroupTests() => ObjInfoMgr.Current.Register(typeof(Row));

    /// <summary>
    /// Each row gets its own RecGUID because the group info is looked up by it. Bern holds three
    /// rows, two of them with amount 10.
    /// </summary>
    static readonly Row[] Rows =
    [
        new Row { RecKEY = 1, RecGUID = Guid.NewGuid(), fldCITY = "Bern", fldAMOUNT = 10 },
        new Row { RecKEY = 2, RecGUID = Guid.NewGuid(), fldCITY = "Aarau", fldAMOUNT = 5 },
        new Row { RecKEY = 3, RecGUID = Guid.NewGuid(), fldCITY = "Bern", fldAMOUNT = 30 },
        new Row { RecKEY = 4, RecGUID = Guid.NewGuid(), fldCITY = "Bern", fldAMOUNT = 10 },
    ];

    // what GridQuery's grouped rebuild does: group the rows, then a header, rows and footer per group
    static List<Row> Build(IViewColumnInfo[] groupBy, DictGuidOf<ObjGrpInfo> infos, DictTxtOf<ObjGrpTree> trees, bool expanded)
    {
        var result = new List<Row>();
        var builder = new ObjGrpBuilder<Row>(groupBy, infos, trees) { IsGroupExpandedOnLoad = expanded };
        foreach (var group in Rows.GroupByMany(groupBy))
            builder.BuildGroup(result, [true, true, true, true], group, 0, null, "Root");
        return result;
    }

    static IViewColumnInfo Column(Row.EField field) => new ViewColumnInfo<Row>(field, ListSortDirection.Ascending);

    [Fact]
    public void GroupsGetHeaderRowsAndFooterAndShowRowsOnlyWhenExpanded()
    {
        var infos = new DictGuidOf<ObjGrpInfo>();
        var trees = new DictTxtOf<ObjGrpTree>();
        var rows = Build([Column(Row.EField.fldCITY)], infos, trees, false);
        var shape = rows.Select(r => (infos[r.RecGUID].RowType, r.RecKEY, r.fldCITY, infos[r.RecGUID].GrpLevel));
        // Groups come in ascending city order, Aarau before Bern. Headers and footers carry RecKEY
        // 0 and their group's city.
        Assert.Equal([(ERowType.Header, 0, "Aarau", 0), (ERowType.Row, 2, "Aarau", 0), (ERowType.Footer, 0, "Aarau", 0),
            (ERowType.Header, 0, "Bern", 0), (ERowType.Row, 1, "Bern", 0), (ERowType.Row, 3, "Bern", 0), (ERowType.Row, 4, "Bern", 0), (ERowType.Footer, 0, "Bern", 0)], shape);
        // The groups are collapsed on load, so the Aarau header is visible but its row and footer
        // are not.
        Assert.Equal([true, false, false], rows.Take(3).Select(r => infos[r.RecGUID].GrpIsVisible));
        Assert.Same(rows[0], infos[rows[1].RecGUID].GrpHeader);
        Assert.Same(rows[2], infos[rows[1].RecGUID].GrpFooter);

        // the tree keeps the group's header record; expanding it shows the rows on the next build
        trees.Values.Single(t => t.KeyTree == "fldCITY|Root/Aarau").IsExpanded = true;
        var again = Build([Column(Row.EField.fldCITY)], infos, trees, false);
        Assert.Same(rows[0], again[0]);
        Assert.Equal([true, true, true], again.Take(3).Select(r => infos[r.RecGUID].GrpIsVisible));
        // again[4] is Bern's first data row, and it stays hidden because only Aarau's tree was
        // expanded.
        Assert.False(infos[again[4].RecGUID].GrpIsVisible);
    }

    [Fact]
    public void NestedGroupsStandOneLevelDeeperInsideTheirHeader()
    {
        var infos = new DictGuidOf<ObjGrpInfo>();
        var rows = Build([Column(Row.EField.fldCITY), Column(Row.EField.fldAMOUNT)], infos, new DictTxtOf<ObjGrpTree>(), true);
        var bern = rows.Where(r => r.fldCITY == "Bern").ToList();
        // Bern: header, [10: header, 1, 4, footer], [30: header, 3, footer], footer
        Assert.Equal([0, 1, 1, 1, 1, 1, 1, 1, 0], bern.Select(r => infos[r.RecGUID].GrpLevel));
        Assert.Equal([0, 0, 1, 4, 0, 0, 3, 0, 0], bern.Select(r => r.RecKEY));
        Assert.Equal((10, "Bern"), (bern[1].fldAMOUNT, bern[1].fldCITY));   // the header carries its group's values
        Assert.True(infos[bern[2].RecGUID].BelongsToGroup(bern[0].RecGUID));
        // rows[0] is the Aarau header, so a Bern row does not belong to it.
        Assert.False(infos[bern[2].RecGUID].BelongsToGroup(rows[0].RecGUID));
        Assert.All(bern, r => Assert.True(infos[r.RecGUID].GrpIsVisible));
    }
}

using IxmeFen.Defines;
using IxmeFen.Query;
using IxmeFen.WpfControls;

public class QueryAndEnumTests
{
    // the enum list asks whether its data context is a view-model (VMBase, a WPF DependencyObject): the host gets the stand-in DialogVMTests uses
    static QueryAndEnumTests() => WpfStandIn.Resolve("WindowsBase", ["System.Windows.DependencyObject"], ["System.Windows.Input.Key"]);

    private enum ESample { Negative = -1, Zero = 0, One = 1, Five = 5 }

    private class Person { public Address Home { get; set; } = new(); }
    private class Address { public ESample Kind { get; set; } }

    [Fact]
    public void GroupTreeKeyJoinsFieldAndGroupTitle()
    {
        var tree = new ObjGrpTree("Amount", "2023/Q1");
        Assert.Equal("Amount|2023/Q1", tree.KeyTree);
        Assert.Equal(ObjGrpTree.ComposeKey("Amount", "2023/Q1"), tree.KeyTree);
        Assert.Equal(Guid.Empty, tree.KeyHdrInfo);
    }

    [Fact]
    public void EnumItemsKeepValueNumberAndName()
    {
        // in the order of Enum.GetValues (by unsigned value, so the negative member comes last)
        EnumItem[] items = EnumItem.ExtractItems(typeof(ESample), false, false, false);
        Assert.Equal(new[] { "Zero", "One", "Five", "Negative" }, items.Select(itm => itm.ItemName));
        Assert.Equal(new[] { 0, 1, 5, -1 }, items.Select(itm => itm.ItemKey));
        Assert.Equal(ESample.Five, items[2].ItemVal);
        Assert.Equal("Five", items[2].ToString());
    }

    [Fact]
    public void EnumListTakesItsTypeFromTheEndOfThePath()
    {
        // an EnumListBox on a row that is no view-model, bound to source "Home" and field "Kind" (ObjBindHelper's path)
        Assert.Equal(typeof(ESample), DxEnumHelper.GetEnumDataType(new Person(), ["Home", "Kind"]));
    }

    [Fact]
    public void EnumItemsIgnoreZeroDropsNegativesAndIgnoreNameShowsNumbers()
    {
        Assert.Equal(new[] { 1, 5 }, EnumItem.ExtractItems(typeof(ESample), true, false, false).Select(itm => itm.ItemKey));
        Assert.Equal(new[] { "", "1", "5", "-1" }, EnumItem.ExtractItems(typeof(ESample), false, false, true).Select(itm => itm.ItemName));
        Assert.Empty(EnumItem.ExtractItems(typeof(string), false, false, false));
    }

    [Fact]
    public void EnumItemsListAnAliasedValueOnceWithItsCaptionAndDeclaredName()
    {
        // the canton text "-¦AG¦...¦ZH¦Abroad" is read by position among the distinct values; aliases (Unknown = None, Zurich = ZH) take none
        EnumItem[] cantons = EnumItem.ExtractItems(typeof(EAdm1CH), false, true, false);
        Assert.Equal(Enumerable.Range(0, 28), cantons.Select(itm => itm.ItemKey));
        Assert.Equal(new[] { "-", "AG", "ZH", "Abroad" }, new[] { cantons[0], cantons[1], cantons[26], cantons[27] }.Select(itm => itm.ItemName));
        // without a text each value shows its first declared name, not an alias that the sort put first
        Assert.Equal(new[] { "None", "PrintSte", "PrintOrg" }, EnumItem.ExtractItems(typeof(ETaxPrintInfo), false, false, false).Take(3).Select(itm => itm.ItemName));
    }
}

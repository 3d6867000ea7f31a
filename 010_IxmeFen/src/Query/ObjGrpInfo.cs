using IxmeFen.Defines;
using IxmeFen.Objects;

namespace IxmeFen.Query
{
    /// <summary>
    /// Where a row of a grid query stands: the record it shows (a data row, or the header or footer
    /// row of a group), its group level, the group's header and footer, and its state in the grid.
    /// </summary>
    public class ObjGrpInfo
    {
        public ObjGrpInfo(IObjData owner)
        {
            Owner = owner;
            KeyData = owner.RecGUID;
        }

        public IObjData Owner { get; private set; }
        public Guid KeyData { get; private set; }
        public ERowType RowType { get; set; } = ERowType.Row;
        public int GrpLevel { get; set; }
        public int GrpSort { get; set; }
        /// <summary>A header's group shows its rows.</summary>
        public bool GrpExpanded { get; set; }
        /// <summary>Every group above the row is expanded.</summary>
        public bool GrpIsVisible { get; set; } = true;
        /// <summary>The row's own visible, enabled and check box flags (a header's: some row of its group has it).</summary>
        public bool IsRowVisible { get; set; } = true;
        public bool IsRowEnabled { get; set; } = true;
        public bool IsChkEnabled { get; set; } = true;
        /// <summary>The header's group info of the group the row stands in (a header's: of the group around it).</summary>
        public ObjGrpInfo GrpParent { get; set; }
        public IObjData GrpHeader { get; set; }
        public IObjData GrpFooter { get; set; }
        /// <summary>A header's text: the group's value, with its row count when the query shows counts.</summary>
        public string GrpTitle { get; set; }
        public bool? CheckMark { get; set; }
        public bool IsTemporary { get; set; }

        /// <summary>The row stands in the group of this header, or in a group inside it (the header itself belongs too).</summary>
        public bool BelongsToGroup(Guid keyHeader)
        {
            for (ObjGrpInfo grpInfo = RowType == ERowType.Header ? this : GrpParent; grpInfo != null; grpInfo = grpInfo.GrpParent)
                if (grpInfo.KeyData == keyHeader)
                    return true;
            return false;
        }
    }

    /// <summary>A grid query as the grid sees it, whatever its record type.</summary>
    public interface IGridQuery
    {
        IObjList ObjList { get; set; }
        IObjData GrandTotals { get; }
        bool IsListDecorated { get; }
        IObjData GetObjData(RowSelection rowSelection);
        RowSelection GetRowSelection(IObjData objData);
        void ToggleGroup(ObjGrpInfo grpInfo);
        void ToggleAllGroups(int grpLevel, bool expanded);
        void RefreshViewSource();
    }
}

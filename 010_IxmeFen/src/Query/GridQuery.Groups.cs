using IxmeFen.Defines;
using IxmeFen.Linq;
using IxmeFen.List;
using IxmeFen.Objects;

namespace IxmeFen.Query
{
	public partial class GridQuery<TSource>
	{
		/// <summary>Adds a group's header, its rows (or subgroups) and its footer to the display result.</summary>
		private void RecursiveBuildGroups(ref List<TSource> displayResult, ref bool[] groupStates, GroupResult<TSource> group, int grpLevel, ObjGrpInfo parentInfo, string grpParent)
		{
			var builder = new ObjGrpBuilder<TSource>(this.ResultGroupBy.ToArray(), this.m_grpInfoCache, this.m_grpTreeCache)
			{
				IsGroupCountShown = this.IsGroupCountShown,
				IsGroupExpandedOnLoad = this.IsGroupExpandedOnLoad,
				IsGroupFooterVisible = this.IsGroupFooterVisible,
				IsGroupSingleLineShrink = this.IsGroupSingleLineShrink,
				ChkEnabledField = this.ChkEnabledField,
				RowEnabledField = this.RowEnabledField,
				RowVisibleField = this.RowVisibleField,
			};
			builder.BuildGroup(displayResult, groupStates, group, grpLevel, parentInfo, grpParent);
			this.GroupColumnsUsed = Math.Max(this.GroupColumnsUsed, builder.LevelsUsed);
		}
	}

	/// <summary>
	/// The rows of a grouped grid query: per group a header row, then its subgroups or its rows, then
	/// a footer row (header and footer are new records of the row type that carry the group's values
	/// and, once the query sums them, its totals). A group's header and footer keep their records
	/// across rebuilds through the group's tree entry, which also holds whether it is expanded.
	/// </summary>
	public class ObjGrpBuilder<TSource> where TSource : IObjData, new()
	{
		private readonly IViewColumnInfo[] m_groupBy;
		private readonly DictGuidOf<ObjGrpInfo> m_grpInfoCache;
		private readonly DictTxtOf<ObjGrpTree> m_grpTreeCache;

		public ObjGrpBuilder(IViewColumnInfo[] groupBy, DictGuidOf<ObjGrpInfo> grpInfoCache, DictTxtOf<ObjGrpTree> grpTreeCache)
		{
			m_groupBy = groupBy;
			m_grpInfoCache = grpInfoCache;
			m_grpTreeCache = grpTreeCache;
		}

		public bool IsGroupCountShown { get; set; }
		public bool IsGroupExpandedOnLoad { get; set; }
		public bool IsGroupFooterVisible { get; set; }
		public bool IsGroupSingleLineShrink { get; set; }
		public object ChkEnabledField { get; set; }
		public object RowEnabledField { get; set; }
		public object RowVisibleField { get; set; }
		/// <summary>The number of group levels built.</summary>
		public int LevelsUsed { get; private set; }

		/// <summary>
		/// groupStates (is initialized, some row has its check box, is enabled, is visible) gets the
		/// flags of this group's rows added; a flag without its field counts as set.
		/// </summary>
		public void BuildGroup(List<TSource> displayResult, bool[] groupStates, GroupResult<TSource> group, int grpLevel, ObjGrpInfo parentInfo, string grpParent)
		{
			bool[] grpStates = { true, ChkEnabledField == null, RowEnabledField == null, RowVisibleField == null };
			bool isVisible = parentInfo == null || parentInfo.GrpIsVisible && parentInfo.GrpExpanded;
			LevelsUsed = Math.Max(LevelsUsed, grpLevel + 1);

			// a group of one row inside another shows that row alone, in the group around it
			if (IsGroupSingleLineShrink && parentInfo != null && group.SubGroups == null && group.RowItems?.Count == 1)
			{
				AddRow(displayResult, groupStates, group.RowItems[0], parentInfo, isVisible);
				return;
			}

			string grpTitle = grpParent + "/" + group.Key;
			string fieldName = m_groupBy[grpLevel].FieldName;
			ObjGrpTree grpTree = m_grpTreeCache.GetValue(ObjGrpTree.ComposeKey(fieldName, grpTitle), () => new ObjGrpTree(fieldName, grpTitle) { IsExpanded = IsGroupExpandedOnLoad });
			grpTree.IsTemporary = false;

			ObjGrpInfo hdrInfo = EnsureGrpRow(grpTree.KeyHdrInfo, ERowType.Header, group.Key, grpLevel, parentInfo);
			ObjGrpInfo ftrInfo = EnsureGrpRow(grpTree.KeyFtrInfo, ERowType.Footer, group.Key, grpLevel, parentInfo);
			grpTree.KeyHdrInfo = hdrInfo.KeyData;
			grpTree.KeyFtrInfo = ftrInfo.KeyData;
			hdrInfo.GrpTitle = IsGroupCountShown ? $"{group.Key} ({group.ItemCount})" : $"{group.Key}";
			hdrInfo.GrpExpanded = ftrInfo.GrpExpanded = grpTree.IsExpanded;
			hdrInfo.GrpIsVisible = isVisible;
			ftrInfo.GrpIsVisible = isVisible && grpTree.IsExpanded;
			ftrInfo.GrpParent = hdrInfo;
			hdrInfo.GrpHeader = ftrInfo.GrpHeader = hdrInfo.Owner;
			hdrInfo.GrpFooter = ftrInfo.GrpFooter = ftrInfo.Owner;

			displayResult.Add((TSource)hdrInfo.Owner);
			if (group.SubGroups != null)
			{
				foreach (GroupResult<TSource> subGroup in group.SubGroups)
					BuildGroup(displayResult, grpStates, subGroup, grpLevel + 1, hdrInfo, grpTitle);
			}
			else
			{
				foreach (TSource row in group.RowItems)
					AddRow(displayResult, grpStates, row, hdrInfo, isVisible && grpTree.IsExpanded);
			}
			displayResult.Add((TSource)ftrInfo.Owner);

			hdrInfo.IsChkEnabled = ftrInfo.IsChkEnabled = grpStates[1];
			hdrInfo.IsRowEnabled = ftrInfo.IsRowEnabled = grpStates[2];
			hdrInfo.IsRowVisible = grpStates[3];
			ftrInfo.IsRowVisible = grpStates[3] && IsGroupFooterVisible;
			for (int i = 1; i < grpStates.Length; i++)
				groupStates[i] |= grpStates[i];
		}

		private void AddRow(List<TSource> displayResult, bool[] groupStates, TSource row, ObjGrpInfo hdrInfo, bool isVisible)
		{
			ObjGrpInfo rowInfo = EnsureGrpInfo(row);
			rowInfo.RowType = ERowType.Row;
			rowInfo.GrpLevel = hdrInfo.GrpLevel;
			rowInfo.GrpParent = hdrInfo;
			rowInfo.GrpHeader = hdrInfo.Owner;
			rowInfo.GrpFooter = hdrInfo.GrpFooter;
			rowInfo.GrpIsVisible = isVisible;
			rowInfo.IsChkEnabled = IsFlagSet(ChkEnabledField, row);
			rowInfo.IsRowEnabled = IsFlagSet(RowEnabledField, row);
			rowInfo.IsRowVisible = IsFlagSet(RowVisibleField, row);
			groupStates[1] |= rowInfo.IsChkEnabled;
			groupStates[2] |= rowInfo.IsRowEnabled;
			groupStates[3] |= rowInfo.IsRowVisible;
			displayResult.Add(row);
		}

		/// <summary>The group's header or footer row: the one of the last build, else a new record with the group's values.</summary>
		private ObjGrpInfo EnsureGrpRow(Guid keyInfo, ERowType rowType, object grpKey, int grpLevel, ObjGrpInfo parentInfo)
		{
			ObjGrpInfo grpInfo = keyInfo == Guid.Empty ? null : m_grpInfoCache.GetValue(keyInfo);
			if (grpInfo == null)
			{
				TSource grpRow = new TSource();
				grpRow.RecGUID = Guid.NewGuid();
				for (int lvl = 0; lvl < grpLevel; lvl++)
					m_groupBy[lvl].SetValue(grpRow, m_groupBy[lvl].GetValue(parentInfo.Owner));
				m_groupBy[grpLevel].SetValue(grpRow, grpKey);
				grpRow.FinalizeObjInit();
				grpInfo = EnsureGrpInfo(grpRow);
			}
			grpInfo.IsTemporary = false;
			grpInfo.RowType = rowType;
			grpInfo.GrpLevel = grpLevel;
			grpInfo.GrpParent = parentInfo;
			return grpInfo;
		}

		private ObjGrpInfo EnsureGrpInfo(IObjData objData)
		{
			ObjGrpInfo grpInfo = m_grpInfoCache.GetValue(objData.RecGUID, () => new ObjGrpInfo(objData));
			grpInfo.IsTemporary = false;
			return grpInfo;
		}

		private bool IsFlagSet(object field, TSource row)
		{
			return field == null || row.ObjInfo.GetEnumFieldInfo(field) is ObjFieldInfo<TSource> fldInfo && Convert.ToBoolean(fldInfo.GetLambdaCall()(row));
		}
	}
}

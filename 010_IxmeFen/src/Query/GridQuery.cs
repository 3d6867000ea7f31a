/*
 * Builds a filtered, sorted and optionally grouped result collection over an attached
 * ObjList<TSource> for a WPF ListCollectionView, including group header and footer rows, roll-up
 * check marks and summary totals. Setting ObjList subscribes to the list's change events and calls
 * UpdateResultItems. Unless a BeginUpdate batch defers it, that calls ResetItems, which rebuilds
 * the sort column list and then takes one of two paths. The flat path, ResetFlatList, filters and
 * sorts through the view itself. The grouped path, ResetGroupedList, filters with LINQ, calls
 * OrderByMany and GroupByMany, and ends in ApplyDisplayResult. Both paths share m_grpInfoCache,
 * keyed by RecGUID, and m_grpTreeCache, keyed by field and title; entries are marked temporary
 * before a rebuild and pruned after it. m_asyncInit carries the readiness that WaitForQueryReady
 * awaits.
 */
using IxmeFen.Defines;
using IxmeFen.Events;
using IxmeFen.Func;
using IxmeFen.Linq;
using IxmeFen.List;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace IxmeFen.Query
{
	public partial class GridQuery<TSource> : PropNotify, IGridQuery, IComparer
		where TSource : IObjData, new()
	{
		#region GridQuery events
		private EventRef<EventArgs> m_resultItemsChanged;
		public EventRef<EventArgs> ResultItemsChanged
		{
			// The event holder is created lazily, so until something reads this property
			// RaiseResultItemsChanged has nothing to raise.
			get { return m_resultItemsChanged ?? (m_resultItemsChanged = new EventRef<EventArgs>()); }
		}
		protected void RaiseResultItemsChanged()
		{
			// When ResultItemsChanged was never read, the null-conditional makes this a no-op.
			m_resultItemsChanged?.RaiseEvent(this, new EventArgs());
		}
		#endregion

		#region
		public bool IsGroupCountShown { get; set; }
		public bool IsGroupExpandedOnLoad { get; set; }
		public bool IsGroupFooterVisible { get; set; }
		public bool IsGroupSingleLineShrink { get; set; }
		public bool IsGroupDepthDynamic { get; set; }
		#endregion

		#region
		private NotifyUICollection<TSource> m_resultSource;
		public bool FlatResultOnly { get; set; }
		public NotifyUICollection<IObjFilter> SourceFilter { get; private set; }
		public NotifyUICollection<IObjFilter> ResultFilter { get; private set; }
		public NotifyUICollection<IViewColumnInfo> ResultGroupBy { get; private set; }
		public NotifyUICollection<IViewColumnInfo> ResultOrderBy { get; private set; }
		public NotifyUICollection<IViewSummaryInfo> ResultSummary { get; private set; }
		private ListCollectionView m_viewSource;
		public ListCollectionView ViewSource { get { return (m_viewSource ?? (m_viewSource = (ListCollectionView)CollectionViewSource.GetDefaultView(m_resultSource))); } }
		public IObjData GrandTotals { get; private set; }
		public ObjGrpInfo GrandGrpInfo { get; private set; }
		public bool HasCheckGroups { get; set; }
		public int GroupColumnsUsed { get; private set; }
		#endregion

		#region
		public object RowSortField { get; set; }
		public object ChkEnabledField { get; set; }
		public object RowEnabledField { get; set; }
		public object RowVisibleField { get; set; }
		#endregion

		#region OBJSTORE - Data from/to Object Store
		private ObjStore m_objStore;
		private IObjInfo m_objInfo;
		private ObjFieldInfo<TSource> m_sortFieldInfo;
		private Func<TSource, bool> m_resultFilterFunc;

		private ObjList<TSource> m_objList;

		public GridQuery()
			: this(false)
		{
			// Delegates with FlatResultOnly false, so a default query takes the grouped rebuild
			// path in ResetItems.
			return;
		}

		public GridQuery(bool flatResultOnly)
		{
			// Field metadata for TSource; ResetItems later resolves RowSortField through it.
			this.m_objInfo = typeof(TSource).GetObjInfo();
			this.FlatResultOnly = flatResultOnly;
			this.SourceFilter = new NotifyUICollection<IObjFilter>(false);
			this.ResultFilter = new NotifyUICollection<IObjFilter>(false);
			this.ResultGroupBy = new NotifyUICollection<IViewColumnInfo>(false);
			this.ResultOrderBy = new NotifyUICollection<IViewColumnInfo>(false);
			this.ResultSummary = new NotifyUICollection<IViewSummaryInfo>(false);

			// GrandTotals is a separate TSource instance that receives the grid-wide summary
			// values in ApplyDisplayResult. GrandGrpInfo wraps it as a Footer at level -1, one
			// step above the first group level, 0.
			this.GrandTotals = new TSource();
			this.GrandGrpInfo = new ObjGrpInfo(this.GrandTotals) { RowType = ERowType.Footer, GrpLevel = -1 };

			// A change to any of these four lists causes a decor-only rebuild (rebuildData false,
			// rebuildDecor true). SourceFilter is not subscribed, so its changes take effect only
			// at the next rebuild that something else triggers.
			this.ResultFilter.CollectionChanged += UpdateResultItems;
			this.ResultGroupBy.CollectionChanged += UpdateResultItems;
			this.ResultOrderBy.CollectionChanged += UpdateResultItems;
			this.ResultSummary.CollectionChanged += UpdateResultItems;

			// The view returned by ViewSource wraps this collection, so it has to exist before
			// ViewSource is first read.
			this.m_resultSource = new NotifyUICollection<TSource>(false);

			return;
		}

		private void OnObjListChanged(object sender, ObjChangedArgs eventArgs)
		{
			// isNonDirty becomes true when any tracked change needs a refresh. That covers every
			// Change entry, and every Insert, Delete or Replace that was not applied
			// incrementally. Incremental updates happen only in flat mode.
			bool isNonDirty = false;
			foreach (ObjTrack objTrack in eventArgs.RowEditTrackList)
			{
				switch (objTrack.ObjChange)
				{
					case EObjChange.Change:
						{
							isNonDirty = true;
							break;
						}
					case EObjChange.InsertRow:
						{
							// In flat mode AddItem applies the insert directly, and a false result
							// (rejected by a source filter) still asks for a refresh. In grouped
							// mode every insert asks for one.
							if (!(this.FlatResultOnly && this.AddItem(objTrack.ObjData)))
								isNonDirty = true;
							break;
						}
					case EObjChange.DeleteRow:
						{
							if (!(this.FlatResultOnly && this.RemoveItem(objTrack.ObjData)))
								isNonDirty = true;
							break;
						}
					case EObjChange.ReplaceRow:
						{
							if (!(this.FlatResultOnly && this.ReplaceItem(objTrack.ObjData, objTrack.ObjEdits)))
								isNonDirty = true;
							break;
						}
				}
			}

			// Flat mode only re-runs the view's Filter and CustomSort over the current items.
			// Grouped mode rebuilds the data but keeps the existing sort column list.
			if (isNonDirty)
			{
				if (this.FlatResultOnly)
				{
					this.RefreshViewSource();
				}
				else
					this.ResetItems(true, false);
			}
		}

		private bool Filter(object item)
		{
			// Serves as the ViewSource.Filter predicate in flat mode. A null item skips every
			// test, gets a null result from EnsureGrpInfo and is accepted.
			TSource _item = (TSource)item;
			if (_item != null)
			{
				// A rejected item loses its group info so GetObjData no longer resolves it.
				// Accepted items get their info ensured below.
				if (m_resultFilterFunc != null && m_resultFilterFunc.Invoke(_item) == false)
				{
					this.RemoveGrpInfo(_item);
					return false;
				}
				if (this.ResultFilter != null)
					foreach (ObjFilter<TSource> objFilter in this.ResultFilter)
					{
						// Every ResultFilter entry is cast to ObjFilter<TSource>, so an entry of
						// another type throws InvalidCastException here.
						if (!objFilter.Lambda(_item))
						{
							this.RemoveGrpInfo(_item);
							return false;
						}
					}
			}
			this.EnsureGrpInfo(_item);
			return true;
		}

		List<IViewColumnInfo> m_sortColumns = new List<IViewColumnInfo>();
		public int Compare(object itmX, object itmY)
		{
			// Acts as ViewSource.CustomSort. Columns in m_sortColumns are tried in order, and the
			// first non-zero CompareValue decides the result. For example, if the first column
			// returns 0 and the second returns -1, Compare returns -1 without looking at later
			// columns. If every column ties, the result is 0.
			TSource _itmX = (TSource)itmX;
			TSource _itmY = (TSource)itmY;
			int sortCompare = 0;

			if (sortCompare == 0 && this.m_sortColumns != null)
			{
				foreach (IViewColumnInfo viewColumnInfo in this.m_sortColumns)
				{
					sortCompare = viewColumnInfo.CompareValue(_itmX, _itmY);
					if (sortCompare != 0)
						return sortCompare;
				}
			}

			return sortCompare;
		}

		public IObjList ObjList
		{
			get { return this.m_objList; }
			set
			{
				IObjList objList = value;
				// The old subscription is dropped only when the new value is null or points at a
				// different ObjView.Value. Assigning a list over the same view keeps the handler
				// and leaves m_isListening true.
				if (this.m_objList != null)
				{
					if (objList == null || this.m_objList.ObjView.Value != objList.ObjView.Value)
					{
						this.m_objList?.ObjChanged.DelHandler(this.OnObjListChanged);
						this.m_isListening = false;
					}
				}
				// Any list that is not ObjList<TSource> throws on this cast. Readiness is
				// restarted before the rebuild, and UpdateResultItems signals it again once the
				// rebuild has run.
				this.m_objList = (ObjList<TSource>)objList;
				this.m_asyncInit.SignalStart(false, 0);

				// The handler is added only when not already listening, so reassigning the same
				// view never attaches it twice.
				if (!this.m_isListening && this.m_objList != null)
				{
					this.m_objList?.ObjChanged.AddHandler(this.OnObjListChanged);
					this.m_isListening = true;

					// A newly subscribed list is rebuilt even when it is empty, so earlier rows
					// are cleared and readiness is signalled.
					this.UpdateResultItems(true, false);
				}
				else
					this.UpdateResultItems(true, false);
			}
		}

		#region
		private bool m_isUpdating;
		private bool m_resetData;
		private bool m_resetDecor;
		public void BeginUpdate()
		{
			// While this flag is set, UpdateResultItems only accumulates rebuild flags. It is a
			// plain bool, not a counter, so nested BeginUpdate calls end at the first EndUpdate.
			this.m_isUpdating = true;
			return;
		}

		public void EndUpdate()
		{
			this.m_isUpdating = false;
			// ResetItems is called even when both flags are false, and then does nothing.
			// Readiness is signalled only when a rebuild was pending.
			this.ResetItems(this.m_resetData, this.m_resetDecor);
			if (this.m_resetData || this.m_resetDecor)
				this.m_asyncInit.SignalState(true);
			this.m_resetData = false;
			this.m_resetDecor = false;
			return;
		}
		#endregion

		#region
		public void AttachData(IObjList dataSource)
		{
			this.ObjList = dataSource;
		}

		public bool AttachQuery(Guid storeGuid, Guid queryGuid)
		{
			// Resolves the store, then the entity query's list, and assigns it through ObjList so
			// the normal subscribe-and-rebuild path runs. Returns false when the query yields no
			// list.
			this.m_objStore = ObjStorage.Current.GetStore(storeGuid);
			this.ObjList = this.m_objStore.GetEntityQuery(queryGuid).ObjQuery.ObjList;
			return this.m_objList != null;
		}

		public void Detach()
		{

		}
		#endregion

		#region
		public void AddSourceFilter<TFilter>(object fieldEnum, bool isGrpInfoValue, EFilterCriteria filterCriteria, object filterValue) where TFilter : IObjData
		{
			// Source filters are appended without removing an earlier filter on the same field.
			// Because SourceFilter has no change handler, this does not rebuild by itself.
			IObjFilter objFilter = QueryHelper.CreateQueryFilter(typeof(TFilter), isGrpInfoValue, fieldEnum, filterCriteria, filterValue);
			this.SourceFilter.Add(objFilter);
			return;
		}

		public void AddResultFilter<TFilter>(object fieldEnum, bool isGrpInfoValue, EFilterCriteria filterCriteria, object filterValue) where TFilter : IObjData
		{
			// Removing any existing filter for the same field first keeps at most one result
			// filter per field. Both the removal and the Add raise CollectionChanged, so this
			// causes two decor rebuilds unless it runs inside BeginUpdate/EndUpdate.
			this.DelResultFilter<TFilter>(fieldEnum);
			IObjFilter objFilter = QueryHelper.CreateQueryFilter(typeof(TFilter), isGrpInfoValue, fieldEnum, filterCriteria, filterValue);
			this.ResultFilter.Add(objFilter);
			return;
		}

		public void DelResultFilter<TFilter>(object fieldEnum) where TFilter : IObjData
		{
			// Filters are matched by the integer value of their FieldEnum, and only the first
			// match is removed.
			int fieldEnumInt = (int)fieldEnum;
			for (int i = 0; i < this.ResultFilter.Count; i++)
			{
				if (Convert.ToInt32(this.ResultFilter[i].FieldEnum) == fieldEnumInt)
				{
					this.ResultFilter.RemoveAt(i);
					break;
				}
			}
			return;
		}

		public void AddResultOrderBy<TOrder>(object fieldEnum, ListSortDirection sortDirection) where TOrder : IObjData
		{
			// The factory closes ViewColumnInfo<> over TOrder. Adding to ResultOrderBy triggers a
			// decor rebuild through the collection handler.
			IViewColumnInfo groupBy = (IViewColumnInfo)IxmeFen.Func.Factory.GetInstancer(typeof(ViewColumnInfo<>), typeof(TOrder)).CreateNew();
			groupBy.InitColumnInfo(fieldEnum, sortDirection);
			this.ResultOrderBy.Add(groupBy);
			return;
		}

		public void SetResultFilterFunc<TFilter>(Func<TFilter, bool> resultFilterFunc) where TFilter : IObjData
		{
			// When the delegate cannot be used as Func<TSource, bool>, the as-cast yields null and
			// the function is cleared. Setting it does not trigger a rebuild.
			this.m_resultFilterFunc = resultFilterFunc as Func<TSource, bool>;
		}
		#endregion

		#region Query sorting and filtering
		private void UpdateResultItems(object sender, NotifyCollectionChangedEventArgs e)
		{
			// A change to filter, grouping, order or summary lists does not alter the source rows,
			// so only decor is requested. In grouped mode ResetItems still rebuilds the whole list
			// in that case.
			this.UpdateResultItems(false, true);
		}

		private void UpdateResultItems(bool rebuildData, bool rebuildDecor)
		{
			// During a BeginUpdate batch, requests are OR-ed into the pending flags and EndUpdate
			// runs them once.
			if (this.m_isUpdating)
			{
				this.m_resetData |= rebuildData;
				this.m_resetDecor |= rebuildDecor;
				return;
			}

			this.ResetItems(rebuildData, rebuildDecor);

			// Signals readiness once a rebuild has finished, so WaitForQueryReady callers can
			// proceed.
			this.m_asyncInit.SignalState(true);
			return;
		}
		#endregion

		#region GroupRowHelper

		public ObjGrpInfo EnsureGrpInfo(IObjData objData)
		{
			// Finds or creates the info keyed by RecGUID. Clearing IsTemporary marks the entry as
			// still in use, so CleanOldGrpInfo keeps it after a rebuild. Null input returns null.
			ObjGrpInfo objGrpInfo = null;
			if (objData != null)
			{
				objGrpInfo = this.m_grpInfoCache.GetValue(objData.RecGUID,
					() => { return new ObjGrpInfo(objData); });
				objGrpInfo.IsTemporary = false;
			}
			return objGrpInfo;
		}


		private ObjGrpTree EnsureGrpTree(string fieldName, string grpFullTitle)
		{
			// Same find-or-create pattern as EnsureGrpInfo, keyed by
			// ObjGrpTree.ComposeKey(fieldName, grpFullTitle).
			string treeKey = ObjGrpTree.ComposeKey(fieldName, grpFullTitle);
			ObjGrpTree objGrpTree = this.m_grpTreeCache.GetValue(treeKey,
				() => { return new ObjGrpTree(fieldName, grpFullTitle); });
			objGrpTree.IsTemporary = false;
			return objGrpTree;
		}

		public IObjData GetObjData(RowSelection rowSelection)
		{
			// Maps a RowSelection back to its data. A Row is looked up by KeyData. A Header or
			// Footer first finds its tree, then the info under KeyHdrInfo or KeyFtrInfo. Only
			// infos with GrpIsVisible yield their Owner.
			IObjData objData = null;
			switch (rowSelection.RowType)
			{
				case ERowType.Row:
					{
						ObjGrpInfo objGrpInfo = this.m_grpInfoCache.GetValue(rowSelection.KeyData);
						if (objGrpInfo != null && objGrpInfo.GrpIsVisible)
							objData = objGrpInfo.Owner;
						break;
					}
				case ERowType.Header:
					{
						ObjGrpTree objGrpTree = this.m_grpTreeCache.GetValue(rowSelection.KeyTree);
						if (objGrpTree != null)
						{
							ObjGrpInfo objGrpInfo = this.m_grpInfoCache.GetValue(objGrpTree.KeyHdrInfo);
							if (objGrpInfo != null && objGrpInfo.GrpIsVisible)
								objData = objGrpInfo.Owner;
						}
						break;
					}
				case ERowType.Footer:
					{
						ObjGrpTree objGrpTree = this.m_grpTreeCache.GetValue(rowSelection.KeyTree);
						if (objGrpTree != null)
						{
							ObjGrpInfo objGrpInfo = this.m_grpInfoCache.GetValue(objGrpTree.KeyFtrInfo);
							if (objGrpInfo != null && objGrpInfo.GrpIsVisible)
								objData = objGrpInfo.Owner;
						}
						break;
					}
			}

			// When grouping is active and nothing matched, the lookup is retried as a Header with
			// the same KeyTree. The retry already has RowType Header, so it cannot fall back
			// again.
			if (objData == null)
				if (this.ResultGroupBy?.Count > 0 && rowSelection.RowType != ERowType.Header)
				{
					rowSelection.RowType = ERowType.Header;
					objData = this.GetObjData(rowSelection);
				}

			return objData;
		}

		public RowSelection GetRowSelection(IObjData objData)
		{
			// The inverse of GetObjData. Data with no cached group info yields a default
			// RowSelection. Tree lookups scan the whole tree cache linearly.
			RowSelection rowSelection = new RowSelection();
			ObjGrpInfo grpInfo = this.m_grpInfoCache.GetValue(objData.RecGUID);
			if (grpInfo != null)
			{
				ObjGrpTree objGrpTree = null;
				switch (grpInfo.RowType)
				{
					case ERowType.Row:
						{
							// A data row keeps its own key, and its tree is the one whose header
							// key equals the row's group header GUID.
							rowSelection.KeyData = grpInfo.KeyData;
							if (grpInfo.GrpHeader != null)
								objGrpTree = m_grpTreeCache.ValueList.Where(itm => itm.KeyHdrInfo.Equals(grpInfo.GrpHeader.RecGUID)).FirstOrDefault();
							break;
						}
					case ERowType.Header:
						objGrpTree = m_grpTreeCache.ValueList.Where(itm => itm.KeyHdrInfo.Equals(objData.RecGUID)).FirstOrDefault();
						break;
					case ERowType.Footer:
						objGrpTree = m_grpTreeCache.ValueList.Where(itm => itm.KeyFtrInfo.Equals(objData.RecGUID)).FirstOrDefault();
						break;
				}
				rowSelection.RowType = grpInfo.RowType;
				rowSelection.KeyTree = objGrpTree?.KeyTree;
			}
			return rowSelection;
		}

		private void RemoveGrpInfo(IObjData objData)
		{
			this.m_grpInfoCache.DelKey(objData.RecGUID);
			return;
		}

		private void ClearAllToggle()
		{
		}

		private void MarkOldGrpInfo()
		{
			// Starts a mark-and-sweep. EnsureGrpInfo and EnsureGrpTree calls during the rebuild
			// unmark what survives, and CleanOldGrpInfo deletes what stays marked.
			foreach (ObjGrpInfo grpInfo in this.m_grpInfoCache.ValueList)
			{
				grpInfo.IsTemporary = true;
			}
			// Group trees, which hold the expanded state, survive a rebuild only when
			// ResultGroupBy or ResultOrderBy has entries. Otherwise they are cleared and rebuilt
			// from scratch.
			if (ResultGroupBy?.Count > 0 || ResultOrderBy?.Count > 0)
			{
				foreach (ObjGrpTree grpTree in this.m_grpTreeCache.ValueList)
				{
					grpTree.IsTemporary = true;
				}
			}
			else
				this.m_grpTreeCache.Clear();
		}

		private void CleanOldGrpInfo()
		{
			// The ToList snapshot is needed because DelKey changes the cache while the matching
			// entries are being walked.
			foreach (ObjGrpInfo grpInfo in this.m_grpInfoCache.ValueList.Where(itm => itm.IsTemporary).ToList())
			{
				this.m_grpInfoCache.DelKey(grpInfo.KeyData);
			}
			if (ResultGroupBy?.Count > 0 || ResultOrderBy?.Count > 0)
			{
				foreach (ObjGrpTree grpTree in this.m_grpTreeCache.ValueList.Where(itm => itm.IsTemporary).ToList())
				{
					this.m_grpTreeCache.DelKey(grpTree.KeyTree);
				}
			}
			else
				this.m_grpTreeCache.Clear();
		}

		#endregion


		#region Reset ResultWithFilter

		private object[] m_syncLock = new object[]
		{
			new object(),
			new object(),
			new object(),
			new object(),
			new object(),
			new object(),
		};
		private object m_lockGridQuery = new object();

		private void ResetItems(bool rebuildData, bool rebuildDecor)
		{
			// The sort list is built as group-by columns, then the row sort field ascending, then
			// order-by columns. It is rebuilt only on a decor rebuild, so a new RowSortField takes
			// effect only after one.
			if (rebuildDecor)
			{
				this.m_sortColumns.Clear();
				foreach (IViewColumnInfo viewColumnInfo in this.ResultGroupBy)
					this.m_sortColumns.Add(viewColumnInfo);

				if (this.RowSortField != null)
				{
					this.m_sortFieldInfo = (ObjFieldInfo<TSource>)this.m_objInfo.GetEnumFieldInfo(this.RowSortField);
					if (this.m_sortFieldInfo != null)
						this.m_sortColumns.Add(new ViewColumnInfo<TSource>(this.RowSortField, ListSortDirection.Ascending));
				}

				foreach (IViewColumnInfo viewColumnInfo in this.ResultOrderBy)
					this.m_sortColumns.Add(viewColumnInfo);
			}

			if (rebuildData || rebuildDecor)
			{
				// Reset before each rebuild; ResetGroupedList sets it to 1 once groups are built.
				this.GroupColumnsUsed = 0;
				if (this.FlatResultOnly)
				{
					this.ResetFlatList(rebuildData, rebuildDecor);
				}
				else
				{
					this.ResetGroupedList();
				}

				// When ResultItemsChanged has subscribers, they are notified. Otherwise the result
				// collection raises its own reset.
				if (this.m_resultItemsChanged?.EventSource.HasSubscribers == true)
				{
					this.RaiseResultItemsChanged();
				}
				else
				{
					this.m_resultSource.NotifyReset();
				}
			}
		}

		private void ResetFlatList(bool rebuildData, bool rebuildDecor)
		{
			if (rebuildData || rebuildDecor)
			{
				// DeferRefresh collects every view change below into a single refresh when it is
				// disposed.
				using (ViewSource.DeferRefresh())
				{
					if (rebuildData)
					{
						// Populate the resultSet per entityList and filterCollection
						IEnumerable<TSource> enumerable = this.m_objList;
						// The collection is refilled under the shared lock. Items are marked, the
						// source filters are chained onto the list, and each passing item is added
						// with its group info ensured. Group infos of items that were dropped are
						// then swept.
						lock (this.m_lockGridQuery)
						{
							m_resultSource.BeginUpdate(false);
							m_resultSource.Clear();
							this.MarkOldGrpInfo();
							foreach (IObjFilter objFilter in this.SourceFilter)
							{
								ObjFilter<TSource> itmFilter = (ObjFilter<TSource>)objFilter;
								if (itmFilter.Lambda != null)
								{
									// Where is lazy, so the chained filters only run during the
									// foreach below.
									enumerable = enumerable.Where(itmFilter.Lambda);
								}
							}
							foreach (TSource srcItm in enumerable)
							{
								m_resultSource.Add(srcItm);
								this.EnsureGrpInfo(srcItm);
							}
							this.CleanOldGrpInfo();
							m_resultSource.EndUpdate();
						}
					}
					// Sorting
					if (ViewSource.SortDescriptions?.Count > 0)
					{
						ViewSource.SortDescriptions.Clear();
					}

					// Grouping
					if (ViewSource.GroupDescriptions?.Count > 0)
					{
						ViewSource.GroupDescriptions.Clear();
					}

					// Filtering
					ViewSource.Filter = this.m_resultFilterFunc != null || this.ResultFilter?.Count > 0 ? new Predicate<object>(this.Filter) : null;

					// Sorting
					ViewSource.CustomSort = this.ResultGroupBy?.Count > 0 || this.ResultOrderBy?.Count > 0 ? this : null;

					// Grouping
					foreach (IViewColumnInfo aGroupBy in this.ResultGroupBy)
					{
						// The view groups by each group-by column's property name, in the order of
						// ResultGroupBy.
						ViewSource.GroupDescriptions.Add(new PropertyGroupDescription(aGroupBy.FieldName));
					}
				}
			}
			else
			{
				this.RefreshViewSource();
			}
			return;
		}

		private void ResetGroupedList()
		{
			IEnumerable<TSource> initialResult = null;
			List<GroupResult<TSource>> groupResult = null;
			List<TSource> displayResult = new List<TSource>();

			// Count of Cboxes in Multi-Level Group
			bool[] groupStates = new bool[4]; //{ isInitialized, hasRowChkBox, hasRowEnabled, hasRowVisible };
			// Label passed to RecursiveBuildGroups for top-level groups.
			string grpParent = "Root";
			bool needSortValUpdate = this.m_sortFieldInfo != null;

			// While ApplyDisplayResult runs under this flag, a rebuild requested in the meantime
			// returns at once and is dropped rather than nested.
			if (this.m_isRebuilding == true)
			{
				return;
			}

			// With no list or an empty list, the result and all group info are cleared, the
			// summaries are tallied over no rows and no groups are built.
			if (this.m_objList == null || this.m_objList.Count == 0)
			{
				// With no rows, ApplyDisplayResult still runs with an empty list. It empties the
				// result, zeroes summary accumulators and writes the grand totals. Then every
				// group info is discarded.
				this.m_isRebuilding = true;
				this.ApplyDisplayResult(displayResult, false);
				this.m_grpInfoCache.Clear();
				this.m_isRebuilding = false;
				return;
			}

			// Everything cached is marked temporary; whatever the rebuild below touches is kept.
			this.MarkOldGrpInfo();

			// Filter Objs
			initialResult = this.m_objList;

			foreach (IObjFilter objFilter in this.SourceFilter)
			{
				ObjFilter<TSource> itmFilter = (ObjFilter<TSource>)objFilter;
				if (itmFilter.Lambda != null)
				{
					initialResult = initialResult.Where(itmFilter.Lambda);
				}
			}
			if (this.m_resultFilterFunc != null)
				initialResult = initialResult.Where(m_resultFilterFunc);
			foreach (IObjFilter objFilter in this.ResultFilter)
			{
				ObjFilter<TSource> itmFilter = (ObjFilter<TSource>)objFilter;
				if (itmFilter.Lambda != null)
				{
					initialResult = initialResult.Where(itmFilter.Lambda);
				}
			}

			// Order By / Sorting
			if (this.ResultOrderBy?.Count > 0 || this.m_sortFieldInfo != null)
			{
				// Sorting runs before grouping, using the same column order that Compare uses.
				initialResult = initialResult.OrderByMany(this.m_sortColumns.ToArray());
			}

			if (this.ResultGroupBy?.Count > 0)
			{
				groupResult = initialResult.GroupByMany(this.ResultGroupBy.ToArray());

				if (groupResult != null)
				{
					needSortValUpdate = false;

					// GroupColumnsUsed is 1 whenever GroupByMany yields groups, regardless of how
					// many group-by columns there are.
					this.GroupColumnsUsed = 1;

					foreach (GroupResult<TSource> group in groupResult)
					{
						// Recursive Build Groups
						groupStates[0] = true;
						groupStates[1] = this.ChkEnabledField == null;
						groupStates[2] = this.RowEnabledField == null;
						groupStates[3] = this.RowVisibleField == null;

						// With dynamic depth, a subgroup whose key text is at most one character
						// long and whose ToInteger value is 0 is treated as a placeholder. When it
						// is the only subgroup and holds every item, the level is dropped so the
						// rows sit directly under the group.
						if (this.IsGroupDepthDynamic && group.SubGroups != null)
						{
							if (group.SubGroups.Count == 1)
							{
								if (group.ItemCount == group.SubGroups[0].ItemCount)
								{
									object hdrVal = group.SubGroups[0].Key;
									int valLenght = hdrVal.ToStringOrEmpty().Length;
									if (valLenght <= 1)
									{
										if (hdrVal != null && hdrVal.ToInteger() == 0)
										{
											group.SubGroups = null;
										}
									}
								}
							}
							else
							{
								// With several subgroups, the iteration runs over a copy, because
								// removing and re-adding would change group.SubGroups mid-loop.
								// Remove followed by Add moves each placeholder to the end and
								// keeps the other subgroups in their order.
								List<GroupResult<TSource>> emptyList = new List<GroupResult<TSource>>();
								foreach (GroupResult<TSource> subGrp in group.SubGroups)
								{
									emptyList.Add(subGrp);
								}
								foreach (GroupResult<TSource> subGrp in emptyList)
								{
									object hdrVal = subGrp.Key;
									int valLenght = hdrVal.ToStringOrEmpty().Length;
									if (valLenght <= 1)
									{
										if (hdrVal != null && hdrVal.ToInteger() == 0)
										{
											group.SubGroups.Remove(subGrp);
											group.SubGroups.Add(subGrp);
										}
									}
								}
							}
						}

						// Each top-level group is expanded into displayResult starting at level 0,
						// with null and the Root label as its remaining arguments. groupStates is
						// passed by ref and shared across the recursion.
						this.RecursiveBuildGroups(ref displayResult, ref groupStates, group, 0, null, grpParent);
					}
				}
			}
			else
			{
				// Without grouping, the filtered and sorted items become the display list
				// directly.
				displayResult = initialResult.ToList();
			}

			// ApplyDisplayResult edits items while it runs, so the flag is held for its whole
			// duration.
			this.m_isRebuilding = true;
			this.ApplyDisplayResult(displayResult, needSortValUpdate);
			this.m_isRebuilding = false;

			// The sweep comes after ApplyDisplayResult because its EnsureGrpInfo calls are what
			// unmark the surviving entries.
			this.CleanOldGrpInfo();
			return;
		}

		/// <summary>
		/// Update the line sort value.
		/// </summary>
		private void UpdateSortVal(TSource item, ObjGrpInfo grpInfo, ref int rowSortCount)
		{
			// Only data rows are numbered, in steps of 10 starting at 10: rows get 10, 20, 30 in
			// display order. The gaps let MoveSingleItem place a row between neighbours with plus
			// or minus 5. A row is edited only when its stored value differs, and GrpSort mirrors
			// the value.
			if (grpInfo != null && grpInfo.RowType == ERowType.Row)
			{
				rowSortCount += 10;
				// The sort field must hold a value that unboxes to int.
				int varSortCount = (int)this.m_sortFieldInfo.GetPropertyCall(item);
				if (rowSortCount != varSortCount)
				{
					item.BeginEdit();
					this.m_sortFieldInfo.SetPropertyCall(item, rowSortCount);
					item.EndEdit(false, false);
				}
				grpInfo.GrpSort = rowSortCount;
			}
			return;
		}

		private void ApplyDisplayResult(List<TSource> displayResult, bool needSortValUpdate)
		{
			// Refills m_resultSource from displayResult in one pass under the shared lock. Without
			// summaries or check groups, only visibility is applied. Otherwise check marks and
			// summary accumulators are also walked row by row, and rows are expected in header,
			// rows, footer order.
			int rowSortCount = 0;
			// In a flat list every item is added; visibility flags matter only when grouping is
			// active.
			bool gridIsFlatList = this.ResultGroupBy.Count == 0;
			bool gridHasSummary = this.ResultSummary?.Count > 0 || this.HasCheckGroups;
			ObjGrpInfo grpInfo = null;
			bool rtnChecked = false;
			bool rtnUnchecked = false;

			List<bool> itmChecked = new List<bool>();
			List<bool> itmUnchecked = new List<bool>();

			#region GridExt.ApplyDisplayResult

			lock (this.m_lockGridQuery)
			{
				m_resultSource.BeginUpdate(false);
				m_resultSource.Clear();

				if (!gridHasSummary)
				{
					foreach (TSource itm in displayResult)
					{
						grpInfo = this.EnsureGrpInfo(itm);

						// Update the line sort value.
						if (needSortValUpdate)
							this.UpdateSortVal(itm, grpInfo, ref rowSortCount);

						// Rows hidden by collapsed or invisible groups stay out of the result but
						// keep their group info.
						if (gridIsFlatList || (grpInfo.GrpIsVisible && grpInfo.IsRowVisible))
						{
							grpInfo.GrpIsVisible = true;
							this.m_resultSource.Add(itm);
						}
					}
				}

				if (gridHasSummary)
				{
					foreach (ViewSummaryInfo<TSource> summaryAttrib in this.ResultSummary)
					{
						// Accumulators start fresh on every rebuild. FooterComputedGroup and
						// FooterComputedCount are indexed by group level, and header rows grow
						// them.
						summaryAttrib.FooterComputedValue = 0;
						summaryAttrib.FooterComputedGroup = new List<decimal>();
						summaryAttrib.FooterComputedCount = new List<int>();
					}

					decimal itmValue = 0;
					decimal calcAvg = 0;
					bool? itmValChecked = null;
					int resultItems = 0;
					int sortIdx = 0;
					int rootCount = 0;
					int grpLevel = 0;

					// A flat list has no header rows to create a check slot, so level 0 is added
					// up front.
					if (gridIsFlatList)
					{
						if (this.HasCheckGroups)
						{
							itmChecked.Add(false);
							itmUnchecked.Add(false);
						}
					}

					foreach (TSource itm in displayResult)
					{
						resultItems++;
						grpInfo = this.EnsureGrpInfo(itm);
						grpLevel = grpInfo.GrpLevel;

						// Update the line sort value.
						if (needSortValUpdate)
							this.UpdateSortVal(itm, grpInfo, ref rowSortCount);

						// rootCount counts data rows only, not headers or footers. It becomes the
						// divisor for the grand Average and the grand Count.
						if (grpInfo.RowType == ERowType.Row)
							rootCount++;

						# region RowGroup chkMarks update
						// A header clears its level's flags, and rows set the checked or unchecked
						// flag at their level. A footer resolves its level: both flags set gives
						// null (mixed), otherwise the checked flag. For example, one checked row
						// and one unchecked row give null. The footer then copies its flags into
						// the parent level and writes the result to the header and footer infos.
						if (this.HasCheckGroups)
						{
							switch (grpInfo.RowType)
							{
								case ERowType.Row:
									if (grpInfo.CheckMark ?? false)
									{
										rtnChecked = true;
										if (itmChecked.Count > grpLevel)
											itmChecked[grpLevel] = true;
										else
											throw new Exception("mismatch grpInfo");
									}
									else
									{
										rtnUnchecked = true;
										if (itmUnchecked.Count > grpLevel)
											itmUnchecked[grpLevel] = true;
										else
											throw new Exception("mismatch grpInfo");
									}
									break;

								case ERowType.Header:
									while (grpLevel >= itmChecked.Count)
									{
										itmChecked.Add(false);
										itmUnchecked.Add(false);
									}

									itmChecked[grpLevel] = false;
									itmUnchecked[grpLevel] = false;
									break;
								case ERowType.Footer:
									bool? grpChkd = default(bool?);
									bool chkIsTrue = itmChecked[grpLevel];
									bool chkIsFalse = itmUnchecked[grpLevel];
									if (chkIsTrue && chkIsFalse)
										grpChkd = null;
									else
										grpChkd = chkIsTrue;

									if (grpLevel > 0) { itmChecked[grpLevel - 1] = chkIsTrue; itmUnchecked[grpLevel - 1] = chkIsFalse; }

									this.EnsureGrpInfo(grpInfo.GrpHeader).CheckMark = grpChkd;
									grpInfo.CheckMark = grpChkd;
									itmChecked[grpLevel] = false;
									itmUnchecked[grpLevel] = false;
									break;
								default:
									break;
							}
						}
						# endregion

						// Every summary is updated for every row, and the row type decides whether
						// this accumulates, starts a group or closes one.
						foreach (ViewSummaryInfo<TSource> summaryAttrib in this.ResultSummary)
						{
							switch (grpInfo.RowType)
							{
								case ERowType.Row:
									{
										#region grpInfo.RowType == ERowType.Row
										switch (summaryAttrib.SummaryType)
										{
											case ESummaryType.Sum:
											case ESummaryType.Average:
												// Sum and Average both accumulate a running total;
												// the average is divided out at the footer and at
												// the grand total. The field must hold a boxed
												// decimal.
												itmValue = (decimal)summaryAttrib.ObjField.GetPropertyCall(itm);

												// TIME
												if (summaryAttrib.ViewType == EViewType.Time)
												{
													// Time-typed summaries accumulate through
													// AddAsMinutes instead of plain addition.
													summaryAttrib.FooterComputedValue = summaryAttrib.FooterComputedValue.AddAsMinutes(itmValue);
													if (grpInfo.GrpHeader != null)
													{
														// The value is added to every level from 0 to the
														// row's level, so each enclosing group's total
														// includes it. For example, a row at level 2 adds to
														// slots 0, 1 and 2.
														for (int grpIdx = 0; grpIdx <= grpLevel; grpIdx++)
														{
															summaryAttrib.FooterComputedGroup[grpIdx] = summaryAttrib.FooterComputedGroup[grpIdx].AddAsMinutes(itmValue);
														}
													}
												}
												else
												{ // NUMBER
													summaryAttrib.FooterComputedValue += itmValue;
													if (grpInfo.GrpHeader != null)
													{
														for (int grpIdx = 0; grpIdx <= grpLevel; grpIdx++)
														{
															if (grpIdx < summaryAttrib.FooterComputedGroup.Count)
																summaryAttrib.FooterComputedGroup[grpIdx] += itmValue;
														}
													}
												}
												break;

											case ESummaryType.Min:

												itmValue = (decimal)summaryAttrib.ObjField.GetPropertyCall(itm);

												// A running value of 0 counts as unset, so the row's
												// value is taken.
												calcAvg = summaryAttrib.FooterComputedValue == 0 || itmValue < summaryAttrib.FooterComputedValue ? itmValue : summaryAttrib.FooterComputedValue;

												summaryAttrib.FooterComputedValue = calcAvg;

												if (grpInfo.GrpHeader != null)
												{
													for (int gIdx = 0; gIdx <= grpLevel; gIdx++)
													{
														// FooterComputedCount at a level is still 0 for the
														// first row of that group, because counts are
														// incremented after this switch, so that row's value
														// seeds the minimum.
														if (summaryAttrib.FooterComputedCount[gIdx] == 0 || itmValue < summaryAttrib.FooterComputedGroup[gIdx])
															summaryAttrib.FooterComputedGroup[gIdx] = itmValue;
													}
												}
												break;

											case ESummaryType.Max:

												itmValue = (decimal)summaryAttrib.ObjField.GetPropertyCall(itm);

												calcAvg = itmValue > summaryAttrib.FooterComputedValue ? itmValue : summaryAttrib.FooterComputedValue;

												summaryAttrib.FooterComputedValue = calcAvg;

												if (grpInfo.GrpHeader != null)
												{
													for (int gIdx = 0; gIdx <= grpLevel; gIdx++)
													{
														if (summaryAttrib.FooterComputedCount[gIdx] == 0 || itmValue > summaryAttrib.FooterComputedGroup[gIdx])
															summaryAttrib.FooterComputedGroup[gIdx] = itmValue;
													}
												}
												break;

											case ESummaryType.Count:

												// Each row adds 1. The grand Count is replaced by
												// rootCount at the end.
												itmValue = 1.0M;
												summaryAttrib.FooterComputedValue += itmValue;

												if (grpInfo.GrpHeader != null)
												{
													for (int gIdx = 0; gIdx <= grpLevel; gIdx++)
													{
														summaryAttrib.FooterComputedGroup[gIdx] += itmValue;
													}
												}
												break;

											case ESummaryType.AllTrue:

												// Null and false count 0 and true counts 1. At the
												// footer this sum is compared with the row count.
												itmValChecked = (bool?)summaryAttrib.ObjField.GetPropertyCall(itm);
												calcAvg = itmValChecked.HasValue ?
													 itmValChecked.Value ?
													 1.0M : 0 : 0;

												summaryAttrib.FooterComputedValue += calcAvg;

												if (grpInfo.GrpHeader != null)
												{
													for (int gIdx = 0; gIdx <= grpLevel; gIdx++)
													{
														summaryAttrib.FooterComputedGroup[gIdx] += calcAvg;
													}
												}
												break;

											case ESummaryType.RunSum:

												// The running total spans all rows, not each group.
												// The source values are read from RunSumObjField and
												// the cumulative value is written into ObjField. For
												// example, sources 5, 3 and 2 store 5, 8 and 10.
												itmValue = (decimal)summaryAttrib.RunSumObjField.GetPropertyCall(itm);
												calcAvg = itmValue + summaryAttrib.FooterComputedValue;

												summaryAttrib.ObjField.SetPropertyCall(itm, calcAvg);
												summaryAttrib.FooterComputedValue = calcAvg;
												break;

											default:
												break;
										}

										// Counts are incremented after the summary switch, so Min
										// and Max above see the count of earlier rows only.
										if (grpInfo.GrpHeader != null)
										{
											for (int gIdx = 0; gIdx <= grpLevel; gIdx++)
											{
												if (gIdx < summaryAttrib.FooterComputedGroup.Count)
													summaryAttrib.FooterComputedCount[gIdx]++;
											}
										}
										#endregion
										break;
									}
								case ERowType.Header:
									{
										#region grpInfo.RowType == ERowType.Header
										// A header grows both lists to cover its level and zeroes
										// that slot, so each group starts its totals from nothing.
										while (grpLevel >= summaryAttrib.FooterComputedGroup.Count)
											summaryAttrib.FooterComputedGroup.Add(0);
										summaryAttrib.FooterComputedGroup[grpLevel] = 0;

										while (grpLevel >= summaryAttrib.FooterComputedCount.Count)
											summaryAttrib.FooterComputedCount.Add(0);
										summaryAttrib.FooterComputedCount[grpLevel] = 0;
										#endregion
										break;
									}
								case ERowType.Footer:
									{
										// Footer handling runs only when IsUsed reports the
										// per-level list as in use.
										if (summaryAttrib.FooterComputedGroup.IsUsed())
										{
											// Update All() = true status of group parent 
											if (summaryAttrib.SummaryType == ESummaryType.AllTrue)
											{
												// Sum 0 gives false, sum equal to the group's row
												// count gives true, and anything else gives null.
												// For example, 2 true rows out of 3 give null. The
												// result is written to both the footer item and its
												// header.
												int groupSum = Convert.ToInt32(summaryAttrib.FooterComputedGroup[grpLevel]);
												bool? isChecked = (summaryAttrib.FooterComputedGroup[grpLevel] == 0) ? false : (groupSum == summaryAttrib.FooterComputedCount[grpLevel]) ? true : default(bool?);

												itm.BeginEdit();
												summaryAttrib.ObjField.SetObjPropValueCasted<bool?>(itm, isChecked);
												itm.EndEdit(false, false);

												grpInfo.GrpHeader.BeginEdit();
												summaryAttrib.ObjField.SetObjPropValueCasted<bool?>(grpInfo.GrpHeader, isChecked);
												grpInfo.GrpHeader.EndEdit(false, false);
											}

											// RunSum must update Runtime & DB must be calc from 1st row + prev
											else if (summaryAttrib.SummaryType == ESummaryType.RunSum)
											{
												// resultItems - 1 is the footer's own position. The
												// loop walks back to the nearest data row and takes
												// its running value as the group's value. Setting
												// sortIdx to -1 followed by the decrement ends the
												// loop.
												sortIdx = resultItems - 1;
												while (sortIdx > -1)
												{
													IObjData obj = displayResult[sortIdx];
													if (this.EnsureGrpInfo(obj).RowType == ERowType.Row)
													{
														itmValue = (decimal)summaryAttrib.ObjField.GetPropertyCall(obj);
														sortIdx = -1;
													}
													sortIdx--;
												}
												summaryAttrib.FooterComputedGroup[grpLevel] = itmValue;
											}

											// Normal recursive pattern
											else if (summaryAttrib.SummaryType != ESummaryType.AllTrue && summaryAttrib.SummaryType != ESummaryType.Count)
											{
												// The group total, or for Average the group mean, is
												// written to both the footer and its header, so
												// either row can display it.
												decimal grpValue = summaryAttrib.FooterComputedGroup[grpLevel];
												// The Average guard skips the division for a group
												// with no counted rows. For example, a sum of 30
												// over 4 rows gives 7.5.
												if (summaryAttrib.SummaryType == ESummaryType.Average && summaryAttrib.FooterComputedCount[grpLevel] != 0)
													grpValue /= summaryAttrib.FooterComputedCount[grpLevel];
												summaryAttrib.ObjField.SetPropertyCall(itm, grpValue);
												summaryAttrib.ObjField.SetPropertyCall(grpInfo.GrpHeader, grpValue);
											}

											// Only the value slot is zeroed here; the count slot
											// is reset by the next header at this level.
											summaryAttrib.FooterComputedGroup[grpLevel] = 0;
										}
										break;
									}
							}
						}
						if (gridIsFlatList || (grpInfo.GrpIsVisible && grpInfo.IsRowVisible))
						{
							grpInfo.GrpIsVisible = true;
							this.m_resultSource.Add(itm);
						}
					}

					#region Update the Group then Grand Total chkMarks
					if (this.HasCheckGroups)
					{
						// Mixed rows give null; otherwise the mark is whether any row was checked,
						// so an empty result gives false.
						bool? grpChkd = default(bool?);
						if (rtnChecked == true && rtnUnchecked == true)
							grpChkd = null;
						else
							grpChkd = rtnChecked;

						EnsureGrpInfo(this.GrandTotals).CheckMark = grpChkd;
					}
					#endregion 

					#region Tally the footer summaries
					// All grand totals are written to GrandTotals inside a single
					// BeginEdit/EndEdit.
					if (this.ResultSummary.Count > 0)
					{
						this.GrandTotals.BeginEdit();

						foreach (ViewSummaryInfo<TSource> summaryAttrib in this.ResultSummary)
						{
							if (summaryAttrib.SummaryType == ESummaryType.Average)
							{
								if (summaryAttrib.FooterComputedValue != 0)
								{
									// The sum is divided by the number of data rows. A zero sum
									// skips the division, so an empty result stays 0 with no
									// divide by zero. For example, a sum of 30 over 4 rows gives
									// 7.5.
									summaryAttrib.FooterComputedValue = summaryAttrib.FooterComputedValue /= rootCount;
								}
								summaryAttrib.ObjField.SetObjPropValueCasted(this.GrandTotals, summaryAttrib.FooterComputedValue);
							}
							else if (summaryAttrib.SummaryType == ESummaryType.Count)
							{
								summaryAttrib.FooterComputedValue = rootCount;

								summaryAttrib.ObjField.SetObjPropValueCasted(this.GrandTotals, summaryAttrib.FooterComputedValue);
							}
							else if (summaryAttrib.SummaryType == ESummaryType.AllTrue)
							{
								int rndTotalVal = Convert.ToInt32(summaryAttrib.FooterComputedValue);
								// Same rule as the group footer, applied across all rows. The
								// result is also kept in HeaderComputedIsChecked.
								bool? isChecked = (summaryAttrib.FooterComputedValue == 0) ? false : (rndTotalVal == rootCount) ? true : default(bool?);

								summaryAttrib.HeaderComputedIsChecked = isChecked;

								summaryAttrib.ObjField.SetObjPropValueCasted(this.GrandTotals, isChecked);
							}
							else
							{
								// Sum, Min, Max and RunSum publish their final running value
								// unchanged.
								summaryAttrib.ObjField.SetObjPropValueCasted(this.GrandTotals, summaryAttrib.FooterComputedValue);
							}
						}
						this.GrandTotals.EndEdit(false, false);
					}
					#endregion
				}

				// Closes the BeginUpdate opened at the start of the lock.
				m_resultSource.EndUpdate();
			}
			#endregion

			return;
		}
		#endregion


		#region List ItemSource support

		public void RefreshViewSource()
		{
			// Refresh re-applies the view's filter, sort and grouping. Any exception is written to
			// the console and swallowed, not rethrown.
			try
			{
				this.ViewSource?.Refresh();
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		private bool AddItem(IObjData dataItem)
		{
			// Incremental insert for flat mode. A source filter rejection returns false so the
			// caller refreshes the view. Otherwise the item is appended once with SortVal equal to
			// the last item's SortVal plus 10: an empty list gives 10, and a last value of 40
			// gives 50. An item already present still returns true.
			TSource srcItem = (TSource)dataItem;
			foreach (IObjFilter objFilter in this.SourceFilter)
			{
				ObjFilter<TSource> itmFilter = (ObjFilter<TSource>)objFilter;
				if (itmFilter.Lambda(srcItem) == false)
				{
					return false;
				}
			}

			lock (this.m_lockGridQuery)
			{
				if (!this.m_resultSource.Contains(srcItem))
				{
					int totalItems = this.m_resultSource.Count;
					int lastSortVal = 0;
					if (totalItems > 0)
						lastSortVal = this.m_resultSource[totalItems - 1].SortVal;
					srcItem.SortVal = lastSortVal + 10;
					this.m_resultSource.Add(srcItem);
				}
			}

			this.EnsureGrpInfo(srcItem);
			return true;
		}

		private bool RemoveItem(IObjData dataItem)
		{
			// Always reports success, and drops the group info whether or not the item was in the
			// result.
			TSource srcItem = (TSource)dataItem;
			lock (this.m_lockGridQuery)
			{
				if (this.m_resultSource.Contains(srcItem))
				{
					this.m_resultSource.Remove(srcItem);
				}
			}

			this.RemoveGrpInfo(dataItem);
			return true;
		}

		private bool ReplaceItem(IObjData dataItem, ObjEdit[] objTracks)
		{
			// If the updated item now fails a source filter, it is taken out of the result and
			// false asks the caller to refresh. Otherwise the item with the same RecGUID is
			// swapped in place at the same index, or appended when absent.
			TSource srcItem = (TSource)dataItem;
			if (srcItem != null)
			{
				foreach (IObjFilter objFilter in this.SourceFilter)
				{
					ObjFilter<TSource> itmFilter = (ObjFilter<TSource>)objFilter;
					if (itmFilter.Lambda(srcItem) == false)
					{
						lock (this.m_lockGridQuery)
						{
							if (this.m_resultSource.Contains(srcItem))
							{
								this.m_resultSource.Remove(srcItem);
							}
						}
						return false;
					}
				}

				TSource itmFound = (TSource)this.GetItemByGuid(srcItem.RecGUID);
				if (itmFound != null)
				{
					lock (this.m_lockGridQuery)
					{
						int fndIndex = this.m_resultSource.IndexOf(itmFound);
						this.m_resultSource[fndIndex] = srcItem;
					}
				}
				else
				{
					this.AddItem(srcItem);
				}

				this.EnsureGrpInfo(srcItem);
			}
			else
				return this.AddItem(dataItem);

			return true;
		}
		#endregion

		#region DataManager Abstraction Layer

		public IObjData GetItemByGuid(Guid recGUID)
		{
			// A linear scan that returns the first item with a matching RecGUID, or default when
			// there is none.
			return this.m_resultSource.FirstOrDefault(itm => itm.RecGUID == recGUID);
		}

		public TSource SelectedItem
		{
			get
			{
				// The view's current item cast to TSource. The setter raises SelectedItem only
				// when MoveCurrentTo succeeds.
				return (TSource)this.ViewSource.CurrentItem;
			}
			set
			{
				if (this.ViewSource.MoveCurrentTo(value))
				{
					this.RaisePropChanged(nameof(SelectedItem));
				}
			}
		}

		public bool CanMovePrev
		{
			get { return (this.ViewSource.CurrentPosition > 0); }
		}

		public bool CanMoveNext
		{
			// Position -1 (before the first item) and the last position both give false.
			get { return (this.ViewSource.CurrentPosition > -1 && this.ViewSource.CurrentPosition < (this.ViewSource.Count - 1)); ; }
		}

		public void MoveToPrev()
		{
			this.ViewSource.MoveCurrentToPrevious();
		}

		public void MoveToNext()
		{
			this.ViewSource.MoveCurrentToNext();
		}
		#endregion

		#region
		public bool MoveSingleItem(IObjData srcData, IObjData dstData, bool insertAfter)
		{
			// Requires a resolved sort field. The source takes the destination's sort value plus
			// or minus 5. For example, with neighbours at 30, 40 and 50, inserting after 40 gives
			// 45. When grouping is active, the group column values and the group info are copied
			// from the destination so the row joins its group.
			TSource srcItm = (TSource)srcData;
			TSource dstItm = (TSource)dstData;
			if (srcItm == null || dstItm == null)
				return false;
			if (this.m_sortFieldInfo == null)
				return false;

			ObjGrpInfo srcGrpInfo = this.EnsureGrpInfo(srcData);
			ObjGrpInfo dstGrpInfo = this.EnsureGrpInfo(dstData);

			int sortVal = (int)this.m_sortFieldInfo.GetPropertyCall(dstItm);
			if (insertAfter)
				sortVal += 5;
			else
				sortVal -= 5;

			srcItm.BeginEdit();
			this.m_sortFieldInfo.SetPropertyCall(srcItm, sortVal);

			if (ResultGroupBy.Count > 0)
			{
				foreach (IViewColumnInfo viewColInfo in ResultGroupBy)
					viewColInfo.SetValue(srcItm, viewColInfo.GetValue(dstItm));

				srcGrpInfo.GrpSort = sortVal;
				srcGrpInfo.GrpLevel = dstGrpInfo.GrpLevel;
				srcGrpInfo.RowType = dstGrpInfo.RowType;
				srcGrpInfo.GrpExpanded = dstGrpInfo.GrpExpanded;
				srcGrpInfo.GrpIsVisible = dstGrpInfo.GrpIsVisible;
				srcGrpInfo.GrpParent = dstGrpInfo.GrpParent;
				srcGrpInfo.GrpHeader = dstGrpInfo.GrpHeader;
				srcGrpInfo.GrpFooter = dstGrpInfo.GrpFooter;
			}

			// Commits with EndEdit(true, true), unlike the internal edits elsewhere in this class
			// that use (false, false).
			srcItm.EndEdit(true, true);
			return true;
		}
		#endregion

		#region GroupRowHelper
		public bool IsListDecorated
		{
			// True when any grouping, ordering or summary is configured.
			get { return (this.ResultGroupBy?.Count > 0 || this.ResultOrderBy?.Count > 0 || this.ResultSummary?.Count > 0); }
		}

		public void ToggleGroup(ObjGrpInfo grpInfo)
		{
			// The tree is found by its header key and its expansion is flipped. A full data
			// rebuild follows even when no tree matches.
			ObjGrpTree grpTree = this.m_grpTreeCache.ValueList.Where(itm => itm.KeyHdrInfo.Equals(grpInfo.KeyData)).FirstOrDefault();
			if (grpTree != null)
			{
				grpTree.IsExpanded = !grpTree.IsExpanded;
			}
			this.ResetItems(true, false);
			return;
		}


		public void ToggleAllGroups(int grpLevel, bool expanded)
		{
			// Expanding affects levels up to and including grpLevel, while collapsing affects
			// grpLevel and deeper. For example, with grpLevel 1, expanding opens levels 0 and 1
			// and collapsing closes 1 and below. This does nothing without grouping.
			if (ResultGroupBy?.Count > 0)
			{
				List<ObjGrpInfo> objGrpInfos = new List<ObjGrpInfo>();
				if (expanded)
					objGrpInfos = this.m_grpInfoCache.ValueList.Where(itm => itm.GrpLevel <= grpLevel).ToList();
				else
					objGrpInfos = this.m_grpInfoCache.ValueList.Where(itm => itm.GrpLevel >= grpLevel).ToList();

				foreach (ObjGrpInfo _grpInfo in objGrpInfos)
				{
					ObjGrpTree grpTree = this.m_grpTreeCache.ValueList.Where(itm => itm.KeyHdrInfo.Equals(_grpInfo.KeyData)).FirstOrDefault();
					if (grpTree != null)
					{
						grpTree.IsExpanded = expanded;
					}
				}
				this.ResetItems(true, false);
			}
			return;
		}

		public void UpdateCheck(IObjData rowData)
		{
			// Check marks are only computed during a rebuild, so one is run to refresh them.
			if (this.HasCheckGroups)
			{
				this.ResetItems(true, false);
			}
			return;
		}

		public void CheckGroup(IxmeFen.Func.SetHandler setHandlerCall, bool isGrpInfoValue, IObjData grpHeader, bool newValue)
		{
			// A null grpHeader (isGrpHeader true) targets every cached group info; otherwise only
			// infos that BelongsToGroup the header's RecGUID. With isGrpInfoValue the handler
			// receives each info, otherwise each non-null Owner. The whole-grid case only raises a
			// reset instead of rebuilding.
			if (!this.HasCheckGroups || setHandlerCall == null)
				return;

			bool isGrpHeader = grpHeader == null;
			List<ObjGrpInfo> objGrpInfos = new List<ObjGrpInfo>();
			if (isGrpInfoValue)
			{
				if (isGrpHeader)
				{
					objGrpInfos = this.m_grpInfoCache.ValueList.ToList();
				}
				else
				{
					objGrpInfos = this.m_grpInfoCache.ValueList
						.Where(
						itm => itm.BelongsToGroup(grpHeader.RecGUID))
						.ToList();
				}

				foreach (ObjGrpInfo grpInfo in objGrpInfos)
				{
					setHandlerCall(grpInfo, newValue);
				}
			}
			else
			{
				// Row values are set on the owners of the same group infos.
				objGrpInfos = isGrpHeader
					? this.m_grpInfoCache.ValueList.ToList()
					: this.m_grpInfoCache.ValueList.Where(itm => itm.BelongsToGroup(grpHeader.RecGUID)).ToList();
				foreach (ObjGrpInfo grpInfo in objGrpInfos)
				{
					if (grpInfo.Owner != null)
						setHandlerCall(grpInfo.Owner, newValue);
				}
			}

			if (!isGrpHeader)
				this.ResetItems(true, false);
			else
				m_resultSource.NotifyReset();
		}
		#endregion

		private bool m_isListening;
		private bool m_isRebuilding;
		private IxmeFen.Async.TaskWaitHelper<bool> m_asyncInit = new IxmeFen.Async.TaskWaitHelper<bool>(System.Threading.Tasks.TaskCreationOptions.None);
		public async System.Threading.Tasks.Task<bool> WaitForQueryReady()
		{
			// Awaits readiness only while it is incomplete, then returns the stored result.
			if (!this.m_asyncInit.IsCompleted)
				await this.m_asyncInit.AwaitState(false, 0);
			return this.m_asyncInit.Result;
		}

		private DictGuidOf<ObjGrpInfo> m_grpInfoCache = new DictGuidOf<ObjGrpInfo>();
		private DictTxtOf<ObjGrpTree> m_grpTreeCache = new DictTxtOf<ObjGrpTree>();
	}
	#endregion
}

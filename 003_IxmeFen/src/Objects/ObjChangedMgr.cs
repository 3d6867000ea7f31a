using IxmeFen.Config;
using IxmeFen.Defines;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace IxmeFen.Objects
{
/// <summary>
/// Data Change Manager.
/// </summary>
public class ObjChangedMgr
	{
	private bool m_isResetWaiting = false;
	private ConcurrentDictionary<Guid, ObjTrack> m_objTracks;


	/// <summary>
	/// Initializes a new instance of the <see cref="ObjChangedMgr"/> class.
	/// </summary>
	public ObjChangedMgr()
		{
		// intentional un-implemented
		}


	/// <summary>
	/// Gets the object tracks.
	/// </summary>
	private ConcurrentDictionary<Guid, ObjTrack> ObjTracks => m_objTracks ??= new ConcurrentDictionary<Guid, ObjTrack>();


	/// <summary>
	/// Clear reset on next raise.
	/// </summary>
	public void ClearPendingReset() => m_isResetWaiting = false;


	/// <summary>
	/// Called when change event occurs.
	/// </summary>
	/// <param name="changeType">Type of the change.</param>
	/// <param name="dataItem">The changed data item.</param>
	/// <param name="editTrackDataList">Array of edited data trackers.</param>
	/// <exception cref="System.Exception">error mismatch in EditTrackData for RowChangedEventArgs</exception>
	public void AddEvent(EObjChange changeType, IObjData dataItem, ObjEdit[] editTrackDataList)
		{
		// Once a reset is pending, individual changes are dropped, because the coming reset makes
		// the listener reload everything anyway.
		if (m_isResetWaiting)
			return;

		// A Clear, or more than 25 tracked items on an app client, collapses the batch into a
		// single reset instead of many item notifications.
		if (changeType == EObjChange.Clear || ObjTracks.Values.Count > 25 && CfgGlobal.Current.IsAppClient)
			{
			m_isResetWaiting = true;
			ObjTracks.Clear();
			return;
			}

		// A record already tracked may only receive further Replace events; its edit lists are
		// merged into one track.
		if (ObjTracks.TryGetValue(dataItem.RecGUID, out ObjTrack track))
			{
			if (changeType == EObjChange.Replace)
				{
				// A record added in this batch stays tracked as an Add, since the listener will
				// read its current values anyway.
				if (track.ObjChange != EObjChange.Add)
					{
					var lst = track.ObjEdits.ToList();
					lst.AddRange(editTrackDataList);
					var objTrack= new ObjTrack(changeType, dataItem, lst.ToArray());
					// TryUpdate only succeeds if the stored track is still the one read above; a
					// concurrent change makes this merge be skipped silently.
					ObjTracks.TryUpdate(dataItem.RecGUID, objTrack, track);
					}
				return;
				}
			else
				throw new Exception("mismatch in EditTrackData for RowChangedEventArgs");
			}
		else
			{
			var objTrack = new ObjTrack(changeType, dataItem, editTrackDataList);
			ObjTracks.TryAdd(dataItem.RecGUID, objTrack);
			}
		}

	/// <summary>
	/// Handle scheduled change intervals.
	/// </summary>
	/// <param name="notifyList">The collection notification source</param>
	public void RaiseObjChanged(IObjList notifyList)
		{
		if (notifyList is not null)
			{
			// Nothing is raised when the batch is empty and no reset is pending.
			if (ObjTracks.Values.Count > 0 || m_isResetWaiting)
				{
				// when empty, example delete from view
				var tracks = new List<ObjTrack>();

				if (m_isResetWaiting)
					{
					m_isResetWaiting = false;
					// A reset track carries no item and no edits; listeners must treat it as a
					// full refresh.
					tracks.Add(new ObjTrack(EObjChange.Reset, null, null));
					notifyList?.ObjChanged.RaiseEvent(null, new ObjChangedArgs(tracks));
					ObjTracks.Clear();
					}
				else
					{
					// Snapshot taken before clearing, so events added after the snapshot go to the
					// next raise; an add that lands between the two calls can be lost.
					tracks = ObjTracks.Values.ToList();
					ObjTracks.Clear();
					if (tracks.Count>0 && notifyList is not null)
						notifyList.ObjChanged.RaiseEvent(null, new ObjChangedArgs(tracks));
					}
				}
			}
		}
	}
}

/*
 * Routes each incoming message envelope to the object store named by its store id, decodes the
 * buffer by content kind and hands the results to catalog lists, entity queries, search queries,
 * removal queries or image and document caches. Execute sets m_objStore, which every process
 * method then reads, so it must run before them; if no store is found the message is dropped.
 * State responses close pending tracks and replay the first track's object data into each waiting
 * list or query before running custom actions. Image and document payloads are written to cache
 * files, inline under web-browser configuration and on a thread-pool task otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
namespace IxmeFen.Messaging
{
	public class ClientCmdEntity: IClientCmd
	{
		/// <summary>
		/// Reassigned on every Execute call and read by all process methods instead of being passed
		/// to them, so one instance holds only the store of the latest envelope.
		/// </summary>
		private ObjStore m_objStore;

    #region IClientCommand
 		public void Execute(MsgEnvelope msgEnvelope)
		{
			// The lookup can yield null, for example once the store has been released; the message
			// is then ignored.
			this.m_objStore = ObjStorage.Current.GetStore(msgEnvelope.StoreId);
			if (this.m_objStore==null)
				return;
		
			// Content kinds other than these three fall through with no action.
			switch (msgEnvelope.Content)
			{
      	case EMsgContent.StateResponse:
					processStateResponse(new StateResponse(msgEnvelope.Buffer));
					break;

      	case EMsgContent.TextResponse:
					processTextResponse(new TextResponse(msgEnvelope.Buffer));
					break;

      	case EMsgContent.EntityResponse:
					processEntityResponse(new EntityResponse(msgEnvelope.Buffer));
					break;
			}
		}
    #endregion

    private void processStateResponse(StateResponse stateResponse)
    {
			if (this.m_objStore==null)
				return;
			ResponseTrack[] trackList = null;
			// Catalog and query tracks live in separate tables; either call closes and returns
			// every track waiting on RecGuid.
			if (stateResponse.IsCatalog)
				trackList = this.m_objStore.SetCatalogTrackDone(stateResponse.RecGuid);
			else
				trackList = this.m_objStore.SetQueryTrackDone(stateResponse.RecGuid);

			if (ListExt.IsUsed(trackList))
			{ // objData is single item not wrapped in IObjList
				// The package is built once from the first track's data and reused for all tracks,
				// so every track waiting on one RecGuid receives the same object.
				byte[] objRaw = BtonFactory.WriteArrayPackage(new IObjData[] { trackList[0].ObjData }, EBtonValue.Container, EBtonZip.None, EBtonSegment.Decor);
				EObjView objView = trackList[0].ObjData.ObjView;
				foreach (ResponseTrack track in trackList)
				{
					// Standard and custom actions are independent, so one track can trigger both,
					// either or neither.
					if (track.IsStandardAction)
					{
						if (stateResponse.IsCatalog)								
						{
							// The list is picked by the first track's view, not by each track's
							// own data.
							IObjList objList = m_objStore.GetObjList(objView);
							if (objList!=null)
								objList.ProcessQueryResult(m_objStore, objRaw, true, true);
						}
						else
						{
							IEntityQuery eq = m_objStore.GetEntityQuery(track.QueryId);		
							if (eq!=null)
							{
								eq.ObjList.ProcessQueryResult(m_objStore, objRaw, true);													
								eq.UpdateResult(true);
							}
						}
					}
					if (track.CustomAction!=null)
						track.CustomAction.Invoke(track.ObjData);
				}
			}
    }

    private void processTextResponse(TextResponse textResponse)
    {
		}

		private void processEntityResponse(EntityResponse entityResponse)
		{
			if (this.m_objStore==null)
				return;
			// Results are applied one after another in response order, so a later result can
			// overwrite what an earlier one set.
			foreach(EntityResult entityResult in entityResponse.EntityResults)
			{
				switch(entityResult.ResultType)
				{
					case EEntityResultType.Removal:
						this.processRemovalResult(entityResult);
						break;
					case EEntityResultType.Catalog:
						this.processCatalogResult(entityResult);
						break;
					case EEntityResultType.Query:
						this.processQueryResult(entityResult);
						break;
					case EEntityResultType.Search:
						this.processSearchResult(entityResult, entityResponse.MsgGuid);
						break;
					case EEntityResultType.Image:
						this.processImageResult(entityResult);
						break;
					case EEntityResultType.Document:
						this.processDocumentResult(entityResult);
						break;
				}
			}
		}

		private void processRemovalResult(EntityResult entityResult)
		{
			// Removal results need a query id; an empty Guid means there is nothing to match.
			if (this.m_objStore==null || entityResult.QueryGuid==Guid.Empty)
				return;
			this.m_objStore.GetRemovalQuery(entityResult.QueryGuid)?.ProcessRemovalResult(entityResult.ResultData);
		}

		private void processCatalogResult(EntityResult entityResult)
		{
			// Catalog results apply only when QueryGuid is empty, the reverse of removals; the
			// view selects the target list.
			if (this.m_objStore==null || entityResult.QueryGuid!=Guid.Empty)
				return;
			this.m_objStore.GetObjList(entityResult.ObjView)?.ProcessQueryResult(this.m_objStore, entityResult.ResultData, entityResult.ResultIsUpdate, true);
		}

		private void processQueryResult(EntityResult entityResult)
		{
			if (this.m_objStore==null)
				return;
			// A result for an unknown or already finished query is silently ignored.
			IEntityQuery eq = m_objStore.GetEntityQuery(entityResult.QueryGuid);
			if (eq!=null)
			{
				eq.ObjList.ProcessQueryResult(this.m_objStore,entityResult.ResultData, entityResult.ResultIsUpdate);
				eq.UpdateResult(entityResult.ResultIsUpdate);
			}
		}

		private void processSearchResult(EntityResult entityResult, Guid msgGuid)
		{
			if (this.m_objStore==null)
				return;
			SearchQuery sq = this.m_objStore.GetSearchQuery(entityResult.QueryGuid);
			if (sq != null)
				sq.ProcessQueryResult(entityResult.QueryGuid, msgGuid, entityResult.ResultData);
		}

		private void processImageResult(EntityResult entityResult)
		{
			if (this.m_objStore==null)
				return; // store released it already
			IObjImage objImage = new ObjImage(entityResult.ResultData);
			if (objImage!=null)
			{
				// Closes the pending track and returns its tracked object; if that object is not a
				// SysImgData the cast gives null, so no file is written and no refresh runs.
				SysImgData sysImgData = this.m_objStore.SetImageTrackDone(entityResult.QueryGuid) as SysImgData;
				// In the else branch the write runs on Task.Run, so this method returns before the
				// cache file exists and any IO exception surfaces only in that task.
				if (CfgGlobal.Current.IsWebBrowser)
				{
					Debugger.Break();
					if (objImage.RecVALUE!=null && sysImgData!=null)
					{
						Directory.CreateDirectory(sysImgData.CacheFolder);
						File.WriteAllBytes(sysImgData.CachePath, objImage.RecVALUE);
					}
					sysImgData?.RefreshCache();
				}
				else
				{
					Task.Run(() =>
					{
						if (objImage.RecVALUE!=null && sysImgData!=null)
						{
							Directory.CreateDirectory(sysImgData.CacheFolder);
							File.WriteAllBytes(sysImgData.CachePath, objImage.RecVALUE);
						}
						sysImgData?.RefreshCache();						
					});
				}
			}
		}

		private void processDocumentResult(EntityResult entityResult)
		{
			if (this.m_objStore==null)
				return; // store released it already
			// Documents share the image track table; a non-document track object casts to null and
			// is then skipped.
			SysDocData sysDocData = this.m_objStore.SetImageTrackDone(entityResult.QueryGuid) as SysDocData;
			if (CfgGlobal.Current.IsWebBrowser)
			{
				Debugger.Break();
				if (entityResult.ResultData!=null && sysDocData!=null)
				{
					Directory.CreateDirectory(sysDocData.CacheFolder);
					File.WriteAllBytes(sysDocData.CachePath, entityResult.ResultData);
				}
				sysDocData?.RefreshCache();
			}
			else
			{
				Task.Run(() =>
				{
					if (entityResult.ResultData!=null && sysDocData!=null)
					{
						Directory.CreateDirectory(sysDocData.CacheFolder);
						File.WriteAllBytes(sysDocData.CachePath, entityResult.ResultData);
					}
					sysDocData?.RefreshCache();						
				});
			}
		}
  }		
}

using IxmeFen.Defines;
using IxmeFen.Logging;
using IxmeFen.Objects;

namespace IxmeFen.Messaging;

public partial class ServerCmdEntity
{
    /// <summary>
    /// An assignment record (its Value segment, as AddAssignUpdate writes it) replaces the one of
    /// the same id (else key) in the array of its type in the record it is assigned in, or is
    /// appended there; that record is written. The array and index keys that follow (the callers
    /// pass view marks) are not read: nothing tells what they select.
    /// </summary>
    private void ProcessCmdAssignUpdate(Guid msgGuid, EntityCmdInfo cmdInfo, EntityResponse entityResponse)
    {
        IxmeFenEventLog.Current.WriteLine(ELogEvent.Message, "{0}.{1} {2}",
            "ServerCmdEntity", "ProcessCmdAssignUpdate", cmdInfo.QueryGuid);

        try
        {
            var query = BinaryFactory.GetReader(cmdInfo.QueryParams);
            IObjData srcData = ObjInfoMgr.Current.GetObjInfo(cmdInfo.ObjView.ObjEnum).CreateNewObjData(query.ReadBinArray());
            EObjView dstView = new((EObjEnum)query.ReadInt32(), query.ReadInt32());
            IObjData? dstData = RetrieveRecord(null, dstView, 0, query.ReadGuid(), false)?.CreateClone<IObjData>();
            IFldInfo? fldInfo = dstData?.ObjInfo.FieldInfos.FirstOrDefault(fld => fld.PropertyInfo?.PropertyType == srcData.GetType().MakeArrayType());
            if (dstData == null || fldInfo == null)
            {
                entityResponse.EntityResults.Add(new EntityResult(cmdInfo.QueryGuid, cmdInfo.ObjView, EEntityResultType.ErrChange, true, false, null));
                return;
            }
            var items = ((IObjData[]?)fldInfo.GetMemberCall(dstData) ?? []).ToList();
            int index = items.FindIndex(itm => srcData.RecGUID != Guid.Empty ? itm.RecGUID == srcData.RecGUID : itm.RecKEY == srcData.RecKEY);
            if (index < 0)
                items.Add(srcData);
            else
                items[index] = srcData;
            dstData.SetFldValue(Convert.ToInt32(fldInfo.FieldEnum), items);
            dstData.InvalidateBags();
            PersistRecord(msgGuid, dstView, dstData, cmdInfo.NoSelfNotify, false);
        }
        catch (Exception ex)
        {
            IxmeFenEventLog.Current.WriteLine(ELogEvent.Error, "{0}.{1} {2}",
                "ServerCmdEntity", "ProcessCmdAssignUpdate", ex.GetDescription());
        }
    }
}

/*
 * Collects entity operations into one request and then sends it. Each Add method returns an
 * IEntityRequest, so operations chain, as in AddQueryRead(...).AddResultOrder(...).InvokeResult().
 * The operations cover catalog, query and search reads, entity writes and deletes, document and
 * image reads and writes with raw bytes, array and link updates, and tax form forwarding and
 * archiving.
 */
using System;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;

namespace IxmeFen.Messaging;
public interface IEntityRequest
{
    bool HasCmdInfos { get; }

    IEntityRequest AddCatalogRead(EObjView objView);

    /// <summary>
    /// The three overloads share objData and noSelfNotify. The second adds a query id and the third
    /// a preferRecKey flag, and only the first gives noSelfNotify a default.
    /// </summary>
    IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify = false);
    IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify, Guid queryId);
    IEntityRequest AddEntityWrite(IObjData objData, bool noSelfNotify, bool preferRecKey);
    IEntityRequest AddEntityDelete(EObjView objView, Guid queryId, Guid srcRecGuid, int srcRecKey,
                                   ERemovalMode removalMode, bool noSelfNotify);

    IEntityRequest AddDocumentRead(SysDocData sysDocData);
    IEntityRequest AddDocumentWrite(SysDocData docData, Guid queryId, byte[] rawData);

    IEntityRequest AddImageRead(SysImgData sysImgData);
    IEntityRequest AddImageWrite(SysImgData sysImgData, Guid queryId, byte[] rawData);

    /// <summary>
    /// Query and search reads take the same arguments, with their parameters already serialized to
    /// a byte array.
    /// </summary>
    IEntityRequest AddQueryRead(EObjView objView, Guid queryId, bool isResultList, byte[] paramsData);
    IEntityRequest AddQueryClose(Guid queryId);

    IEntityRequest AddSearchRead(EObjView objView, Guid queryId, bool isResultList, byte[] paramsData);

    /// <summary>
    /// Both data objects may be null, and fieldIds accepts any number of field ids, including none.
    /// </summary>
    IEntityRequest AddQueryAction(EEntityCmdType queryCmdType, IObjData? srcData, IObjData? dstData, params int[] fieldIds);

    IEntityRequest AddIntegerArray(EObjView srcObjView, Guid srcRecGuid, int fldId, int[] arrValue);

    IEntityRequest AddSingletonArray(EObjView srcObjView, IObjData[] srcObjList, EObjView dstObjView, Guid dstRecGuid, params int[] fieldIds);

    IEntityRequest AddResultOrder(params EObjView[] catResultOrder);

    IEntityRequest AddAdrRelations(Guid srcRecGuid, int[] newLnkItems, EAdrLnkType[] newLnkTypes);

    IEntityRequest AddAssignUpdate(IObjData objData, EObjView dstObjView, Guid dstRecGuid, int dstArrayKey, int srcIndexKey, bool noSelfNotify = false);

    IEntityRequest AddTaxFrmForward(IObjData objData, int taxYear);
    IEntityRequest AddTaxFrmArchive(IObjData objData, int taxYear, byte[] rawData);

    /// <summary>
    /// InvokeForget sends without waiting. InvokeResult waits up to timeOut (0: until answered) and returns an int
    /// result.
    /// </summary>
    void InvokeForget();
    Task<int> InvokeResult(int timeOut = 0, int msgDelay = 0);
}

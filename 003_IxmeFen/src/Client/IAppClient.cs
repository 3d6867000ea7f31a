/*
 * Contract for a client bound to one store. It exposes its WebSocket client, validity and store
 * id, and creates object items. It serves cached object items and lists by enum or view, either
 * directly or as tasks, and takes lists in through AquireCachedObjList.
 */
using System;
using System.Threading.Tasks;
using IxmeFen.Defines;
using IxmeFen.Network;
using IxmeFen.Objects;
using IxmeFen.WebSockets;

namespace IxmeFen.Client
{
    public interface IAppClient
    {
        IWsClient WsClient { get; }

        bool IsValid { get; }

        Guid StoreId { get; }

        TSource CreateObjItem<TSource>(int recView)
            where TSource : IObjData, new();

        Task<IObjData> GetCachedObjItemAsync(EObjView objView, int recKEY);

        IObjList GetCachedObjList(EObjEnum objEnum, int recView = 0);
        IObjList GetCachedObjList(EObjView objView);

        Task<IObjList> GetCachedObjListAsync(EObjEnum objEnum, int recView = 0);
        Task<IObjList> GetCachedObjListAsync(EObjView objView);

        void AquireCachedObjList(IObjList objList);

        void CheckLicense();
    }
}

/*
 * Process-wide client facade whose login and logout go through the wrapped WsClient. The store
 * matching that client's StoreId is looked up in ObjStorage on every access and used to reach
 * object lists and items. A login records StoreInfo only when it succeeds and raises a change for
 * StoreName, which reads null whenever the connection is not valid. The cache helpers return a
 * list at once and, when its cache is not ready, mark it dirty and send a catalog read without
 * waiting; the async variants then await the list's CacheReady.
 */
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Mvvm;
using IxmeFen.Objects;
using IxmeFen.Store;
using IxmeFen.WebSockets;
using System;
using System.Threading.Tasks;

namespace IxmeFen.Client
{
    // object instance of the store client application
    public class AppClient : PropNotify, IAppClient
    {
        public static AppClient Current
        {
            get { return s_current ?? (s_current = new AppClient()); }
        }
        public StoreInfo StoreInfo { get; private set; }

        public IWsClient WsClient { get => m_wsClient; }

        public bool IsValid => m_wsClient.IsValid;
        public Guid StoreId => m_wsClient.StoreId;
        public ObjStore ObjStore => ObjStorage.Current.GetStore(StoreId);
        public string StoreName => IsValid ? StoreInfo?.StoreName : null;
        // private members
        private static AppClient s_current = null;
        public readonly WsClient m_wsClient;

        // ctor
        public AppClient()
        {
            m_wsClient = new WsClient();
        }
        // methods
        public async Task<bool> ClientLoginAsync(CfgServer cfgServer, CfgUser cfgUser, byte[] pwdHash, StoreInfo storeInfo, Func<int> funcTanInput, Action connectError, Action loginError)
        {
            bool isLogin = await m_wsClient.ClientLoginAsync(cfgServer, cfgUser, pwdHash, storeInfo, funcTanInput, connectError, loginError);
            // A failed login clears any earlier StoreInfo, so StoreName drops to null; the change
            // event is raised in both cases.
            StoreInfo = isLogin ? storeInfo : null;
            RaisePropChanged(nameof(StoreName));
            return isLogin;
        }
        public async Task<bool> ClientLoginAsync(CfgConnection cfgConnection, CfgUserInfo cfgUserInfo, byte[] pwdHash, StoreInfo storeInfo, Func<int> funcTanInput, Action connectError, Action loginError)
        {
            bool isLogin = await m_wsClient.ClientLoginAsync(cfgConnection, cfgUserInfo, pwdHash, storeInfo, funcTanInput, connectError, loginError);
            StoreInfo = isLogin ? storeInfo : null;
            RaisePropChanged(nameof(StoreName));
            return isLogin;
        }
        public void ClientLogout()
        {
            // The logout task is not awaited here: StoreInfo is cleared and StoreName is notified
            // right away, without waiting for the logout result.
            TaskExt.FireResult(m_wsClient.Logout());
            StoreInfo = null;
            RaisePropChanged(nameof(StoreName));
        }
        public TSource CreateObjItem<TSource>(int recView = 0) where TSource : IObjData, new()
        {
            return ObjStore.CreateObjItem<TSource>(recView);
        }
        public async Task<IObjData> GetCachedObjItemAsync(EObjView objView, int recKEY)
        {
            var objList = ObjStore.GetObjList(objView);
            var objDat = objList.GetObjDataByKey<IObjData>(recKEY) ?? null;
            // When the cache is ready, the first lookup is returned as is. Otherwise a read is
            // requested, CacheReady is awaited, and the key is looked up again so the item comes
            // from the reloaded list.
            if (objList?.IsCacheReady == false)
            {
                AquireCachedObjList(objList);
                if (!objList.IsCacheReady)
                    await objList.CacheReady();
                objDat = objList.GetObjDataByKey<IObjData>(recKEY) ?? null;
            }
            return objDat;
        }
        public IObjList GetCachedObjList(EObjEnum objEnum, int recView = 0)
        {
            return GetCachedObjList(new EObjView(objEnum, recView));
        }
        public IObjList GetCachedObjList(EObjView objView)
        {
            // If EnsureObjResult yields null, the list is null and is returned without requesting
            // a read.
            var objList = ObjStore.EnsureObjResult(objView)?.GetCatalogList();
            if (objList != null && !objList.IsCacheReady)
                AquireCachedObjList(objList);
            return objList;
        }
        public Task<IObjList> GetCachedObjListAsync(EObjEnum objEnum, int recView = 0)
        {
            return GetCachedObjListAsync(new EObjView(objEnum, recView));
        }
        public async Task<IObjList> GetCachedObjListAsync(EObjView objView)
        {
            var objList = GetCachedObjList(objView);
            if (objList?.IsCacheReady == false)
                await objList.CacheReady();
            return objList;
        }
        public void AquireCachedObjList(IObjList objList)
        {
            if (objList != null)
            { // NOW for every type we aquire a list
                // The list is marked dirty before the catalog read for its ObjView is sent.
                // InvokeForget sends the request without waiting, so this method returns before
                // any reply.
                objList.SetCacheDirty();
                EntityRequest.Compose().AddCatalogRead(objList.ObjView).InvokeForget();
            }
        }
        public void CheckLicense()
        {
            // Sends a LicenseUpdate command with no argument; its outcome is neither awaited nor
            // reported.
            ExecuteRequest.Compose().AddCmdInfo(EExecuteCmdType.LicenseUpdate, null).InvokeForget();
        }
    }
}

/*
 * Integration tests that run the app server in an assembly load context of its own and drive it
 * over web sockets from client objects in the test's context. Each test instance makes two
 * separate reflective calls through ServerCall: CreateStore builds the store in one new context,
 * and Start configures and starts the server in another. Because each call gets its own context,
 * each call configures the settings again. An SMS gateway on a second free port captures the TAN
 * messages that Login reads through SmsTan. Tests log in as adm, write and read entities through
 * EntityRequest, and poll with Until because answers arrive on their own tasks.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using IxmeFen.Client;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Protected;
using IxmeFen.Serializer;
using IxmeFen.Service;
using IxmeFen.Store;
using IxmeFen.Stubs;
using IxmeFen.WebSockets;
using Microsoft.AspNetCore.Builder;

namespace IxmeFen.AppServer.Tests;

/// <summary>
/// The server's side, run in a load context of its own (the server, the core and this assembly
/// load again there), so that its statics (settings, ObjStorage) are not the client's, as in two
/// programs: the settings, a store created as the config tool creates it, the server's own start.
/// </summary>
public static class ServerSide
{
    /// <summary>
    /// InitConfig(false) loads the settings first; the tuple then overrides the port, SMS and data
    /// store fields, so the test's free ports and folders take precedence over what was loaded.
    /// </summary>
    private static void Configure(int port, string smsEndpoint, string[] dataStoreFolders)
    {
        CfgAppServer cfg = CfgAppServer.Current;
        cfg.InitConfig(false);
        (cfg.PortWsData, cfg.EnableSms, cfg.SmsEndpoint, cfg.IsDataStore, cfg.DataStoreFolders) = (port, true, smsEndpoint, true, dataStoreFolders);
    }

    /// <summary>
    /// Registers the data types, creates the storage and writes the default system and contact
    /// records. It then shuts ObjStorage down, releasing the store before the server opens the same
    /// folders.
    /// </summary>
    public static async Task<Guid> CreateStore(int port, string smsEndpoint, string[] dataStoreFolders, byte[] adminPwd)
    {
        Configure(port, smsEndpoint, dataStoreFolders);
        ObjInfo.RegisterDataTypes(true);
        // The entry is "guid;data;mirror;0", so folders[1] is ".../data" and folders[2] is
        // ".../mirror". The name "Test" is what the listing test expects back.
        string[] folders = dataStoreFolders[0].Split(';');
        var rawStorage = new RawStorage(true, new StoreList(Guid.Empty, dataStoreFolders));
        Guid storeGuid = rawStorage.CreateStorage(folders[1], folders[2], "Test");
        var appService = new AppService();
        appService.SetConfigMode();
        // The admin password given here is the same byte array Login sends later. A return of 0
        // means the system defaults were created.
        Assert.Equal(0, appService.DataStoreMgr.CreateDefaultsSystem(Guid.Empty, storeGuid, adminPwd));
        appService.DataStoreMgr.CreateDefaultsContact(Guid.Empty, storeGuid);
        await ObjStorage.Current.ShutDown(null);
        return storeGuid;
    }

    public static async Task<WebApplication> Start(int port, string smsEndpoint, string[] dataStoreFolders, bool withImageKey)
    {
        Configure(port, smsEndpoint, dataStoreFolders);
        // Four random keys of 32 hex characters each, the "N" format of a Guid, converted to UTF-8
        // bytes.
        if (withImageKey) // the test's own keys, handed in where the code takes keys it is given
            ProtectedKeys.UpdateKeyInfo([.. Enumerable.Range(1, 4).Select(_ => Guid.NewGuid().ToString("N").ToUTF8())]);
        // Build gets no arguments; everything it needs comes from the settings Configure has just
        // set.
        var app = Program.Build([]);
        await app.StartAsync();
        return app;
    }
}

public class AppServerTests : IAsyncLifetime
{
    /// <summary>
    /// Returns fresh copies of the three named assemblies loaded from the base directory, so their
    /// statics are separate from the default context's. Returning null for every other name falls
    /// back to the default context, so shared library types stay identical on both sides.
    /// </summary>
    private sealed class ServerContext() : AssemblyLoadContext(isCollectible: false)
    {
        protected override Assembly Load(AssemblyName name) => name.Name is "IxvaLin.net.app" or "IxmeFen.AppServer" or "IxmeFen.AppServer.Tests"
            ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
    }

    /// <summary>A second session that keeps every message it receives.</summary>
    private sealed class Recorder : IWsMsgService
    {
        /// <summary>
        /// A blocking collection lets a test wait for a message with a timeout through TryTake.
        /// </summary>
        public BlockingCollection<MsgEnvelope> Received { get; } = [];

        /// <summary>
        /// A message whose sync id is answered by SyncResponse goes to the request waiting for it.
        /// Every other message, such as a broadcast, is kept.
        /// </summary>
        public void ProcessMessage(IWsSession wsSession, byte[] rawMsg)
        {
            var envelope = new MsgEnvelope(rawMsg);
            if (!envelope.SyncId.IsUsed() || !((WsConnection)wsSession).SyncResponse(envelope.SyncId, envelope))
                Received.Add(envelope);
        }
    }

    /// <summary>
    /// A unique folder under the temp path, holding the store's data and mirror folders;
    /// DisposeAsync deletes it.
    /// </summary>
    private readonly string m_folder = Path.Combine(Path.GetTempPath(), "appsrv-" + Guid.NewGuid().ToString("N"));
    private readonly byte[] m_pwd = "secret".ToUTF8();
    /// <summary>
    /// Two free loopback ports: one for the server's web socket, one for the SMS gateway.
    /// </summary>
    private readonly int m_port = FreePort(), m_smsPort = FreePort();
    private readonly SmsGateway m_sms;
    private readonly string[] m_dataStoreFolders;
    private Guid m_storeId;
    private WebApplication m_app;

    public AppServerTests()
    {
        ObjInfo.RegisterDataTypes(true);
        m_sms = new SmsGateway(m_smsPort);
        // The single folder entry in the format CreateStore splits, with the data and mirror
        // folders inside m_folder.
        m_dataStoreFolders = [$"{Guid.NewGuid():N};{m_folder}/data;{m_folder}/mirror;0"];
    }

    public async Task InitializeAsync()
    {
        // The store's Guid comes back across the context boundary and is used for every login and
        // for path checks.
        m_storeId = await ServerCall<Guid>("CreateStore", m_port, $"http://127.0.0.1:{m_smsPort}/", m_dataStoreFolders, m_pwd);
        await StartServer(false);
    }

    public async Task DisposeAsync()
    {
        // The current client logs out before the server stops, while the server can still answer.
        await AppClient.Current.m_wsClient.Logout();
        await m_app.StopAsync();
        m_sms.Dispose();
        Directory.Delete(m_folder, true);
    }

    /// <summary>
    /// Keeps the started app for stopping. Result rethrows when the start failed, so the failure
    /// surfaces in the test.
    /// </summary>
    private Task StartServer(bool withImageKey) => ServerCall<WebApplication>("Start", m_port, $"http://127.0.0.1:{m_smsPort}/", m_dataStoreFolders, withImageKey).ContinueWith(x => m_app = x.Result);

    private static Task<T> ServerCall<T>(string method, params object[] args)
    {
        var context = new ServerContext();
        // While the scope is active, assemblies loaded by reflection resolve in the new context.
        using var scope = context.EnterContextualReflection();
        // Loads this test assembly again inside the context and takes ServerSide from there; that
        // type differs from typeof(ServerSide), which belongs to the default context.
        var serverSide = context.LoadFromAssemblyName(typeof(ServerSide).Assembly.GetName()).GetType(typeof(ServerSide).FullName);
        // Invokes the static method with the given arguments. The returned task completes when the
        // server-side work is done.
        return (Task<T>)serverSide.GetMethod(method).Invoke(null, args);
    }

    /// <summary>
    /// Binds to port 0, reads the port the system assigned, and releases it for the caller.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Logs in at the loopback address on the server port as adm in the created store. tanInput is
    /// called each time the login asks for a code.
    /// </summary>
    private Task<bool> Login(WsConnection client, byte[] pwd, Func<int> tanInput) => client.ClientLoginAsync(
        new CfgServer { SrvAddress = $"127.0.0.1:{m_port}" }, new CfgUser { OidEmail = "adm" },
        pwd, new StoreInfo { StoreGuid = m_storeId }, tanInput, null, null);

    /// <summary>
    /// Waits up to 5 seconds for the next SMS and takes the digits after "mTAN: ". A text "mTAN:
    /// 123456" yields 123456; no SMS yields 0.
    /// </summary>
    private int SmsTan() => m_sms.Received.TryTake(out var sms, 5000) ? int.Parse(Regex.Match(sms.MessageText, @"mTAN: (\d+)").Groups[1].Value) : 0;

    /// <summary>The client of the screens (AppClient.Current, which EntityRequest composes for) logged in, its persons' catalog read.</summary>
    private async Task<IObjList> LoginCurrent()
    {
        // Logs in the static AppClient.Current and reads its persons' catalog.
        Assert.True(await Login(AppClient.Current.m_wsClient, m_pwd, SmsTan));
        return await AppClient.Current.GetCachedObjListAsync(EObjEnum.AdrPrsData);
    }

    private static async Task<AdrPrsData> WritePerson(string lastName)
    {
        var person = AppClient.Current.CreateObjItem<AdrPrsData>(0);
        person.fldLASTNAME = lastName;
        // An InvokeResult of 0 within 5 seconds means the write was accepted.
        Assert.Equal(0, await EntityRequest.Compose().AddEntityWrite(person).InvokeResult(5000, 0));
        return person;
    }

    /// <summary>The client handles each message on its own task: an answer may come after the request's result.</summary>
    private static async Task<bool> Until(Func<bool> condition)
    {
        // Up to 50 polls 100 ms apart, about 5 seconds. The final check lets a condition that
        // turns true during the last delay count.
        for (int i = 0; i < 50 && !condition(); i++)
            await Task.Delay(100);
        return condition();
    }

    [Fact]
    public async Task CreatedStoreIsListedAndItsAdminLogsInThroughTanThenEchoAndLogout()
    {
        var client = new AppClient();
        Assert.True(await Login(client.m_wsClient, m_pwd, SmsTan));
        Assert.True(client.WsClient.IsAdmLogin);

        WsClient ws = client.m_wsClient;
        MsgEnvelope echo = await ws.SyncMessage(new MsgEnvelope(EMsgTarget.Any, m_storeId, ws.SessionId, Guid.NewGuid(), 0, EMsgScope.Echo, EMsgContent.None), 5000);
        Assert.Equal((0, EMsgScope.Echo), (echo.RetCode, echo.Scope));

        MsgEnvelope reply = await ws.SyncMessage(new MsgEnvelope(EMsgTarget.Any, m_storeId, ws.SessionId, Guid.NewGuid(), new MsgBagStore(EMsgContent.ListStoreRequest)), 5000);
        StoreInfo store = Assert.Single(new MsgBagStore(reply.Buffer).StoreInfos);
        Assert.Equal((m_storeId, "Test", $"{m_folder}/data"), (store.StoreGuid, store.StoreName, store.StoreFolder));
        // The mirror folder holds a raw file for the system users, named with the store id and the
        // numeric value of SysUsrData.
        Assert.True(File.Exists($"{m_folder}/mirror/{m_storeId:N}/MEM.{(int)EObjEnum.SysUsrData}.0.raw"));

        await ws.Logout();
        Assert.False(client.IsValid);
    }

    [Fact]
    public async Task WrongPasswordAndWrongTanAreRefused()
    {
        var client = new AppClient();
        // With a wrong password no SMS may have been sent, so the password is checked before any
        // code.
        Assert.False(await Login(client.m_wsClient, "wrong".ToUTF8(), SmsTan));
        Assert.Empty(m_sms.Received);
        await client.m_wsClient.Logout();

        // a wrong code leaves the login waiting for the code (asked again); the client then gives up
        int asked = 0;
        // The first call returns the true code plus one and is refused; the second returns 0,
        // which gives up. For a code of 4711, the first answer is 4712, then 0, and asked ends at
        // 2.
        Assert.False(await Login((client = new AppClient()).m_wsClient, m_pwd, () => ++asked == 1 ? SmsTan() + 1 : 0));
        Assert.Equal(2, asked);
        await client.m_wsClient.Logout();
    }

    [Fact]
    public async Task PersonIsWrittenReadQueriedSearchedAndRemovedAfterTheRemovalCheck()
    {
        IObjList catalog = await LoginCurrent();
        AdrPrsData person = await WritePerson("Muster");
        // The catalog fills on its own task. The first person in a fresh store gets RecKEY 1.
        Assert.True(await Until(() => catalog.Count == 1));
        AdrPrsData stored = catalog.GetObjDataItems<AdrPrsData>()[0];
        Assert.Equal(("Muster", 1), (stored.fldLASTNAME, stored.RecKEY));

        var queried = new TaskCompletionSource();
        // TrySetResult completes the task on the first answer and ignores any later one.
        var query = new EntityQuery<AdrPrsData>((isList, isUpdate) => queried.TrySetResult());
        query.QueryRecKey(stored.RecKEY);
        await queried.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(person.RecGUID, query.ObjData.RecGUID);
        var search = new SearchQuery<AdrPrsData>();
        Assert.True(await search.SearchRecKey(0, stored.RecKEY));
        Assert.Equal("Muster", search.ObjResult.fldLASTNAME);

        // a tax person refers to the person: the removal is refused with its reason
        ObjStore objStore = AppClient.Current.ObjStore;
        var taxPrs = AppClient.Current.CreateObjItem<TaxPrsData>(0);
        taxPrs.keyADRPRS = stored.RecKEY;
        await EntityRequest.Compose().AddEntityWrite(taxPrs).InvokeResult(5000, 0);
        var removal = new ObjRemoval(objStore, null, stored, ERemovalMode.QueryRemove);
        // Tracking the removal under its query id lets the server's removal checks reach this
        // object.
        objStore.TrackQuery(removal.QueryId, removal);
        await EntityRequest.Compose().AddEntityDelete(stored.ObjView, removal.QueryId, stored.RecGUID, 0, ERemovalMode.QueryRemove, false).InvokeResult(5000, 0);
        Assert.True(await Until(() => removal.LstRmveCheck.Count > 0));
        // The only check is ForeignKeyExists, and the person stays in the catalog.
        Assert.Equal(ERmveCheck.ForeignKeyExists, Assert.Single(removal.LstRmveCheck).RmveCheck);
        Assert.Single(catalog.GetObjDataItems<AdrPrsData>());

        // Marking the tax person deleted and writing it removes the reference. A new removal
        // object then repeats the request.
        taxPrs.RecDEL = true;
        await EntityRequest.Compose().AddEntityWrite(taxPrs).InvokeResult(5000, 0);
        removal = new ObjRemoval(objStore, null, stored, ERemovalMode.QueryRemove);
        objStore.TrackQuery(removal.QueryId, removal);
        await EntityRequest.Compose().AddEntityDelete(stored.ObjView, removal.QueryId, stored.RecGUID, 0, ERemovalMode.QueryRemove, false).InvokeResult(5000, 0);
        Assert.True(await Until(() => catalog.Count == 0));
        Assert.True(removal.IsValid);
    }

    [Fact]
    public async Task SecondSessionReceivesTheBroadcastOfTheChange()
    {
        var recorder = new Recorder();
        var second = new WsConnection(ESessionType.Client, recorder);
        // The second session logs in before the current client, so it is connected when the write
        // is broadcast.
        Assert.True(await Login(second, m_pwd, SmsTan));
        await LoginCurrent();
        AdrPrsData person = await WritePerson("Broadcast");

        // The first recorded message within 5 seconds must be the catalog update, carrying exactly
        // the person that was written.
        Assert.True(recorder.Received.TryTake(out var envelope, 5000));
        EntityResult result = Assert.Single(new EntityResponse(envelope.Buffer).EntityResults);
        Assert.Equal((EEntityResultType.Catalog, EObjEnum.AdrPrsData, true), (result.ResultType, result.ObjView.ObjEnum, result.ResultIsUpdate));
        var records = BtonFactory.ReadPackage<IObjData[]>(result.ResultData, EBtonOutput.Object, ObjInfoMgr.Current);
        Assert.Equal(person.RecGUID, Assert.Single(records).RecGUID);
        await second.Logout();
    }

    [Fact]
    public async Task ImageAndDocumentAreWrittenAndReadBack()
    {
        // The server is stopped first because the restart with image keys uses the same port.
        await m_app.StopAsync();
        await StartServer(true);
        await LoginCurrent();
        var image = AppClient.Current.CreateObjItem<SysImgData>(0);
        var document = AppClient.Current.CreateObjItem<SysDocData>(0);
        document.fldOWNER = Guid.NewGuid();
        byte[] imageBytes = [0xFF, 0xD8, 1, 2, 3], documentBytes = "%PDF-1.4 test".ToUTF8();
        await EntityRequest.Compose().AddImageWrite(image, Guid.Empty, imageBytes).AddDocumentWrite(document, Guid.Empty, documentBytes).InvokeResult(5000, 0);
        // The stored image file must differ from the bytes written, so images are not kept as
        // plain bytes on disk.
        Assert.False(File.ReadAllBytes($"{m_folder}/data/{m_storeId:N}/IMG/{image.RecGUID:N}").SequenceEqual(imageBytes));

        await EntityRequest.Compose().AddImageRead(image).AddDocumentRead(document).InvokeResult(5000, 0);
        // The cache files appear on the client's own tasks after the read request has returned.
        Assert.True(await Until(() => File.Exists(image.CachePath) && File.Exists(document.CachePath)));
        Assert.Equal(imageBytes, File.ReadAllBytes(image.CachePath));
        Assert.Equal(documentBytes, File.ReadAllBytes(document.CachePath));
        foreach (IFileCache cache in new IFileCache[] { image, document })
        {
            File.Delete(cache.CachePath);
            // Directory.Delete without recursion needs the cache folder empty, so the file is
            // deleted first.
            Directory.Delete(cache.CacheFolder);
        }
    }

    [Fact]
    public async Task DataIsStillThereAfterTheServerStopsAndStartsAgain()
    {
        await LoginCurrent();
        AdrPrsData person = await WritePerson("Restart");
        await AppClient.Current.m_wsClient.Logout();
        await m_app.StopAsync();

        await StartServer(false);
        IObjList catalog = await LoginCurrent();
        // The list is requested again from the restarted server, and CacheReady waits up to 5
        // seconds for it to fill.
        AppClient.Current.AquireCachedObjList(catalog); // this client still holds the list: read again
        await catalog.CacheReady().WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal(person.RecGUID, Assert.Single(catalog.GetObjDataItems<AdrPrsData>()).RecGUID);
    }

    [Fact]
    public async Task TagQueryAnswersTheDocumentsTaggedWithEitherTag()
    {
        await LoginCurrent();
        Guid owner = Guid.NewGuid();
        foreach (var (year, isPermanent) in new[] { (2024, false), (2024, true), (2023, false) })   // tags owner|2024, owner|0, owner|2023
        {
            var document = AppClient.Current.CreateObjItem<SysDocData>(0);
            (document.fldOWNER, document.fldYEAR, document.fldISPERMANENT) = (owner, year, isPermanent);
            Assert.Equal(0, await EntityRequest.Compose().AddEntityWrite(document).InvokeResult(5000, 0));
        }
        var queried = new TaskCompletionSource();
        var query = new EntityQuery<SysDocData>((isList, isUpdate) => queried.TrySetResult());
        // Two of the three documents carry one of these tags; the 2023 document must be left out.
        query.QueryTagIdx($"{owner:N}|2024", $"{owner:N}|0");   // as the tax return asks for its user documents
        await queried.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // Dropping the 32-character owner from each tag leaves "|0" and "|2024", sorted to match.
        Assert.Equal(["|0", "|2024"], query.ObjList.GetObjDataItems<SysDocData>().Select(x => x.GetTagIndex()[32..]).Order());
    }

    [Fact]
    public async Task SalaryDefaultsAreRefusedWithoutLicence()
    {
        await LoginCurrent();
        // Both lists are opened before the command, so any records it created would reach them.
        IObjList salSys = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalSysData);
        IObjList salAhv = await AppClient.Current.GetCachedObjListAsync(EObjEnum.SalAhvData, 2026);
        var request = (ExecuteRequest)ExecuteRequest.Compose().AddCmdInfo(EExecuteCmdType.SalaryDefaults, "2026");
        // The request itself answers 0, yet both lists must stay empty.
        Assert.Equal(0, await AppClient.Current.WsClient.SyncRequest(request, 5000, 0));
        Assert.Empty(salSys.GetObjDataItems<SalSysData>());
        Assert.Empty(salAhv.GetObjDataItems<SalAhvData>());   // nor the year's institutions
    }
}

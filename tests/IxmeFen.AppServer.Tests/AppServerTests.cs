using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using IxmeFen.Client;
using IxmeFen.Config;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Store;
using IxmeFen.Stubs;
using IxmeFen.WebSockets;
using Microsoft.AspNetCore.Builder;

namespace IxmeFen.AppServer.Tests;

/// <summary>
/// Runs the server's own start on a free loopback port, with the SMS gateway stand-in on another;
/// the client is the core's AppClient. The store's user "adm" is put into the server's user list
/// as the data store would load it.
/// </summary>
public class AppServerTests : IAsyncLifetime
{
    private readonly Guid m_storeId = Guid.NewGuid();
    private readonly byte[] m_pwd = "secret".ToUTF8();
    private readonly SmsGateway m_sms;
    private WebApplication m_app;

    public AppServerTests()
    {
        CfgAppServer cfg = CfgAppServer.Current;
        cfg.InitConfig(false);
        cfg.PortWsData = FreePort();
        cfg.EnableSms = true;
        int smsPort = FreePort();
        cfg.SmsEndpoint = $"http://127.0.0.1:{smsPort}/";
        cfg.DataStoreFolders = [$"{m_storeId:N};{Path.GetTempPath()}store;{Path.GetTempPath()}mirror;0"];
        m_sms = new SmsGateway(smsPort);
    }

    public async Task InitializeAsync()
    {
        m_app = Program.Build([]);
        await m_app.StartAsync();
        ObjStorage.Current.GetStore(m_storeId).GetObjList(new EObjView(EObjEnum.SysUsrData, 0))
            .InitDataList([new SysUsrData(m_storeId) { RecKEY = 1, fldKEY = "adm", fldPASS = m_pwd }]);
    }

    public async Task DisposeAsync()
    {
        await m_app.StopAsync();
        m_sms.Dispose();
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    private Task<bool> Login(AppClient client, byte[] pwd, Func<int> tanInput) => client.ClientLoginAsync(
        new CfgServer { SrvAddress = $"127.0.0.1:{CfgAppServer.Current.PortWsData}" }, new CfgUser { OidEmail = "adm" },
        pwd, new StoreInfo { StoreGuid = m_storeId }, tanInput, null, null);

    private int SmsTan() => m_sms.Received.TryTake(out var sms, 5000) ? int.Parse(Regex.Match(sms.MessageText, @"mTAN: (\d+)").Groups[1].Value) : 0;

    [Fact]
    public async Task LoginThroughTanThenEchoAndStoreListThenLogout()
    {
        var client = new AppClient();
        Assert.True(await Login(client, m_pwd, SmsTan));
        Assert.True(client.WsClient.IsAdmLogin);

        WsClient ws = client.m_wsClient;
        MsgEnvelope echo = await ws.SyncMessage(new MsgEnvelope(EMsgTarget.Any, m_storeId, ws.SessionId, Guid.NewGuid(), 0, EMsgScope.Echo, EMsgContent.None), 5000);
        Assert.Equal((0, EMsgScope.Echo), (echo.RetCode, echo.Scope));

        MsgEnvelope reply = await ws.SyncMessage(new MsgEnvelope(EMsgTarget.Any, m_storeId, ws.SessionId, Guid.NewGuid(), new MsgBagStore(EMsgContent.ListStoreRequest)), 5000);
        StoreInfo store = Assert.Single(new MsgBagStore(reply.Buffer).StoreInfos);
        Assert.Equal((m_storeId, Path.GetTempPath() + "store"), (store.StoreGuid, store.StoreFolder));

        await ws.Logout();
        Assert.False(client.IsValid);
    }

    [Fact]
    public async Task WrongPasswordAndWrongTanAreRefused()
    {
        var client = new AppClient();
        Assert.False(await Login(client, "wrong".ToUTF8(), SmsTan));
        Assert.Empty(m_sms.Received);
        await client.m_wsClient.Logout();

        // a wrong code leaves the login waiting for the code (asked again); the client then gives up
        int asked = 0;
        Assert.False(await Login(client = new AppClient(), m_pwd, () => ++asked == 1 ? SmsTan() + 1 : 0));
        Assert.Equal(2, asked);
        await client.m_wsClient.Logout();
    }
}

/*
 * Checks that the model's messages and cached lists survive the trip through bytes: each message
 * bag is written with GetBinary and read back through its byte-array constructor, then compared
 * field by field, and a catalog list fed serialized record packages is checked for what it reports
 * as added, replaced or removed. The static constructor registers the record types before any test
 * turns bytes back into records. The collection definition disables parallel runs because one test
 * sets CfgGlobal.IsAppClient, a process-wide flag the records read as they arrive, and resets it
 * in finally.
 */
using IxmeFen;
using IxmeFen.Defines;
using IxmeFen.Messaging;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxvaLin.net.app.Tests;

// alone: a test sets the process-wide client flag (CfgGlobal.IsAppClient) that the model's records read
[CollectionDefinition(nameof(ClientSideTests), DisableParallelization = true)]
public class ClientFlagCollection { }

/// <summary>
/// The name given here has to match the CollectionDefinition's nameof(ClientSideTests); under any
/// other name xUnit puts the class in a collection without DisableParallelization.
/// </summary>
[Collection(nameof(ClientSideTests))]
public class ClientSideTests
{
    static ClientSideTests() => IxmeFen.Model.ObjInfo.RegisterDataTypes(true);   // as the program registers its records

    /// <summary>
    /// The reader delegate is normally the bag type's byte[] constructor, so every assertion
    /// compares what came back with what went in.
    /// </summary>
    static T RoundTrip<T>(T bag, Func<byte[], T> read) where T : IBag => read(bag.GetBinary());

    [Fact]
    public void EveryMessageReadsBackWhatWasWritten()
    {
        // Two distinct guids are spread over several roles, so a field read from a slot that holds
        // the other guid fails the tuple comparison.
        Guid g1 = Guid.NewGuid(), g2 = Guid.NewGuid();
        var view = new EObjView(EObjEnum.TaxFrmData, 2023);

        // The request carries two commands in this order, a catalog read and then a delete with
        // its query parameters; the cast turns the chained Add result back into an EntityRequest
        // for the envelope.
        var request = (EntityRequest)EntityRequest.Compose(g1).AddCatalogRead(view).AddEntityDelete(view, g2, g1, 7, ERemovalMode.FinalRemove, true);
        var envelope = RoundTrip(new MsgEnvelope(EMsgTarget.Broadcast, g1, g2, g1, 5, request), b => new MsgEnvelope(b));
        Assert.Equal((EMsgTarget.Broadcast, g1, g2, g1, 5, EMsgScope.Entity, EMsgContent.EntityRequest),
                     (envelope.Target, envelope.StoreId, envelope.SessionId, envelope.SyncId, envelope.RetCode, envelope.Scope, envelope.Content));
        // The envelope holds the request only as its Buffer bytes, so the request is rebuilt from
        // them and must keep both commands and their order.
        var reqBack = new EntityRequest(envelope.Buffer);
        Assert.Equal(g1, reqBack.MsgGuid);
        Assert.Equal([EEntityCmdType.ReadCatalog, EEntityCmdType.DeleteEntity], reqBack.EntityCmdInfos.Select(c => c.EntityCmdType));
        var delete = reqBack.EntityCmdInfos[1];
        Assert.Equal((g2, view, true), (delete.QueryGuid, delete.ObjView, delete.NoSelfNotify));
        // The delete's parameters stay an opaque byte array inside the command and are read in the
        // order they were passed to AddEntityDelete: guid, Int32, then the removal mode as one
        // byte.
        var query = BinaryFactory.GetReader(delete.QueryParams);   // as the app server reads it
        Assert.Equal((g1, 7, ERemovalMode.FinalRemove), (query.ReadGuid(), query.ReadInt32(), query.ReadEnumByte<ERemovalMode>()));

        var response = new EntityResponse(g2);
        response.EntityResults.Add(new EntityResult(g1, view, EEntityResultType.Query, true, false, [1, 2]));
        var result = Assert.Single(RoundTrip(response, b => new EntityResponse(b)).EntityResults);
        Assert.Equal((g1, view, EEntityResultType.Query, true, false), (result.QueryGuid, result.ObjView, result.ResultType, result.ResultIsUpdate, result.ResultIsList));
        Assert.Equal([1, 2], result.ResultData);

        var execute = RoundTrip((ExecuteRequest)ExecuteRequest.Compose(g1).AddCmdInfo(EExecuteCmdType.SalaryDefaults, "2024"), b => new ExecuteRequest(b));
        Assert.Equal((EExecuteCmdType.SalaryDefaults, "2024"), (execute.ExecuteCmdInfos[0].ExecuteCmdType, execute.ExecuteCmdInfos[0].ExecuteParams));

        var login = RoundTrip(new MsgBagLogin(EMsgContent.LoginTanCode) { Username = "anna", Password = [9], TanGuid = g1, TanCode = 4711,
            SessionType = ESessionType.Client, SessionState = ESessionState.TanRequired, StoreId = g2, KeyUser = 3, IsAdmUser = true }, b => new MsgBagLogin(b));
        Assert.Equal((EMsgContent.LoginTanCode, EMsgScope.Login, "anna", g1, 4711, ESessionType.Client, ESessionState.TanRequired, g2, 3, true),
                     (login.Content, login.Scope, login.Username, login.TanGuid, login.TanCode, login.SessionType, login.SessionState, login.StoreId, login.KeyUser, login.IsAdmUser));

        var store = RoundTrip(new MsgBagStore(EMsgContent.StoreListResponse) { ServerId = g1, StoreInfos = [new StoreInfo { StoreGuid = g2, StoreName = "Muster AG", CheckAccess = true }] }, b => new MsgBagStore(b));
        Assert.Equal((g1, g2, "Muster AG", true), (store.ServerId, store.StoreInfos[0].StoreGuid, store.StoreInfos[0].StoreName, store.StoreInfos[0].CheckAccess));

        var keys = RoundTrip(new MsgBagKeys(EMsgContent.MetaKeysResponse) { ZipFileKey = [1], HashSecret = [2, 3], Exception = "none" }, b => new MsgBagKeys(b));
        Assert.Equal((EMsgContent.MetaKeysResponse, "none"), (keys.Content, keys.Exception));
        Assert.Equal([2, 3], keys.HashSecret);
        var meta = RoundTrip(new MsgBagMeta(EMsgContent.MetaDataResponse) { ServerIIS = true, PortApi = 9101, ServerName = "srv" }, b => new MsgBagMeta(b));
        Assert.Equal((true, 9101, "srv"), (meta.ServerIIS, meta.PortApi, meta.ServerName));
        Assert.Equal([5], RoundTrip(new MsgBagBinary(EMsgContent.ImageResponse) { BinValue = [5] }, b => new MsgBagBinary(b)).BinValue);

        var state = RoundTrip(new StateResponse(view, true, g1), b => new StateResponse(b));
        Assert.Equal((view, true, g1), (state.ObjView, state.IsCatalog, state.RecGuid));
        Assert.Equal("ping", RoundTrip(new TextRequest { Request = "ping" }, b => new TextRequest(b)).Request);
        Assert.Equal("pong", RoundTrip(new TextResponse { ResultText = "pong" }, b => new TextResponse(b)).ResultText);
        var document = RoundTrip(new ObjDocument(g1, g2, [4]), b => new ObjDocument(b));
        Assert.Equal((g1, g2), (document.RecGUID, document.RecOWNER));
        Assert.Equal([6], RoundTrip(new ObjImage(g1, [6]), b => new ObjImage(b)).RecVALUE);
    }

    static SysUsrData User(int key, string name, bool isDel = false) =>
        new() { RecKEY = key, RecGUID = Guid.NewGuid(), fldKEY = name, fldNAME = name.ToLower(), RecDEL = isDel };

    /// <summary>
    /// Records are written as one uncompressed array package, the byte form ProcessQueryResult
    /// takes as a query result.
    /// </summary>
    static byte[] Package(params IObjData[] records) => BtonFactory.WriteArrayPackage(records, EBtonValue.IObjData, EBtonZip.None, EBtonSegment.Abstract);

    [Fact]
    public void CatalogListTakesQueryResultsAndTellsWhatChanged()
    {
        // A store under a new guid gives this test its own lists, apart from those of any other
        // test.
        var store = ObjStorage.Current.GetStore(Guid.NewGuid());
        var list = store.GetObjList(new EObjView(EObjEnum.SysUsrData));
        var changes = new List<ObjTrack>();
        EventHandler<ObjChangedArgs> onChanged = (_, e) => changes.AddRange(e.RowEditTrackList);
        list.ObjChanged.AddHandler(onChanged);
        // Marking the cache dirty before asking for CacheReady leaves the returned task pending
        // until the first result arrives; the assertion below expects it completed.
        list.SetCacheDirty();
        var ready = list.CacheReady();
        SysUsrData anna = User(1, "ANNA"), beat = User(2, "BEAT");

        // With the third argument false the package becomes the whole list content and is reported
        // as a single Reset change.
        list.ProcessQueryResult(store, Package(anna, beat), false, true);
        Assert.Equal((true, true, 2), (ready.IsCompleted, list.IsCacheReady, list.Count));
        Assert.Equal(EObjChange.Reset, Assert.Single(changes).ObjChange);

        changes.Clear();
        var annaNew = anna.CreateClone<SysUsrData>();
        annaNew.fldNAME = "anna b.";
        var beatDel = beat.CreateClone<SysUsrData>();
        beatDel.RecDEL = true;
        // With the third argument true the records are merged: the clone of key 1 with a new name
        // gives Replace, the clone of key 2 with RecDEL gives Remove, key 3 is new and gives Add,
        // so the count goes from 2 to 2.
        list.ProcessQueryResult(store, Package(annaNew, beatDel, User(3, "CARL")), true, true);
        // The changes are sorted by key because the test does not rely on the order in which they
        // are reported.
        Assert.Equal([(EObjChange.Replace, 1), (EObjChange.Remove, 2), (EObjChange.Add, 3)], changes.Select(t => (t.ObjChange, t.ObjData.RecKEY)).OrderBy(t => t.RecKEY));
        Assert.Equal("fldNAME", Assert.Single(changes.Single(t => t.ObjChange == EObjChange.Replace).ObjEdits).FieldInfo.PropertyName);

        Assert.Equal(2, list.Count);
        Assert.Equal("anna b.", list.GetObjDataByKey<SysUsrData>(1).fldNAME);
        Assert.Null(list.GetObjDataByKey<SysUsrData>(2));
        Assert.Equal(3, list.GetObjDataByGuid(list.GetObjDataByKey<SysUsrData>(3).RecGUID).RecKEY);
        Assert.Equal(3, list.GetObjDataByIndex(SysUsrData.EField.fldKEY, null, "CARL").RecKEY);   // through the unique index
        // CARL already sits in the unique fldKEY index under key 3, so a record with key 4 and the
        // same fldKEY fails the sanity check.
        Assert.False(list.CheckUpdateSanity(User(4, "CARL"), SysUsrData.EField.fldKEY));
        // Keeps onChanged reachable to the end of the test, so the handler that fills changes
        // cannot be collected before the last assertion.
        GC.KeepAlive(onChanged);
    }

    [Fact]
    public void RecordsArrivingAtTheClientAreSetUpForItsScreens()
    {
        // The flag is set before any record arrives and reset in finally, so the other tests see
        // records as a non-client process would.
        IxmeFen.Config.CfgGlobal.Current.IsAppClient = true;   // as the desktop client's start (App.OnStartup) sets it
        try
        {
            var store = ObjStorage.Current.GetStore(Guid.NewGuid());
            var persons = store.GetObjList(new EObjView(EObjEnum.AdrPrsData));
            var texts = store.GetObjList(new EObjView(EObjEnum.SysLngData));
            // The link arrays pair up by position (3 with Employment, 5 with Spouse); the
            // assertion expects them spread into vrtLNKEMPLOY and vrtLNKSPOUSE without the record
            // counting as dirty.
            persons.ProcessQueryResult(store, Package(new AdrPrsData { RecKEY = 1, fldENTITY = EAdrSex.Female, arrLNKITEMS = [3, 5], arrLNKTYPES = [EAdrLnkType.Employment, EAdrLnkType.Spouse] }), false, true);
            texts.ProcessQueryResult(store, Package(new SysLngData { RecKEY = 1, fldVALUE = "-¡Partner§°§-¡Beruf" }), false, true);

            AdrPrsData person = persons.GetObjDataByKey<AdrPrsData>(1);
            Assert.Equal((5, 3, false), (person.vrtLNKSPOUSE, person.vrtLNKEMPLOY, person.IsDirty));
            // Only the lookup is checked: the single stored fldVALUE has to yield "Beruf" for
            // entry 1 in English.
            Assert.Equal("Beruf", texts.GetObjDataByKey<SysLngData>(1).GetLngString(1, IxmeFen.Localizer.ELngKey.English));
        }
        finally { IxmeFen.Config.CfgGlobal.Current.IsAppClient = false; }
    }
}

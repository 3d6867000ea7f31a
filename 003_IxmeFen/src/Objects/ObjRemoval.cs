namespace IxmeFen.Objects;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>
/// The check before a record is removed: the reasons that keep it (ObjRmveCheck), the records
/// that go with it (ObjRmveInfo) and the updates that follow it (ObjCmdInfo). The server checks
/// and sends GetBinary(); the client reads it with ProcessRemovalResult.
/// </summary>
public interface IObjRemoval
{
    Guid QueryId { get; }
    ERemovalMode RemovalMode { get; }
    /// <summary>The record is removed, not only checked.</summary>
    bool IsRemove { get; }
    bool IsValid { get; }
    List<ObjRmveCheck> LstRmveCheck { get; }
    List<ObjRmveInfo> LstRmveInfo { get; }
    List<ObjCmdInfo> LstCmdInfo { get; }

    void AddRmveCheck(ObjRmveCheck rmveCheck);
    /// <summary>Keeps the record while records of the target view refer to it (its source fields in their target fields).</summary>
    void CheckForeignKeys(object[] srcFields, EObjView tgtView, object[] tgtFields, bool withInactive);
    /// <summary>Removes the records of the target view that refer to the record along with it; returns their number.</summary>
    int TrackForeignKeys(object[] srcFields, EObjView tgtView, object[] tgtFields, bool withInactive);
    /// <summary>Asks the record of the view and key for an update (ServerUpdateCmd) once the removal is done.</summary>
    void PostProcessCmdInfo(EObjView objView, int recKey, EObjCmdInfo cmdInfo, object cmdArgument);
    byte[] GetBinary();
    void ProcessRemovalResult(byte[] rawResult);
}

public class ObjRemoval : IObjRemoval
{
    private readonly ObjStore m_objStore;
    private readonly IObjData m_objData;

    public ObjRemoval(ObjStore objStore, IObjResult objResult, IObjData objData, ERemovalMode removalMode)
    {
        m_objStore = objStore;
        m_objData = objData;
        RemovalMode = removalMode;
        QueryId = Guid.NewGuid();
    }

    public Guid QueryId { get; private set; }
    public ERemovalMode RemovalMode { get; private set; }
    public bool IsRemove => RemovalMode != ERemovalMode.CheckRemove;
    public bool IsValid => LstRmveCheck.Count == 0;
    public List<ObjRmveCheck> LstRmveCheck { get; } = new List<ObjRmveCheck>();
    public List<ObjRmveInfo> LstRmveInfo { get; } = new List<ObjRmveInfo>();
    public List<ObjCmdInfo> LstCmdInfo { get; } = new List<ObjCmdInfo>();

    public void AddRmveCheck(ObjRmveCheck rmveCheck) => LstRmveCheck.Add(rmveCheck);

    public void CheckForeignKeys(object[] srcFields, EObjView tgtView, object[] tgtFields, bool withInactive)
    {
        if (m_objStore.SearchForeignKeys(null, m_objData, srcFields, tgtView, tgtFields, withInactive, false, true, false) > 0)
            AddRmveCheck(new ObjRmveCheck(ERmveCheck.ForeignKeyExists, m_objData, tgtView, null));
    }

    public int TrackForeignKeys(object[] srcFields, EObjView tgtView, object[] tgtFields, bool withInactive)
    {
        var keys = m_objStore.FindForeignKeys(null, m_objData, srcFields, tgtView, tgtFields, withInactive, false, false).Select(itm => itm.RecKEY).ToArray();
        if (keys.Length > 0)
            LstRmveInfo.Add(new ObjRmveInfo(tgtView, keys));
        return keys.Length;
    }

    public void PostProcessCmdInfo(EObjView objView, int recKey, EObjCmdInfo cmdInfo, object cmdArgument) =>
        LstCmdInfo.Add(new ObjCmdInfo(objView, recKey, cmdInfo, cmdArgument));

    /// <summary>The mode, the reasons (kind, view, key, guid, text) and the records that go along (view, keys).</summary>
    public byte[] GetBinary()
    {
        var writer = BinaryFactory.GetWriter();
        writer.Write((byte)RemovalMode);
        writer.Write(LstRmveCheck.Count);
        foreach (var check in LstRmveCheck)
        {
            writer.Write((byte)check.RmveCheck);
            writer.WriteObjView(check.ObjView);
            writer.Write(check.RecKey);
            writer.Write(check.RecGuid.ToByteArray());
            writer.WriteUTF8(check.Display);
        }
        writer.Write(LstRmveInfo.Count);
        foreach (var info in LstRmveInfo)
        {
            writer.WriteObjView(info.ObjView);
            writer.WriteInt32Array(info.RmveKeys);
        }
        return writer.GetBinary();
    }

    public void ProcessRemovalResult(byte[] rawResult)
    {
        var reader = BinaryFactory.GetReader(rawResult);
        RemovalMode = reader.ReadEnumByte<ERemovalMode>();
        LstRmveCheck.Clear();
        for (int i = reader.ReadInt32(); i > 0; i--)
            LstRmveCheck.Add(new ObjRmveCheck(reader.ReadEnumByte<ERmveCheck>(), new EObjView((EObjEnum)reader.ReadInt32(), reader.ReadInt32()),
                                              reader.ReadInt32(), reader.ReadGuid(), reader.ReadUTF8()));
        LstRmveInfo.Clear();
        for (int i = reader.ReadInt32(); i > 0; i--)
            LstRmveInfo.Add(new ObjRmveInfo(new EObjView((EObjEnum)reader.ReadInt32(), reader.ReadInt32()), reader.ReadInt32Array()));
    }
}

/// <summary>A reason that keeps a record: its kind and the record (or view) that holds on to it.</summary>
public class ObjRmveCheck
{
    public ObjRmveCheck(ERmveCheck rmveCheck, IObjData srcData, EObjView objView, IObjData tgtData)
        : this(rmveCheck, objView, tgtData?.RecKEY ?? 0, tgtData?.RecGUID ?? Guid.Empty, tgtData?.GetObjDisplay() ?? srcData?.GetObjDisplay())
    {
        SrcData = srcData;
        TgtData = tgtData;
    }

    public ObjRmveCheck(ERmveCheck rmveCheck, EObjView objView, int recKey, Guid recGuid, string display)
    {
        RmveCheck = rmveCheck;
        ObjView = objView;
        RecKey = recKey;
        RecGuid = recGuid;
        Display = display;
    }

    public ERmveCheck RmveCheck { get; private set; }
    public EObjView ObjView { get; private set; }
    public int RecKey { get; private set; }
    public Guid RecGuid { get; private set; }
    public string Display { get; private set; }
    public IObjData SrcData { get; private set; }
    public IObjData TgtData { get; private set; }
}

/// <summary>The records of a view (by key) that are removed along with a record.</summary>
public class ObjRmveInfo
{
    public ObjRmveInfo(EObjView objView, int[] rmveKeys)
    {
        ObjView = objView;
        RmveKeys = rmveKeys;
    }

    public EObjView ObjView { get; private set; }
    public int[] RmveKeys { get; private set; }
}

/// <summary>An update asked of a record (view and key): the command and its argument (such as a field).</summary>
public class ObjCmdInfo
{
    public ObjCmdInfo(EObjView objView, int recKey, EObjCmdInfo cmdInfo, object cmdArgument)
    {
        ObjView = objView;
        RecKey = recKey;
        CmdInfo = cmdInfo;
        CmdArgument = cmdArgument;
    }

    public EObjView ObjView { get; private set; }
    public int RecKey { get; private set; }
    public EObjCmdInfo CmdInfo { get; private set; }
    public object CmdArgument { get; private set; }
}

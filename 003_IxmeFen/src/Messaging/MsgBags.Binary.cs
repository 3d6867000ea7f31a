/*
 * Gives each message and object type a binary form made of numbered Bton fields. BagWriter numbers
 * members 1, 2, 3 in the order Add is called and skips empty ones; BagReader first groups every
 * field of the bytes by number, then hands out values by counting numbers up in the same order.
 * Each GetBinary and its SetBinary must therefore touch the same members in the same sequence,
 * with an EObjView taking two numbers and a list one. A member missing from the bytes reads back
 * as null, 0, false or Guid.Empty.
 */
using System;
using System.Collections.Generic;
using IxmeFen.Defines;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;

namespace IxmeFen.Messaging
{
  /// <summary>
  /// The Bton form of a bag: its members as Bton fields numbered 1, 2, ... in a fixed order; an
  /// empty member is not written and reads back as its default. A list is the same field once
  /// per item, each item a bag of its own.
  /// </summary>
  internal sealed class BagWriter
  {
    private readonly List<byte> m_bytes = new List<byte>(64);
    /// <summary>
    /// Last field number handed out; the first Add makes it 1.
    /// </summary>
    private int m_fieldId;

    public BagWriter Add(EBtonValue tagValue, object value)
    {
      // The number advances before the emptiness check, so a skipped member still uses up its
      // number and later members keep their places; if an envelope's SessionId is skipped, SyncId
      // is still field 4.
      m_fieldId++;
      var fld = new WriteFld(m_fieldId, null, tagValue, false, value);
      if (fld.HasValue)
        m_bytes.AddRange(fld.GetBytes());
      return this;
    }

    /// <summary>
    /// An EObjView takes two consecutive numbers: its ObjEnum as an int first, then RecView.
    /// </summary>
    public BagWriter Add(EObjView objView) => Add(EBtonValue.Int32, (int)objView.ObjEnum).Add(EBtonValue.Int32, objView.RecView);

    public BagWriter AddList<TBag>(IEnumerable<TBag> bags, Func<TBag, byte[]> getBinary)
    {
      // The whole list shares one field number, written once per item; an empty or null list
      // writes nothing but still uses its number, so the member after it keeps its place.
      m_fieldId++;
      foreach (var bag in bags ?? [])
      {
        // Each item is turned into its own bag bytes by getBinary and stored as one Bytes field.
        var fld = new WriteFld(m_fieldId, null, EBtonValue.Bytes, false, getBinary(bag));
        if (fld.HasValue)
          m_bytes.AddRange(fld.GetBytes());
      }
      return this;
    }

    public byte[] GetBinary() => m_bytes.ToArray();
  }

  /// <summary>Reads what BagWriter wrote, member by member in the same order.</summary>
  internal sealed class BagReader
  {
    /// <summary>
    /// Values read from the bytes, grouped by field number; a number holds several values only
    /// where a list was written.
    /// </summary>
    private readonly Dictionary<int, List<object>> m_fields = new Dictionary<int, List<object>>();
    /// <summary>
    /// Last field number read; each accessor raises it once, ObjView twice.
    /// </summary>
    private int m_fieldId;

    public BagReader(byte[] rawBytes)
    {
      // Null or empty input leaves the map empty, so every accessor returns its default.
      if (rawBytes == null || rawBytes.Length == 0)
        return;
      using var reader = new BtonReader(rawBytes);
      // Each ReadFld consumes one field, and the loop stops once the read position reaches the end
      // of the input.
      while (reader.BufferPosition < rawBytes.Length)
      {
        var fld = new ReadFld(reader);
        // The first value of a number creates its list and later values with that number are
        // appended, which is how list items collect.
        if (!m_fields.TryGetValue(fld.FieldId, out var values))
          m_fields[fld.FieldId] = values = new List<object>();
        values.Add(fld.Value.Result);
      }
    }

    /// <summary>
    /// Increments first, so the first call reads field 1; a number without a field gives null, and
    /// a plain member uses only the first stored value.
    /// </summary>
    private object Next() => m_fields.TryGetValue(++m_fieldId, out var values) ? values[0] : null;

    public Guid Guid() => Next() is Guid value ? value : System.Guid.Empty;
    /// <summary>
    /// Convert.ToInt32 takes the Byte fields used for enums as well as Int32 fields; a missing
    /// field gives 0.
    /// </summary>
    public int Int() => Next() is object value ? Convert.ToInt32(value) : 0;
    public bool Bool() => Next() is bool value && value;
    public string Text() => Next() as string;
    public byte[] Bytes() => Next() as byte[];
    /// <summary>
    /// Enums go through Int, so a missing field yields the enum's value 0, for example
    /// (EMsgTarget)0 for an envelope lacking field 1.
    /// </summary>
    public TEnum Enum<TEnum>() where TEnum : struct, System.Enum => (TEnum)System.Enum.ToObject(typeof(TEnum), Int());
    /// <summary>
    /// C# evaluates arguments left to right, so ObjEnum is read before RecView, as the writer wrote
    /// them.
    /// </summary>
    public EObjView ObjView() => new EObjView((EObjEnum)Int(), Int());

    public List<TBag> List<TBag>(Func<byte[], TBag> createBag)
    {
      var bags = new List<TBag>();
      // One number covers the whole list; each stored value is cast to byte[] and handed to
      // createBag in the order the fields appeared.
      if (m_fields.TryGetValue(++m_fieldId, out var values))
        foreach (byte[] rawBag in values)
          bags.Add(createBag(rawBag));
      return bags;
    }
  }

  public partial class MsgEnvelope
  {
    /// <summary>An answer without a return code (0).</summary>
    public MsgEnvelope(EMsgTarget msgTarget, Guid storeId, Guid sessionId, Guid syncId, IMsgBag msgBag)
      : this(msgTarget, storeId, sessionId, syncId, 0, msgBag)
    { }

    /// <summary>
    /// Field order: target 1, store 2, session 3, sync 4, return code 5, scope 6, content 7, bag 8;
    /// a typed Bag takes precedence over the raw Buffer.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Target).Add(EBtonValue.Guid, StoreId).Add(EBtonValue.Guid, SessionId).Add(EBtonValue.Guid, SyncId)
      .Add(EBtonValue.Int32, RetCode).Add(EBtonValue.Byte, (byte)Scope).Add(EBtonValue.Byte, (byte)Content)
      .Add(EBtonValue.Bytes, Bag?.GetBinary() ?? Buffer).GetBinary();

    /// <summary>The bag stays untyped (Buffer); its receiver reads it by Scope and Content.</summary>
    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Target = reader.Enum<EMsgTarget>(); StoreId = reader.Guid(); SessionId = reader.Guid(); SyncId = reader.Guid();
      RetCode = reader.Int(); Scope = reader.Enum<EMsgScope>(); Content = reader.Enum<EMsgContent>();
      Buffer = reader.Bytes();
      // Clearing Bag makes a later GetBinary send the received Buffer instead of a bag left from
      // before.
      Bag = null;
    }
  }

  public partial class EntityRequest
  {
    /// <summary>
    /// The command list is field 6, one Bytes value per EntityCmdInfo.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, StoreId).Add(EBtonValue.Guid, MsgGuid).Add(EBtonValue.Guid, WaitForMsgGuid)
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .AddList(m_entityCmdInfos, cmdInfo => cmdInfo.GetBinary()).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      StoreId = reader.Guid(); MsgGuid = reader.Guid(); WaitForMsgGuid = reader.Guid();
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      // The list is replaced, not merged, by infos built from each item's bytes.
      m_entityCmdInfos = reader.List(rawBag => new EntityCmdInfo(rawBag));
    }
  }

  public partial class EntityCmdInfo
  {
    /// <summary>
    /// ObjView fills fields 3 and 4, so the three flags are 5 to 7 and QueryParams is 8.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, QueryGuid).Add(EBtonValue.Int32, (int)EntityCmdType).Add(ObjView)
      .Add(EBtonValue.Boolean, IsResultList).Add(EBtonValue.Boolean, NoSelfNotify).Add(EBtonValue.Boolean, PreferRecKey)
      .Add(EBtonValue.Bytes, QueryParams).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      QueryGuid = reader.Guid(); EntityCmdType = reader.Enum<EEntityCmdType>(); ObjView = reader.ObjView();
      IsResultList = reader.Bool(); NoSelfNotify = reader.Bool(); PreferRecKey = reader.Bool();
      QueryParams = reader.Bytes();
    }
  }

  public partial class EntityResponse
  {
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, MsgGuid).Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .AddList(m_entityResults, result => result.GetBinary()).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      MsgGuid = reader.Guid(); Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      // The results are collected into a ConcurrentBag, which does not promise to keep the order
      // they were read in.
      EntityResults = new System.Collections.Concurrent.ConcurrentBag<EntityResult>(reader.List(rawBag => { var result = new EntityResult(); result.SetBinary(rawBag); return result; }));
    }
  }

  public partial class EntityResult
  {
    /// <summary>
    /// ObjView takes fields 2 and 3, so ResultType is 4, the two flags 5 and 6 and ResultData 7.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, QueryGuid).Add(ObjView).Add(EBtonValue.Int32, (int)ResultType)
      .Add(EBtonValue.Boolean, ResultIsUpdate).Add(EBtonValue.Boolean, ResultIsList).Add(EBtonValue.Bytes, ResultData).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      QueryGuid = reader.Guid(); ObjView = reader.ObjView(); ResultType = reader.Enum<EEntityResultType>();
      ResultIsUpdate = reader.Bool(); ResultIsList = reader.Bool(); ResultData = reader.Bytes();
    }
  }

  public partial class ExecuteRequest
  {
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, StoreId).Add(EBtonValue.Guid, MsgGuid).Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .AddList(m_executeCmdInfos, cmdInfo => cmdInfo.GetBinary()).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      StoreId = reader.Guid(); MsgGuid = reader.Guid(); Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      m_executeCmdInfos = reader.List(rawBag => new ExecuteCmdInfo(rawBag));
    }
  }

  public partial class ExecuteCmdInfo
  {
    /// <summary>
    /// The parameters travel as one string field after the command type.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Int32, (int)ExecuteCmdType).Add(EBtonValue.String, ExecuteParams).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      ExecuteCmdType = reader.Enum<EExecuteCmdType>(); ExecuteParams = reader.Text();
    }
  }

  public partial class MsgBagBinary
  {
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope).Add(EBtonValue.Bytes, BinValue).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>(); BinValue = reader.Bytes();
    }
  }

  public partial class MsgBagLogin
  {
    /// <summary>
    /// Twelve fields, from Content as 1 to IsAdmUser as 12; SetBinary reads them in the same
    /// sequence.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .Add(EBtonValue.String, Username).Add(EBtonValue.Bytes, Password).Add(EBtonValue.String, Credentials)
      .Add(EBtonValue.Guid, TanGuid).Add(EBtonValue.Int32, TanCode)
      .Add(EBtonValue.Byte, (byte)SessionType).Add(EBtonValue.Byte, (byte)SessionState)
      .Add(EBtonValue.Guid, StoreId).Add(EBtonValue.Int32, KeyUser).Add(EBtonValue.Boolean, IsAdmUser).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      Username = reader.Text(); Password = reader.Bytes(); Credentials = reader.Text();
      TanGuid = reader.Guid(); TanCode = reader.Int();
      SessionType = reader.Enum<ESessionType>(); SessionState = reader.Enum<ESessionState>();
      StoreId = reader.Guid(); KeyUser = reader.Int(); IsAdmUser = reader.Bool();
    }
  }

  public partial class MsgBagStore
  {
    /// <summary>
    /// StoreInfos is field 6, a list of nested bags made by GetStoreInfo, so Exception follows as
    /// field 7.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .Add(EBtonValue.Guid, ServerId).Add(EBtonValue.Guid, LoginKey).Add(EBtonValue.Guid, EnterpriseId)
      .AddList(StoreInfos, GetStoreInfo).Add(EBtonValue.String, Exception).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      ServerId = reader.Guid(); LoginKey = reader.Guid(); EnterpriseId = reader.Guid();
      StoreInfos = reader.List(SetStoreInfo); Exception = reader.Text();
    }

    /// <summary>
    /// Each store info is a bag of nine fields of its own, and SetStoreInfo must read them in this
    /// order.
    /// </summary>
    private static byte[] GetStoreInfo(StoreInfo storeInfo) => new BagWriter()
      .Add(EBtonValue.Guid, storeInfo.StoreGuid).Add(EBtonValue.String, storeInfo.StoreName).Add(EBtonValue.String, storeInfo.StoreFolder)
      .Add(EBtonValue.String, storeInfo.MirrorFolder).Add(EBtonValue.Guid, storeInfo.EnterpriseId).Add(EBtonValue.Guid, storeInfo.ServerId)
      .Add(EBtonValue.Boolean, storeInfo.CheckAccess).Add(EBtonValue.String, storeInfo.FolderGuid).Add(EBtonValue.Guid, storeInfo.ServiceId).GetBinary();

    private static StoreInfo SetStoreInfo(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      // Initializer assignments run in the order written, so the reads take fields 1 to 9 just as
      // GetStoreInfo wrote them.
      return new StoreInfo
      {
        StoreGuid = reader.Guid(), StoreName = reader.Text(), StoreFolder = reader.Text(), MirrorFolder = reader.Text(),
        EnterpriseId = reader.Guid(), ServerId = reader.Guid(), CheckAccess = reader.Bool(), FolderGuid = reader.Text(), ServiceId = reader.Guid()
      };
    }
  }

  public partial class MsgBagKeys
  {
    /// <summary>
    /// The four byte arrays are fields 3 to 6 and Exception is 7.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .Add(EBtonValue.Bytes, ZipFileKey).Add(EBtonValue.Bytes, DatStoreKey).Add(EBtonValue.Bytes, ImgStoreKey).Add(EBtonValue.Bytes, HashSecret)
      .Add(EBtonValue.String, Exception).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      ZipFileKey = reader.Bytes(); DatStoreKey = reader.Bytes(); ImgStoreKey = reader.Bytes(); HashSecret = reader.Bytes();
      Exception = reader.Text();
    }
  }

  public partial class MsgBagMeta
  {
    /// <summary>
    /// AppVersion is field 3, the two flags 4 and 5, the ports 6 and 7, then the two strings 8 and
    /// 9.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope).Add(EBtonValue.Int32, AppVersion)
      .Add(EBtonValue.Boolean, ServerIIS).Add(EBtonValue.Boolean, StsActive).Add(EBtonValue.Int32, PortApi).Add(EBtonValue.Int32, PortData)
      .Add(EBtonValue.String, ServerName).Add(EBtonValue.String, Exception).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>(); AppVersion = reader.Int();
      ServerIIS = reader.Bool(); StsActive = reader.Bool(); PortApi = reader.Int(); PortData = reader.Int();
      ServerName = reader.Text(); Exception = reader.Text();
    }
  }

  public partial class StateResponse
  {
    /// <summary>
    /// ObjView takes fields 4 and 5, so RecGuid is 6 and IsCatalog 7.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Guid, MsgGuid).Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope)
      .Add(ObjView).Add(EBtonValue.Guid, RecGuid).Add(EBtonValue.Boolean, IsCatalog).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      MsgGuid = reader.Guid(); Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>();
      ObjView = reader.ObjView(); RecGuid = reader.Guid(); IsCatalog = reader.Bool();
    }
  }

  public partial class TextRequest
  {
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope).Add(EBtonValue.String, Request).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>(); Request = reader.Text();
    }
  }

  public partial class TextResponse
  {
    /// <summary>
    /// ResultText is field 3, after content and scope.
    /// </summary>
    public byte[] GetBinary() => new BagWriter()
      .Add(EBtonValue.Byte, (byte)Content).Add(EBtonValue.Byte, (byte)Scope).Add(EBtonValue.String, ResultText).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      Content = reader.Enum<EMsgContent>(); Scope = reader.Enum<EMsgScope>(); ResultText = reader.Text();
    }
  }
}

namespace IxmeFen.Objects
{
  using IxmeFen.Messaging;

  public partial class ObjImage
  {
    /// <summary>The image of the id, without its bytes (to remove it).</summary>
    public ObjImage(Guid recGuid) : this(recGuid, null)
    { }

    /// <summary>
    /// The id is field 1 and the bytes field 2; reading bytes that lack field 2 leaves RecVALUE
    /// null.
    /// </summary>
    public byte[] GetBinary() => new BagWriter().Add(EBtonValue.Guid, RecGUID).Add(EBtonValue.Bytes, RecVALUE).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      RecGUID = reader.Guid(); RecVALUE = reader.Bytes();
    }
  }

  public partial class ObjDocument
  {
    /// <summary>
    /// The owner sits between id and bytes, so SetBinary reads it second.
    /// </summary>
    public byte[] GetBinary() => new BagWriter().Add(EBtonValue.Guid, RecGUID).Add(EBtonValue.Guid, RecOWNER).Add(EBtonValue.Bytes, RecVALUE).GetBinary();

    public void SetBinary(byte[] rawBytes)
    {
      var reader = new BagReader(rawBytes);
      RecGUID = reader.Guid(); RecOWNER = reader.Guid(); RecVALUE = reader.Bytes();
    }
  }
}

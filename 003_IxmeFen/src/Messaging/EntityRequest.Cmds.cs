/*
 * Builds the commands of an entity request: each Add method writes its own parameters into a
 * binary blob through one shared helper and appends an EntityCmdInfo holding that blob with the
 * view, command type and query id. The writes in each lambda fix the byte layout, so reordering,
 * adding or dropping a write changes what the reading side must consume. Every method returns the
 * same request, so calls chain and commands keep the order they were added in.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using System;
using System.IO;
using System.Linq;

namespace IxmeFen.Messaging
{
  /// <summary>
  /// The commands whose parameters the app server reads with BinaryFactory.GetReader, each in the
  /// order the server reads them.
  /// </summary>
  public partial class EntityRequest
  {
    /// <summary>
    /// The callback gets a fresh writer, and whatever it has written when it returns becomes the
    /// command's parameter bytes; NoSelfNotify stays false unless a caller passes true.
    /// </summary>
    private IEntityRequest AddCmd(Guid queryGuid, EObjView objView, EEntityCmdType cmdType, Action<BinaryWriter> writeParams, bool noSelfNotify = false)
    {
      var writer = BinaryFactory.GetWriter();
      writeParams(writer);
      EntityCmdInfos.Add(new EntityCmdInfo(queryGuid, objView, cmdType, writer.GetBinary()) { NoSelfNotify = noSelfNotify });
      // Returning the request rather than the new info is what lets several Add calls chain.
      return this;
    }

    public IEntityRequest AddEntityDelete(EObjView objView, Guid queryId, Guid srcRecGuid, int srcRecKey, ERemovalMode removalMode, bool noSelfNotify)
    {
      return AddCmd(queryId, objView, EEntityCmdType.DeleteEntity, writer =>
      {
        // Guid.ToByteArray gives 16 bytes and BinaryWriter.Write(byte[]) adds no length prefix, so
        // the reader must take exactly 16 bytes here and at each guid write below.
        writer.Write(srcRecGuid.ToByteArray());
        writer.Write(srcRecKey);
        // The removal mode goes out as a single byte after the 4-byte key, so its values must lie
        // within 0 to 255.
        writer.Write((byte)removalMode);
      }, noSelfNotify);
    }

    public IEntityRequest AddImageDelete(Guid imgGuid, Guid ownerGuid)
    {
      // The image guid serves both as the command's query guid and as its first parameter.
      return AddCmd(imgGuid, new EObjView(EObjEnum.SysImgData), EEntityCmdType.DeleteImage, writer =>
      {
        writer.Write(imgGuid.ToByteArray());
        writer.Write(ownerGuid.ToByteArray());
      });
    }

    public IEntityRequest AddDocumentDelete(Guid docGuid, Guid ownerGuid)
    {
      return AddCmd(docGuid, new EObjView(EObjEnum.SysDocData), EEntityCmdType.DeleteDocument, writer =>
      {
        writer.Write(docGuid.ToByteArray());
        writer.Write(ownerGuid.ToByteArray());
      });
    }

    /// <summary>Sets the first field of fieldIds in dstData to srcData's key (appends it where the field is a key array).</summary>
    public IEntityRequest AddQueryAction(EEntityCmdType queryCmdType, IObjData srcData, IObjData dstData, params int[] fieldIds)
    {
      return AddCmd(Guid.Empty, srcData.ObjView, queryCmdType, writer =>
      {
        writer.Write(srcData.RecGUID.ToByteArray());
        writer.WriteObjView(dstData.ObjView);
        writer.Write(dstData.RecGUID.ToByteArray());
        // The count takes one byte ahead of the 4-byte ids, so it can express 0 to 255 ids.
        writer.Write((byte)fieldIds.Length);
        foreach (var fieldId in fieldIds)
          writer.Write(fieldId);
      });
    }

    public IEntityRequest AddIntegerArray(EObjView srcObjView, Guid srcRecGuid, int fldId, int[] arrValue)
    {
      return AddCmd(Guid.Empty, srcObjView, EEntityCmdType.AttachIntegerArray, writer =>
      {
        writer.Write(srcRecGuid.ToByteArray());
        writer.Write(fldId);
        writer.WriteInt32Array(arrValue);
      });
    }

    /// <summary>The records of srcObjView join the record of dstObjView: fieldIds are the field of the records and the field of the record.</summary>
    public IEntityRequest AddSingletonArray(EObjView srcObjView, IObjData[] srcObjList, EObjView dstObjView, Guid dstRecGuid, params int[] fieldIds)
    {
      return AddCmd(Guid.Empty, srcObjView, EEntityCmdType.AttachSingletonArray, writer =>
      {
        // BtonFactory packs all source records into one package, written as a single binary value
        // before the destination view and guid.
        writer.WriteBinArray(BtonFactory.WriteArrayPackage(srcObjList, EBtonValue.IObjData));
        writer.WriteObjView(dstObjView);
        writer.Write(dstRecGuid.ToByteArray());
        writer.WriteInt32Array(fieldIds);
      });
    }

    public IEntityRequest AddResultOrder(params EObjView[] catResultOrder)
    {
      // No view applies here, so EObjView.None is passed; each view's Value is written as a 64-bit
      // number in the order given.
      return AddCmd(Guid.Empty, EObjView.None, EEntityCmdType.ForceCatResultOrder,
                    writer => writer.WriteInt64Array(catResultOrder.Select(objView => objView.Value).ToArray()));
    }

    public IEntityRequest AddAdrRelations(Guid srcRecGuid, int[] newLnkItems, EAdrLnkType[] newLnkTypes)
    {
      return AddCmd(Guid.Empty, new EObjView(EObjEnum.AdrPrsData), EEntityCmdType.UpdateAdrRelation, writer =>
      {
        writer.Write(srcRecGuid.ToByteArray());
        writer.WriteInt32Array(newLnkItems);
        writer.WriteByteArray(newLnkTypes);
      });
    }

    /// <summary>The record (its Value segment), the view and record it is assigned in, the key in that record's array and the record's index key.</summary>
    public IEntityRequest AddAssignUpdate(IObjData objData, EObjView dstObjView, Guid dstRecGuid, int dstArrayKey, int srcIndexKey, bool noSelfNotify = false)
    {
      return AddCmd(Guid.Empty, objData.ObjView, EEntityCmdType.AssignUpdate, writer =>
      {
        // Only the Value segment of the record's Bton form is sent, then where it is assigned and
        // the two keys.
        writer.WriteBinArray(objData.WriteBtonTag(EBtonSegment.Value));
        writer.WriteObjView(dstObjView);
        writer.Write(dstRecGuid.ToByteArray());
        writer.Write(dstArrayKey);
        writer.Write(srcIndexKey);
      }, noSelfNotify);
    }

    public IEntityRequest AddTaxFrmForward(IObjData objData, int taxYear)
    {
      return AddCmd(Guid.Empty, objData.ObjView, EEntityCmdType.TaxFrmForward, writer =>
      {
        // The tax form commands name the record by its integer RecKEY, not by its guid.
        writer.Write(objData.RecKEY);
        writer.Write(taxYear);
      });
    }

    public IEntityRequest AddTaxFrmArchive(IObjData objData, int taxYear, byte[] rawData)
    {
      return AddCmd(Guid.Empty, objData.ObjView, EEntityCmdType.TaxFrmArchive, writer =>
      {
        writer.Write(objData.RecKEY);
        writer.Write(taxYear);
        writer.WriteBinArray(rawData);
      });
    }
  }
}

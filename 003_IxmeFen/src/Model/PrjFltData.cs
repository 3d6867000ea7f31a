/*
 * Defines a record with a unique sorted key and a type code. Its static constructor registers the
 * key's uniqueness check, and the key setter refreshes its error state.
 */
using IxmeFen.Defines;
using IxmeFen.Model;
using IxmeFen.Objects;
using IxmeFen.Serializer;
using IxmeFen.Store;
using System;

#nullable disable
namespace IxmeFen.Model
{
  [RawStore(ERawStore.MEM, EObjEnum.PrjFltData)]
  public class PrjFltData : ObjData<PrjFltData>
  {
    [ObjIndex(EIndexType.SortUnique)]
    [ObjMember(PrjFltData.EField.fldKEY, EBtonSegment.Value, EBtonValue.String)]
    private string m_fldKEY = string.Empty;

    [ObjMember(PrjFltData.EField.fldPRJFLTTYPE, EBtonSegment.Value, EBtonValue.Byte)]
    private EPrjFltType m_fldPRJFLTTYPE;

    /// <summary>
    /// The type takes id 32 and the key 33, the reverse of the order the members are declared in.
    /// </summary>
    public enum EField
    {
      LastDefault = 31, // 0x0000001F
      fldPRJFLTTYPE = 32, // 0x00000020
      fldKEY = 33, // 0x00000021
    }

    public enum ERelation
    {
      None,
    }

    static PrjFltData() => SetValidators();

    public PrjFltData()
    {
    }

    public PrjFltData(byte[] rawBytes) => ReadBtonTag(rawBytes);

    private static void SetValidators()
    {
      AddValidator(EObjEnum.PrjFltData, PrjFltData.EField.fldKEY, true, new Func<IObjData, object[], bool>(ObjValidate.CheckUniqueIndex), "err_NonUniqueKey");
    }

    [ObjProperty(PrjFltData.EField.fldPRJFLTTYPE, EObjFldDisplay.Default)]
    public EPrjFltType fldPRJFLTTYPE
    {
      get => m_fldPRJFLTTYPE;
      set => SetObjPropValue(PrjFltData.EField.fldPRJFLTTYPE, ref m_fldPRJFLTTYPE, value);
    }

    [ObjProperty(PrjFltData.EField.fldKEY, EObjFldDisplay.Left16, InputLength = 16)]
    public string fldKEY
    {
      get => m_fldKEY;
      set
      {
        // The error for fldKEY is refreshed after the store, so it reflects the new key.
        SetObjPropValue(PrjFltData.EField.fldKEY, ref m_fldKEY, value);
        SetObjPropError(PrjFltData.EField.fldKEY);
      }
    }
  }
}

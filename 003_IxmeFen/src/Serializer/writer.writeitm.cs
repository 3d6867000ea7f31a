/*
 * Builds one serialized item: the Set methods fill a payload list and an element count, and
 * GetBytes then frames that payload with header descriptors, a type block and a closing byte.
 * Arrays and dictionaries resolve an open tag from their first non-null item and write each entity
 * element as a nested Entity item. Data entities contribute their segment byte bags, other
 * serializable objects only their fields that have values. Type and family ids come from any
 * IBtonBase instance and go into the type block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IxmeFen.Compression;

namespace IxmeFen.Serializer {

  /// <summary>
  /// Writes one item as ReadItm reads it: '@', version, content, count, sizes, the segments of an
  /// entity, the type, the payload (LZF-packed on request) and the closing byte content|0x80.
  /// </summary>
  public class WriteItm {

    public EBtonContent TagContent { get; private set; }
    public EBtonValue   TagValue { get; private set; }

    public WriteItm(EBtonContent tagContent, EBtonValue tagValue) {

      TagContent    = tagContent;
      TagValue      = tagValue;
      m_payload     = new List<byte>();
      }

    /// <summary>
    /// The whole array is one Bytes value, so the item counts exactly one element.
    /// </summary>
    public void SetBinary(byte[] binValue) {
      var val       = new WriteVal();
      val.SetValue(EBtonValue.Bytes, false, binValue);
      m_payload.AddRange(val.GetBytes());
      m_count       = 1;
      }

    public void SetArray(IList listArray, EBtonSegment objSegment) {
      // The resolved tag replaces TagValue before any element is written, so the elements and the
      // later type block share it; a list of ints given None takes the tag of int.
      TagValue      = ResolveTag(TagValue, listArray);
      SetTypeOf(listArray);
      foreach(object itm in listArray) {
        AddElement(itm, TagValue, objSegment);
        }
      }

    public void SetDict(IList dictKeys, IList dictVals, EBtonSegment objSegment, EBtonValue tagDictKey) {
      TagValue      = ResolveTag(TagValue, dictVals);
      m_tagDictKey  = ResolveTag(tagDictKey, dictKeys);
      SetTypeOf(dictVals);
      for(int i = 0; i < dictKeys.Count; i++) {
        // A null value under an entity tag is skipped together with its key, so the count can be
        // lower than dictKeys.Count.
        if(TagValue == EBtonValue.Container && dictVals[i] == null) {
          continue;
          }
        // Each pair is the key's value bytes followed by the element; only AddElement raises the
        // count, so a pair counts once.
        m_payload.AddRange(GetValBytes(m_tagDictKey, dictKeys[i]));
        AddElement(dictVals[i], TagValue, objSegment);
        }
      }

    public void SetEntity(object objInstance, EBtonSegment objSegment) {
      if(objInstance is IDataSerialize objData) {
        m_isObjData = true;
        // UpdateSegments runs first so the bags read next reflect the requested segment; each bag
        // is appended and its element count added.
        objData.UpdateSegments(objSegment);
        m_segBags   = objData.GetByteBags();
        m_segItems  = objData.GetByteBagElements();
        for(int i = 0; i < m_segBags.Length; i++) {
          m_payload.AddRange(m_segBags[i]);
          m_count  += m_segItems[i];
          }
        }
      else if(objInstance is IPocoSerialize objPoco) {
        m_isObjPoco = true;
        foreach(WriteFld fld in objPoco.GetFldElements()) {
          // Fields without a value are neither written nor counted.
          if(fld.HasValue) {
            m_payload.AddRange(fld.GetBytes());
            m_count++;
            }
          }
        }
      // Runs after either branch, so a poco also gets its type and family ids.
      if(objInstance is IBtonBase objBase) {
        m_typeId    = objBase.GetObjTypeId();
        m_familyId  = objBase.GetObjFamilyId();
        }
      }

    // A member's value as its content says: bytes, a list, a dictionary or an entity.
    public void SetContainer(object fieldValue, EBtonSegment objSegment, EBtonValue tagSubKey) {
      switch(TagContent) {
      case EBtonContent.Binary:
        SetBinary(fieldValue as byte[]);
        break;

      case EBtonContent.Array:
        // An empty or non-list value sets nothing, so the count stays 0 and GetBytes returns null.
        if(fieldValue is IList listArray && listArray.Count > 0) {
          SetArray(listArray, objSegment);
          }
        break;

      case EBtonContent.Dict:
        if(fieldValue is IDictionary dict && dict.Count > 0) {
          SetDict(new ArrayList(dict.Keys), new ArrayList(dict.Values), objSegment, tagSubKey);
          }
        break;

      case EBtonContent.Entity:
        if(fieldValue != null) {
          SetEntity(fieldValue, objSegment);
          }
        break;
        }
      }

    /// <summary>Adds the child as one more element of this list.</summary>
    public void AddChild(WriteItm childItm) {
      // The child is written whole, header and closing byte included, and counts as one element.
      m_payload.AddRange(childItm.GetBytes());
      m_count++;
      }

    /// <summary>The whole item; null when nothing was set.</summary>
    public byte[] GetBytes(EBtonZip rawOutput = EBtonZip.None) {
      // An entity item is written even with zero elements; any other content with none yields
      // null.
      if(m_count == 0 && TagContent != EBtonContent.Entity) {
        return null;
        }
      byte[] payload    = m_payload.ToArray();
      // Packed bytes replace the payload only with ZipOn; the header keeps both the raw length and
      // the packed length, 0 when not packed.
      byte[] packed     = rawOutput == EBtonZip.ZipOn ? LZFCompression.Compress(payload, true).Data : null;

      var retVal        = new List<byte>(payload.Length + 32);
      retVal.Add(64);
      BtonWriter.AddDescriptor(retVal, cVERSION);
      // The compression flag is set only when packed: an Array item (3) packed gives 3|0x20 =
      // 0x23.
      retVal.Add((byte)(packed != null ? TagContent | EBtonContent.IsCompressed : TagContent));
      BtonWriter.AddDescriptor(retVal, m_count);
      BtonWriter.AddDescriptor(retVal, payload.Length);
      BtonWriter.AddDescriptor(retVal, packed?.Length ?? 0);
      if(TagContent == EBtonContent.Entity) {
        // Each segment adds its bag length and element count in m_segBags order; a poco entity
        // writes zero segments.
        int segCount    = m_segBags?.Length ?? 0;
        BtonWriter.AddDescriptor(retVal, segCount);
        for(int i = 0; i < segCount; i++) {
          BtonWriter.AddDescriptor(retVal, m_segBags[i].Length);
          BtonWriter.AddDescriptor(retVal, m_segItems[i]);
          }
        }
      AddType(retVal);
      retVal.AddRange(packed ?? payload);
      // The closing byte never carries the compression flag: an Entity (5) closes with 5|128 =
      // 133.
      retVal.Add((byte)((byte)TagContent | 128));
      return retVal.ToArray();
      }

    // The type as ReadType reads it; a list of entities names their type as an entity does.
    private void AddType(List<byte> retVal) {
      retVal.Add((byte)TagContent);
      switch(TagContent) {
      case EBtonContent.Binary:
        retVal.Add((byte)TagValue);
        break;

      case EBtonContent.Array:
      case EBtonContent.Dict:
        retVal.Add((byte)TagValue);
        if(TagContent == EBtonContent.Dict) {
          retVal.Add((byte)m_tagDictKey);
          }
        // The two flags come from the first non-null item; the ids follow only for a list of data
        // entities.
        retVal.Add((byte)(m_isObjData ? 1 : 0));
        retVal.Add((byte)(m_isObjPoco ? 1 : 0));
        if(TagValue == EBtonValue.Container && m_isObjData) {
          BtonWriter.AddDescriptor(retVal, m_typeId);
          BtonWriter.AddDescriptor(retVal, m_familyId);
          }
        break;

      case EBtonContent.Entity:
        retVal.Add((byte)(m_isObjData ? 1 : 0));
        retVal.Add((byte)(m_isObjPoco ? 1 : 0));
        // The Int32 tag is written ahead of the type and family ids.
        retVal.Add((byte)EBtonValue.Int32);
        BtonWriter.AddDescriptor(retVal, m_typeId);
        BtonWriter.AddDescriptor(retVal, m_familyId);
        break;
        }
      }

    private void AddElement(object itm, EBtonValue tagValue, EBtonSegment objSegment) {
      // A null entity is skipped and not counted, while a null plain value is still written and
      // counted.
      if(tagValue == EBtonValue.Container) {
        if(itm != null) {
          var wrItm     = new WriteItm(EBtonContent.Entity, EBtonValue.Container);
          wrItm.SetEntity(itm, objSegment);
          m_payload.AddRange(wrItm.GetBytes());
          m_count++;
          }
        }
      else {
        m_payload.AddRange(GetValBytes(tagValue, itm));
        m_count++;
        }
      }

    private static byte[] GetValBytes(EBtonValue tagValue, object itm) {
      var val           = new WriteVal();
      val.SetValue(tagValue & EBtonValue.Container, (tagValue & EBtonValue.Nullable) == EBtonValue.Nullable, BtonWriter.ToTagType(itm, tagValue));
      return val.GetBytes();
      }

    // An open tag (None) takes the tag of the first item's type.
    private static EBtonValue ResolveTag(EBtonValue tagValue, IList listItems) {
      if(tagValue != EBtonValue.None) {
        return tagValue;
        }
      foreach(object itm in listItems) {
        if(itm != null) {
          // An IBtonBase item makes the tag Container; any other takes its type's tag with the
          // flag bits masked off by & Container (0x1F). If every item is null the tag stays None.
          return itm is IBtonBase ? EBtonValue.Container : BtonHelper.GetTag(itm.GetType()) & EBtonValue.Container;
          }
        }
      return tagValue;
      }

    private void SetTypeOf(IList listItems) {
      foreach(object itm in listItems) {
        if(itm != null) {
          // Only the first non-null item is inspected; the flags exclude each other, a data entity
          // taking precedence over a poco.
          m_isObjData   = itm is IDataSerialize;
          m_isObjPoco   = !m_isObjData && itm is IPocoSerialize;
          if(itm is IBtonBase objBase && TagValue == EBtonValue.Container) {
            m_typeId    = objBase.GetObjTypeId();
            m_familyId  = objBase.GetObjFamilyId();
            }
          return;
          }
        }
      }

    #region Fields

    /// <summary>
    /// Written as the second descriptor of every item header.
    /// </summary>
    private const int           cVERSION = 1;

    private List<byte>          m_payload;
    private int                 m_count;
    private EBtonValue          m_tagDictKey;
    private bool                m_isObjData;
    private bool                m_isObjPoco;
    private int                 m_typeId;
    private int                 m_familyId;
    private byte[][]            m_segBags;
    private int[]               m_segItems;

    #endregion

    }
  }

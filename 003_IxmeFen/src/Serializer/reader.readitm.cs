/*
 * Reads one serialized container from a BtonReader into a tree of parsed parts, then turns that
 * tree into result objects. The constructor parses everything at once. It reads a header, an
 * optional entity segment table and the type info. It then either decompresses the body into a new
 * reader or limits the current reader to the body, and dispatches on the content tag. Nested
 * containers become child ReadItm instances that read from the same reader. GetResult is called
 * afterwards and walks the parsed lists, asking the reader's settings to create the arrays,
 * dictionaries or entities to fill.
 */
using System;
using System.Collections;
using IxmeFen.Compression;

namespace IxmeFen.Serializer {

  public class ReadItm {

    /// <summary>
    /// The return value of GetContainer is ignored. If the leading byte is not 64, nothing else is
    /// read, the content stays None and GetResult returns null.
    /// </summary>
    public ReadItm(BtonReader btonReader) {

      m_tagContent  = EBtonContent.None;
      m_reader      = btonReader;

      GetContainer();
      }

    private bool GetContainer() {
      bool        bIsCompressed           = false;
      int         byteSize                = 0;
      int         byteSizeCompressed      = 0;
      int         save                    = 0;

      if(m_reader.ReadByte() != 64) {
        return false;
        }
      m_version     = m_reader.ReadDescriptor();

      m_tagContent  = (EBtonContent)m_reader.ReadByte();
      // The compression flag is tested before the mask below clears it, which keeps only the low
      // five bits as the content kind.
      bIsCompressed = (m_tagContent & EBtonContent.IsCompressed) == EBtonContent.IsCompressed;
      m_tagContent &= (EBtonContent)0b_0001_1111;

      m_count       = m_reader.ReadDescriptor();
      byteSize                  = m_reader.ReadDescriptor();
      byteSizeCompressed        = m_reader.ReadDescriptor();

        // The segment table exists only for entities and comes before the type info. GetEntity
        // later uses each load as a byte length and passes each item count on with its segment.
        if(m_tagContent == EBtonContent.Entity) {
          m_objSegCount         = m_reader.ReadDescriptor();
          CheckCount(m_objSegCount);
          m_objSegLoads         = new int[m_objSegCount];
          m_objSegItems         = new int[m_objSegCount];
          for(int i = 0; i < m_objSegCount; i++) {
            m_objSegLoads[i]    = m_reader.ReadDescriptor();
            m_objSegItems[i]    = m_reader.ReadDescriptor();
            }
          }
        m_typeInfo              = new ReadType(m_reader);
      if(bIsCompressed) {
        save = 0;
        // The compressed body is byteSizeCompressed bytes long. After decompression m_reader is
        // swapped for a reader over the byteSize decompressed bytes starting at 0, so the body and
        // all nested items are read from the new reader.
        byte[] bV               = m_reader.ReadBytes(byteSizeCompressed);
        m_itmBytes              = LZFCompression.Decompress(bV, true).Data;
        m_reader.CheckClosing(0, m_tagContent);
        m_reader                = new BtonReader(m_itmBytes, save, byteSize, m_reader.Settings);
        }
      else {
        // The uncompressed body starts at the current position, and ResetScope limits reading to
        // byteSize bytes from there.
        save                    = m_reader.BufferPosition;

        m_reader.CheckClosing(byteSize, m_tagContent);
        m_reader.ResetScope(save, byteSize);
        }

      switch(m_tagContent) {
      case EBtonContent.None:
        break;

      case EBtonContent.Binary:
        GetBinary();
        break;

      case EBtonContent.Array:
        GetArray();
        break;

      case EBtonContent.Dict:
        GetDict();
        break;

      case EBtonContent.Entity:
        GetEntity();
        break;
        }

      // The closing byte is the content tag with the high bit set, so a tag of 3 would expect 131.
      // It is read here only for uncompressed bodies, because after a swap m_reader points at the
      // decompressed data.
      if(!bIsCompressed
        && (m_reader.ReadByte() != ((byte)m_tagContent | 128))
      ) {
        throw new Exception();
        }

      return true;
      }

    private void GetBinary() {
      m_value           = new ReadVal(m_reader);
      }

    private void CheckCount(int count) {
      // Counts are bounded by the bytes left in the stream before any array is sized from them.
      // With a length of 100 and a position of 90, a count of 11 throws.
      if(count < 0 || count > m_reader.ByteStream.Length - m_reader.BufferPosition) {
        throw new Exception();
        }
      }

    private void GetArray() {
      // An empty array gets zero-length lists instead of null, so the GetResult loops run zero
      // times.
      if(m_count == 0) {
        m_listItm       = new ReadItm[0];
        m_listVal       = new ReadVal[0];
        return;
        }
      CheckCount(m_count);
      // If the element type is Container, each element is a nested ReadItm; otherwise each element
      // is a plain ReadVal.
      if(m_typeInfo.TagValue == EBtonValue.Container) {
        m_listItm       = new ReadItm[m_count];
        for(int i = 0; i < m_count; i++) {
          m_listItm[i]  = new ReadItm(m_reader);
          }
        }
      else {
        m_listVal       = new ReadVal[m_count];
        for(int i = 0; i < m_count; i++) {
          m_listVal[i]  = new ReadVal(m_reader);
          }
        }
      }

    private void GetDict() {
      if(m_count == 0) {
        m_listKey       = new ReadVal[0];
        m_listItm       = new ReadItm[0];
        m_listVal       = new ReadVal[0];
        return;
        }
      CheckCount(m_count);
      if(m_typeInfo.TagValue == EBtonValue.Container) {
        m_listKey       = new ReadVal[m_count];
        m_listItm       = new ReadItm[m_count];
        // Keys and values alternate in the stream as key, value, key, value, so both are read in
        // the same loop.
        for(int i = 0; i < m_count; i++) {
          m_listKey[i]  = new ReadVal(m_reader);
          m_listItm[i]  = new ReadItm(m_reader);
          }
        }
      else {
        m_listKey       = new ReadVal[m_count];
        m_listVal       = new ReadVal[m_count];
        for(int i = 0; i < m_count; i++) {
          m_listKey[i]  = new ReadVal(m_reader);
          m_listVal[i]  = new ReadVal(m_reader);
          }
        }
      }

    private void GetEntity() {
      CheckCount(m_count);
      // The field list is allocated before the early return, so GetResultEntity sees an empty
      // array rather than null.
      m_listFld         = new ReadFld[m_count];
      if(m_count == 0 && !m_typeInfo.IsObjData)
        return;
      if(m_typeInfo.IsObjData) {
        m_byteBags      = new byte[m_objSegCount][];
        // Segment payloads are copied in table order from the current buffer position, and the
        // running offset j is checked against the stream length for each one. For example, loads
        // of 4 and 6 at position 20 copy bytes 20–23 and 24–29.
        int j           = m_reader.BufferPosition;
        for(int i = 0; i < m_objSegCount; i++) {
          if(m_objSegLoads[i] < 0 || m_objSegLoads[i] > m_reader.ByteStream.Length - j) {
            throw new Exception();
            }
          byte[] b      = new byte[m_objSegLoads[i]];
          Buffer.BlockCopy(m_reader.ByteStream, j, b, 0, m_objSegLoads[i]);
          j            += m_objSegLoads[i];
          m_byteBags[i] = b;
          }
        }
      // Fields are read through m_reader itself, whose position the segment copy above does not
      // change.
      for(int i = 0; i < m_count; i++) {
        m_listFld[i]    = new ReadFld(m_reader);
        }
      }

    internal object GetResult() {
      object retVal     = null;
      switch(m_tagContent) {
      case EBtonContent.Binary:
        retVal          = GetResultBinary();
        break;

      case EBtonContent.Array:
        retVal          = GetResultArray();
        break;

      case EBtonContent.Dict:
        retVal          = GetResultDict();
        break;

      case EBtonContent.Entity:
        retVal          = GetResultEntity();
        break;
        }
      return retVal;
      }

    private byte[] GetResultBinary() {
      return m_value.Result as byte[];
      }

    /// <summary>
    /// For container elements, each child fills the object already held at retVal[i].
    /// </summary>
    private IList GetResultArray() {
      if(m_typeInfo.TagValue == EBtonValue.Container) {
        IList retVal    = m_reader.Settings.CreateArray(m_typeInfo, m_listItm.Length);
        for(int i = 0; i < m_listItm.Length; i++) {
          m_listItm[i].GetResultEntity(retVal[i]);
          }
        return retVal;
        }
      else {
        IList retVal    = m_reader.Settings.CreateArray(m_typeInfo, m_listVal.Length);
        for(int i = 0; i < m_listVal.Length; i++) {
           retVal[i]    = m_listVal[i].Result;
           }
        return retVal;
        }
      }

    private IList[] GetResultDict() {
      // CreateDict returns two parallel lists sized by the key count: index 0 holds the keys and
      // index 1 holds the values.
      IList[] retVal    = m_reader.Settings.CreateDict(m_typeInfo, m_listKey.Length);

      if(m_typeInfo.TagValue == EBtonValue.Container) {
        for(int i = 0; i < m_listItm.Length; i++) {
           retVal[0][i] = m_listKey[i].Result;
           m_listItm[i].GetResultEntity(retVal[1][i]);
            }
        }
      else {
        for(int i = 0; i < m_listVal.Length; i++) {
           retVal[0][i] = m_listKey[i].Result;
           retVal[1][i] = m_listVal[i].Result;
           }
        }
      return retVal;
      }

    internal object GetResultEntity(object objInstance = null) {
      // A caller-supplied instance is filled in place, which is how array and dictionary children
      // populate the objects their parent created.
      object retVal     = objInstance != null ? objInstance : m_reader.Settings.CreateEntity(m_typeInfo);

      if(m_typeInfo.IsObjData) {
        ReadFld nF      = default;
        IDataSerialize p = retVal as IDataSerialize;
        for(int i = 0; i < m_listFld.Length; i++) {
           nF           = m_listFld[i];
           p.SetFldValue(nF.FieldId, nF.Value.Result);
           }
        for(int i = 0; i < m_objSegCount; i++) {
           // Byte bags are numbered from 1, so segment i is passed as i+1 together with its item
           // count.
           p.SetByteBag(i+1, m_byteBags[i], m_objSegItems[i]);
           }
        return p;
        }
      else if(m_typeInfo.IsObjPoco) {
        ReadFld nF      = default;
        IPocoSerialize p = retVal as IPocoSerialize;
        for(int i = 0; i < m_listFld.Length; i++) {
           nF           = m_listFld[i];
           // A positive field id is set by id; any other id falls back to the field's name.
           if(nF.FieldId > 0) {
             p.SetFldValue(nF.FieldId, nF.Value.Result);
             }
           else {
             p.SetFldValue(nF.FieldName, nF.Value.Result);
             }
           }
        return p;
        }

      // Types that are neither data objects nor POCOs produce null.
      return null;
      }

    #region Fields

    private int                 m_version;
    private EBtonContent        m_tagContent;
    private ReadItm[]           m_listItm;
    private ReadFld[]           m_listFld;
    private ReadVal[]           m_listVal;
    private ReadVal[]           m_listKey;
    private ReadVal             m_value;
    private int                 m_count;
    private ReadType            m_typeInfo;

    private int                 m_objSegCount;
    private int[]               m_objSegLoads;
    private int[]               m_objSegItems;
    private byte[][]            m_byteBags;

    /// <summary>
    /// Holds the decompressed body, which only the replacement reader reads from.
    /// </summary>
    private byte[]              m_itmBytes;

    /// <summary>
    /// Holds the reader passed to the constructor until a compressed body replaces it; nested items
    /// are constructed with this field's current value.
    /// </summary>
    private BtonReader          m_reader;

    #endregion

    }
  }

/*
 * Holds one serialization session: it reads a Bton byte array into a reading item or an object, or
 * builds a tree of writing items and returns its bytes. The write methods share one root. When the
 * current root is a container, each new item is added to it as a child and the bytes of the whole
 * root are returned; otherwise the new item replaces the root. WriteRoot sets such a container
 * root before later write calls.
 */
using System.Text;

namespace IxmeFen.Serializer;

using System;
using System.Collections;
using System.Diagnostics;
using System.IO.Compression;

[DebuggerDisplay("{DebuggerDisplay,nq}")]
public class BtonPackage : IDisposable
{
   /// <summary>
   /// Disposal only sets a flag; the package holds no other resource to release.
   /// </summary>
   protected virtual void Dispose(bool disposing)
   {
      if (m_disposed) return;
      m_disposed = true;
   }

   public void Dispose()
   {
      this.Dispose(true);
      GC.SuppressFinalize(this);
   }

   //+=======================  READER

   public object ReadPackage(byte[] byteStream, EBtonOutput outputType, IBtonResolver btonResolver = null)
   {
      if (byteStream == null)
         return null;

      // The resolver reaches the reader through a new BtonSettings, which chooses between it and
      // the static family resolvers.
      using var reader = new BtonReader(byteStream, 0, 0, new BtonSettings(btonResolver));
      m_readItm = new ReadItm(reader);

      switch (outputType)
      {
         // Object output returns the built result and Element returns the reading item itself; any
         // other output value falls through to null.
         case EBtonOutput.Object: return m_readItm.GetResult();
         case EBtonOutput.Element: return m_readItm;
      }
      return null;
   }

   internal void ReadBtonObj(IDataSerialize objInstance, byte[] byteStream)
   {
      if (objInstance == null || byteStream == null) return;

      using var reader = new BtonReader(byteStream, 0, 0, new BtonSettings(null));
      m_readItm = new ReadItm(reader);
      m_readItm.GetResultEntity(objInstance);
   }

   //+=======================    WRITER

   public void WriteRoot(EBtonContent tagContent, EBtonValue tagValue)
   {
      m_writeItm = new WriteItm(tagContent, tagValue);
   }

   public byte[] WriteBinary(byte[] binValue, EBtonZip rawOutput)
   {
      // Null or empty input returns null and leaves the root unchanged.
      if (binValue == null || binValue.Length == 0)
         return null;

      var wrItm = new WriteItm(EBtonContent.Binary, EBtonValue.Bytes);
      wrItm.SetBinary(binValue);
      if (this.IsWriteContainer)
      {
         m_writeItm.AddChild(wrItm);
      }
      else
      {
         m_writeItm = wrItm;
      }
      return m_writeItm?.GetBytes(rawOutput);
   }

   public byte[] WriteArray(IList listArray, EBtonValue tagValue, EBtonSegment objSegment, EBtonZip rawOutput)
   {
      if (listArray == null || listArray.Count == 0)
         return null;

      var wrItm = new WriteItm(EBtonContent.Array, tagValue);
      wrItm.SetArray(listArray, objSegment);
      if (this.IsWriteContainer)
      {
         m_writeItm.AddChild(wrItm);
      }
      else
      {
         m_writeItm = wrItm;
      }
      return m_writeItm?.GetBytes(rawOutput);
   }

   public byte[] WriteDict(IList dictKeys, IList dictVals, EBtonValue tagValue, EBtonValue tagDictKey, EBtonSegment objSegment, EBtonZip rawOutput)
   {
      // Keys and values are paired by index, so differing counts return null before any item is
      // built.
      if (dictKeys == null || dictKeys.Count == 0 || dictVals == null || dictVals.Count != dictKeys.Count)
         return null;

      var wrItm = new WriteItm(EBtonContent.Dict, tagValue);
      wrItm.SetDict(dictKeys, dictVals, objSegment, tagDictKey);
      if (this.IsWriteContainer)
      {
         m_writeItm.AddChild(wrItm);
      }
      else
      {
         m_writeItm = wrItm;
      }
      return m_writeItm?.GetBytes(rawOutput);
   }

   public byte[] WriteEntity(object objInstance, EBtonSegment objSegment, EBtonZip rawOutput)
   {
      if (objInstance == null) 
         return null;

      var wrItm = new WriteItm(EBtonContent.Entity, EBtonValue.Container);
      wrItm.SetEntity(objInstance, objSegment);
      if (this.IsWriteContainer)
      {
         m_writeItm.AddChild(wrItm);
      }
      else
      {
         m_writeItm = wrItm;
      }
      return m_writeItm?.GetBytes(rawOutput);
   }

   internal byte[] WriteBtonObj(ref IDataSerialize objInstance, EBtonSegment objSegment)
   {
      var wrItm = new WriteItm(EBtonContent.Entity, EBtonValue.Container);
      wrItm.SetEntity(objInstance, objSegment);
      return wrItm.GetBytes(EBtonZip.None);
   }

   //+=======================  PRIVATE

   private bool m_disposed;
   private ReadItm m_readItm;
   /// <summary>
   /// A root with Value content counts as a leaf, so the next write replaces it instead of nesting
   /// under it.
   /// </summary>
   private bool IsWriteContainer => m_writeItm != null && m_writeItm.TagContent != EBtonContent.Value;

   private WriteItm m_writeItm;

   //+=======================  DEBUG

   private string DebuggerDisplay => $"BtonPackage: ";
}

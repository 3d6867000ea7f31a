/*
 * Exposes static one-call entry points to the Bton serializer. Each method creates a fresh
 * BtonPackage, forwards its arguments to one package method and disposes the package when it
 * returns, so no state carries over between calls. Because the package starts empty, a written
 * item always becomes the package root, and the returned bytes hold that item alone.
 */
namespace IxmeFen.Serializer;

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.CompilerServices;

//================================  FILE STREAMER

public class BtonFactory
{
   //+================================  READER

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static TResult ReadPackage<TResult>(byte[] byteStream, EBtonOutput btonOutput = EBtonOutput.Object, IBtonResolver btonResolver = null)
   {
      using var package = new BtonPackage();
      // The cast throws InvalidCastException when TResult does not match the result. For example,
      // Element output returns the reading item while TResult names an entity type. A null result
      // with a non-nullable value type as TResult throws NullReferenceException.
      return (TResult)package.ReadPackage(byteStream, btonOutput, btonResolver);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static void ReadBtonObj(IDataSerialize objInstance, byte[] byteStream)
   {
      using var package = new BtonPackage();
      package.ReadBtonObj(objInstance, byteStream);
   }

   //+================================  WRITER

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte[] WriteBinaryPackage(byte[] binContent, EBtonZip rawOutput = EBtonZip.None)
   {
      using var package = new BtonPackage();
      return package.WriteBinary(binContent, rawOutput);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte[] WriteArrayPackage(IList listArray, EBtonValue tagValue = EBtonValue.Any, EBtonZip rawOutput = EBtonZip.None, EBtonSegment objSegment = EBtonSegment.Value)
   {
      using var package = new BtonPackage();
      // The package method takes the segment before the zip mode, the reverse of this method's
      // parameter order.
      return package.WriteArray(listArray, tagValue, objSegment, rawOutput);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte[] WriteDictPackage(IList dictKeys, IList dictVals, EBtonValue tagValue = EBtonValue.Any, EBtonZip rawOutput = EBtonZip.None,
                                                                                               EBtonSegment objSegment = EBtonSegment.Value, EBtonValue tagDictKey = EBtonValue.None)
   {
      using var package = new BtonPackage();
      return package.WriteDict(dictKeys, dictVals, tagValue, tagDictKey, objSegment, rawOutput);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte[] WriteEntityPackage(object objInstance, EBtonZip rawOutput = EBtonZip.None, EBtonSegment objSegment = EBtonSegment.Value)
   {
      using var package = new BtonPackage();
      return package.WriteEntity(objInstance, objSegment, rawOutput);
   }

   [MethodImpl(MethodImplOptions.AggressiveInlining)]
   public static byte[] WriteBtonObj(IDataSerialize objInstance, EBtonSegment objSegment)
   {
      using var package = new BtonPackage();
      // The ref points at this method's own parameter, so any reassignment inside the package
      // never reaches the caller.
      return package.WriteBtonObj(ref objInstance, objSegment);
   }
}

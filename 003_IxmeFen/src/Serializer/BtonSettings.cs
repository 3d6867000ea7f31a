/*
 * Creates the collections and entities a reader needs while decoding. Entity and container
 * requests go to a resolver. When IsObjData is set, that is a family resolver from the static
 * DictResolver, which all instances share and which is looked up by the info's FamilyId; otherwise
 * it is the resolver given to the constructor. Typed tags get plain arrays built from
 * BtonHelper.GetType.
 */
namespace IxmeFen.Serializer;

using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using IxmeFen.List;

public sealed class BtonSettings : IBtonResolver
{
   public static DictIntOf<IBtonResolver> DictResolver { get; private set; }
   public IBtonResolver Resolver { get; private set; }

   static BtonSettings()
   {
      DictResolver = new DictIntOf<IBtonResolver>();
   }

   public BtonSettings(IBtonResolver btonResolver)
   {
      this.Resolver = btonResolver;
   }

   private IBtonResolver GetResolver(IBtonInfo typeInfo)
   {
      return typeInfo.IsObjData
             ? DictResolver.GetValue(typeInfo.FamilyId)
             : Resolver;
   }

   public object CreateEntity(IBtonInfo typeInfo)
   {
      // Returns null when the chosen resolver is missing.
      return this.GetResolver(typeInfo)?.CreateEntity(typeInfo);
   }

   public IList CreateArray(IBtonInfo typeInfo, int count)
   {
      return typeInfo.TagValue == EBtonValue.Container
             ? this.GetResolver(typeInfo)?.CreateArray(typeInfo, count)
             : Array.CreateInstance(BtonHelper.GetType(typeInfo.TagValue), count);
   }

   public IList[] CreateDict(IBtonInfo typeInfo, int count)
   {
      IList[] keysValues;
      if (typeInfo.TagValue == EBtonValue.Container)
      {
         keysValues = this.GetResolver(typeInfo)?.CreateDict(typeInfo, count);
      }
      else
      {
         // Index 0 holds the keys and index 1 the values, each an array of count elements.
         keysValues = new[]
                      {
                         Array.CreateInstance(BtonHelper.GetType(typeInfo.TagDictKey), count),
                         Array.CreateInstance(BtonHelper.GetType(typeInfo.TagValue), count),
                      };
      }

      return keysValues;
   }
}

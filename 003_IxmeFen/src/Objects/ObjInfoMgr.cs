/*
 * Keeps a single registry of object type descriptors, reached through the lazily created Current
 * instance. On construction that instance registers itself as a resolver in
 * BtonSettings.DictResolver. Types enter through Register, or through Fetch, which scans an
 * assembly for types carrying an attribute. InitTypeRelations then runs InitRelations on each
 * descriptor registered so far. Lookups go by class name, by Type through its Name, or by
 * EObjEnum. As an IBtonResolver, it turns a type id into pre-filled arrays, key and value array
 * pairs, or single entities for deserialisation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IxmeFen.Defines;
using IxmeFen.Func;
using IxmeFen.List;
using IxmeFen.Serializer;

namespace IxmeFen.Objects
{
    public class ObjInfoMgr : IBtonResolver
    {
        private static ObjInfoMgr s_current;

        /// <summary>
        /// Created on first access; every later read returns that same instance.
        /// </summary>
        public static ObjInfoMgr Current => s_current ?? (s_current = new ObjInfoMgr());

        private DictTxtOf<IObjInfo> m_dictNameInfo = new DictTxtOf<IObjInfo>();
        /// <summary>
        /// Keyed by EObjEnum; this class never maps into it directly and reads it only in
        /// GetObjInfo(EObjEnum) with a fallback.
        /// </summary>
        private Dict<EObjEnum, IObjInfo> m_dictEnumInfo = new Dict<EObjEnum, IObjInfo>(false);

        /// <summary>
        /// Names of assemblies already passed to Fetch, so each is scanned at most once.
        /// </summary>
        private List<string> m_assemblyNames = new List<string>();

        private ObjInfoMgr()
        {
            // The key is EObjFamily.None as an int, so this instance becomes the resolver stored
            // under that key.
            BtonSettings.DictResolver.MapValue(EObjFamily.None.ToInt32(), this);
        }

        public void Fetch<TAttribute>(string assemblyName)
            where TAttribute : Attribute
        {
            // The name is recorded before loading. A repeat call therefore does nothing even if
            // the first Assembly.Load or GetTypes threw. A call for the same assembly with a
            // different attribute type is skipped too.
            if (m_assemblyNames.Contains(assemblyName) == false)
            {
                m_assemblyNames.Add(assemblyName);
                var dataTypes = Assembly.Load(assemblyName)
                    .GetTypes()
                    .Where(itm => itm.ContainsCustomAttribute<TAttribute>()).ToArray();
                Register(dataTypes);
            }
        }

        public void Register(params Type[] dataTypes)
        {
            IObjInfo info = null;
            foreach (var dataType in dataTypes)
            {
                // Types are keyed by simple Name, so a later type with an equal name from another
                // namespace is skipped.
                if (m_dictNameInfo.HasKey(dataType.Name) == false)
                {
                    try
                    {
                        // The index passed is the count before adding, so descriptors get 0, 1, 2
                        // and so on in registration order. For example, registering A, B, A gives
                        // A = 0 and B = 1, and the repeat takes no index.
                        info = (IObjInfo)Activator.CreateInstance(typeof(ObjInfo<>).MakeGenericType(dataType), m_dictNameInfo.Count, dataType);
                        m_dictNameInfo.MapValue(dataType.Name, info);
                    }
                    catch (Exception exc)
                    {
                        // Activator.CreateInstance wraps a constructor's exception in a
                        // TargetInvocationException; rethrowing the inner one surfaces the
                        // constructor's own exception.
                        throw exc.InnerException;
                    }
                }
            }
        }

        /// <summary>
        /// Calls InitRelations once per descriptor registered so far; types registered afterwards
        /// are only covered by a further call.
        /// </summary>
        public void InitTypeRelations()
        {
            foreach (var entry in m_dictNameInfo)
            {
                entry.Value.InitRelations();
            }
        }

        /// <summary>
        /// Returns null both when the name is unknown and when the stored descriptor is not an
        /// ObjInfo&lt;TSource&gt;.
        /// </summary>
        public ObjInfo<TSource> GetObjInfo<TSource>(Type dataType)
            where TSource : IObjData
        {
            return GetObjInfo(dataType.Name) as ObjInfo<TSource>;
        }

        public IObjInfo GetObjInfo(Type dataType)
        {
            return GetObjInfo(dataType.Name);
        }

        public IObjInfo GetObjInfo(string className)
        {
            return m_dictNameInfo.GetValue(className);
        }

        /// <summary>
        /// Reads m_dictEnumInfo first and hands over TryGetObjInfoFromName as the fallback for
        /// values it lacks.
        /// </summary>
        public IObjInfo GetObjInfo(EObjEnum objEnum)
        {
            return m_dictEnumInfo.GetValue(objEnum, () => TryGetObjInfoFromName(objEnum));
        }

        /// <summary>
        /// Uses the name of the type that ObjEnumCasting maps the value to, or else the enum's own
        /// name. For example, with no type mapped for 92, the lookup uses whichever alias name
        /// ToString returns.
        /// </summary>
        private IObjInfo TryGetObjInfoFromName(EObjEnum objEnum)
        {
            string className = ObjEnumCasting.Current.GetEnumType(objEnum)?.Name ?? objEnum.ToString();
            return m_dictNameInfo.GetValue(className);
        }

        /// <summary>
        /// Builds an ObjList&lt;T&gt; for the query's ObjType through Factory's instancer. It then
        /// initialises the list with the query, its descriptor and view, the live flag and the
        /// store id, so objQuery.ObjInfo must be set.
        /// </summary>
        public IObjList CreateObjList(Guid storeId, IObjQuery objQuery, bool isLive = true)
        {
            var objList = (IObjList)Factory.GetInstancer(typeof(ObjList<>).MakeGenericType(objQuery.ObjInfo.ObjType)).CreateNew();
            objList.InitObjList(objQuery, objQuery.ObjInfo, objQuery.ObjView, isLive, storeId);
            return objList;
        }

        /// <summary>
        /// The element type is the one mapped to the type id, and every slot gets a new instance;
        /// count 0 gives an empty array.
        /// </summary>
        public IList CreateArray(IBtonInfo typeInfo, int count)
        {
            var objEnum = (EObjEnum)typeInfo.TypeId;
            var instancer = ObjEnumFactory.GetObjInstancer(objEnum);
            var arrOut = Array.CreateInstance(ObjEnumCasting.Current.GetEnumType(objEnum), count);
            for (int i = 0; i < count; i++)
            {
                arrOut.SetValue(instancer.CreateNew(), i);
            }
            return arrOut;
        }

        /// <summary>
        /// Returns two arrays of equal length. The keys, of the type named by TagDictKey, stay at
        /// their default values; each value slot gets a new instance. For example, count 3 gives
        /// three default keys and three fresh objects.
        /// </summary>
        public IList[] CreateDict(IBtonInfo typeInfo, int count)
        {
            var dictOut = new IList[2];
            var keyType = BtonHelper.GetType(typeInfo.TagDictKey);
            var objEnum = (EObjEnum)typeInfo.TypeId;
            var instancer = ObjEnumFactory.GetObjInstancer(objEnum);
            var valType = ObjEnumCasting.Current.GetEnumType(objEnum);
            var arrKeys = Array.CreateInstance(keyType, count);
            var arrVals = Array.CreateInstance(valType, count);
            for (int i = 0; i < count; i++)
            {
                arrVals.SetValue(instancer.CreateNew(), i);
            }
            dictOut[0] = arrKeys;
            dictOut[1] = arrVals;
            return dictOut;
        }

        /// <summary>
        /// Creates one new instance for the type id read as EObjEnum.
        /// </summary>
        public object CreateEntity(IBtonInfo typeInfo)
        {
            return ObjEnumFactory.GetObjInstancer((EObjEnum)typeInfo.TypeId).CreateNew();
        }
    }
}

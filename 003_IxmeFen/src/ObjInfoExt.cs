/*
 * Looks up object metadata through ObjInfoMgr.Current and fills metadata slots on type and field
 * descriptors from custom attributes. Both attribute readers walk each attribute returned for the
 * class or property and route each recognised attribute type to its own slot; all other attributes
 * are ignored.
 */
using System;
using System.Reflection;
using IxmeFen.Objects;
using IxmeFen.Store;

public static class ObjInfoExt {
    #region GetObjInfo/Type()

    public static IObjInfo GetObjInfo(this Type objType) {
        // A null type yields null without consulting the manager.
        if (objType != null) {
            return ObjInfoMgr.Current.GetObjInfo(objType);
        }
        return null;
    }

    public static ObjInfo<TSource> GetObjInfo<TSource>(this Type objType) where TSource : IObjData {
        if (objType != null) {
            return ObjInfoMgr.Current.GetObjInfo<TSource>(objType);
        }
        return null;
    }

    #endregion

    #region GetObjTypeAttributes()

    internal static void GetObjTypeAttributes<TSource>(this ObjInfo<TSource> objInfo, Type classType, out RawStoreAttribute rawStore) where TSource : IObjData {
        rawStore = null;
        if (objInfo != null && classType != null) {
            // Passing true also returns attributes inherited from base classes.
            object[] objAttrs = classType.GetCustomAttributes(true);
            Type attrType = null;
            for (int i = 0; i < objAttrs.Length; ++i) {
                attrType = objAttrs[i].GetType();
                // Matching uses exact runtime types, so subclasses of these attribute types are
                // not picked up; if more than one of a type is returned, the last one read wins.
                if (attrType == typeof(RawStoreAttribute)) {
                    // RawStoreAttribute goes to the out parameter, not to objInfo; it stays null
                    // when either argument is null or when no such attribute is found.
                    rawStore = (RawStoreAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjLocalizeAttribute)) {
                    objInfo.MetaLocalize = (ObjLocalizeAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjRecSingletonAttribute)) {
                    objInfo.MetaRecSingleton = (ObjRecSingletonAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjAxisSupplierAttribute)) {
                    objInfo.MetaAxisSupplier = (ObjAxisSupplierAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjAxisConsumerAttribute)) {
                    objInfo.MetaAxisConsumer = (ObjAxisConsumerAttribute)objAttrs[i];
                }
            }
        }
    }

    #endregion
    #region GetObjPropAttributes()

    internal static void GetObjPropAttributes<TSource>(this ObjFieldInfo<TSource> fldInfo, PropertyInfo propInfo) where TSource : IObjData {
        if (fldInfo != null && propInfo != null) {
            // Uses the same exact-type routing as for types, here filling the field descriptor's
            // update, foreign, result and export slots; a null descriptor or property leaves it
            // untouched.
            object[] objAttrs = propInfo.GetCustomAttributes(true);
            Type attrType = null;
            for (int i = 0; i < objAttrs.Length; ++i) {
                attrType = objAttrs[i].GetType();
                if (attrType == typeof(ObjUpdatingAttribute)) {
                    fldInfo.MetaUpdating = (ObjUpdatingAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjForeignAttribute)) {
                    fldInfo.MetaForeign = (ObjForeignAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjResultAttribute)) {
                    fldInfo.MetaResult = (ObjResultAttribute)objAttrs[i];
                } else if (attrType == typeof(ObjExportAttribute)) {
                    fldInfo.MetaExport = (ObjExportAttribute)objAttrs[i];
                }
            }
        }
    }

    #endregion
}

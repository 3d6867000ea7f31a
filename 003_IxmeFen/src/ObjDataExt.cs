/*
 * Null-tolerant wrappers over IObjData members: a null object clones to null, reports false for
 * its dirty, changed and error flags, and is skipped on revert.
 */
using IxmeFen.Objects;

public static class ObjDataExt {
    #region NullOrClone()

    public static TSource NullOrClone<TSource>(this TSource objData) where TSource : IObjData {
        if (objData == null) {
            return objData;
        }
        // The clone's type is the static TSource of the call.
        return objData.CreateClone<TSource>();
    }

    #endregion

    #region NotNullIsDirty() - NotNullIsChanged()

    public static bool NotNullIsDirty<TSource>(this TSource objData) where TSource : IObjData {
        if (objData == null) {
            return false;
        }
        return objData.IsDirty;
    }

    public static bool NotNullIsChanged<TSource>(this TSource objData) where TSource : IObjData {
        if (objData == null) {
            return false;
        }
        // Both flags must be set; IsChanged alone on an object that is not dirty returns false.
        return objData.IsDirty && objData.IsChanged;
    }

    public static bool NotNullIsError<TSource>(this TSource objData) where TSource : IObjData {
        if (objData == null) {
            return false;
        }
        return objData.IsError;
    }

    public static void NotNullRevertChanges<TSource>(this TSource objData) where TSource : IObjData {
        if (objData != null) {
            objData.RevertChanges();
        }
    }

    #endregion
}

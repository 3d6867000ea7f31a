/*
 * Keeps a weak link to a related record, found by key in a store's catalog list, so that the
 * record can still be garbage collected. RefreshReference resolves the link again when the key
 * changes and records the target's GUID. GetFieldValue then reads a field of the target through
 * the relation info held in m_objInfo. Values come back as default while no target is held, so a
 * refresh has to happen before any read returns data.
 */
using System;
using IxmeFen.Defines;

namespace IxmeFen.Objects {
    public class ObjWeak {
        private IObjInfo m_objInfo;

        public ObjWeak(int relationIndex, IObjInfo objInfo) {
            RelationIndex = relationIndex;
            m_objInfo = objInfo;
        }

        public WeakReference<IObjData> RefData { get; private set; }

        public Guid RefGuid { get; private set; }

        public int RelationIndex { get; private set; }

        public bool RefreshReference(Guid storeGuid, EObjView objView, int keyReference) {
            // at least once no weak set, so simply refesh until first weak target is reached...
            IObjData objData = RefData.GetTarget();
            // A live target whose key already matches needs no lookup, and false means nothing
            // changed.
            if (objData != null && objData.RecKEY == keyReference) {
                return false;
            }

            // reset current content
            RefData = null;
            RefGuid = Guid.Empty;
            // Key 0 only clears the link.
            if (keyReference == 0) {
                return false;
            }

            // get reference
            IObjList objList = null;
            // Only a view with a non-default ObjEnum resolves a catalog list to search.
            if (objView.ObjEnum != default) {
                objList = ObjStorage.Current.GetStore(storeGuid).EnsureObjResult(objView).GetCatalogList();
            }
            if (objList != null) {
                IObjData objReference = objList.GetObjDataByKey<IObjData>(keyReference);
                if (objReference != null) {
                    RefData = new WeakReference<IObjData>(objReference);
                    if (RefData != null) {
                        // RefGuid keeps the target's identity even after the weak target has been
                        // collected.
                        RefGuid = RefData.GetTarget().RecGUID;
                        return true;
                    }
                }
            } else {
                System.Diagnostics.Debugger.Break();
            }
            return false;
        }

        public TResult GetFieldValue<TResult>(ref IFldInfo objFieldInfo) {
            IObjData refTarget = RefData?.GetTarget();
            if (refTarget == null) {
                return default;
            }
            // retrieve content via access to the inner foreign field...
            object fldValue = GetFieldValue(ref objFieldInfo);
            if (fldValue == null) {
                return default;
            }
            // The cast unboxes, so TResult must match the stored value's type exactly: int for a
            // boxed int, not long.
            return (TResult)fldValue;
        }

        // .........................................................

        private object GetFieldValue(ref IFldInfo fldInfo) {
            object fldValue = default;
            // The relation is chosen by the requested field's own RelationIndex, and the foreign
            // field is looked up by that field's enum.
            RelInfo relInfo = m_objInfo.EnumRelationInfo.GetValue(fldInfo.MetaResult.RelationIndex);
            if (relInfo != null && relInfo.ReferenceInfo != null) {
                IFldInfo refFieldInfo = relInfo.ForeignResults.GetValue((int)fldInfo.MetaProperty.FieldEnum);
                if (refFieldInfo != null) {
                    fldValue = refFieldInfo.GetPropertyCall(RefData.GetTarget());
                }
            }
            return fldValue;
        }
    }
}

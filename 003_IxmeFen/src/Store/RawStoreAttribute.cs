/*
 * Attribute for a class that records storage settings: a raw store kind, an object enum and a
 * store-view flag. It also carries a block size, a catalog flag and four index flags, which
 * default to 64, true and off. Only one may be applied to a class.
 */
using System;

namespace IxmeFen.Store
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class RawStoreAttribute : Attribute
    {
        public RawStoreAttribute(object rawStore, object objEnum, bool isStoreView = false)
        {
            // ObjFamily is fixed to EObjFamily.None here, and its private setter leaves no way to
            // set it in an attribute usage. RawStore can still be changed through a named
            // argument.
            RawStore = (Defines.ERawStore)rawStore; ObjFamily = Objects.EObjFamily.None; ObjEnum = objEnum; IsStoreView = isStoreView;
        }

        public Defines.ERawStore RawStore { get; set; } = Defines.ERawStore.None;
        public object ObjFamily { get; private set; }
        public object ObjEnum { get; private set; }
        public bool IsStoreView { get; private set; } = false;

        public int RawBlockSize { get; set; } = 64;

        public bool IsCatalog { get; set; } = true;

        public bool RawTagIndex { get; set; } = false;
        public bool RawKeyIndex { get; set; } = false;
        public bool RawFtsIndex { get; set; } = false;
        public bool RawTimeIndex { get; set; } = false;

    }
}

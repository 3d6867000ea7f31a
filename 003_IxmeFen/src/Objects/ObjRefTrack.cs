/*
 * Pairs an object with its reference lists from before and after a change, and decides whether its
 * reference entry needs to be appended, removed or updated.
 */
using System.Linq;

namespace IxmeFen.Objects {
    public class ObjRefTrack {
        public IObjData ObjData;
        public int[] OldRefs;
        public int[] NewRefs;

        public ObjRefTrack(IObjData objData, int[] oldRefs, int[] newRefs) {
            ObjData = objData;
            OldRefs = oldRefs;
            NewRefs = newRefs;
        }

        // .........................................................

        public bool NeedAppend() {
            return (ObjData.RecKEY == 0 && NewRefs.IsUsed());
        }

        public bool NeedRemove() {
            return (ObjData.RecKEY > 0 && NewRefs.IsEmpty());
        }

        public bool NeedUpdate() {
            // object has been deleted
            if (ObjData.RecDEL)
                return true;

            // With no old references, an update is always reported.
            if (OldRefs.IsEmpty())
                return true;

            // Order matters: old [3, 5] against new [5, 3] counts as changed.
            return !OldRefs.SequenceEqual(NewRefs);
        }
    }
}

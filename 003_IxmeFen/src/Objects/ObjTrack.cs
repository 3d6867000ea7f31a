/*
 * Bundles one object change: the kind of change, the affected object and the per-field edits that
 * make it up.
 */
using IxmeFen.Defines;

namespace IxmeFen.Objects {
    public class ObjTrack {
        public ObjTrack(EObjChange objChange, IObjData objData, ObjEdit[] objEdits) {
            ObjChange = objChange;
            ObjData = objData;
            ObjEdits = objEdits;
        }

        public EObjChange ObjChange { get; private set; }

        public IObjData ObjData { get; private set; }

        public ObjEdit[] ObjEdits { get; private set; }
    }
}

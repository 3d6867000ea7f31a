/*
 * Records one field change with its old and new values; the field's enum and indexed flag are
 * copied from its field info at construction.
 */
namespace IxmeFen.Objects {
    public class ObjEdit : IObjEdit {
        public ObjEdit(IFldInfo fldInfo, object oldValue, object newValue) {
            FieldInfo = fldInfo;
            FieldEnum = (int)fldInfo.MetaProperty.FieldEnum;
            IsIndexed = fldInfo.IsIndexed;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public IFldInfo FieldInfo { get; private set; }

        public int FieldEnum { get; private set; }

        public bool IsIndexed { get; private set; }

        public object OldValue { get; private set; }

        /// <summary>
        /// Only NewValue can be replaced after construction.
        /// </summary>
        public object NewValue { get; set; }
    }
}

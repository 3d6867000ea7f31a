/*
 * Describes one relation: its enum value and that value's integer index, two field maps that start
 * empty, and a record-view field, foreign key and referenced type descriptor that callers assign
 * after construction.
 */
using IxmeFen.List;

namespace IxmeFen.Objects
{
    public class RelInfo
    {
        public object RelationEnum { get; private set; }

        public int RelationIndex { get; private set; }

        public DictIntOf<IFldInfo> RelatedFields { get; private set; }

        public DictIntOf<IFldInfo> ForeignResults { get; private set; }

        public IFldInfo RelationRecView { get; set; }
        public IFldInfo ForeignKey { get; set; }
        public IObjInfo ReferenceInfo { get; set; }

        public RelInfo(object relationEnum)
        {
            RelatedFields = new DictIntOf<IFldInfo>();
            ForeignResults = new DictIntOf<IFldInfo>();
            RelationEnum = relationEnum;
            // Convert.ToInt32 on the boxed enum yields its underlying number, e.g. 92 for
            // EObjEnum.AdrPrsData.
            RelationIndex = System.Convert.ToInt32(relationEnum);
        }
    }
}

using IxmeFen.Client;
using IxmeFen.Objects;

namespace IxmeFen.Mvvm
{
    /// <summary>
    /// Joins a record to a related record of another type by its key (e.g. an insurance record to
    /// the address of its contact): the related record's fields are copied into the record's own
    /// fields that show them.
    /// </summary>
    public class PocoBinder<TPoco> where TPoco : IObjData
    {
        private IObjList m_pocoList;
        private object[] m_pocoFields = [];
        private object[] m_thisFields = [];

        /// <summary>The related records (the view idxKeyAdr of their type), their fields and, at the same places, the record's fields that take them.</summary>
        public async Task InitFields(int idxKeyAdr, object[] newKeyAdr, object[] newThisKeyAdr)
        {
            m_pocoFields = newKeyAdr ?? [];
            m_thisFields = newThisKeyAdr ?? [];
            m_pocoList = await AppClient.Current.GetCachedObjListAsync(typeof(TPoco).GetObjInfo().ObjEnum, idxKeyAdr);
        }

        /// <summary>The related record of the key, its values copied into the record's fields (none for an unknown key).</summary>
        public TPoco SetRelationTo(int recKey, IObjData thisData)
        {
            TPoco poco = m_pocoList == null || recKey == 0 ? default : m_pocoList.GetObjDataByKey<TPoco>(recKey);
            if (poco == null || thisData == null)
                return poco;
            for (int i = 0; i < Math.Min(m_pocoFields.Length, m_thisFields.Length); i++)
            {
                var pocoField = poco.ObjInfo.GetEnumFieldInfo(m_pocoFields[i]);
                var thisField = thisData.ObjInfo.GetEnumFieldInfo(m_thisFields[i]);
                if (pocoField?.GetPropertyCall != null && thisField?.SetPropertyCall != null)
                    thisField.SetPropertyCall(thisData, pocoField.GetPropertyCall(poco));
            }
            return poco;
        }
    }
}

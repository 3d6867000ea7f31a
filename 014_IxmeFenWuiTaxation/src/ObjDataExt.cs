namespace IxmeFen.Objects
{
    /// <summary>
    /// The first record of a list that matches (CsvImpCatalog finds a contact by its search key);
    /// a record's field read and written by its field enum member (TaxDocItem picks the columns of a
    /// TaxDocData record this way); a write goes through the property, so it counts as a change.
    /// </summary>
    public static class ObjDataExt
    {
        public static TResult FindObjData<TResult>(this IObjList objList, bool skipDeleted, System.Func<TResult, bool> match) where TResult : IObjData
        {
            return System.Linq.Enumerable.FirstOrDefault(objList.GetObjDataItems<TResult>(skipDeleted), match);
        }

        public static object GetObjValue(this IObjData objData, object fieldEnum)
        {
            return objData.ObjInfo.GetFieldInfo(fieldEnum)?.GetPropertyCall?.Invoke(objData);
        }

        public static void SetObjValue(this IObjData objData, object fieldEnum, object value)
        {
            objData.ObjInfo.GetFieldInfo(fieldEnum)?.SetPropertyCall?.Invoke(objData, value);
        }
    }
}

namespace IxmeFen.Store
{
    /// <summary>
    /// The data stores' files (the server is a data store where isDataStore is set).
    /// </summary>
    public partial class RawStorage
    {
        public RawStorage(bool isDataStore, StoreList storeList, bool isDataUpdate = false)
        {
            IsDataStore = isDataStore;
            StoreList = storeList;
            IsDataUpdate = isDataUpdate;
        }

        public bool IsDataStore { get; private set; }
        public StoreList StoreList { get; private set; }
        public bool IsDataUpdate { get; private set; }
    }
}

namespace IxmeFen.Defines
{
    /// <summary>
    /// Entity commands carried in requests; values go over the wire, so keep them stable and only
    /// append.
    /// </summary>
    public enum EEntityCmdType
    {
        None = 0,
        CloseQuery = 1,
        ReadCatalog = 2,
        ReadQuery = 3,
        ReadSearch = 4,
        WriteEntity = 5,
        DeleteEntity = 6,
        ReadImage = 7,
        WriteImage = 8,
        DeleteImage = 9,
        ReadDocument = 10,
        WriteDocument = 11,
        DeleteDocument = 12,
        AssignUpdate = 13,
        AttachEntity = 14,
        AttachOwner = 15,
        AttachIntegerArray = 16,
        AttachSingletonArray = 17,
        UpdateAdrSubArray = 18,
        UpdateAdrRelation = 19,
        /// <summary>
        /// Later commands were appended at the end; add new ones after ForceCatResultOrder.
        /// </summary>
        EnsureObjSiblings = 20,
        TaxFrmForward = 21,
        TaxFrmArchive = 22,
        ForceCatResultOrder = 23,
    }
}

/*
 * Command codes form the dense range 0–23, followed by alternative names for them. Because every
 * later name is an alias, no command value lies above 23. A number received under either naming
 * therefore maps to the same member.
 */
namespace IxmeFen.Defines
{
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
        EnsureObjSiblings = 20,
        TaxFrmForward = 21,
        TaxFrmArchive = 22,
        /// <summary>
        /// ForceCatResultOrder is the highest value, 23.
        /// </summary>
        ForceCatResultOrder = 23,

        // the names the app server uses
        CloseQry = CloseQuery,
        ReadCat = ReadCatalog,
        ReadQry = ReadQuery,
        ReadSea = ReadSearch,
        WriRec = WriteEntity,
        DelRec = DeleteEntity,
        ReadImg = ReadImage,
        WriImg = WriteImage,
        DelImg = DeleteImage,
        ReadDoc = ReadDocument,
        WriDoc = WriteDocument,
        DelDoc = DeleteDocument,
        UpdAssign = AssignUpdate,
        AttChild = AttachEntity,
        /// <summary>
        /// AttChilds aliases AttachOwner (15), not AttachEntity, despite its likeness to AttChild.
        /// </summary>
        AttChilds = AttachOwner,
        AttNumb = AttachIntegerArray,
        AttSing = AttachSingletonArray,
        UpdAdrArr = UpdateAdrSubArray,
        UpdAdrRel = UpdateAdrRelation,
        EnsObjSib = EnsureObjSiblings,
        TaxForward = TaxFrmForward,
        TaxArchive = TaxFrmArchive,
        ForceObjView = ForceCatResultOrder,
        /// <summary>
        /// AttChild, SET and Insert all equal AttachEntity (14), so that value has four names.
        /// </summary>
        SET = AttachEntity, Insert = AttachEntity
    }
}

/*
 * Result kinds 0–8; every name after Document is an alias, so no value lies above 8.
 */
namespace IxmeFen.Defines
{
    public enum EEntityResultType
    {
        None = 0,
        Success = 1,
        Failed = 2,
        Removal = 3,
        Catalog = 4,
        Query = 5,
        Search = 6,
        Image = 7,
        Document = 8,
        // the names the app server uses
        ErrChange = Failed,
        ErrRemove = Removal,
        ObjPart = Catalog,
        ObjData = Query,
        ObjSear = Search,
        ObjImgVal = Image,
        ObjPdfVal = Document
    }
}

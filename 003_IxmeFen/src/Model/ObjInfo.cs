/*
 * Registers the application's data item types with the shared ObjInfoMgr.Current in a single call
 * and, on request, has the manager build the relations between them. The type list is fixed in
 * code, so a new data item type needs its typeof entry added to the list before the array goes to
 * Register.
 */
using IxmeFen.Objects;
using IxmeFen.Store;

namespace IxmeFen.Model;

public class ObjInfo
{
    #region Public methods

    /// <summary>
    /// When initRelations is false, only registration happens and relation setup on
    /// ObjInfoMgr.Current is left for a separate call.
    /// </summary>
    public static void RegisterDataTypes(bool initRelations)
    {
        // Register all DataItem types
        List<Type> lstType = new()
        {
            typeof(RawFileData),
            typeof(AdrFamData),
            typeof(AdrFamData),
            typeof(AdrLocAssign),
            typeof(AdrMsgAssign),
            typeof(AdrPrsData),
            typeof(AdrTelAssign),
            typeof(FinAccData),
            typeof(FinAccGrp),
            typeof(FinBanAssign),
            typeof(FinCsbData),
            typeof(FinCsbItem),
            typeof(FinTerData),
            typeof(FinVatData),
            typeof(GeoZipData),
            typeof(PrjFltData),
            typeof(PrsTortezaAssign),
            typeof(PrsDbtAssign),
            typeof(PrsMarAssign),
            typeof(PrsRelAssign),
            typeof(PrsSibAssign),
            typeof(PrsTaxAssign),
            typeof(RptCfgData),
            typeof(SalAhvData),
            typeof(SalBstData),
            typeof(SalBvgData),
            typeof(SalCstAssign),
            typeof(SalDptData),
            typeof(SalElmData),
            typeof(SalEqpAssign),
            typeof(SalEqpData),
            typeof(SalFakAssign),
            typeof(SalFakData),
            typeof(SalFinData),
            typeof(SalGrpData),
            typeof(SalKvgData),
            typeof(SalLngData),
            typeof(SalLseData),
            typeof(SalNlaData),
            typeof(SalPayData),
            typeof(SalPayAssign),
            typeof(SalPrsAssign),
            typeof(SalPrsData),
            typeof(SalQstData),
            typeof(SalRowData),
            typeof(SalSysData),
            typeof(SalTblAssign),
            typeof(SalTblData),
            typeof(SalUntData),
            typeof(SalUvgData),
            typeof(SalUvzData),
            typeof(SalValData),
            typeof(SysDocData),
            typeof(SysImgData),
            typeof(SysLngData),
            typeof(SysOrgData),
            typeof(SysUsrData),
            typeof(SysLicData),
            typeof(TaxDocData),
            typeof(TaxFrmData),
            typeof(TaxPrsData)
        };
        ObjInfoMgr.Current.Register(lstType.ToArray());

        // Initialize data relations on every obj type
        if (initRelations)
        {
            // Runs after Register, so the manager already holds every listed type when relations
            // are built.
            ObjInfoMgr.Current.InitTypeRelations();
        }
    }
    
    #endregion
}

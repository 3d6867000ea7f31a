/*
 * Int enum giving each object kind a fixed number, with Test1–Test9 as negative values, None = 0,
 * and gaps between groups. Many values carry several names. ObjInfoMgr casts an IBtonInfo.TypeId
 * to this enum. When ObjEnumCasting gives no type for a value, ObjInfoMgr looks the class up by
 * the value's name.
 */
namespace IxmeFen.Defines
{
    public enum EObjEnum
    {
        /// <summary>
        /// Test values run from -9 to -1, below None, so they never meet the positive object
        /// numbers.
        /// </summary>
        Test9 = -9,
        Test8 = -8,
        Test7 = -7,
        Test6 = -6,
        Test5 = -5,
        Test4 = -4,
        Test3 = -3,
        Test2 = -2,
        Test1 = -1,
        None = 00,

        RawFileData = 1,

        GeoZipData = 2,

        SysLicData = 6,
        SysLic = SysLicData,
        SysDocData = 7,
        SysImgData = 8,
        SysLngData = 9,
        SysLng = SysLngData,

        RptCfgData = 10,

        ActPosData = 11,

        PrjFltData = 40,

        PrdItmData = 71,

        AdrPrsData = 92,
        /// <summary>
        /// AdrPerson, AdrPrs and D all equal AdrPrsData (92). Enum.ToString of 92 yields only one
        /// of these names, and that string is what ObjInfoMgr.TryGetObjInfoFromName falls back to.
        /// </summary>
        AdrPerson = AdrPrsData, AdrPrs = AdrPrsData, D = AdrPrsData,

        AdrMsgAssign = 94,
        AdrTelAssign = 95,
        AdrLocAssign = 96,

        AdrFamData = 101,

        PrsMarAssign = 102,
        PrsSibAssign = 103,
        PrsRelAssign = 104,
        PrsDbtAssign = 105,
        PrsTortezaAssign = 106,

        TaxPrsData = 124,
        TaxPrs = TaxPrsData, L = TaxPrsData,

        PrsTaxAssign = 125,

        TaxDocData = 127,
        TaxFrmData = 128,
        TaxFrm = TaxFrmData,

        FinAccGrp = 151,
        FinAccData = 152,

        FinCsbData = 155,
        FinCsbItem = 157,

        FinBanAssign = 159,

        FinVatData = 165,

        FinTerData = 169,

        SalSysData = 190,
        SalDptData = 191,
        SalGrpData = 192,
        SalLngData = 193,
        SalUntData = 194,

        SalPayData = 195,

        SalAhvData = 202,
        SalFakData = 204,
        SalUvgData = 206,
        SalUvzData = 208,
        SalKvgData = 210,
        SalBvgData = 212,
        SalQstData = 214,

        SalNlaData = 216,
        SalLseData = 218,
        SalBstData = 220,

        SalElmData = 222,
        SalValData = 223,
        SalVal = SalValData,
        SalTblData = 224,
        SalRowData = 225,
        vrtSalRow = SalRowData,
        SalEqpData = 226,
        SalFinData = 227,
        vrtSalFin = SalFinData,

        SalPrsData = 231,

        SalPrsAssign = 232,
        SalFakAssign = 233,
        SalHrsAssign = 234,
        SalDatAssign = 235,
        SalTblAssign = 236,
        SalCstAssign = 237,
        SalEqpAssign = 238,
        SalPayAssign = 239,

        SysOrgData = 490,
        SysOrg = SysOrgData, eSysOrgList = SysOrgData,
        SysUsrData = 491,
        /// <summary>
        /// These aliases reuse 124, 92 and 125; SysUsrData (491) is the highest value.
        /// </summary>
        TaxPrsTy = TaxPrsData, PrsAdrGroup = AdrPrsData, PrsTaxStatus = PrsTaxAssign, ZhbArQueryGrp = PrsTaxAssign
    }
}

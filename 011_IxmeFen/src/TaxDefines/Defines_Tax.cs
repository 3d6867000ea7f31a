using System;
namespace IxmeFen.TaxDefines
{
    /// <summary>
    /// Members run implicitly from None = 0, so each field's numeric value is its position;
    /// inserting or reordering a member shifts every later value, and the parallel layout below
    /// relies on the same numbering.
    /// </summary>
    public enum EFrm_ZHN_RGP  // Layout Fields Act + Control Output:
    {
        None = 0x00, DayCount, TariffCH, TariffZH, KeyBFS, KeySection, KeyRel1, KeyRel2,
        Val390Ste, ValPerson, Val390Rate, Val398Ste, Val398Tax, Val151Ste, Val151Base, Val151Rate, Val151Tax, TaxSimple,
        Val490Ste, Unused1, Val490Rate, Val498Ste, Val498Tax, TaxCanton, TaxCity, TaxRelP1, TaxRelP2,
        PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson, TaxTotal, VatReduce, TaxReduce, TaxPayable,
        NumPGY, PgyReduce, ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc, VatMemo, TaxMemo, ShowChart, TxtComment
    }
    /// <summary>
    /// Mirrors EFrm_ZHN_RGP up to PrcRelP2, then pins TaxPerson = 0x1F, TaxPayable = 0x23 and
    /// ShowChart = 0x2C so those keep the same values as in EFrm_ZHN_RGP while the members between
    /// are skipped.
    /// </summary>
    public enum EFrm_ZHN_RGS  // Layout Saving Ctr
    {
        None = 0x00, DayCount, TariffCH, TariffZH, KeyBFS, KeySection, KeyRel1, KeyRel2,
        Val390Ste, ValPerson, Val390Rate, Val398Ste, Val398Tax, Val151Ste, Val151Base, Val151Rate, Val151Tax, TaxSimple,
        Val490Ste, Unused1, Val490Rate, Val498Ste, Val498Tax, TaxCanton, TaxCity, TaxRelP1, TaxRelP2,
        PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson = 0x1F,
        /// <summary>
        /// TaxPayable = 0x23 leaves out VatReduce and TaxReduce, which sit at 0x21 and 0x22 in
        /// EFrm_ZHN_RGP; NumPGY then continues at 0x24, matching that enum.
        /// </summary>
        TaxTotal, TaxPayable = 0x23,
        /// <summary>
        /// ShowChart = 0x2C skips VatMemo and TaxMemo (0x2A, 0x2B in EFrm_ZHN_RGP), so TxtComment
        /// stays at 0x2D in both layouts.
        /// </summary>
        NumPGY, PgyReduce, ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc, ShowChart = 0x2C, TxtComment
    }
    public enum EFrm_ZHN_STF  // Field State
    {
        None = 0x00, Val101, Val201, Val202, Tot300, Val401, Val402, Tot400, Max400, Val500
    }
    /// <summary>
    /// The HasTable/Tot### enums below share one pattern: 1 marks the table itself, 2 its total
    /// field, with the number naming that total's form position.
    /// </summary>
    public enum EFrm_ZHN_VBM
    {
        None = 0x00, HasTable, Tot404
    }
    public enum EFrm_ZHN_VEA
    {
        None = 0x00, HasTable, Tot519
    }
    public enum EFrm_ZHN_VEE
    {
        None = 0x00, HasTable, Tot516
    }
    public enum EFrm_ZHN_VFZ
    {
        None = 0x00, HasTable, Tot412
    }
    public enum EFrm_ZHN_VKL
    {
        None = 0x00, HasTable, Tot510
    }
    public enum EFrm_ZHN_VLV
    {
        None = 0x00, HasTable, Tot406
    }
    public enum EFrm_ZHN_WBK  // Wealth Withdrawal Taxes
    {
        None = 0, RefundP1, RefundP2, CostP1, CostP2, DeductP1, DeductP2, DeductTot
    }
    public enum EFrm_ZHN_WVT  // Wealth Fee Payments
    {
        /// <summary>
        /// NumWVX = 4 leaves value 3 unassigned; NumDAT through MemoLine3 follow at 5 to 9.
        /// </summary>
        None = 0, Txt2010, Txt549, NumWVX = 4, NumDAT, NumBank, MemoLine1, MemoLine2, MemoLine3
    }
    /// <summary>
    /// Values are two-digit codes grouped by tens rather than a sequence, so a new code needs an
    /// explicit value; the byte base limits codes to 0..255.
    /// </summary>
    public enum EItmType_ZHN_ICT : byte  // Income Code
    {
        None = 0, TypeAK = 11, TypeAF = 12, TypeAS = 13,
        TypeDA = 21, TypeDF = 22, TypeED = 25, TypeFG = 28,
        TypeGS = 31, TypeLK = 35, TypeLO = 36, TypeKEP = 41, TypeKO = 42, TypeKK = 43, TypeOB = 46, TypeOP = 47,
        TypePS = 51, TypePC = 52, TypePK = 53, TypeSK = 61, TypeSP = 62, TypeST = 63, TypeDV = 71,
        TypeTB = 82, TypeUE = 99
    }
    /// <summary>
    /// Summation rows use negative IDs so they cannot collide with positive label item numbers;
    /// ValSimple = -1 points to label item 1.
    /// </summary>
    public enum ENatZHsumEST  // Summation ID = Negative N° of Statics.Label.Item[Tbl_ZHN_HAU]
    {
        ValSimple = -1, ValMarket = -2
    }
    public enum ENatZHsumHAV  // 1762 = Sort 'Immobilien'
    {
        /// <summary>
        /// The negated value is the row offset from 1762: Pos1762 = -1, Pos1766 = -5.
        /// </summary>
        Pos1762 = -1, Pos1763 = -2, Pos1764 = -3, Pos1765 = -4, Pos1766 = -5
    }
    public enum ENatZHsumHKB  // 3100 = Gruppe 'Bankguthaben'
    {
        /// <summary>
        /// Here the IDs count down by row order, not by the position number: Pos3130 is -4 although
        /// it follows 3102.
        /// </summary>
        Pos3100 = -1,  // Sort Bank = Gruppe
        Pos3101 = -2,  // Sort Andere = Blau
        Pos3102 = -3,  // Sort Mobile = Blau
        Pos3130 = -4,  // Sort Schulden = Gruppe
        Pos3131 = -5,  // Sort Bank = Schwarz
        Pos3132 = -6,  // Sort Andere = Schwarz
        Pos3133 = -7   // Sort Mobile = Schwarz
    }
    public enum EOwnType_ZHN_EST : byte
    {
        Private, Business
    }
    /// <summary>
    /// Explicit values restart numbering after gaps, so members after each gap shift only within
    /// their run; the address block starts at 45 as in EPrsZHN, while later blocks differ
    /// (PrvDomicile 59, RepCompany 70).
    /// </summary>
    public enum EPrsZHL  // Neue ESTV Steuererklärung 2023
    {
        None = 0,
        ManualPrs = 1, ManualAdr, HasTaxRep = 5, KeyTaxRep,
        UIDNumber = 10, CompanyName, DocAdrPerson,
        BizPurpose1 = 14, BizPurpose2, BizPurpose3, BizFounding, BizRegister,
        BoardMember1 = 21, BoardMember2, ExeMember1, ExeMember2,
        AccPerson1 = 25, AccPerson2, AuditPerson1, AuditPerson2, AuditPerson3,
        ContactPerson1 = 31, ContactPerson2, ContactPerson3,
        LastTaxFederal = 34, LastTaxState, TaxIsInterim, TaxTimeFrom, TaxTimeTo, TaxCityBfs, TaxCitySection,
        IsSideDomicile, RegNumber, PidNumber, SteAccess,
        AdrCountry = 45, AdrRegion, AdrZip, AdrTown, AdrStreet, AdrBuilding, AdrPostBox, AdrManualZip,
        AdrIsCareOf, AdrCareOf, VatAccIban, VatAccHolder,
        /// <summary>
        /// TaxCityStart and TaxCityEnd land on 57 and 58, just before PrvDomicile = 59.
        /// </summary>
        TaxCityStart, TaxCityEnd,
        PrvDomicile = 59, PrvAuthority,
        RepCompany = 70, RepName, RepStreet, RepStreetNo, RepZip, RepCity, RepMail, RepPhone, RepUID = 79
    }
    /// <summary>
    /// Shares values 1..6 and the address block 45..58 with EPrsZHL, but the representative block
    /// starts at 60 instead of 70.
    /// </summary>
    public enum EPrsZHN  // Neue ESTV Steuererklärung 2021
    {
        None = 0,
        ManualPrs = 1, ManualAdr, HasTaxRep = 5, KeyTaxRep, 
        PrsMarital = 10, MaritalDate, IsSameSex, IsMarried, MergeNames, SwapNames, TxtMarital, FrmHideSalut, DocHideSalut,
        /// <summary>
        /// LastName = 23 skips 22 and BirthDate = 26 skips 25, so MaidenName sits at 24.
        /// </summary>
        CanTaxParents = 20, FirstName, LastName = 23, MaidenName = 24, BirthDate = 26, Confession, SSNumber, NamePrefix,
        /// <summary>
        /// LastTaxFederal and LastTaxState run on to 34 and 35 after MailAdr = 33, and TaxIsInterim
        /// = 36 repeats the value they already give it.
        /// </summary>
        WorkPhone = 31, CellPhone, MailAdr, LastTaxFederal, LastTaxState, TaxIsInterim = 36, TaxTimeFrom, TaxTimeTo, TaxCityBfs, TaxCitySection,
        IsSideDomicile, RegNumber, PidNumber, SteAccess,
        AdrCountry = 45, AdrRegion, AdrZip, AdrTown, AdrStreet, AdrBuilding, AdrPostBox, AdrManualZip,
        AdrIsCareOf, AdrCareOf, VatAccIban, VatAccHolder,
        TaxCityStart, TaxCityEnd, TaxTimeDays,
        RepCompany = 60, RepName, RepStreet, RepStreetNo, RepZip, RepCity, RepMail, RepPhone, RepUID = 69
    }
    public enum ERefType : byte  // Text Reference Type
    {
        ManValue = 0, GetValue, SetValue, LstValue
    }
    public enum ETaxAccSource : byte  // Financial Year Income + Wealth
    {
        Input, Accounting
    }
    public enum ETaxAdrFld : int      // Address Fields on Documents and Forms !
    {
        None = 0,
        NatFull, NatDocs, NatPx_First, NatPx_Last, NatP1_SSN, NatP1_First, NatP1_Last, NatP2_SSN, NatP2_First, NatP2_Last,
        NatLineNum, NatLineName, LegFull, LegDocs, LegLineNum, LegLineName, 
        TownFull, TownLine, StreetLine, TownOnly, SignLine, NatExpLine1, NatExpLine2, LegExpLine
    }
    public enum ETaxAssFlatCost : byte  // Movable Assets: How to use Manual 87.1 °/.
    {
        None, Marked, Auto, Full
    }
    public enum ETaxCapitalType : byte  // Capital Income Detail Type
    {
        None, AHV_IV, BVG2, BVGAcc, Savings3a, SuddenEnd
    }
    public enum ETaxDataState : int  // Data Source State
    {
        None = 0, Ready, Dirty, Blocked, Closed, PdfPersistBagsOnly, PlainPersistBags
    }
    public enum EAdmView : int  // View mark of an assignment update (TaxData)
    {
        None = 0, Mark
    }
    public enum ETaxDisableType : byte  // Disabled Persons
    {
        None, Low, Mid, High, Deaf, Kidney
    }
    public enum ETaxEstateInput : int  // Real Estate Input Details
    {
        None = 0, Detail = 1, Rent, Cost, Morgage
    }
    public enum ETaxFoodCatering : byte  // Food At Enterprise
    {
        None, Partial, Full, Shift
    }
    public enum ETaxFormCode      // Tax Main Form Page Codes
    {
        /// <summary>
        /// AA = 2000, then AB = 2011 with later codes counting up; AX = 2032 skips AW, and AZ =
        /// 2034 matches the implicit value after AY = 2033.
        /// </summary>
        AA = 2000, AB = 2011, AC, AD, AE, AF, AG, AH, AI, AJ, 
        AK, AL, AM, AN, AO, AP, AQ, AR, AS, AT, AU, AV, AX = 2032, AY, AZ = 2034
    }
    public enum ETaxFrmDisplay : int  // Form Page Display
    {
        None = 0,
        TaxForm, TaxZH_NatPersonal, TaxZH_NatProgeny, TaxZH_NatIncome, TaxCH_NatValor, TaxZH_NatEstate, TaxZH_NatDebits,
        TaxZH_LegPersonal, TaxZH_LegIncome, TaxZH_LegAmort, TaxZH_LegAccrual, TaxCH_LegBoards
    }
    public enum ETaxGiftType : byte  // Heritage / Gift Types
    {
        None, Gift, PreHeritage, FullHeritage, PartHeritage
    }
    public enum ETaxImgGroup : byte  // Image Form Element/Page/Field Groups
    {
        None, Any
    }
    public enum ETaxIncomeInput : int  // Income Source Input
    {
        None = 0, Detail = 1, MainCost, SideCost
    }
    public enum ETaxJobsEmployment : byte  // Job Types
    {
        None, Main, Side
    }
    public enum ETaxLandInLaw : byte  // Land / Forest Inlaw Status
    {
        None, InLawTake, InLawGive
    }
    public enum ETaxLandRent : byte  // Land / Forest Input Details
    {
        None, ARent, BSelf, CBusiness, DInLaw
    }
    public enum ETaxLandType : byte  // Land Types
    {
        None, Farming, Single, Multiple, Industrial, Others
    }
    public enum ETaxLegModeIKA : int  // Legal Corporate/Partnership in KA (Liq.=Liquidation)
    {
        /// <summary>
        /// Values are single bits (0x01, 0x02), so the two modes can be combined by OR although the
        /// enum is not marked [Flags].
        /// </summary>
        None = 0x00, Income = 0x01, Revenue = 0x02
    }
    public enum ETaxMotoJourneys : byte  // Road home journeys
    {
        None, TwoWays, FourWays
    }
    public enum ETaxMotoOwner : byte  // Vehicle property types
    {
        None, Private, Leasing, Business
    }
    public enum ETaxMotoVehicle : byte  // Vehicle registration type
    {
        None, Auto, Bike
    }
    public enum ETaxPensumDays : byte    // Working Pensum <--> Number of Days on Enterprise/Office !!
    {
        None, Days1, Days2, Days3, Days4, Days5
    }
    public enum ETaxPgyCustody : byte    // Children Custody Types
    {
        None, Parental, Shared, FullSelf, FullOther
    }
    public enum ETaxPgyInput : int  // Children Input Details
    {
        None = 0, Detail = 1, Childcare, AlimonyR, AlimonyP, Support
    }
    public enum ETaxPgyLocation : byte  // Child Location
    {
        None, Inhouse, Outwards
    }
    public enum ETaxPgyType : byte   // Parent Types
    {
        None, Child, Support, ExPartner
    }
    public enum ETaxPrsViewTab : int  // Document View Tabs
    {
        DocMissing = 0, XmlErrors
    }
    public enum ETaxRentRate : byte // Accomondations Received
    {
        /// <summary>
        /// Each value equals its percentage: 0x28 = 40, 0x3C = 60, 0x50 = 80, 0x64 = 100.
        /// </summary>
        None = 0, Percent40 = 0x28, Percent60 = 0x3C, Percent80 = 0x50, Percent100 = 0x64
    }
    public enum ETaxRentType : byte  // Earnings Table Types
    {
        None, AHV, IV
    }
    public enum ETaxShareType : byte  // Share Types
    {
        None, Business, Heritage
    }
    public enum ETaxTariffCH : int
    {
        None = 0, A, V, NONE = None
    }
    public enum ETaxTariffZH : int
    {
        None = 0, GT, VT, NONE = None
    }
    public enum ETaxValorInput : int  // Valor Input Details
    {
        None = 0, Account = 1, Valor, MTBond, Bullion, SBE
    }
    public enum ETaxViewPage : int  // View Pages
    {
        Page1, Page2, Page3, Page4
    }
    public enum ETaxViewType : int  // View Contents
    {
        None = 0, TaxForm, PdfForm, DocFile, UsrFile, Outputs
    }
    public enum ETaxWeekFoodMode : byte  // Food Whit Out Main Reside
    {
        None, Night
    }
    public enum ETaxWeekTransport : byte // Weekly Use Machines
    {
        None, Public, Engine
    }
    public enum ETblZHL
    {
        None,
        TblAAB, TblARA, TblARP, TblAVR, TblHVL,
        TblFBT, TblFBK, TblIKW, TblIKE, TblIKA, TblFHI, TblHDZ, TblFEK, TblHVS,
        TblH03, TblH11, TblR25,
        TblSTFB, TblSTFN, TblSTFC
    }
    public enum ETblZHN
    {
        None,
        TblPGY, TblPGYCARE, TblPGYALIR, TblPGYALIP, TblPGYSUPP, LstPGYINH, LstPGYOUT, LstSUPINH, LstSUPOUT,
        TblINC, TblINCMCOST_m, TblINCMCOST_f, TblINCSCOST_m, TblINCSCOST_f, LstINCMAIN, LstINCWEEK, LstINCMOTO, LstINCFABI, LstINCSIDE,
        TblWBK, TblDBTP, LstMORG = 23, LstDBT, TblICT, LstWVX, LstWDA, LstQBP, LstQBB,
        TblEST, TblESTRENT, TblESTCOST, TblESTMORG, LstESTIKA,
        TblEAI, TblERP, TblEEO, TblEFK, TblEKA, TblARL, TblAVS, TblAVW, TblAPP, TblAGZ,
        TblVBM, TblVLV, TblVFZ, TblVKL, TblVEE, TblVEA,
        TblMSE, TblMEK, TblFENLEVEL,
        /// <summary>
        /// Names TblARA and TblARP also exist in ETblZHL with other values, so the two enums must
        /// not be converted into each other.
        /// </summary>
        TblHAA, TblARA, TblARP, TblHAU, TblHAD, TblHKK, TblHKB,
        TblOWN
    }
    public enum EValType_ZHN_ICT : byte  // Income Value Type
    {
        None = 0, Business, Usufruct, Heritage, Gift, QPHold, QBHold, Unknown = None
    }
    public enum EVatH03Type  // Vat Sales and Debt Per Item Type
    {
        None = 0x0000,
        /// <summary>
        /// Each value is the decimal code in hex: 0x0456 = 1110, 0x13F6 = 5110.
        /// </summary>
        Code1110 = 0x0456, Code1120 = 0x0460, Code1220 = 0x04C4,
        Code1410 = 0x0582, Code1420 = 0x058C, Code1520 = 0x05F0, Code1720 = 0x06B8, Code1820 = 0x071C,
        Code4110 = 0x100E, Code4120 = 0x1018, Code4220 = 0x107C, Code4410 = 0x113A, Code4420 = 0x1144, Code4520 = 0x11A8,
        Code5110 = 0x13F6, Code5120 = 0x1400
    }
    public enum EVatH11Type  // Vat Invoice Input/Output Type
    {
        /// <summary>
        /// Same encoding as EVatH03Type; Code5110 = 0x13F6 has the same value in both enums.
        /// </summary>
        None = 0x0000, Code2150 = 0x0866, Code2420 = 0x0974, Code2720 = 0x0AA0, Code5110 = 0x13F6
    }
}

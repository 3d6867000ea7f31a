/*
 * Enumerations that number tax form fields, table ids, income and VAT codes and option choices;
 * there is no logic, so their behaviour is just the C# enum rules. Many members are aliases (Name
 * = Other) that share one number: Enum.Parse of any alias gives that number, while ToString may
 * return any of its names. Explicit values keep related enums aligned, such as the RGP and RGS
 * layouts or EPrsZHL and EPrsZHN, and leave gaps that aliases like WT004 or Tbl0024 depend on. A
 * member without a value takes the previous one plus one, so an insertion shifts every later
 * implicit member.
 */
using System;
namespace IxmeFen.TaxDefines
{
    /// <summary>
    /// Primary fields run from DayCount = 1 to qtyTaxBaseAdjST = 46 with no gap, so a field's
    /// number is its position. Every name from _13 onward reuses one of them. Renaming or
    /// reordering a primary member therefore changes the value of each alias that points to it.
    /// </summary>
    public enum EFrm_ZHN_RGP  // Layout Fields Act + Control Output:
    {
        None = 0x00, DayCount, TariffCH, TariffZH, KeyBFS, KeySection, KeyRel1, KeyRel2,
        Val390Ste, ValPerson, Val390Rate, Val398Ste, Val398Tax, Val151Ste, Val151Base, Val151Rate, Val151Tax, TaxSimple,
        Val490Ste, Unused1, Val490Rate, Val498Ste, Val498Tax, TaxCanton, TaxCity, TaxRelP1, TaxRelP2,
        PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson, TaxTotal, VatReduce, TaxReduce, TaxPayable,
        NumPGY, PgyReduce, ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc, VatMemo, TaxMemo, ShowChart, TxtComment,
        /// <summary>
        /// qtyTaxBaseAdjST = 46 has no counterpart in EFrm_ZHN_RGS, which stops at TxtComment = 45.
        /// </summary>
        qtyTaxBaseAdjST,
        /// <summary>
        /// From ERate_M33 to ERate_M45 the number in the name equals the value (ERate_M33 =
        /// VatReduce = 33). Below that it does not: ERate_M02 is ValPerson = 9 and ERate_M24 is
        /// PrcCanton = 27.
        /// </summary>
        _13 = Val151Ste, EDatYear = DayCount, ERate_M02 = ValPerson, ERate_M05 = Val398Tax, ERate_M13 = Val490Ste, ERate_M14 = Unused1,
        ERate_M16 = Val151Rate, ERate_M24 = PrcCanton, ERate_M25 = PrcCity, ERate_M26 = PrcRelP1, ERate_M27 = PrcRelP2, ERate_M29 = TaxTotal,
        ERate_M33 = VatReduce, ERate_M34 = TaxReduce, ERate_M35 = TaxPayable, ERate_M36 = NumPGY, ERate_M37 = PgyReduce, ERate_M38 = ValBrtPrc,
        ERate_M39 = ValNetPrc, ERate_M40 = ValTotPrc, ERate_M41 = ValNewPrc, ERate_M42 = VatMemo, ERate_M43 = TaxMemo, ERate_M44 = ShowChart,
        ERate_M45 = TxtComment, ETariffCH = TariffCH, ETariffZH = TariffZH, ERate_M18a = Val151Tax, EValDivLiv = KeySection, EValCfCanton = KeyRel1,
        EValCfChurch = KeyRel2, EValYrIncNet = KeyBFS, ERate_M01_Tax = Val390Ste, ERate_M03_Inc = Val390Rate, ERate_M04_Inc = Val398Ste,
        ERate_M06_Com = Val151Ste, ERate_M09_Tax = Val151Base, ERate_M12_Inc = TaxSimple, ERate_M15_Inc = Val490Rate, ERate_M20_Tax = TaxCanton,
        ERate_M21_Tax = TaxCity, ERate_M22_Tax = TaxRelP1, ERate_M23_Tax = TaxRelP2, ERate_M28_Tax = TaxPerson
    }
    /// <summary>
    /// Keeps RGP's number for every field the two enums share and leaves gaps where RGP has fields
    /// this layout lacks. The explicit values do this: TaxPayable = 0x23 = 35 skips 33 and 34
    /// (RGP's VatReduce and TaxReduce), and ShowChart = 0x2C = 44 skips 42 and 43 (VatMemo,
    /// TaxMemo). Left implicit, TaxPayable would become 33. TaxPerson = 0x1F = 31 only restates its
    /// implicit value.
    /// </summary>
    public enum EFrm_ZHN_RGS  // Layout Saving Ctr
    {
        None = 0x00, DayCount, TariffCH, TariffZH, KeyBFS, KeySection, KeyRel1, KeyRel2,
        Val390Ste, ValPerson, Val390Rate, Val398Ste, Val398Tax, Val151Ste, Val151Base, Val151Rate, Val151Tax, TaxSimple,
        Val490Ste, Unused1, Val490Rate, Val498Ste, Val498Tax, TaxCanton, TaxCity, TaxRelP1, TaxRelP2,
        PrcCanton, PrcCity, PrcRelP1, PrcRelP2, TaxPerson = 0x1F,
        TaxTotal, TaxPayable = 0x23,
        NumPGY, PgyReduce, ValBrtPrc, ValNetPrc, ValTotPrc, ValNewPrc, ShowChart = 0x2C, TxtComment,
        /// <summary>
        /// Aliases belong to the enum that declares them, so one number can carry different alias
        /// names here and in RGP: 5 is Pchildren here but EValDivLiv there, while _13 = 13 appears
        /// in both.
        /// </summary>
        Mnr = DayCount, _13 = Val151Ste, Tarif = TariffCH, FincType = TariffZH, TaxCtFed = NumPGY, TaxRtFed = Val151Tax, FlgDidtax = ShowChart,
        Pchildren = KeySection, TaxCtCity = ValNetPrc, TaxCtNext = ValNewPrc, TaxFinVal = TaxPayable, TaxPKtFed = PrcCanton, TaxPKtRel = PrcRelP2,
        /// <summary>
        /// The TaxValNNN aliases rise with the field order, but their numbers are not the values:
        /// TaxVal009 is Val390Ste = 8 and TaxVal022 is Val490Rate = 20.
        /// </summary>
        TaxPTotal = TaxPerson, TaxVal001 = KeyBFS, TaxVal009 = Val390Ste, TaxVal010 = ValPerson, TaxVal011 = Val390Rate, TaxVal012 = Val398Ste,
        TaxVal013 = Val398Tax, TaxVal014 = Val151Ste, TaxVal016 = Val151Base, TaxVal017 = Val151Rate, TaxVal018 = TaxSimple, TaxVal020 = Val490Ste,
        TaxVal021 = Unused1, TaxVal022 = Val490Rate, TaxCtShare = ValTotPrc, TaxFinCant = PgyReduce, TaxPKtCity = PrcRelP1, TextVal005 = TxtComment,
        Confession0 = KeyRel1, TaxCtCanton = ValBrtPrc, Confession12 = KeyRel2, TaxPKtCanton = PrcCity
    }
    /// <summary>
    /// Ten values, from None = 0 to Val500 = 9. INC_TXB and Deduction are both Val500, so the value
    /// 9 reads back under any of the three names.
    /// </summary>
    public enum EFrm_ZHN_STF  // Field State
    {
        None = 0x00, Val101, Val201, Val202, Tot300, Val401, Val402, Tot400, Max400, Val500,
        INC_TXB = Val500, Deduction = Val500, INJ_NSI = Max400, INJ_NTE = Tot400, JIN_BEN = Val201, JIN_EXL = Tot300, JIN_INC = Val101, JIN_TXB = Val401,
        JIN_TXP = Val402, PDT_EXC = Val202
    }
    /// <summary>
    /// This enum and the five after it share one shape: None = 0, HasTable = 1 and a total field =
    /// 2. Their numbers therefore match position for position, even though each total has its own
    /// name (Tot404, Tot519, ...).
    /// </summary>
    public enum EFrm_ZHN_VBM
    {
        None = 0x00, HasTable, Tot404,
        /// <summary>
        /// Every alias here points at Tot404 = 2. Unlike the other five, this enum has no
        /// lower-case hasTable alias.
        /// </summary>
        HFV_C = Tot404, Total404 = Tot404, Itm02_Val = Tot404
    }
    public enum EFrm_ZHN_VEA
    {
        None = 0x00, HasTable, Tot519,
        /// <summary>
        /// hasTable and HasTable differ only in case, which C# accepts as two names for the value
        /// 1. Value, Itm02_Val and Abgabetarifziffer519 all share Tot519 = 2.
        /// </summary>
        Value = Tot519, hasTable = HasTable, Itm02_Val = Tot519, Abgabetarifziffer519 = Tot519
    }
    public enum EFrm_ZHN_VEE
    {
        None = 0x00, HasTable, Tot516,
        Value = Tot516, hasTable = HasTable, Itm02_Val = Tot516, Abgabetarifziffer516 = Tot516
    }
    public enum EFrm_ZHN_VFZ
    {
        None = 0x00, HasTable, Tot412,
        Value = Tot412, hasTable = HasTable, Itm02_Val = Tot412
    }
    public enum EFrm_ZHN_VKL
    {
        None = 0x00, HasTable, Tot510,
        Value = Tot510, hasTable = HasTable, Itm02_Val = Tot510, Abgabetarifziffer510 = Tot510
    }
    public enum EFrm_ZHN_VLV
    {
        None = 0x00, HasTable, Tot406,
        Value = Tot406, hasTable = HasTable, Itm02_Val = Tot406
    }
    public enum EFrm_ZHN_WBK  // Wealth Withdrawal Taxes
    {
        /// <summary>
        /// RefundP1 = 1 through DeductTot = 7 are the primary amounts. The two long German-named
        /// members follow as 8 and 9 and have no alias.
        /// </summary>
        None = 0, RefundP1, RefundP2, CostP1, CostP2, DeductP1, DeductP2, DeductTot,
        Vermögensstand_vermögensstandFonds, SteuerbarerErtrag_steuerbarerErtrag,
        // VM_ZHN_WBK's names as its eCH-0119 export pairs them (employer contribution, own cost, allowable deduction of P1, P2)
        CountTableFurEdu = RefundP1, PayOnSelfEducation = RefundP2, AmountCost = CostP1, AmountContribution = CostP2,
        AmountOthers = DeductP1, AmountMaximum = DeductP2, AmountDeduction = DeductTot,
        // VM_ZHN_INC grants the education flat rate while the person's further-education deduction is zero
        ncPension1 = DeductP1, ncPension2 = DeductP2
    }
    public enum EFrm_ZHN_WVT  // Wealth Fee Payments
    {
        /// <summary>
        /// NumWVX = 4 leaves 3 unassigned, and the aliases rely on that gap. P1 = 10 and P2 = 11
        /// follow MemoLine3 = 9, and the hbs_ members take 12 to 14.
        /// </summary>
        None = 0, Txt2010, Txt549, NumWVX = 4, NumDAT, NumBank, MemoLine1, MemoLine2, MemoLine3,
        P1, P2, hbs_grp_ant, hbs_str_anl, hbs_str_bez,
        /// <summary>
        /// Each WT00n alias equals n, and each C0xxxxN alias ends in its value: WT004 = NumWVX = 4
        /// and C010005 = NumDAT = 5. Neither WT003 nor a C code ending in 3 exists, matching the
        /// gap.
        /// </summary>
        WT001 = Txt2010, WT002 = Txt549, WT004 = NumWVX, WT005 = NumDAT, WT006 = NumBank, WT007 = MemoLine1, WT008 = MemoLine2, WT009 = MemoLine3,
        C000001 = Txt2010, C000002 = Txt549, C000007 = MemoLine1, C000008 = MemoLine2, C000009 = MemoLine3, C010004 = NumWVX, C010005 = NumDAT,
        C010006 = NumBank
    }
    /// <summary>
    /// The byte codes are sparse and grouped by tens (11-13, 21-28, 31-36, 41-47, 51-53, 61-63,
    /// then 71, 82 and 99). Casting a byte such as 14 still yields an EItmType_ZHN_ICT, but one
    /// with no name, and Enum.IsDefined reports false for it.
    /// </summary>
    public enum EItmType_ZHN_ICT : byte  // Income Code
    {
        None = 0, TypeAK = 11, TypeAF = 12, TypeAS = 13,
        TypeDA = 21, TypeDF = 22, TypeED = 25, TypeFG = 28,
        TypeGS = 31, TypeLK = 35, TypeLO = 36, TypeKEP = 41, TypeKO = 42, TypeKK = 43, TypeOB = 46, TypeOP = 47,
        TypePS = 51, TypePC = 52, TypePK = 53, TypeSK = 61, TypeSP = 62, TypeST = 63, TypeDV = 71,
        TypeTB = 82, TypeUE = 99
    }
    public enum ENatZHsumEST  // Summation ID = Negative N° of Statics.Label.Item[Tbl_ZHN_HAU]
    {
        /// <summary>
        /// ALL and KMV alias -1 and -2. Because every value is negative, default(ENatZHsumEST) is 0
        /// and matches no member.
        /// </summary>
        ValSimple = -1, ValMarket = -2,
        ALL = ValSimple, KMV = ValMarket
    }
    public enum ENatZHsumHAV  // 1762 = Sort 'Immobilien'
    {
        /// <summary>
        /// Each value is 1761 minus the position number in its name: Pos1762 = 1761 - 1762 = -1 and
        /// Pos1766 = -5.
        /// </summary>
        Pos1762 = -1, Pos1763 = -2, Pos1764 = -3, Pos1765 = -4, Pos1766 = -5
    }
    /// <summary>
    /// Values count down by one in declaration order, not by position number, so Pos3130 follows
    /// Pos3102 as -4.
    /// </summary>
    public enum ENatZHsumHKB  // 3100 = Gruppe 'Bankguthaben'
    {
        Pos3100 = -1,  // Sort Bank = Gruppe
        Pos3101 = -2,  // Sort Andere = Blau
        Pos3102 = -3,  // Sort Mobile = Blau
        Pos3130 = -4,  // Sort Schulden = Gruppe
        Pos3131 = -5,  // Sort Bank = Schwarz
        Pos3132 = -6,  // Sort Andere = Schwarz
        Pos3133 = -7, // Sort Mobile = Schwarz
        /// <summary>
        /// Netto1 to Netto3 take -1 to -3, and Betrag1 to Betrag4 take -4 to -7.
        /// </summary>
        Netto1 = Pos3100, Netto2 = Pos3101, Netto3 = Pos3102, Betrag1 = Pos3130, Betrag2 = Pos3131, Betrag3 = Pos3132, Betrag4 = Pos3133
    }
    /// <summary>
    /// Private is 0 and None is 2, so a default or zero-initialised value is Private, not None.
    /// Owned, ImmoLand and LandRealEst follow as 3 to 5.
    /// </summary>
    public enum EOwnType_ZHN_EST : byte
    {
        Private, Business,
        None, Owned, ImmoLand, LandRealEst
    }
    public enum EPrsZHL  // Neue ESTV Steuererklärung 2023
    {
        None = 0,
        /// <summary>
        /// The numbers 1, 2, 5 and 6 and the run LastTaxFederal = 34 through TaxCityEnd = 58 equal
        /// the same-named EPrsZHN members, so each shared field has one number in both enums.
        /// </summary>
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
        TaxCityStart, TaxCityEnd,
        /// <summary>
        /// 59 is PrvDomicile here but TaxTimeDays in EPrsZHN, so the two enums part ways from 59
        /// on.
        /// </summary>
        PrvDomicile = 59, PrvAuthority,
        /// <summary>
        /// The representative block sits at 70-79 here and at 60-69 in EPrsZHN, ten apart. Each
        /// block skips the number before RepUID: 78 here, 68 there.
        /// </summary>
        RepCompany = 70, RepName, RepStreet, RepStreetNo, RepZip, RepCity, RepMail, RepPhone, RepUID = 79,
        /// <summary>
        /// From Nr = 80 every member is implicit, so adding or removing one shifts every later
        /// value up to TAX_BRUTTO_DBST_TARIFE.
        /// </summary>
        Nr, Info, GebOrt, SurVal, persNm, persVn, AuslOrt, AuslPLZ, GebJahr, GebName, PerMale, RefMail, RefName, WohnOrt, Zusatz1, Zusatz2, Zusatz3,
        Zusatz4, Zusatz5, Zusatz6, Zusatz7, Zusatz8, persBlz, persBnk, persFin, persKt1, persKt2, AuslLand, AuslName, FlexHeft, GebDatum, IsHeader,
        RefPhone, Reserve1, Reserve2, Reserve3, Reserve4, SchuldKZ, TaxFedNo, persStkr, Bemerkung, DatumOrtg, Heimatort, PerFemale, SchuldOrt,
        persLoeAw, AuslEinzug, Bemerkung2, CompLocXid, CompLocZip, CompRidTid, FormOrgKey, GebVorname, PerUnknown, PersonFlag, SchuldName, WJ_Ende__1,
        WJ_Ende__2, WJ_Ende__3, ATUNummer__, AuslStrasse, AuslVertrag, AuslVorname, CompLocCity, FA_Bezirk_1, FA_Bezirk_2, FA_Bezirk_3, FA_Bezirk_4,
        FA_Bezirk_5, FA_Bezirk_6, KoerperHeft, KoerperLine, KoerperPage, SchuldZweck, SterbeDatum, WJ_Beginn_1, WJ_Beginn_2, WJ_Beginn_3,
        CompLocBuild, CompNameHead, DatumSteuer_, FlexHeftLine, FlexHeftPage, SchuldBetrag, SteueramtOrt, SteueramtPLZ, SteueramtWeg, CompLocStreet,
        SchuldFixEnde, SchuldStrasse, SchuldVertrag, SchuldStartDat, SchuldVerzicht, SchuldZuLasten, SchuldAnschrift, SchuldZuGunsten,
        SteueramtZusatz, SchuldLoeschungG, TAX_BRUTTO_DBST_TARIFE,
        P1 = ManualPrs, P2 = ManualAdr, P1Name = CompanyName, TaxBfs = TaxCityBfs, InterimTax = TaxIsInterim, TaxResidZip = AdrZip,
        UIDNummer__ = UIDNumber, SecondaryTax = IsSideDomicile, TaxResidCity = AdrTown, TaxResidCtry = AdrCountry, TaxResidPost = AdrPostBox,
        /// <summary>
        /// P1_ZIP_CODE_2 and P1_ADDRESS_2_ACTIVE take whatever number EPrsZHN gives its members of
        /// those names. They follow any reordering of EPrsZHN and may share a number with an
        /// EPrsZHL member that already holds it.
        /// </summary>
        P1_ZIP_CODE_2 = (int)EPrsZHN.P1_ZIP_CODE_2, TaxResidBuild = AdrBuilding, TaxResidRegion = AdrRegion, TaxResidStreet = AdrStreet,
        SteuerVertreter = KeyTaxRep, P1_ADDRESS_2_ACTIVE = (int)EPrsZHN.P1_ADDRESS_2_ACTIVE
    }
    public enum EPrsZHN  // Neue ESTV Steuererklärung 2021
    {
        None = 0,
        ManualPrs = 1, ManualAdr, HasTaxRep = 5, KeyTaxRep, 
        PrsMarital = 10, MaritalDate, IsSameSex, IsMarried, MergeNames, SwapNames, TxtMarital, FrmHideSalut, DocHideSalut,
        /// <summary>
        /// FirstName = 21 is followed by LastName = 23, MaidenName = 24 and BirthDate = 26, which
        /// leaves 22 and 25 unassigned.
        /// </summary>
        CanTaxParents = 20, FirstName, LastName = 23, MaidenName = 24, BirthDate = 26, Confession, SSNumber, NamePrefix,
        WorkPhone = 31, CellPhone, MailAdr, LastTaxFederal, LastTaxState, TaxIsInterim = 36, TaxTimeFrom, TaxTimeTo, TaxCityBfs, TaxCitySection,
        IsSideDomicile, RegNumber, PidNumber, SteAccess,
        AdrCountry = 45, AdrRegion, AdrZip, AdrTown, AdrStreet, AdrBuilding, AdrPostBox, AdrManualZip,
        AdrIsCareOf, AdrCareOf, VatAccIban, VatAccHolder,
        TaxCityStart, TaxCityEnd, TaxTimeDays,
        RepCompany = 60, RepName, RepStreet, RepStreetNo, RepZip, RepCity, RepMail, RepPhone, RepUID = 69,
        Owner, P0055, P0056, P0057, P0058, PRSNR, pn001, HVP00A, HVP1A2, HVPChA, Spouse, in_gpe, in_lpe, ELoaded, ERZweit, RefMail, RefName, TaxBase,
        YearDep, EPerson0, EPerson1, Employer, HfAdrMar, IsHeader, RefPhone, Taxpayer, P1_STREET, CompLocZip, CompRidTid, ContEmpChi, ContEmpSup,
        FormOrgKey, IhrZeichen, NbrParents, P1_TEXT_C1, P1_TEXT_C2, P1_TEXT_P1, P1_TEXT_P2, Profession, in_gpe_dap, in_lpe_dap, CompLocCity,
        EDefinitive, EEtiquettes, IsSinglePrs, NbrPartners, P1_MR_MRS_2, P1_STREET_2, P1_ZIP_CODE, dpvStateTax, CompLocBuild, CompNameHead,
        P1_COMPANY_1, P1_COMPANY_2, P1_STREET_NO, _013_PrsInSB, _036_SP1_EAI, _059_SP2_EAI, CompLocStreet, P1_COMPANY_ID, P1_ZIP_CODE_2,
        C_HAS_TAX_FORM, P1_LAST_NAME_2, P1_NATIONALITY, P1_STREET_NO_2, P2_INDEPENDENT, REP_FIRST_NAME, EConfessionMain, P1_BORDER_CLASS,
        P1_FIRST_NAME_2, P1_MUNICIPALITY, ptgRelGlobalTax, P1_PARENT_ABROAD, P1_PURCHASE_DATE, ptgRelTariffCorp, ptgRelTariffPers, ptgRelTariffPriv,
        P1_CLAIM_LUMP_SUM, P2_CLAIM_LUMP_SUM, ERZweitPflegeParam, inpStateAssetOwner, P1_ADDRESS_2_ACTIVE, C_IS_CANTON_RESIDENT, P1_LONGTERM_ILL_CARE,
        ZHN_1_TaxAmountSavings, P1_FOREIGN_HOME_ADDRESS, P1_PERMANENTLY_DISABLED, P1_HOMETOWN_MUNICIPALITY_ID, ZHN_2_TaxAmountReintegration,
        P1 = ManualPrs, P2 = ManualAdr, Ahv12 = SSNumber, P1Last = LastName, PidKey = PidNumber, REP_ID = RepUID, TaxBfs = TaxCityBfs,
        /// <summary>
        /// P1Bdate and P2Bdate both alias BirthDate, as P1_BIRTH_DATE does, so all three names give
        /// the same value for either person.
        /// </summary>
        Address = AdrTown, Marital = PrsMarital, P1Bdate = BirthDate, P1First = FirstName, P1_IBAN = VatAccIban, P2Bdate = BirthDate,
        PinCode = SteAccess, TaxDays = TaxTimeDays, P1Prefix = NamePrefix, P1SocSec = SSNumber, P1_EMAIL = MailAdr, TaxAdmNo = RegNumber,
        TaxTime1 = TaxTimeFrom, TaxTime2 = TaxTimeTo, P1_MR_MRS = NamePrefix, REP_EMAIL = RepMail, REP_PHONE = RepPhone, TaxAdmPin = SteAccess,
        /// <summary>
        /// Many aliases name one field. MoveInDate, TaxTime1, P1_ARRIVAL_DATE and
        /// SteuerzeitVonDatum are all TaxTimeFrom = 37. InterimTax, TaxInterim, PartialYear,
        /// MovedDuringYear and P1_WITHHOLDING_TAX are all TaxIsInterim = 36.
        /// </summary>
        TaxBfsSec = TaxCitySection, CivilState = PrsMarital, CommuneBfs = TaxCityBfs, InterimTax = TaxIsInterim, MoveInDate = TaxTimeFrom,
        REP_STREET = RepStreet, TaxInterim = TaxIsInterim, C_DEPUTY_ID = KeyTaxRep, CivilStatus = PrsMarital, MoveOutDate = TaxTimeTo,
        PartialYear = TaxIsInterim, TaxResidZip = AdrZip, C_IS_MARRIED = IsMarried, InterimUntil = TaxTimeTo, P1_DAY_COUNT = TaxTimeDays,
        P1_LAST_NAME = LastName, REP_ZIP_CODE = RepZip, SecondaryTax = IsSideDomicile, TaxResidCity = AdrTown, TaxResidCtry = AdrCountry,
        TaxResidPost = AdrPostBox, P1_BIRTH_DATE = BirthDate, P1_FIRST_NAME = FirstName, REP_LAST_NAME = RepName, REP_STREET_NO = RepStreetNo,
        TaxResidBuild = AdrBuilding, ZhsAccessCode = SteAccess, PartnerMarried = IsMarried, TaxResidRegion = AdrRegion, TaxResidStreet = AdrStreet,
        MovedDuringYear = TaxIsInterim, P1_ARRIVAL_DATE = TaxTimeFrom, P1_MARITAL_TEXT = TxtMarital, P1_MOBILE_PHONE = CellPhone,
        REP_MUNICIPALITY = RepCity, C_CAN_TAX_PARENTS = CanTaxParents, P1_DEPARTURE_DATE = TaxTimeTo, P1_MARITAL_STATUS = PrsMarital,
        P1_MUNICIPALITY_ID = TaxCityBfs, P1_WITHHOLDING_TAX = TaxIsInterim, SteuerzeitBisDatum = TaxTimeTo, SteuerzeitVonDatum = TaxTimeFrom,
        C_HAS_REPRESENTATIVE = HasTaxRep, P1_CH_CHURCH_TAX_CODE = Confession
    }
    public enum ERefType : byte  // Text Reference Type
    {
        /// <summary>
        /// ManValue = 0 is the default; GetValue, SetValue and LstValue follow as 1 to 3.
        /// </summary>
        ManValue = 0, GetValue, SetValue, LstValue
    }
    public enum ETaxAccSource : byte  // Financial Year Income + Wealth
    {
        Input, Accounting,
        /// <summary>
        /// SKD = 2 follows Accounting = 1, and Input = 0 is the default.
        /// </summary>
        SKD
    }
    public enum ETaxAdrFld : int      // Address Fields on Documents and Forms !
    {
        /// <summary>
        /// Every member after None = 0 is implicit, starting at NatFull = 1 in declaration order,
        /// so inserting one renumbers every later address field.
        /// </summary>
        None = 0,
        NatFull, NatDocs, NatPx_First, NatPx_Last, NatP1_SSN, NatP1_First, NatP1_Last, NatP2_SSN, NatP2_First, NatP2_Last,
        NatLineNum, NatLineName, LegFull, LegDocs, LegLineNum, LegLineName, 
        TownFull, TownLine, StreetLine, TownOnly, SignLine, NatExpLine1, NatExpLine2, LegExpLine,
        P1, P2, P1_R, P1_ER, P1_HP, P1_ANA, P1_CPC, P1_CPP, P1_RFD, P1_RHD, P1_SMP, P1_CLCD, P1_ANAFD, P1_CPACC, P1_CPANT, P1_CPCNB, Prs_MaFr,
        Prs_Name, Prs_JN_VN, P1_DAT_NAT, P2_DAT_NAT, Prs_NamVor, StA_Inhalt, StA_SaKV_BVG, GewaSchuldEnd, KoerperSchuld, FlexHeftSchuld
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
        /// <summary>
        /// Init aliases Ready = 1, not DataInit = 7. End aliases Closed = 4 and Modified aliases
        /// Dirty = 2. DataInit is the last and highest value.
        /// </summary>
        None = 0, Ready, Dirty, Blocked, Closed, PdfPersistBagsOnly, PlainPersistBags,
        DataInit,
        End = Closed, Init = Ready, Modified = Dirty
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
        /// <summary>
        /// As in ETaxIncomeInput and ETaxPgyInput, Detail = 1 and the input kinds follow from 2,
        /// while None stays 0.
        /// </summary>
        None = 0, Detail = 1, Rent, Cost, Morgage
    }
    public enum ETaxFoodCatering : byte  // Food At Enterprise
    {
        None, Partial, Full, Shift,
        Income
    }
    public enum ETaxFormCode      // Tax Main Form Page Codes
    {
        /// <summary>
        /// AA = 2000, then AB = 2011, with each later letter code one higher up to AV = 2031. AX =
        /// 2032 and AZ = 2034 restate their implicit numbers, and there is no AW. The two long Form
        /// names follow AZ as 2035 and 2036. NULL = 0 is the default value and is distinct from AA.
        /// </summary>
        AA = 2000, AB = 2011, AC, AD, AE, AF, AG, AH, AI, AJ, 
        AK, AL, AM, AN, AO, AP, AQ, AR, AS, AT, AU, AV, AX = 2032, AY, AZ = 2034,
        Form15_ZHN_X0184_XVIII_DuB, Form24_ZHN_X0184_XV_DUD_2020, NULL = 0
    }
    public enum ETaxFrmDisplay : int  // Form Page Display
    {
        /// <summary>
        /// The twelve pages run from TaxForm = 1 to TaxCH_LegBoards = 12. The alias names only
        /// point into that range, many of them at TaxForm, so ToString on 1 may return one of those
        /// aliases instead of TaxForm.
        /// </summary>
        None = 0,
        TaxForm, TaxZH_NatPersonal, TaxZH_NatProgeny, TaxZH_NatIncome, TaxCH_NatValor, TaxZH_NatEstate, TaxZH_NatDebits,
        TaxZH_LegPersonal, TaxZH_LegIncome, TaxZH_LegAmort, TaxZH_LegAccrual, TaxCH_LegBoards,
        Tax = TaxForm, ZHL = TaxZH_LegPersonal, Data = TaxForm, Form = TaxForm, Full = TaxForm, Head = TaxForm, Main = TaxForm,
        Tbl2 = TaxZH_NatProgeny, Vbox = TaxForm, View = TaxForm, Forms = TaxForm, Input = TaxForm, Multi = TaxForm, Right = TaxForm, Sheet = TaxForm,
        Table = TaxForm, Dialog = TaxZH_NatIncome, DocWnd = TaxForm, Rights = TaxZH_LegAmort, UsrGrd = TaxForm, Content = TaxForm,
        Credits = TaxCH_LegBoards, Default = TaxForm, Depsits = TaxZH_LegAccrual, StpView = TaxForm, Summary = TaxForm, TFD_A5P = TaxForm,
        Virtual = TaxForm, Document = TaxForm, FormPane = TaxForm, Standard = TaxForm, SubTable = TaxForm, FormTable = TaxForm, LabelData = TaxForm,
        NamePrint = TaxForm, OneOfMany = TaxForm, TblFrmSum = TaxZH_NatDebits, AnlPrcAmnt = TaxForm, OutputText = TaxForm, PeriodView = TaxForm,
        Sequential = TaxForm, TaxForm1of1 = TaxForm, frm_ZHL_INC = TaxZH_LegIncome, ALLEIN_P1_P2 = TaxZH_NatPersonal, FormAndTable = TaxForm,
        FormFragment = TaxForm, FormWithTable = TaxForm, NormalTabPage = TaxForm, DocumentLstZHN = TaxCH_NatValor, EFO_DisplayTbl = TaxForm,
        Form_Leg_Amort = TaxZH_LegAmort, Form_Nat_Valor = TaxCH_NatValor, Form_Leg_Boards = TaxCH_LegBoards, Form_Leg_Income = TaxZH_LegIncome,
        Form_Nat_Debits = TaxZH_NatDebits, Form_Nat_Estate = TaxZH_NatEstate, Form_Nat_Income = TaxZH_NatIncome, Form_Leg_Accrual = TaxZH_LegAccrual,
        Form_Nat_Progeny = TaxZH_NatProgeny, Form_Leg_Personal = TaxZH_LegPersonal, Form_Nat_Personal = TaxZH_NatPersonal,
        GrundstückswertDaten = TaxZH_NatEstate, ViewWithPrintPreview = TaxForm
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
        None, Main, Side,
        EMP_EMPLOYEE, SelfEmployed, NonSelfEmployed
    }
    public enum ETaxLandInLaw : byte  // Land / Forest Inlaw Status
    {
        None, InLawTake, InLawGive,
        InLaw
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
        /// Income = 1 and Revenue = 2 are written in hex, but the enum has no [Flags] attribute.
        /// ToString of 3 therefore prints the number 3 rather than a combined name.
        /// </summary>
        None = 0x00, Income = 0x01, Revenue = 0x02
    }
    public enum ETaxMotoJourneys : byte  // Road home journeys
    {
        /// <summary>
        /// JRN_ONEWAY comes after FourWays as 3, so the values are not ordered by journey count.
        /// </summary>
        None, TwoWays, FourWays,
        JRN_ONEWAY
    }
    public enum ETaxMotoOwner : byte  // Vehicle property types
    {
        None, Private, Leasing, Business
    }
    public enum ETaxMotoVehicle : byte  // Vehicle registration type
    {
        None, Auto, Bike,
        Velo, CarBike
    }
    public enum ETaxPensumDays : byte    // Working Pensum <--> Number of Days on Enterprise/Office !!
    {
        /// <summary>
        /// Each DaysN has the value N, so (int)Days3 is 3 and the cast gives the day count
        /// directly; None = 0.
        /// </summary>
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
        /// <summary>
        /// Documents aliases DocMissing = 0, the default tab value; Base = 2.
        /// </summary>
        DocMissing = 0, XmlErrors,
        Base,
        Documents = DocMissing
    }
    public enum ETaxRentRate : byte // Accomondations Received
    {
        /// <summary>
        /// Each value is the percent in its name, from 0x28 = 40 to 0x64 = 100, so an int cast
        /// gives the rate in percent. A value in between, such as 50, still casts but has no name.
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
        /// <summary>
        /// Here and in ETaxTariffZH, None and NONE are both 0, so the default value has two names.
        /// The tariffs themselves are 1 and 2.
        /// </summary>
        None = 0, A, V, NONE = None
    }
    public enum ETaxTariffZH : int
    {
        None = 0, GT, VT, NONE = None
    }
    public enum ETaxValorInput : int  // Valor Input Details
    {
        /// <summary>
        /// After Account = 1 every member is implicit, so Fonds is 6 and Brutto_Calculator_V2 is
        /// 11.
        /// </summary>
        None = 0, Account = 1, Valor, MTBond, Bullion, SBE,
        Fonds, Manual_Input_V1, xtInputMethBoth, Netto_Calculator_V2, Show_Calculation_V2, Brutto_Calculator_V2
    }
    public enum ETaxViewPage : int  // View Pages
    {
        /// <summary>
        /// Page1 is 0, so PageN has the value N - 1; Page4 is 3.
        /// </summary>
        Page1, Page2, Page3, Page4
    }
    public enum ETaxViewType : int  // View Contents
    {
        None = 0, TaxForm, PdfForm, DocFile, UsrFile, Outputs,
        /// <summary>
        /// View aliases TaxForm = 1, Printer aliases PdfForm = 2 and NatLegDocuments aliases
        /// DocFile = 3. Outputs = 5 has no alias.
        /// </summary>
        Doc = DocFile, Frm = TaxForm, Pdf = PdfForm, Usr = UsrFile, View = TaxForm, Printer = PdfForm, NatLegDocuments = DocFile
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
        /// <summary>
        /// The primary tables run from TblAAB = 1 to ZusammenstellungNichtselbst_StfAnteil in one
        /// implicit sequence. Every name from HS onward reuses one of them, often several per
        /// table: TblAAB is also DepAAB, Beteil1 and ztID_STL_HAA.
        /// </summary>
        None,
        TblAAB, TblARA, TblARP, TblAVR, TblHVL,
        TblFBT, TblFBK, TblIKW, TblIKE, TblIKA, TblFHI, TblHDZ, TblFEK, TblHVS,
        TblH03, TblH11, TblR25,
        TblSTFB, TblSTFN, TblSTFC,
        QRV1, _HZR, Worker, STFB_Krdt, ztID_KOV_HVR, dbCompanyActivity, dbVariationsAnalysis, ZusammenstellungNichtselbst_StfAnteil,
        HS = TblHVS, DIR = TblAVR, HIA = TblIKA, HIE = TblIKE, HIW = TblIKW, Null = None, STFB = TblSTFB, STFN = TblSTFN, DepAAB = TblAAB,
        DepARA = TblARA, DepARP = TblARP, AKP_FEK = TblFEK, Beteil1 = TblAAB, ResEBAA = TblARA, FBT_Calc = TblFBT,
        LoanEBAA = TblARP, STFC_Calc = TblSTFC, SharePaper = TblH03, Tbl_TblFHI = TblFHI, Tbl_TblH11 = TblH11, FBT_Addition = TblFBK,
        I_115_Tb_CAK = TblH03, dbStatistics = TblIKE, ztID_ABV_FHI = TblFHI, ztID_ABV_HDZ = TblHDZ, ztID_KOV_HVL = TblHVL, ztID_STL_HAA = TblAAB,
        ztID_STL_HAP = TblARP, ztID_STL_HAR = TblARA, I_116_Tb_CFAM = TblH11, I_117_Tb_CANL = TblR25, Tbl_HvlBauArt = TblHVL, dtdProvisions = TblIKW,
        Investitionen_FBT = TblFBT,
        FBE = TblFBK, HXE = TblFBT
    }
    public enum ETblZHN
    {
        None,
        TblPGY, TblPGYCARE, TblPGYALIR, TblPGYALIP, TblPGYSUPP, LstPGYINH, LstPGYOUT, LstSUPINH, LstSUPOUT,
        TblINC, TblINCMCOST_m, TblINCMCOST_f, TblINCSCOST_m, TblINCSCOST_f, LstINCMAIN, LstINCWEEK, LstINCMOTO, LstINCFABI, LstINCSIDE,
        /// <summary>
        /// LstMORG = 23 skips 22, so LstDBT = 24 through LstQBP = 28 line up with the aliases
        /// Tbl0024, Tbl0026, Tbl0027 and Tbl0028. No Tbl0025 is declared for TblICT = 25. From
        /// TblEST on, the numbering is implicit again.
        /// </summary>
        TblWBK, TblDBTP, LstMORG = 23, LstDBT, TblICT, LstWVX, LstWDA, LstQBP, LstQBB,
        TblEST, TblESTRENT, TblESTCOST, TblESTMORG, LstESTIKA,
        TblEAI, TblERP, TblEEO, TblEFK, TblEKA, TblARL, TblAVS, TblAVW, TblAPP, TblAGZ,
        TblVBM, TblVLV, TblVFZ, TblVKL, TblVEE, TblVEA,
        TblMSE, TblMEK, TblFENLEVEL,
        TblHAA, TblARA, TblARP, TblHAU, TblHAD, TblHKK, TblHKB,
        TblOWN,
        ALM, CPY, CZV, ECX, ExC, ExR, ACCC, EST4, HBA2, LIB1, LIB2, LIB3, LIBQ, NRIp2, Income, PflKid, HFADTAB, HFBDTAB, SSO_HAR, SSO_KAR, IncTitle,
        PdtTable, VORSORGE, ZHN_6338, ZHN_Summ, _003_ALI, _015_IkL, _019_GaP, _032_KhL, VAL_Valor, ZfpgBelast, _053_EKA7P1, tblZHN_F40G, NatKKTabelle,
        NatWMTabelle, TBL_ZPS2_KIN, _035_EAI8_P1, _030_ERP38_P1, _036_ERP9I_P2, LIEGENSCHAFTEN, LIEGENSCHAFTEN_ERTRAEGE, LIEGENSCHAFTEN_UNTERHALT,
        _16_Hbk_EinkommenBerufsbedingt, _18_HBA_TotalMotoriserterVerkehr, _17_Hbk_EinkommenPrivat_Und_Nebenerwerb,
        /// <summary>
        /// Aliases can gather many names on one table: TblHAA is also ABW, SSO_HAA, HN_54_AAB and
        /// AmortizationInventionSheetA, and RBP and APP are both TblAPP.
        /// </summary>
        ABW = TblHAA, AGZ = TblAGZ, APP = TblAPP, ARL = TblARL, AVS = TblAVS, AVW = TblAVW, DBT = TblHAD, EKA = TblEKA, ERP = TblERP, EST = TblEST,
        INC = TblINC, MEK = TblMEK, MSE = TblMSE, OWN = TblOWN, RBP = TblAPP, VBM = TblVBM, VEA = TblVEA, VEE = TblVEE, VFZ = TblVFZ, VKL = TblVKL,
        VLV = TblVLV, EST0 = TblEST, EST1 = TblESTRENT, EST2 = TblESTCOST, EST3 = TblESTMORG, KWBK = TblWBK, Child = TblPGY, SteMek = TblMEK,
        SteMsv = TblFENLEVEL, SteVbm = TblVBM, SteVea = TblVEA, SteVee = TblVEE, SteVkl = TblVKL, SteZhD = TblVFZ, FAS_FIA = TblVKL, HFE_CST = TblEAI,
        HFE_EKA = TblEKA, HFE_IFS = TblEFK, HFE_IFX = TblEEO, MCHNICT = TblICT, SSO_HAA = TblHAA, SSO_HAU = TblHAU, Tbl0024 = LstDBT,
        Tbl0026 = LstWVX, Tbl0027 = LstWDA, Tbl0028 = LstQBP, FENLEVEL = TblFENLEVEL, INC_Tips = TblINC, PGY_aliP = TblPGYALIP, PGY_aliR = TblPGYALIR,
        RSST85h0 = TblARA, RSST86h0 = TblARP, RSST88h0 = TblHAU, ZHKTRHKB = TblHKB, ZHN_ERP1 = TblEAI, ZHN_ERP2 = TblERP, ZHN_ERP3 = TblEEO,
        ZHN_ERP4 = TblEFK, _048_VKL = TblVKL, ChildCare = TblPGYCARE, HN_16_Wbk = LstINCWEEK, HN_54_AAB = TblHAA, SchuldLst = LstDBT,
        ERP_Erwerb = TblERP, HN_19_Werb = LstINCSIDE, PGY_Person = TblPGY, TABREFNULL = None, VM_ZHN_VEA = TblVEA, VM_ZHN_VEE = TblVEE,
        VM_ZHN_VFZ = TblVFZ, VM_ZHN_VKL = TblVKL, VM_ZHN_VLV = TblVLV, AGZ_Ausweis = TblAGZ, AVS_Abzuege = TblAVS, TbHfPgyAliP = TblPGYALIP,
        TbHfPgyAliR = TblPGYALIR, TbHfPgyCare = TblPGYCARE, TbHfPgyMain = TblPGY, TbHfPgySupp = TblPGYSUPP, Tbl_ZHN_HKK = TblHKK,
        _039_EFK13A = TblEFK, HN_10_Ausbik = TblINC, HN_11_Ausbil = TblINCMCOST_m, HN_12_Ausbia = TblINCMCOST_f, HN_15_AusbiP = LstINCMAIN,
        INC_MainCost = TblINCMCOST_m, INC_WeekCost = TblINCSCOST_m, Schulden_T02 = TblDBTP, _052_ZHN_MEK = TblMEK, HN_13_AusbilN = TblINCSCOST_m,
        HN_14_AusbiaN = TblINCSCOST_f, INC2_MainCost = TblINCMCOST_f, INC2_WeekCost = TblINCSCOST_f, TbHfPgyInhSib = LstPGYINH,
        TbHfPgyInhSup = LstSUPINH, TbHfPgyOutSib = LstPGYOUT, TbHfPgyOutSup = LstSUPOUT, INC1_LstIncome = LstINCMAIN, Liegenschaften = LstMORG,
        SchuldLst_Morg = LstMORG, FENLEVEL_Miscell = TblFENLEVEL, INC1_LstIncomeFabi = LstINCFABI, INC1_LstIncomeMoto = LstINCMOTO,
        INC1_LstIncomeSide = LstINCSIDE, INC1_LstIncomeWeek = LstINCWEEK, BeteiligungQualifiziert = LstQBB, AmortizationInventionSheetA = TblHAA
    }
    public enum EValType_ZHN_ICT : byte  // Income Value Type
    {
        /// <summary>
        /// Unknown = None restarts the count at 0, so SM needs its explicit 7; left implicit, it
        /// would become 1 and alias Business. HABEW_QST = 8 and VERR_BSTG = 9 follow.
        /// </summary>
        None = 0, Business, Usufruct, Heritage, Gift, QPHold, QBHold, Unknown = None,
        SM = 7, HABEW_QST, VERR_BSTG
    }
    public enum EVatH03Type  // Vat Sales and Debt Per Item Type
    {
        /// <summary>
        /// Each value is the code in its name written in hex, so an int cast gives the code number:
        /// Code1110 = 0x0456 = 1110 and Code5120 = 0x1400 = 5120.
        /// </summary>
        None = 0x0000,
        Code1110 = 0x0456, Code1120 = 0x0460, Code1220 = 0x04C4,
        Code1410 = 0x0582, Code1420 = 0x058C, Code1520 = 0x05F0, Code1720 = 0x06B8, Code1820 = 0x071C,
        Code4110 = 0x100E, Code4120 = 0x1018, Code4220 = 0x107C, Code4410 = 0x113A, Code4420 = 0x1144, Code4520 = 0x11A8,
        Code5110 = 0x13F6, Code5120 = 0x1400
    }
    public enum EVatH11Type  // Vat Invoice Input/Output Type
    {
        /// <summary>
        /// Same scheme as EVatH03Type: Code2150 = 0x0866 = 2150. Code5110 is 0x13F6 in both enums.
        /// </summary>
        None = 0x0000, Code2150 = 0x0866, Code2420 = 0x0974, Code2720 = 0x0AA0, Code5110 = 0x13F6
    }
}

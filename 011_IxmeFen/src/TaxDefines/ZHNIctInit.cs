namespace IxmeFen.TaxDefines {

    /// <summary>
    /// Byte-backed, so values must stay within 0 to 255. None is 0, the default for an unset byte.
    /// </summary>
    public enum EBizForm_ZHN_EST : byte {
      None = 0,
      SteAV_P1,
      SteAV_P2,
      SteAB_P1,
      SteAB_P2,
      DetAB_P1,
      DetAB_P2,
      // the estate statistics' categories 1 to 6 in the order VM_ZHN_EST sums them
      KMV = SteAV_P1, BuHa = SteAV_P2, GEN = SteAB_P1, GE = SteAB_P2, ZFH_G = DetAB_P1, ZFH_Z = DetAB_P2
      }


    /// <summary>
    /// Members 1 to 6 match EBizForm_ZHN_EST by name and value. SteBBB is 7 and SteBBV is 8; adding
    /// them only at the end keeps that match.
    /// </summary>
    public enum EBizForm_ZHN_ICT : byte {
      None = 0,
      SteAV_P1,
      SteAV_P2,
      SteAB_P1,
      SteAB_P2,
      DetAB_P1,
      DetAB_P2,
      SteBBB,
      SteBBV,
      Type_0 = None, Type_1 = SteAV_P1, Type_2 = SteAV_P2, Type_3 = SteAB_P1, Type_4 = SteAB_P2, Type_5 = DetAB_P1, Type_6 = DetAB_P2, Type_7 = SteBBB, Type_8 = SteBBV
      }

    /// <summary>
    /// Columns start at 11. Implicit members follow on: ValStart 12, ValInc 13, up to ValNet 19.
    /// </summary>
    public enum ECol_CHN_AAB : int {
      None,
      PropName = 11,
      ValStart,
      ValInc,
      ValSum,
      ValDec,
      ValBrt,
      ValOff,
      PrcOff,
      ValNet,
      // XXX_NN = the member of value NN; the asset view's names, import names, and TCalc_ZHN_AAB's columns in order
      CST_11 = PropName, CST_12 = ValStart, RWP_13 = ValInc, CST_15 = ValDec, RWP_16 = ValBrt, CST_17 = ValOff, RWP_18 = PrcOff, DIF_19 = ValNet,
      Comment = PropName, CostValueFYBegin = ValStart, Additions = ValInc, Disposals = ValDec, ValueBeforeWriteOff = ValBrt, WriteOffTot = ValOff, PercentageV = PrcOff, ValueFYEnd = ValNet, BasIdx = PropName,
      bezKind = PropName, verArt = ValStart, ansprAb = ValInc, kaseGeld = ValDec, nextKind = ValOff,
      ChildNameFN = PropName, ChildBirthD = ValStart, ChildMonthsC = ValInc, AlimonyAmt = ValSum, BeginIndexI = ValDec, ChildYearsC = ValBrt, ChildMonthsC2 = ValOff, ChildPercC = PrcOff, EndIndexT = ValNet
      }

    public enum ECol_CHN_ARA : int {
      None,
      PropName = 11,
      ValOrg,
      ValTax,
      ValHold,
      PaidFN = PropName, BeginIndexI = ValOrg, EndIndexT = ValTax, TotalAmt = ValHold, bezKind = PropName, orgPflVers = ValOrg, vorPflVers = ValTax, RIST99E = ValTax
      }

    public enum ECol_CHN_ARP : int {
      None,
      PropName = 11,
      ValTax,
      ValHold,
      PaidFN = PropName, BeginIndexI = ValTax, EndIndexT = ValHold, rentAnspr = PropName, zugRentVers = ValTax, zugEigAnlage = ValHold, RIST99B = ValTax
      }

    public enum ECol_CHN_DBT : int {
      None,
      /// <summary>
      /// DocETax is 10, just below the first grid column at 11. Implicit members follow Type: Name
      /// 12, Date1 13, Date2 14, Rate 15.
      /// </summary>
      DocETax = 10,
      Type = 11,             // List
      Name,                 

      Date1,
      Date2,
      Rate,                   // PWeight 
      /// <summary>
      /// Explicit jump to 21, so Interest is 22.
      /// </summary>
      Amount = 21,          
      Interest,               // PWeight
      BAL_21 = Amount, LWB_22 = Interest, Betrag_Hypothek_Grudstueck = Amount, Betrag_Zinsen_Hypothek = Interest, Kontonr = Name, Darlehen = Amount, ZinsBetrag = Interest,
      ChildNameFN = Name, ChildKindR = Type, ChildBirthD = Date1, ChildDeathD = Date2, ChildWeeksK1 = Rate, BeginIndexI = Amount, EndIndexT = Interest, RdoKindR = DocETax,
      SrcContractNr = Type, SrcCreditor = Name, SrcTateFirm = Date1, SrcUntilDate = Date2, SrcMaxValue = Rate, SrcTran_DbtOrRgt = Amount, SrcTran_Code = Interest, Text = DocETax
      }

    public enum ECol_CHN_EST : int {
      None,
      Code = 11,            
      Country,              // List
      /// <summary>
      /// The negative value is part of the code. Foreign must stay explicit at 14, because an
      /// implicit member after -13 would get -12.
      /// </summary>
      CtryCode = -13,       // -List

      Foreign = 14,
      Canton,               // List
      Zip,                  // PWeight
      City,                 
      Street,
      Place,

      /// <summary>
      /// Type is 21, then Area 22, DateBuy 23, DateSale 24, Memo 25.
      /// </summary>
      Type = 21,            // List
      Area,                   // PWeight
      DateBuy,
      DateSale,
      Memo,

     IsListed = 27,            // -Virtual
     IsUsuFruct,             // +List -Checked
     IsResidence,            // +List -Checked

     ValSource = 31,           // PWeight
     /// <summary>
     /// After a negative member the next one must be explicit. IsFarming is set to 33, because
     /// implicit it would be -31.
     /// </summary>
     IsDirect = -32,         // -List -Checked
     IsFarming = 33,         // +List -Checked

      //-K
     EdtSimple = 34,           // TwoState Virtual
     /// <summary>
     /// Implicit from EdtSimple = 34: SumSimple 35, ValSimple 36, ValMarket 37.
     /// </summary>
     SumSimple,                // Virtual
     ValSimple,                // Virtual
     ValMarket,                // List -TwoState PWeight


     IsBought = -38,           // - Virtual
     IsSold = -39,

     
      //-K
     IsCostPrint = 40,         // TwoState Virtual
     /// <summary>
     /// From IsCostPrint = 40: IsRentSelf 41, BrtRentSelf 42, SubRentSelf 43, NetRentSelf 44,
     /// RedRentSelf 45.
     /// </summary>
     IsRentSelf,               // List -TwoState

     BrtRentSelf,              // -Virtual PWeight
     SubRentSelf,              // -TwoState PWeight
     NetRentSelf,              // -Virtual
     RedRentSelf,              // PWeight

     TotRentAppt = 48,         // Virtual
     AccRentPrivate = 51,      // PWeight
     /// <summary>
     /// AccRentTrade 52, SumRentPrivate 53, SumRentTrade 54. 55 to 57 are unused before
     /// SumRentOther = 58, and TotRent follows at 59.
     /// </summary>
     AccRentTrade,             // PWeight
     SumRentPrivate,           // Virtual
     SumRentTrade,             // Virtual
     SumRentOther = 58,        // Virtual
     TotRent,                  // Virtual

     //-K
     IsCostFlat = 61,          // Virtual TwoState 
     /// <summary>
     /// SumCostFlat 62, AccCostReal 63, SumCostReal 64. 65 is skipped before TotCost = 66.
     /// </summary>
     SumCostFlat,              // Virtual
     AccCostReal,              // PWeight
     SumCostReal,              // Virtual
     TotCost = 66,             // Virtual

     TotProfit = 67,

     TaxValSrc = 71,           // self List
     /// <summary>
     /// From TaxValSrc = 71: RepPrcSrc 72, RepValSrc 73, RepPrcMain 74, TaxValMain 75, RepValDiff
     /// 76.
     /// </summary>
     RepPrcSrc,                // Virtual PWeight
     RepValSrc,                // PWeight

     RepPrcMain,               // List
     TaxValMain,               // Virtual
     RepValDiff,               // Virtual PWeight

     MorgAmount = 78,          // PWeight
     MorgInterest,             // PWeight 

     // Business
     BizForm = 81,             // List -Autosort
     /// <summary>
     /// From BizForm = 81: BizValStart 82 through BizValOff 86.
     /// </summary>
     BizValStart,            
     BizValIncrease,           // PWeight
     BizValDecrease,           // PWeight
     BizValBrt,                // Virtual
     BizValOff,                // PWeight
     /// <summary>
     /// BizPrcOff is negative, so BizValNet needs its explicit 88. BizTaxValDiff 89, BizTaxValSrc
     /// 90 and BizEstInterest 91 follow from it.
     /// </summary>
     BizPrcOff = -87,          // List Virtual
     BizValNet = 88,           // Virtual
     BizTaxValDiff,            // PWeight
     BizTaxValSrc,             // Virtual
     BizEstInterest,           // Virtual
      // _NN and ColNN_Txt = the member of value NN
      _12 = Country, _15 = Canton, _31 = ValSource, _44 = NetRentSelf, _58 = SumRentOther, _59 = TotRent, _61 = IsCostFlat, _62 = SumCostFlat, _63 = AccCostReal, _64 = SumCostReal,
      _067 = TotProfit, _071 = TaxValSrc, _073 = RepValSrc, _075 = TaxValMain, _076 = RepValDiff, _090 = BizTaxValSrc, Col17_Txt = City, Col18_Txt = Street,
      // import names (SteXTImport.Shape.TLV.EST)
      BEZEICHNUNG = Code, BELEGEN_IM_AUSLAND = Foreign, LAND = Country, KANTON = Canton, ZUGANG = DateBuy, ABGANG = DateSale, POSTLEITZAHL = Zip, ORT = City, STRASSE = Street, NUTZUNG = Type, GESAMTGRUNDSTUECKSFLAECHE = Area,
      R_BEWERTUNG_LAND = IsFarming, MARKTWERT = ValMarket, ERTRAGSWERT = RepValSrc, VERKEHRSWERT = TaxValSrc, SEPARATE_MIETWERTBESTEUERUNG = IsRentSelf, MIETWERTSCHÄTZUNG = BrtRentSelf, TAXACC_SOURCE = ValSource,
      BRUTTOERTRAG_PRIVAT = AccRentPrivate, BRUTTOERTRAG_GESCHAEFTLICH = AccRentTrade, UNTERHALTSKOSTEN_ = AccCostReal, DETAILANGEBEN = IsCostPrint,
      RECHTSFORML = BizForm, VERKEHRSWERT_LJ = BizValStart, VERKEHRSWERT_INC = BizValIncrease, VERKEHRSWERT_DEC = BizValDecrease, VERKEHRSWERT_OFF = BizValOff,
      // TCalc_ZHN_EST's 64 columns: in each run between the negated keys (the negative members, given here as their negation) the count and the cell types
      // match the members (TLine_CHN_EST types Code as EOwnType, CtryCode as string); the bools IsListed/IsUsuFruct/IsResidence stand with the other bools
      SrcCountry = Country, SrcHead = -CtryCode, SrcOkByApp = Foreign, AdmCH = Canton, SrcTextReal = Zip, SrcTextSys = City, GisNewMatter = Street, Owner = Place, SpecialNotice = Type, OwnSFullShare = Area,
      DeliveryDateN = DateBuy, DeliveryDateA = DateSale, Nature = Memo, OwnType = Code, TaxAccSource = ValSource, TaxAccSource_Ok = -IsDirect, Owner_Ok = IsFarming,
      CntDbt_at_def = EdtSimple, CntDbt_at_cde = SumSimple, CntRgt_at_def = ValSimple, CntRgt_at_cde = ValMarket, cntDbt_ok = -IsBought, CntRgt_ok = -IsSold,
      FullPart = IsListed, Out_PP_use_std_calc = IsUsuFruct, Out_SPP = IsResidence, ANF_Whole = IsCostPrint, ANF_Part = IsRentSelf,
      AreaAgri = BrtRentSelf, AreaFrst = SubRentSelf, AreaUnpr = NetRentSelf, AreaTotal = RedRentSelf, Gis = TotRentAppt, LandNr = AccRentPrivate, ObjectNrBase = AccRentTrade, ObjectNrOld = SumRentPrivate, RegNr = SumRentTrade, Model = SumRentOther, BuildY = TotRent,
      Rented = IsCostFlat, RentYearly = SumCostFlat, ValueTax = AccCostReal, ValueRent = SumCostReal, ValueBase = TotCost, ObjectNr = TotProfit, ValueLand = TaxValSrc, ValueBuild = RepPrcSrc, ValueAgri = RepValSrc, ValueFrst = RepPrcMain, ValueUnpr = TaxValMain, ValueTotal = RepValDiff,
      Stat_Eigenbedarf_y = MorgAmount, Stat_Eigenbedarf_n = MorgInterest, StartAgr = BizValStart, EndAgr = BizValIncrease, EndDelegate = BizValDecrease, WeightStd_2 = BizValBrt, Mass = BizValOff,
      Up_CoorX = -BizPrcOff, Up_CoorY = BizValNet, Up_Height = BizTaxValDiff, Up_Perimeter = BizTaxValSrc, Up_Area = BizEstInterest, AreaMoreHalf = Code, TableEntStatusEnumEst = BizForm,
      // VM_ZHN_EST's statistics columns and totals, none of which TCalc_ZHN_EST has a column for
      EntManageType = 101, EntgPersons = 102, EntTaxableRentalUnits = 103, EntDesirableAreaValue = 104, EntTotHouseAndGround = 105, StatEstateValue = 106, EstValueCorrectAreaSum = 107, EstValueCorrectTotSum = 108,
      l2_n = 109, l9_n = 110, l9_4_n = 111, l9_5_n = 112, l9_7_n = 113, l9_10_n = 114, l9_11_n = 115, z9_10_n = 116, z9_11_n = 117, w8_n = 118, x2_n = 119, x7_n = 120, x8_n = 121, CurTot = 122, AdresseTxt = 123
      }

    public enum ECol_CHN_ESTcost : int {
      None,
      Date = 11,              
      Type,                   // List
      Recipient = 14,             
      Invoice = 16,            // PWeight
      Percent,
      Invest,                  // PWeight
      Deduct,                  // PWeight
      /// <summary>
      /// Recipient 14 and Invoice 16 leave gaps; Percent 17, Invest 18, Deduct 19. ValNetCalc is
      /// the only negative member.
      /// </summary>
      ValNetCalc = -20,                 // Virtual PWeight
      DATES = Date, KINDOFCOST = Type, NAMECS = Recipient, AMOUNTCS = Invoice, PERCENTAGECS = Percent, DEDUCTION = Deduct, y8_n = Invoice, z2_n = Invest, z3_n = Deduct,
      SrcClosureDate = Date, SrcTran_Code = Type, SrcTran_Text = Recipient, SrcTriggerId = Invoice, Tran_Coeff = Percent, Tran_VFactor = Invest, Tran_VPerm = Deduct, CostI = -ValNetCalc
      }

    public enum ECol_CHN_ESTrent : int {
      None,
      Level = 11,              // List
      /// <summary>
      /// Space is 12, then a jump to Name = 14 and Duration = 16; Private 17, Trade 18.
      /// </summary>
      Space,                   // List
      Name = 14,
      Duration = 16,
      Private,                 // PWeight
      Trade,                 
      ETAGE = Level, ROOM = Space, RENTER = Name, PERIOD = Duration, PRIVAAT = Private, GESCHAFTLICH = Trade, y8_n = Duration, z2_n = Private, z3_n = Trade,
      SrcContractNr = Level, SrcAutor = Space, SrcBeneficiary = Name, SrcCode = Duration, SrcRegime = Private, SrcRight = Trade
      }

    public enum ECol_CHN_ICT : int {
      None,
      IsDocETax      =   -9,   // -Hide     made id -9 as should not be in the saved data.

      DocETax        =   10,   // - Hide

      KeyInput       =   11,   // + Hide HCS 
      /// <summary>
      /// KeyType is 12. 13 is unused, then KeyCode 14, KeyBizForm 15, IsOverwrite 16, matching the
      /// explicit IsSavings = 17 that follows.
      /// </summary>
      KeyType,                 // HRI JANUARAPRIL
      KeyCode        =   14,   // HRI Numb HCS
      KeyBizForm,              // HRI NameSteAV_P1 ParamId(int)

      IsOverwrite,             // REG ValOverwrite IxmeFenValueType.TDatetime

      IsSavings      =   17,
      IsExternal     =   18,
      TxtMemo        =   19,

      ValorSearch    =  -20,   // -Visible virtual isnotmanual

      KeyTitle       =   21,
      TxtTitle,              
      KeyCurrency    =   24,
      ValNominal     =   25,   // PWeight  VU Not (ProtoLine is Title || KeyType==FCU || KeyType==FCB || KeyType==QCA || KeyType==QCB || KeyType==QSG)
      /// <summary>
      /// Implicit after ValNominal = 25: ValCount 26, PrcInterest 27. 28 is skipped before
      /// PrcPartP2 = 29.
      /// </summary>
      ValCount,                // PWeight  VU Not (ProtoLine is Title || KeyType==SKF || KeyType==QSG || KeyType==QCA || KeyType==QCB ) // see also KeyTitle
      PrcInterest,             // PWeight + Info
      PrcPartP2      =   29,   // PWeight
      TaxValue       =   31,
      /// <summary>
      /// From TaxValue = 31: TaxIncA 32, TaxIncB 33, TaxIncTot 34. FCIncA and FCIncB likewise take
      /// 42 and 43.
      /// </summary>
      TaxIncA,
      TaxIncB,
      TaxIncTot,
      TaxIncFree     =   38,   // free
      FCValue        =   41,
      FCIncA,
      FCIncB,
      FCRate         =   48,

      TitDescription =   51,   // PWeight
      /// <summary>
      /// TitPercent 52, TitValue 53. After TitDateStart = 57, TitDateEnd is 58 and TitDatePay 59.
      /// </summary>
      TitPercent,              // PWeight
      TitValue,                // PWeight
      TitDateStart   =   57,
      TitDateEnd,

      TitDatePay,              // PWeight
      DA1Country     =   61,
      /// <summary>
      /// From DA1Country = 61: DA1Percent 62, DA1ValueTax 63, DA1HoldUSA 64.
      /// </summary>
      DA1Percent,              // PWeight
      DA1ValueTax,             // PWeight
      DA1HoldUSA,              // PWeight
      DA1IncType     =   68,   // PWeight

      QBPercent      =   71,   // PWeight
      /// <summary>
      /// Implicit from QBPercent = 71: QBRateState 72, QBRateFederal 73, QBBNominal 74, QBBEquity
      /// 75.
      /// </summary>
      QBRateState
     ,QBRateFederal

     ,
      /// <summary>
      /// StockIsActive below is 80, so StockCount0 to 5 take 81 to 86. StockDate0 to 5 take 91 to
      /// 96, keeping index n at base plus n.
      /// </summary>
      QBBNominal        // VU (ProtoLine>=KeyType_QBC && ProtoLine<=KeyType_QBF)
     ,QBBEquity         // VU (ProtoLine>=KeyType_QBC && ProtoLine<=KeyType_QBF)

      //K
     ,StockIsActive  =  80   // -Redirect(TwoState) Selfdo KeyType_QSG
     ,StockCount0
     ,StockCount1
     ,StockCount2
     ,StockCount3
     ,StockCount4
     ,StockCount5

     ,StockDate0     =  91
     ,StockDate1
     ,StockDate2
     ,StockDate3
     ,StockDate4
     ,StockDate5

      //K
     ,SbeIsActive    = 100
     ,SbeCompanyName
     ,SbeCapital
     ,SbeReserves
     ,SbeValFwd
     ,SbeValOther       //VU
     ,SbeBrtSubstVal
     ,SbeAdjSubstVal
     ,SbeNetSubstVal    //VU

     ,SbeCYEndYear     = 111
     ,SbeCYBrtProfit
     ,SbeCYAdjProfit    //VU
     ,SbeCYNetProfit    //VU

     ,SbePYEndYear     = 121
     ,SbePYBrtProfit
     ,SbePYAdjProfit    //VU
     ,SbePYNetProfit    //VU

     ,SbeInterest      = 131
     ,SbeShareCount    = 132
     ,SbeAvgProfit
     ,SbeCapProfit
     ,SbeValCompany
     ,SbeNomShare
     ,SbeBrtShare
     ,SbeAdjShare
     ,SbeNetShare
     ,SbeNetValue

     ,KeyValorVM     =  -151
     ,PrintOcrHead   =  -152
     ,PrintOcrTail   =  -153
     ,PrintVolume    =  -154
     ,PrintValor     =  -155
     ,PrintDescr     =  -156
     ,PrintStart     =  -157
     ,PrintEnd       =  -158,
      // import names (SteXTImport.Records.Shape.VAL.STE copies dat.<member> into them)
      Input = KeyInput, XType = KeyCode, Currency = KeyCurrency, FxRate = FCRate, Nominal = ValNominal, Count = ValCount, Valor = ValorSearch, Title = KeyTitle, TitTxt = TxtTitle, TitDesc = TitDescription,
      DateStart = TitDateStart, DateEnd = TitDateEnd, DatePay = TitDatePay, SbeComName = SbeCompanyName, CaCountry = DA1Country, CaPercent = DA1Percent, CaValueTax = DA1ValueTax, CaHoldUSA = DA1HoldUSA, CaTypeUSA = DA1IncType,
      // ICTnn = the member of value nn
      ICT17 = IsSavings, ICT18 = IsExternal, ICT19 = TxtMemo, ICT21 = KeyTitle, ICT22 = TxtTitle, ICT31 = TaxValue, ICT32 = TaxIncA, ICT33 = TaxIncB, ICT34 = TaxIncTot, ICT38 = TaxIncFree,
      ICT63 = DA1ValueTax, ICT64 = DA1HoldUSA, ICT68 = DA1IncType, ICT74 = QBBNominal, ICT75 = QBBEquity,
      // qualified holdings (QBB) and the printed list columns
      Name = TxtTitle, Kapital = QBBNominal, Kapitaleinlage = QBBEquity, EigenkapitalSummer = QBBEquity,
      MEMO01 = PrintOcrHead, MEMO02 = PrintOcrTail, KeyItem = PrintVolume, KeyDescrShort = PrintValor, StrTit2 = PrintDescr, SaBtrag = PrintStart, SaEtrag = PrintEnd,
      }

    /// <summary>
    /// Implicit from Employment = 11: Occupation 12, Employer 13, Location 14, PensumDays 15,
    /// PensumPrc 16, DateCustom 17, DateFrom 18, DateTo 19.
    /// </summary>
    public enum ECol_CHN_INC : int {
      None,
      Employment = 11,        // TYP List
      Occupation,             // TYP List
      Employer,
      Location,               // TYPE List
      PensumDays,
      PensumPrc,

      DateCustom,             // -Skip
      DateFrom,

      DateTo,                 

      Filler = -20,

      EditSalary = 21,        // - Virtual
      /// <summary>
      /// Negative members next to each other each need an explicit value. Only 24 is left unused
      /// here.
      /// </summary>
      MainSalary = -22,       // Sortable Duplicate PWeight
      SideSalary = -23,       // PWeight
      MainCostExp = -25,      // - Virtual
      SideCostExp = -26,      // - Virtual
      /// <summary>
      /// From MotoCostPublic = 27: MotoMemoPublic 28, MotoCostBicycle 29.
      /// </summary>
      MotoCostPublic = 27,    // PWeight
      MotoMemoPublic,         // Sortable Duplicate
      MotoCostBicycle,        // PWeight
      MotoVehicle = 31,       // Sortable Duplicate
      MotoRateKM = -32,       // - Virtual
      MotoOwnership = 33,     // List
      MotoDistance,           // List
      MotoJourneys,           // List
      MotoYearKM = -36,       // - Virtual
      MotoDateCustom = 37,    // -Skip
      MotoDateFrom,           // -Skip
      MotoDateTo,             // -Skip
      MotoDaysYear = -40,     // - Virtual
      /// <summary>
      /// MotoDaysFabi is implicitly 42, and MotoDaysFood is set to -42. The two differ only by
      /// sign, so the sign is part of the identity.
      /// </summary>
      MotoDaysWork = 41,      // List
      MotoDaysFabi,           // List
      MotoDaysFood = -42,     // -TwoState List
      /// <summary>
      /// MotoPrcService must stay explicit: after -42 an implicit member would be -41.
      /// </summary>
      MotoPrcService = 43,    // PWeight List

     MotoValDrive2 = -44,     // - Virtual
     MotoValDrive4 = -45,     // - Virtual PWeight
     MotoValLimit4 = -46,     // - Virtual PWeight
     MotoEditTravel = -47,    // - Virtual Background

     MotoCostTravel = 51,     // PWeight
     MotoFabiTravel,          // PWeight
     MotoMemoTravel,          // PWeight
     FoodCatering = 56,       // PWeight
     FoodRateDay = -57,       // - Virtual
     FoodDateCustom = 58,     // -Skip
     FoodDateFrom,            // -Skip
     FoodDateTo,              // -Skip
     FoodDaysYear = -61,      // - Virtual
     /// <summary>
     /// From FoodDaysCalc = 62: FoodEditCost 63 through FoodMemoCost 67.
     /// </summary>
     FoodDaysCalc = 62,       // PWeight
     FoodEditCost,            // - Virtual
     FoodPartCost,            // - Virtual
     FoodFullCost,            // - Virtual
     FoodXtraCost,            // - Virtual
     FoodMemoCost,            // PWeight
     WeekDateCustom = 71,     // -Skip
     WeekDateFrom,            // -Skip
     WeekDateTo,              // -Skip
     WeekDaysYear = -74,      // - Virtual
     WeekDaysCalc = 75,       // PWeight
     /// <summary>
     /// From WeekIsStay = 80: WeekLocation 81, WeekRoom 82, WeekRentCost 83, WeekFoodMode 84.
     /// </summary>
     WeekIsStay = 80,         // - Bg TwoState
     WeekLocation,            // - Virtual PWeight
     WeekRoom,                // PWeight
     WeekRentCost,            // PWeight
     WeekFoodMode,            // List
     WeekRateDay = -85,       // - Virtual PWeight
     WeekFoodCost = 86,       // - Virtual
     WeekExpenses = -87,      // - Bg
     /// <summary>
     /// From WeekTransport = 88: WeekJourney 89, WeekTravelCost 90. The two negatives that follow
     /// need explicit values.
     /// </summary>
     WeekTransport = 88,      // - Virtual
     WeekJourney,             // List
     WeekTravelCost,          // PWeight
     WeekTravelTrain = -91,   // -TwoState PWeight
     WeekTravelMoto = -92,    // -TwoState PWeight
     BVGDeduct = 93,          // PWeight
     BVGBuyIn = 94,           // PWeight
      // _NN_* = the member of value NN; import names (SteXTImport.Shape.KidExt.Support.Inc) and the named totals of VM_ZHN_INC
      _31_Motorvehicle_Typ = MotoVehicle, _33_Motorvehicle_Owner = MotoOwnership, _52_Motorvehicle_Income = MotoFabiTravel, _83_Dead_RentCosts = WeekRentCost, _86_Dead_Canteen = WeekFoodCost,
      EmplCustomDate = DateCustom, EmplDateBegin = DateFrom, EmplDateEnd = DateTo, EmplLocation = Location, EmployerLabel = Employer, SalaryYear = EditSalary, IncEmployer = Employer, IncProfession = Occupation, IncWorkplace = Location,
      BvgContrib = BVGDeduct, BvgBuyIn = BVGBuyIn, BVGcontri = BVGDeduct, BVGpurcha = BVGBuyIn, TotBVG2 = BVGDeduct, HN_INC_val13 = Employer, INC_Control = Employment,
      IncMoto = MotoCostTravel, IncFabi = MotoFabiTravel, IncVenturingI1 = MotoCostPublic, IncVenturingI2 = MotoCostBicycle, IncCompensationOther = FoodFullCost, _Todo07 = MotoDaysWork, _Todo11 = MainCostExp,
      // totals of VM_ZHN_INC that no column of the table stands for
      IncCompensationFabi = 101, IncCompensationMoto = 102, ncPension1 = 103, ncPension2 = 104, ncPension3 = 105, ncPension4 = 106, _Todo06 = 107, _Todo08 = 108, _Todo09 = 109, _Todo10 = 110, _Todo12 = 111
      }

    public enum ECol_CHN_INCcost : int {
      None,
      Date = 11,                           
      Type,                        // +List
      Recipient = 14,              
      Value = 18,                  // PWeight
      _Todo01 = Value, INCcost_cost1 = Date
      }

    public enum ECol_CHN_OWN : int {
      None,
      Date = 11,
      Description = 14,    
      Filler = 16,

      ValAmount = 18,      // PWeight
      ServTime = Date, Label = Description, INF_IMGG_NOTIZ = Description, INF_IMGG_LOCA = Filler, INF_IMGG_AREA = ValAmount, PriceDifference = ValAmount
      }

    public enum ECol_CHN_PGY : int {
      None,
      Firstname = 11,
      Lastname = 13,
      Maidenname = 14,
      /// <summary>
      /// Birthdate 15, Birthyear 16.
      /// </summary>
      Birthdate,
      Birthyear,                         
      BirthDisplay = -17,  // - Virtual

      ChildAge = -18,      // - Virtual
      Gender = 19,          // - List
      Memo,                   

      /// <summary>
      /// From PgyType = 21: PgyLocation 22, Address 23, ParentInfo 24.
      /// </summary>
      PgyType = 21,         // + List
      PgyLocation,          // + List VU (ProtoLine is KeyType==CHP)
      Address,
      ParentInfo,

      NameInfo = -25,      // + Virtual  
      EducationPlace = 27, // [self sort, self duplicate(Old+New), self starts ==Pob]

      /// <summary>
      /// From EducationPlace = 27: EducationUntil 28 and so on, up to ValDeductionF 38. Inserting a
      /// member here renumbers everything after it.
      /// </summary>
      EducationUntil,      // PWeight  VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      EducationValid,      // PWeight  VU (ProtoLine is KeyType==PGP || KeyType==PGC)

      IsTaxParents,        // TwoState VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      Custody,             // List VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      MainSupporter,       // TwoState VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      IsChildSupport,      // TwoState VU (ProtoLine->KeyType_PGC)
      HasConfirmation,     // TwoState VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      PrcCalc,             // PWeight  VU (ProtoLine is KeyType==PGP || KeyType==PGC)
      IsAlternateCare,     // TwoState VU (ProtoLine is KeyType==PGP || KeyType==PGC)

      IsConcubinage,       // TwoState VU (ProtoLine->KeyType==PGP)
      ValDeductionF,       // PWeight VU (ProtoLine->KeyType==PGP)

     ValChildrenS = 41,    // - Virtual PWeight VU (ProtoLine->KeyType==PGP)
     ValChildrenF,         // - Virtual PWeight VU (ProtoLine->KeyType==PGP)

     IsAlimonyBoth = 46,   // TwoState

     ValVPmaxChldS = 51,   // PWeight
     ValVPmaxChldF,        // PWeight
     TotVPmaxS = -53,      // - Virtual
     ValVPmaxSuppS = 55,   // PWeight
     ValVPmaxSuppF,        // PWeight
     TotVPmaxF = -57,      // - Virtual

     TotChildcare = 60,    // - Virtual   // VU (ProtoLine.IsTaskCtrlItem && KeyType==PGC)
     ValChildcareS,        // PWeight     // VU (ProtoLine.IsTaskCtrlItem && KeyType==PGC) 
     ValChildcareF,        // PWeight     // VU (ProtoLine.IsTaskCtrlItem && KeyType==PGC)

     TotSupport = 70,      // - Virtual
     /// <summary>
     /// 71 is skipped. ValSupportS 72, ValSupportF 73.
     /// </summary>
     ValSupportS = 72,     // PWeight
     ValSupportF,          // PWeight

     TotChldAlimonyR = 81,
     TotChldAlimonyP = 86,
     TotHomeAlimonyR = 91,
     TotHomeAlimonyP = 96,
      // _NN = the member of value NN; import names; the person view's totals and start cells
      _23 = Address, _91 = TotHomeAlimonyR, LifeCond = Firstname, PdtNam = Firstname, PfCiOutProChaChildren = Firstname,
      Forename = Firstname, Name_1st = Firstname, Name1 = Firstname, Surname = Lastname, Name_2nd = Lastname, Name2 = Lastname, Birthday = Birthdate, DateOfBirthDate = Birthdate, BirthYear = Birthyear, YearOfBirthDate = Birthyear,
      RuleType = PgyType, Type = PgyType, Location = PgyLocation, EduLocation = EducationPlace, EduSchedule = EducationPlace, EduUntilYear = EducationUntil, EduIsCurrent = EducationValid, ParentsLiveApart = Custody, RcvCustody = Custody,
      ReceiveAlimony = IsChildSupport, DetailC = Memo, ValAlimony = TotChldAlimonyP, AlimonyAmount = TotChldAlimonyP, RcvAmount_ECH = TotChldAlimonyR, ValSupport = TotSupport,
      CiCCAbsSum = ValChildcareS, FedCCAbsSum = ValChildcareF, CiOutPreSum = ValVPmaxChldS, FedOutPreSum = ValVPmaxChldF, CiOutChaVal = ValChildrenS, FedOutChaVal = ValChildrenF, CiOutSupSum = ValSupportS, FedOutSupSum = ValSupportF, CiOutSuphomVal = ValSupportS,
      // the other totals of VM_ZHN_PGY, on the TCalc_ZHN_PGY columns left (a total needs a column with meta)
      CiOutChaSum = TotVPmaxS, FedOutChaSum = TotVPmaxF, CiOutIllSum = ValVPmaxSuppS, FedOutIllSum = ValVPmaxSuppF, NbrChildSum = ValDeductionF, NbrChildCare = TotChildcare, NbrAlimonyP = TotChldAlimonyP, NbrExAlimonyR = TotHomeAlimonyR, NbrAlimonyR = TotChldAlimonyR,
      // counts the enum has no member for
      ChAdult = 110, ChOAdult = 111, ChOAdulSWCC = 112, ChOAdul = 113, ChOAdulHB = 114, PosAsAdult = 115
      }

    public enum ECol_CHN_PGYaliP : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,             // PWeight
      StartDate = Date, Outgoing = Amount, PersonCount = Amount
      }

    public enum ECol_CHN_PGYaliR : int {
      None,
      Date = 11,              
      Origin = 13,              
      Address = 14,
      Amount = 18,             // PWeight
      StartDate = Date, Incomes = Amount, PersonCount = Amount
      }


    public enum ECol_CHN_PGYcare : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,            // PWeight
      CostDate = Date, CenterName = Recipient, Location = Recipient, Value = Amount, Total = Amount, PersonCount = Amount
      }


    public enum ECol_CHN_PGYsupp : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,            // PWeight
      CostDate = Date, PersonCount = Amount
      }

    public enum ECol_CHN_INF : int {
      None,
      }

    public enum ECol_ZHL_HPB : int {
      None,
      }

    public enum ECol_ZHL_HSE : int {
      None,
      }

    public enum ECol_ZHL_HSF : int {
      None,
      }

    public enum ECol_ZHL_HSK : int {
      None,
      }

    public enum ECol_ZHL_HSR : int {
      None,
      }

    public enum ECol_ZHL_HVS : int {
      None,
      TxtDescr = 11,        
      ValStart,             
      ValChange,            
      ValFinal,              
      Odpocet = TxtDescr, Ucel = ValStart, Vydaj = ValChange, Rok = ValFinal, HlpRef = ValFinal, HlpCnt = ValChange
      }

    public enum ECol_ZHL_HWA : int {
      None,
      }

    public enum ECol_ZHL_STF : int {
      None,
      }

    public enum ECol_ZHL_STFA : int {
      None,
      }

    public enum ECol_ZHL_STFB : int {
      None,
      /// <summary>
      /// Unlike the other column enums, this one starts at 1, not 11. TxtBox 1 through ValEntry 5.
      /// </summary>
      TxtBox,
      TxtOrg,
      TxtRegNo,
      DteEntry,
      ValEntry,
      NewEntry = -6,
      OffEntry = -7,
      /// <summary>
      /// Explicit after the negative pair. ValNxsAB 9, ValNxsD 10, Val100 11, and one per member up
      /// to PrcProduct 35, which is why TotWeight sits at -36.
      /// </summary>
      PrcNexus = 8,
      ValNxsAB,              
      ValNxsD,              
      Val100,
      Val111,
      Val112,
      Val113,
      Val114,
      Tot120,               
      Prc130,               
      Tot140,               
      Val210,
      Val231,
      Val232,
      Val233,
      Tot240,               
      Val251,
      Val252,
      Val253,
      Val254,
      Tot255,               
      Val256,
      Val257,
      Tot260,               
      Prc270,               
      Tot280,               
      PrcPatent,            
      PrcProduct,           
      TotWeight = -36,
      /// <summary>
      /// Explicit because the member before it is negative. PrcWeight follows at 38.
      /// </summary>
      SumWeight = 37,
      PrcWeight,             
      // TCalc_ZHL_STFB's columns in order (negated keys mark the negative members, given here as their negation), and eColNN = value NN in VM_ZHL_STFN
      Kanton = TxtBox, PLZOrt = TxtOrg, BFSGemeinde = TxtRegNo, WStFuss = DteEntry, Steuerfuss = ValEntry, Bezug = -NewEntry, KSteuer = -OffEntry, Skala = PrcNexus, Kapital = ValNxsAB, HSteuer = ValNxsD,
      Ledig = Val100, Verheiratet = Val111, Geschieden = Val112, Verwitwet = Val113, Partner = Val114, Freude = Tot120, Ertrag = Prc130, Vermoegen = Tot140, AbzFamilie = Val210, AbzColab = Val231, VermZins = Val232, FaktorAntil = Val233, FaktorIndik = Tot240,
      FaktorZZFam = Val251, FaktorZZKan = Val252, FaktorZZKirch = Val253, FaktorZVMTot = Val254, FaktorZVMKan = Tot255, FaktorZ226 = Val256, FaktorZ227 = Val257, FaktorZ22X = Tot260, MinVorsorge = Prc270, AbzColabGesaetze = Tot280,
      VermSumme = PrcPatent, AbzColabLeute = PrcProduct, AbzColabFreude = -TotWeight, AbzColabKinder = SumWeight, AbzColabZins = PrcWeight, PrcNex = PrcNexus, HrsBns = ValNxsAB, HrsOth = ValNxsD,
      // totals and the summary table's columns (VM_ZHL_STFB) that the enum has no member for
      LfdGd = 39, LfdRestWert = 40, SumAnz = 41, SumHHT = 42, Pos06_STV_gesetzlich_max7_18x100faelligBetraege = 43, Pos07_OeBeitragRente_gesetzl_max7_18x100faelligBetraege = 44,
      外币_现汇_转入总额 = 45, 外币_现钞_转入增加 = 46, 外币_现钞_转出增加 = 47, 外币_兑换损益 = 48, 人民_现汇_转入 = 49, 人民_现钞_转入增加 = 50, 人民_现钞_转出增加 = 51, 投资收益_非货权_处置损失_分摊_比例 = 52,
      前__年度_亏损_弥补年限_年 = 53, 前__年度_亏损_转入 = 54, 境_内所得_允许弥补前所得额 = 55, 境_内所得_允许弥补亏损 = 56, 境_内所得_允许弥补后所得额 = 57, 弥补_亏损_经营_亏损合计 = 58, 弥补_亏损_经营_所得额_汇算 = 59
      }

    public enum ECol_ZHL_STFC : int {
      /// <summary>
      /// All is -1, below None. ColA to ColD take 1 to 5, with ColBC 4.
      /// </summary>
      All = -1, 
      None, 
      ColA,
      ColB,
      ColC,
      ColBC, 
      ColD,
      ColE = -6,
      /// <summary>
      /// Explicit after ColE = -6. ColDF 8, ColG 9, ColH 10.
      /// </summary>
      ColF = 7,
      ColDF, 
      ColG,
      ColH, 
      // TCalc_ZHL_STFC's columns in order (the negated key marks the negative ColE, given here as its negation)
      Skala = ColA, Steuer = ColB, Abzuege = ColC, Einkommen = ColBC, SkalaMaxPapi = ColD, OffsetGemeinsam = -ColE, MinMaxPapiPart = ColF, AbzMaxProzent = ColDF, BefreitOffset = ColG, TarifPapi = ColH, Calc = ColB,
      Yx = 11, YxMP = 12, MuWert = 13
      }

    public enum ECol_ZHL_STFD : int {
      None,
      }

  }

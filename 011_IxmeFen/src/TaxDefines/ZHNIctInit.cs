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
      }

    public enum ECol_CHN_ARA : int {
      None,
      PropName = 11,
      ValOrg,
      ValTax,
      ValHold,
      }

    public enum ECol_CHN_ARP : int {
      None,
      PropName = 11,
      ValTax,
      ValHold,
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
     ,PrintEnd       =  -158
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
      }

    public enum ECol_CHN_INCcost : int {
      None,
      Date = 11,                           
      Type,                        // +List
      Recipient = 14,              
      Value = 18,                  // PWeight
      }

    public enum ECol_CHN_OWN : int {
      None,
      Date = 11,
      Description = 14,    
      Filler = 16,

      ValAmount = 18,      // PWeight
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
      }

    public enum ECol_CHN_PGYaliP : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,             // PWeight
      }

    public enum ECol_CHN_PGYaliR : int {
      None,
      Date = 11,              
      Origin = 13,              
      Address = 14,
      Amount = 18,             // PWeight
      }


    public enum ECol_CHN_PGYcare : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,            // PWeight
      }


    public enum ECol_CHN_PGYsupp : int {
      None,
      Date = 11,              
      Recipient = 13,              
      Address = 14,
      Amount = 18,            // PWeight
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
      ValFinal              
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
      PrcWeight             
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
      }

    public enum ECol_ZHL_STFD : int {
      None,
      }

  }

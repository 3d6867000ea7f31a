/*
 * Column-key enums, one per table: each starts with None as zero, places the data columns at fixed
 * ints, mostly from 11 upward with gaps, and then adds alias members that reuse those values so
 * other naming schemes reach the same column. Because aliases share a value, ToString or
 * Enum.GetName on such a value may return any of its names, while Enum.Parse accepts every alias,
 * so compare keys by value. INC and INF declare no column.
 */
namespace IxmeFen.TaxDefines {

using IxmeFen.WpfTax;

    /// <summary>
    /// Members after PropName count on implicitly, so ValStart is 12 and ValNet is 19; inserting a
    /// member shifts every later value and every alias built on it.
    /// </summary>
    public enum ECol_CHL_AAB : int {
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
      /// <summary>
      /// AAB_11, FBU_Cmp_Ofs and RefId all equal PropName (11), AAB_19 equals ValNet (19) and
      /// VotingRight equals PrcOff (18).
      /// </summary>
      AAB_11 = PropName, AAB_12 = ValStart, AAB_17 = ValOff, AAB_19 = ValNet, FBU_Cmp_Ofs = PropName, RefId = PropName, RefName = ValStart, RefValue = ValInc, CivilCode = ValDec, VotingRight = PrcOff
      }

    /// <summary>
    /// ValOrg, ValTax and ValHold take 12, 13 and 14, so ARA_14 and ValHold are the same column.
    /// </summary>
    public enum ECol_CHL_ARA : int {
      None,
      PropName = 11,
      ValOrg,
      ValTax,
      ValHold,
      ARA_11 = PropName, ARA_14 = ValHold, BasIdx = PropName, RefId = PropName, RefName = ValOrg, Amount = ValTax
      }

    /// <summary>
    /// Only two columns follow PropName: ValTax is 12 and ValHold is 13, which ARP_13 and Amount
    /// also name.
    /// </summary>
    public enum ECol_CHL_ARP : int {
      None,
      PropName = 11,
      ValTax,
      ValHold,
      ARP_13 = ValHold, BasIdx = PropName, RefId = PropName, RefName = ValTax, Amount = ValHold
      }

    public enum ECol_CHL_AVR : int {
      None,
      /// <summary>
      /// Address is 13, and TaxSalary jumps to 18, so 14 to 17 have no member.
      /// </summary>
      LastName = 11,
      FirstName,
      Address,

      TaxSalary = 18,
      /// <summary>
      /// BasIdx and _AccText1 both resolve to 11, and _AccValue resolves to 18, the same as
      /// TaxSalary.
      /// </summary>
      AVR_11 = LastName, AVR_18 = TaxSalary, BasIdx = LastName, _AccText1 = LastName, _AccText2 = FirstName, _AccValue = TaxSalary,
      // the import's year column has no member here
      _AccYear = 19
      }

    public enum ECol_CHL_FBK : int {
      None,
      Pos11 = 11,
      /// <summary>
      /// Pos20 is 12, not 20, so the suffix is not the value; Pos21 follows as 13 and Pos30 is
      /// pinned to 15, which leaves 14 free.
      /// </summary>
      Pos20 = 12,
      Pos21,

      Pos30 = 15,
      Pos41,
      Pos42,
      Pos43,
      Pos44,
      Pos45,
      Pos46,
      Pos47,
      Pos48,

      /// <summary>
      /// Pos41 to Pos48 take 16 to 23, and Pos51 restarts at 26, so 24 and 25 are unused; Pos80
      /// skips from Pos71's 34 to 36.
      /// </summary>
      Pos51 = 26,
      Pos52,
      Pos53,
      Pos54,

      Pos60 = 32,

      Pos70 = 33,
      Pos71,

      Pos80 = 36,
      // FBK_00N = the member of value N + 9 (TCalc_ZHL_FBK); FBK_1_0N and FBK_2_0N = the added columns in order
      FBK_002 = Pos11, FBK_003 = Pos20, FBK_004 = Pos21, FBK_006 = Pos30, FBK_007 = Pos41, FBK_008 = Pos42, FBK_009 = Pos43, FBK_0010 = Pos44, FBK_0011 = Pos45, FBK_0012 = Pos46, FBK_0013 = Pos47, FBK_0014 = Pos48,
      /// <summary>
      /// Example: FBK_0027 is Pos80, value 36, which is 27 plus 9.
      /// </summary>
      FBK_0017 = Pos51, FBK_0018 = Pos52, FBK_0019 = Pos53, FBK_0020 = Pos54, FBK_0023 = Pos60, FBK_0024 = Pos70, FBK_0025 = Pos71, FBK_0027 = Pos80,
      /// <summary>
      /// The FBK_1 aliases repeat Pos41 to Pos48 (16 to 23); the FBK_2 aliases repeat Pos51 to
      /// Pos54 (26 to 29) and Pos60 (32).
      /// </summary>
      FBK_1_01 = Pos41, FBK_1_02 = Pos42, FBK_1_03 = Pos43, FBK_1_04 = Pos44, FBK_1_05 = Pos45, FBK_1_06 = Pos46, FBK_1_07 = Pos47, FBK_1_08 = Pos48, FBK_2_01 = Pos51, FBK_2_02 = Pos52, FBK_2_03 = Pos53, FBK_2_04 = Pos54, FBK_2_05 = Pos60
      }

    public enum ECol_CHL_FBT : int {
      None,
      /// <summary>
      /// ColA to ColO run from 11 to 25, and CalcN and CalcO sit at 28 and 29, so 26 and 27 are
      /// unused.
      /// </summary>
      ColA = 11,
      ColB,
      ColC,
      ColD,
      ColE,
      ColF,
      ColG,
      ColH,
      ColI,
      ColJ,
      ColK,
      ColL,
      ColM,
      ColN,
      ColO,

      CalcN = 28,  // N
      CalcO,  // O

      Pos10 = 30,

      /// <summary>
      /// Pos30 jumps to 35 after Pos10's 30; Pos41 to Pos48 take 36 to 43, and Pos51 restarts at
      /// 46.
      /// </summary>
      Pos30 = 35,
      Pos41,
      Pos42,
      Pos43,
      Pos44,
      Pos45,
      Pos46,
      Pos47,
      Pos48,

      Pos51 = 46,
      Pos52,
      Pos53,
      Pos54,

      Pos60 = 52,

      Pos70 = 53,
      Pos71,
      // FBT_00N = the member of value N + 9 (TCalc_ZHL_FBT), FBT_NN = the member of value NN; import names
      FBT_002 = ColA, FBT_003 = ColB, FBT_004 = ColC, FBT_005 = ColD, FBT_006 = ColE, FBT_007 = ColF, FBT_008 = ColG, FBT_009 = ColH, FBT_0010 = ColI, FBT_0011 = ColJ, FBT_0012 = ColK, FBT_0013 = ColL, FBT_0014 = ColM, FBT_0015 = ColN, FBT_0016 = ColO,
      /// <summary>
      /// Example: FBT_0045 is Pos71, value 54, which is 45 plus 9, and FBT_0021 is Pos10, value 30.
      /// </summary>
      FBT_0019 = CalcN, FBT_0020 = CalcO, FBT_0021 = Pos10, FBT_0026 = Pos30, FBT_0027 = Pos41, FBT_0028 = Pos42, FBT_0029 = Pos43, FBT_0030 = Pos44, FBT_0031 = Pos45, FBT_0032 = Pos46, FBT_0033 = Pos47, FBT_0034 = Pos48,
      FBT_0037 = Pos51, FBT_0038 = Pos52, FBT_0039 = Pos53, FBT_0040 = Pos54, FBT_0043 = Pos60, FBT_0044 = Pos70, FBT_0045 = Pos71, FBT_11 = ColA, FBT_12 = ColB, FBT_24 = ColN, FBT_25 = ColO,
      /// <summary>
      /// These aliases cover ColA to ColL but skip ColF and ColG, so those two columns are reached
      /// only by their letter or FBT names.
      /// </summary>
      Bezeichnung = ColA, WKN = ColB, DatAnkauf = ColC, DatVerkauf = ColD, ValProzent = ColE, AnzStueck = ColH, ValEinnahme = ColI, BetrSummeJahr = ColJ, BetrSumme10Jahr = ColK, ZuschrEZB = ColL
      }

    public enum ECol_CHL_FEK : int {
      None,
      /// <summary>
      /// PrcWeight is negative (-11), and so is its alias FEK_00; a range test on positive values
      /// leaves them out.
      /// </summary>
      PrcWeight = -11,
      ValAccounting = 12,
      ValRelevant,
      TxtComment,
      FEK_00 = PrcWeight, FEK_002 = ValAccounting, FEK_003 = ValRelevant, FEK_004 = TxtComment, LabItem = ValAccounting, HiddTot = ValRelevant
      }

    public enum ECol_CHL_FHI : int {
      /// <summary>
      /// All takes -1, apart from None and every column value.
      /// </summary>
      All = -1,
      None,
      PosA11 = 11,
      PosA21,
      PosA22,
      /// <summary>
      /// PosA23 jumps to 15, leaving 14 free; totals sit at 20, 25, 30, 31 and 35, with positions
      /// counting on between them.
      /// </summary>
      PosA23 = 15,
      PosA24,
      TotA2 = 20,
      PosA31,
      PosA32,
      PosA33,
      TotA3 = 25,
      PosA41,
      PosA42,
      TotA4 = 30,
      TotA  = 31,
      PosB1,
      PosB2,
      PosB3,
      TotB  = 35,
      // FHI_00N = the member of value N + 9 (TCalc_ZHL_FHI); import names in column order
      FHI_002 = PosA11, FHI_003 = PosA21, FHI_004 = PosA22, FHI_006 = PosA23, FHI_007 = PosA24, FHI_0011 = TotA2, FHI_0012 = PosA31, FHI_0013 = PosA32, FHI_0014 = PosA33, FHI_0016 = TotA3, FHI_0017 = PosA41, FHI_0018 = PosA42,
      /// <summary>
      /// Example: FHI_0026 is TotB, 35, which is 26 plus 9; FRI_Row names TotA, 31.
      /// </summary>
      FHI_0021 = TotA4, FHI_0022 = TotA, FHI_0023 = PosB1, FHI_0024 = PosB2, FHI_0025 = PosB3, FHI_0026 = TotB, FRI_Row = TotA,
      Col_Wohn1 = PosA11, Col_Wohn2 = PosA21, Col_Wohn3 = PosA22, Col_Wohn4 = PosA23, Col_Wohn5 = PosA24, Col_Mehr3 = PosA31, Col_Mehr4 = PosA32, Col_Mehr5 = PosA33, Col_MehrW6 = PosA41, Col_StAbzW7 = PosA42, Col_Miet1 = PosB1
      }

    public enum ECol_CHL_H03 : int {
      None,
      ShareType = 11,
      Nominal,
      /// <summary>
      /// CapitalPaid at 14 and PrcDividend at 17 leave 13, 15 and 16 free; BrtDividend follows as
      /// 18, which Fld_18 and BrtDivendVal also name.
      /// </summary>
      CapitalPaid = 14,
      PrcDividend = 17,
      BrtDividend,
      EVD__Type = ShareType, H03_002 = Nominal, H03_003 = CapitalPaid, H03_004 = PrcDividend, H03_005 = BrtDividend, Fld_18 = BrtDividend, CapitalPayVal = CapitalPaid, DivendVal = PrcDividend, BrtDivendVal = BrtDividend
      }

    /// <summary>
    /// The values match ECol_CHL_H03 (11, 12, 14, 17, 18), but the two are separate types, so a
    /// value needs a cast to move between them.
    /// </summary>
    public enum ECol_CHL_H11 : int {
      None,
      ShareType = 11,
      Nominal,
      CapitalPaid = 14,
      PrcDividend = 17,
      BrtDividend,
      EVD__Type = ShareType, H11_002 = Nominal, H11_003 = CapitalPaid, H11_004 = PrcDividend, H11_005 = BrtDividend, Fld_18 = BrtDividend, Col_TypQuote = ShareType, Col_VorlVal = Nominal, Col_Akti = CapitalPaid, Col_DivSpz = PrcDividend,
      // the import's name column has no member here
      Col_Name = 19
      }

    public enum ECol_CHL_HDZ : int {
      All = -1,
      None,
      Pos11 = 11,
      Pos12 = 12,
      Tot1  = 13,
      /// <summary>
      /// Pos21 to Pos26 take 14 to 19, between Tot1 (13) and Tot2 (20); Pos34 jumps to 26, so 24
      /// and 25 are unused.
      /// </summary>
      Pos21 = 14,
      Pos22,
      Pos23,
      Pos24,
      Pos25,
      Pos26,
      Tot2  = 20,
      Pos31 = 21,
      Pos32,
      Pos33,
      Pos34 = 26,
      Pos35,
      Pos36,
      Pos37,
      Tot3  = 30,
      Pos41 = 31,
      Pos42,
      Tot4  = 33,
      Pre1  = 34,
      Pre2,
      Pre3,
      Pre4,
      Pre5,
      Pre6,
      Pre7,
      PreTot = 41,
      // PN = the member of value N + 10 (TCalc_ZHL_HDZ), Za* = the Pre columns in order; columnNN = the import sheet's rows in order
      P1 = Pos11, P2 = Pos12, P3 = Tot1, P4 = Pos21, P5 = Pos22, P6 = Pos23, P7 = Pos24, P8 = Pos25, P9 = Pos26, P10 = Tot2, P11 = Pos31, P12 = Pos32, P13 = Pos33, P16 = Pos34, P17 = Pos35, P18 = Pos36, P19 = Pos37, P20 = Tot3, P21 = Pos41, P22 = Pos42, P23 = Tot4,
      ZaStarSebe = Pre1, ZaDeca = Pre2, ZaManzela = Pre3, ZaNeslobodnuMat = Pre4, ZaPredvoj = Pre5, ZaPretrhBrano = Pre6, ZaSamohoZivitela = Pre7, ZaZakladni = PreTot,
      column1a = Pos11, column1b = Pos12, column2a = Pos21, column2b = Pos22, column3a = Pos23, column3b = Pos24, column4a = Pos25, column4b = Pos26, column5a = Pos31, column5b = Pos32, column6a = Pos33, column7a = Pos34, column7b = Pos35, column8a = Pos36, column8b = Pos37,
      /// <summary>
      /// FRI_Row names Tot1 (13) here, whereas ECol_CHL_FHI gives the same name the value 31.
      /// </summary>
      column11 = Pos41, column12 = Pos42, column13a = Pre1, column13b = Pre2, column14a = Pre3, column14b = Pre4, column15a = Pre5, column15b = Pre6, column16 = Pre7, FRI_Row = Tot1, SER_SHR_NB1 = PreTot, DBW_Tot_WRB = Tot4
      }

    public enum ECol_CHL_HVL : int {
      None,
      Address = 11,
      Kataster,
      /// <summary>
      /// After Kataster (12), the gaps place LandArea at 14, LandType at 17, InLawRole at 18,
      /// Insurance at 21, IncomeType at 26, TaxValue at 29 and ChangeType at 32.
      /// </summary>
      LandArea = 14,
      LandType = 17,
      InLawRole,
      InLawName,
      Insurance = 21,
      YearBuilt,
      BaseValue,
      IncomeType = 26,
      IncomeValue,
      TaxValue = 29,
      AccValue,
      ChangeType=32,
      // TCalc_ZHL_HVL's columns in order (the three enum-typed columns fall on the enum-typed members); import names
      DruhPoz = Address, PopisPoz = Kataster, Adr = LandArea, VymDbNaSt = LandType, SpusobOceni = InLawRole, ZaoDat = InLawName, ZaoCas = Insurance, ListVlast = YearBuilt, VymMer = BaseValue, DruhNajmu = IncomeType, CastkaNajmnehoK = IncomeValue, Prijem = TaxValue, ZaoDatT = AccValue, Poznamka = ChangeType,
      /// <summary>
      /// Insurance, BaseValue, IncomeValue, AccValue and ChangeType get no Col_ alias; FLR_OLV_LBL
      /// equals TaxValue, 29.
      /// </summary>
      Col_Adresse = Address, Col_Titel = Kataster, Col_TypFlor = LandArea, Col_TypBau = LandType, Col_TypLaw = InLawRole, Col_TypCheck = InLawName, Col_TypYear = YearBuilt, Col_TypRent = IncomeType, FLR_OLV_LBL = TaxValue,
      // import columns the enum has no member for
      Col_UserOrder = 33, Col_TypDate = 34, Col_TypOther = 35, Col_TypText1 = 36, Col_TypText2 = 37, Col_TypText3 = 38
      }

    public enum ECol_CHL_IKA : int {
      All = -1,
      None,
      /// <summary>
      /// Pos1a1 to Pos1a8 take 12 to 19, Tot1a 20 and Prc1a 21, and Pos1b1 is pinned to 22.
      /// </summary>
      ColCanton = 11,
      Pos1a1,
      Pos1a2,
      Pos1a3,
      Pos1a4,
      Pos1a5,
      Pos1a6,
      Pos1a7,
      Pos1a8,
      Tot1a,
      Prc1a,
      Pos1b1 = 22,
      Pos1b2,
      Pos1b3,
      Pos1b4,
      Pos1b5,
      Tot1b,
      Tot1c,
      Prc1c,
      /// <summary>
      /// Pos3a is pinned to 30, which the implicit count from Pos1b1 would reach anyway; the run
      /// ends with Prc1d at 39.
      /// </summary>
      Pos3a = 30,
      Pos3b,
      Pos3c,
      Pos3d,
      Tot3,
      Prc3,
      Tot4,
      Prc4,
      Tot1d,
      Prc1d,
      // TCalc_ZHL_IKA's columns in order; columnNx = the import sheet's columns in order
      Popis = ColCanton, Kc = Pos1a1, Mznm = Pos1a2, Szs = Pos1a3, Vlastnictvi = Pos1a4, Nove = Pos1a5, Rez = Pos1a6, Stari = Pos1a7, Nad50 = Pos1a8, Odpis = Tot1a, Pop = Prc1a, Pm = Pos1b1, Nm = Pos1b2, Zm = Pos1b3, Zzm = Pos1b4, Zdm = Pos1b5,
      Zch = Tot1b, Zp = Tot1c, Snhu = Prc1c, Nhu = Pos3a, Asd = Pos3b, Mp = Pos3c, Zu = Pos3d, Du = Tot3, Mop = Prc3, Roh = Tot4, Kos = Prc4, CistaHru = Tot1d, Cu7 = Prc1d,
      /// <summary>
      /// Only ColCanton and the Pos members get a column alias; no total or percentage has one.
      /// </summary>
      column1c = ColCanton, column2a = Pos1a1, column2b = Pos1a2, column2c = Pos1a3, column2d = Pos1a4, column2e = Pos1a5, column2f = Pos1a6, column2g = Pos1a7, column2h = Pos1a8, column2k = Pos1b1, column2l = Pos1b2, column2m = Pos1b3, column2n = Pos1b4, column2p = Pos1b5,
      column5h = Pos3a, column5j = Pos3b, column5k = Pos3c, column6 = Pos3d,
      // the weighting total of VM_ZHL_IKA has no column here
      Weighting = 40
      }

    public enum ECol_CHL_IKE : int {
      None,
      /// <summary>
      /// ColCity to ColValBook take 11 to 16; Vhu and Calc both equal ColValBook.
      /// </summary>
      ColCity = 11,
      ColAddress,
      ColRegNo,
      ColType,
      ColValReal,
      ColValBook,
      Druh = ColCity, Popis = ColAddress, Adr = ColRegNo, DatPo = ColType, Hbv = ColValReal, Vhu = ColValBook, Calc = ColValBook, column1c = ColCity, column1d = ColAddress, column1e = ColRegNo, column1f = ColType, column1g = ColValReal, column1h = ColValBook
      }

    public enum ECol_CHL_IKW : int {
      None,
      ColCity = 11,
      ColBranch,
      ColWork,
      /// <summary>
      /// Calc and Lp both equal ColWork, 13.
      /// </summary>
      Popis = ColCity, Adr = ColBranch, Lp = ColWork, Calc = ColWork, column1c = ColCity, column1d = ColBranch, column1e = ColWork
      }

    /// <summary>
    /// INC declares only None, so ToString of any non-zero value cast to it prints the number.
    /// </summary>
    public enum ECol_CHL_INC : int {
      None,
      }

    public enum ECol_CHL_INF : int {
      None,
      }

    public enum ECol_CHL_R25 : int {
      None,
      /// <summary>
      /// Description to DteInterest take 11 to 14, and ValInterest is 17, which leaves 15 and 16
      /// free.
      /// </summary>
      Description = 11,
      PrcInterest,
      ValCredit,
      DteInterest,
      ValInterest = 17,
      /// <summary>
      /// Naklady, Fld_17 and Ausgezahlt all equal ValInterest, 17; Zinssutzhöhe is a non-ASCII
      /// identifier, which C# accepts.
      /// </summary>
      Ucel = Description, Podil = PrcInterest, Cena = ValCredit, Datum = DteInterest, Naklady = ValInterest, Fld_17 = ValInterest, Bezeichnung = Description, Vertragszins = PrcInterest, Zinssutzhöhe = ValCredit, Ausgezahlt = ValInterest
      }

  }

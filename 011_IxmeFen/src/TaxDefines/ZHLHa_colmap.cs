namespace IxmeFen.TaxDefines {

using IxmeFen.WpfTax;

    /// <summary>
    /// Same members and values as ECol_CHN_AAB, but a separate type.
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
      }

    public enum ECol_CHL_ARA : int {
      None,
      PropName = 11,
      ValOrg,
      ValTax,
      ValHold,
      }

    public enum ECol_CHL_ARP : int {
      None,
      PropName = 11,
      ValTax,
      ValHold,
      }

    public enum ECol_CHL_AVR : int {
      None,
      LastName = 11,
      FirstName,
      Address,

      TaxSalary = 18,
      }

    public enum ECol_CHL_FBK : int {
      None,
      /// <summary>
      /// The numbers in the names are not the values: Pos20 is 12, Pos21 13, Pos41 16 to Pos48 23,
      /// Pos51 26 to Pos54 29, Pos71 34.
      /// </summary>
      Pos11 = 11,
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

      Pos51 = 26,
      Pos52,
      Pos53,
      Pos54,

      Pos60 = 32,

      Pos70 = 33,
      Pos71,

      Pos80 = 36,
      }

    public enum ECol_CHL_FBT : int {
      None,
      /// <summary>
      /// ColA 11 through ColO 25. CalcN and CalcO take 28 and 29, and Pos41 to Pos48 take 36 to 43.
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
      }

    public enum ECol_CHL_FEK : int {
      None,
      /// <summary>
      /// After the negative first column, ValAccounting must stay explicit at 12.
      /// </summary>
      PrcWeight = -11,
      ValAccounting = 12,
      ValRelevant,
      TxtComment,
      }

    public enum ECol_CHL_FHI : int {
      All = -1,
      None,
      PosA11 = 11,
      /// <summary>
      /// PosA21 12, PosA22 13. PosA31 to 33 take 21 to 23, PosA41 and 42 take 26 and 27, PosB1 to 3
      /// take 32 to 34.
      /// </summary>
      PosA21,
      PosA22,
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
      }

    public enum ECol_CHL_H03 : int {
      None,
      ShareType = 11,
      Nominal,
      CapitalPaid = 14,
      PrcDividend = 17,
      BrtDividend,
      }

    public enum ECol_CHL_H11 : int {
      None,
      ShareType = 11,
      Nominal,
      CapitalPaid = 14,
      PrcDividend = 17,
      BrtDividend,
      }

    public enum ECol_CHL_HDZ : int {
      All = -1,
      None,
      Pos11 = 11,
      Pos12 = 12,
      Tot1  = 13,
      /// <summary>
      /// Pos21 to Pos26 take 14 to 19. Pos31 to 33 take 21 to 23, Pos34 to 37 take 26 to 29, Pre1
      /// to Pre7 take 34 to 40.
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
      }

    public enum ECol_CHL_HVL : int {
      None,
      Address = 11,
      Kataster,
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
      }

    public enum ECol_CHL_IKA : int {
      All = -1,
      None,
      ColCanton = 11,
      /// <summary>
      /// Pos1a1 to Pos1a8 take 12 to 19, then Tot1a 20 and Prc1a 21. Pos3a is set to 30, and the
      /// rest run on to Prc1d 39.
      /// </summary>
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
      }

    public enum ECol_CHL_IKE : int {
      None,
      ColCity = 11,
      ColAddress,
      ColRegNo,
      ColType,
      ColValReal,
      ColValBook,
      }

    public enum ECol_CHL_IKW : int {
      None,
      ColCity = 11,
      ColBranch,
      ColWork,
      }

    public enum ECol_CHL_INC : int {
      None,
      }

    public enum ECol_CHL_INF : int {
      None,
      }

    public enum ECol_CHL_R25 : int {
      None,
      Description = 11,
      PrcInterest,
      ValCredit,
      DteInterest,
      ValInterest = 17,
      }

  }

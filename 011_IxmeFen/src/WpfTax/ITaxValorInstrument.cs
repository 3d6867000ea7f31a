using IxmeFen.TaxDefines;
using System;


namespace IxmeFen.WpfTax
{
  /// <summary>
  /// Interface access to XmlValor/Instrument/Legend ...
  /// </summary>
  public interface ITaxValorInstrument
  {
    // Properties from parent ValorData:
    int InstitutionId { get; set; }
    /// <summary>
    /// InstitutionId and ValorNumber together identify the record taken from the parent valor data.
    /// </summary>
    int ValorNumber { get; set; }
    string IssuerName { get; set; }
    string IssuerAppendix { get; set; }
    string IssuerCountry { get; set; }
  

    // Titles: ...from instrument or redemptionCurrency (= RedeemCurr)
    string TitleCaption { get; } // Title of instrument record...!
    string TitleCountry { get; }
    string TitleCurrency { get; }

    // Nominals: from instrument inststmDat
    decimal NominalAmount { get; } // or AdjustableRate = Adjustable Rate
    bool IsPercent { get; }
    decimal YearEndPercent { get; }
    decimal YearEndValue { get; }
    /// <summary>
    /// For YearEnd-range instruments this is filled from the payment dated at year begin.
    /// </summary>
    DateOnly? IssueDate { get; set; } // Set from payment[YearBegDate]
    /// <summary>
    /// Filled from the payment dated at year end.
    /// </summary>
    DateOnly? RedemptionDate { get; set; } // Set from payment[YearEndDate]
    DateOnly? EarlyRedemptionDate { get; set; }

    // Parameters: only from instrument annInt
    decimal InterestRate { get; }
    /// <summary>
    /// Only meaningful for instruments of income type INTEREST.
    /// </summary>
    bool IsIUP { get; } // = incomeType.INTEREST:Dreijährige Laufzeit...!?
    bool IsGratis { get; }
    string Sign { get; }

    // Instrument info: from inststmLgndList
    legend[] LegendList { get; } // XML model
    bool HasRemark { get; }
    string Remark { get; }
    securityGroupESTV InstrumentGroup { get; }
    securityTypeESTV InstrumentType { get; }
    string InstrumentTypeName { get; }

    // Only YearEnd-Range instrument has payments:
    payment[] PaymentList { get; }
  }
  
  /// <summary>
  /// Interface access to XmlValor/Payment ...
  /// </summary>
  public interface ITaxValorPayment
  {
    DateOnly? ExDate { get; set; }
    DateOnly? PayDate { get; set; }
    bool HasRemark { get; }
    string Remark { get; set; }

    string Currency { get; }
    string Sign { get; }
    string Coupon { get; }
    /// <summary>
    /// ValueCHF is the same payment as ValueCurrency, stated in Swiss francs.
    /// </summary>
    decimal ValueCurrency { get; }
    decimal ValueCHF { get; }

    bool IsPending { get; }
    bool IsWithHoldTax { get; }
    bool IsGratis { get; }
    bool IsCapitalGain { get; }
  }

  // (Philosophisches) Ende von TaxIdents...
}

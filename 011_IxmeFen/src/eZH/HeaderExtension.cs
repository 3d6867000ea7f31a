using System;
using IxmeFen.ICT;
using System.Collections.Generic;
using System.Xml.Serialization;
using IxmeFen.TaxDefines;

namespace IxmeFen.eZH;

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
[System.Xml.Serialization.XmlRootAttribute("headerExtension", Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6", IsNullable=false)]
public class headerExtensionType {
    
    public hiddenDataType hiddenData;
    
    public approvalReceiptType approvalReceipt;
    
    [System.Xml.Serialization.XmlElementAttribute("sourceSystem")]
    public systemType[] sourceSystem;
    
    [System.Xml.Serialization.XmlElementAttribute("documentList")]
    public documentListType[] documentList;
    
    public bool reducedDispatch;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool reducedDispatchSpecified;
    
    public string versionFK;
    
    public bool clientPasswordProtection;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool clientPasswordProtectionSpecified;
    
    public scanningType scanning;

    public headerExtensionTypeTriageKind triageKind;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool triageKindSpecified;
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class hiddenDataType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string differenceInPropertyRevenueP1;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
    public string differenceInPropertyRevenueP2;
    
    public bool selfEmploymentP1;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool selfEmploymentP1Specified;
    
    public bool noSelfEmploymentP1;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool noSelfEmploymentP1Specified;
    
    public bool selfEmploymentP2;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool selfEmploymentP2Specified;
    
    public bool noSelfEmploymentP2;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool noSelfEmploymentP2Specified;
    
    public bool relevantCooperation;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool relevantCooperationSpecified;
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class securityRevenueDetailType {
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime exDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool exDateSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
    public System.DateTime dueDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dueDateSpecified;
    
    public decimal faceValueQuantityAtDueDate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool faceValueQuantityAtDueDateSpecified;
    
    public bool stockDividend;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool stockDividendSpecified;
    
    public decimal revenueBaseOriginalCurrency;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueBaseOriginalCurrencySpecified;
    
    public decimal revenueExchangeRate;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueExchangeRateSpecified;
    
    public decimal revenueACHF;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueACHFSpecified;
    
    public decimal revenueBCHF;
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool revenueBCHFSpecified;
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class jobExpensesDetailType {
  [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
  public System.DateTime date;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool dateSpecified;

  public string description;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string amount;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool IsUsed { get { return dateSpecified || description.IsUsed() || amount.IsUsed(); } }

  public static jobExpensesDetailType Create(string description, int cellVal) {
    var jed = new jobExpensesDetailType();
    jed.description = description;
    jed.amount = cellVal.ToString();
    return jed.IsUsed ? jed : null;
  }
  public static jobExpensesDetailType Create(IxmeFen.WpfTax.ITblLine tblLine) {
    var jed = new jobExpensesDetailType();
    jed.date = tblLine.GetXmlDateTime(ECol_CHN_INCcost.Date);
    jed.dateSpecified = jed.date != default;
    jed.amount = tblLine.GetXmlIntString(ECol_CHN_INCcost.Value);
    var sType = tblLine.GetXmlString(ECol_CHN_INCcost.Type);
    var sRecp = tblLine.GetXmlString(ECol_CHN_INCcost.Recipient);
    var sText = StringExt.JoinWith(" - ", sType, sRecp);
    jed.description = sText.IsUsed() ? sText : null;
    return jed.IsUsed ? jed : null;
  }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
public class inheritanceEtcDetailType {
  public addressType addressInformation;

  public inheritanceEtcDetailTypeInheritanceKind inheritanceKind;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool inheritanceKindSpecified;

  public string relation;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "date")]
  public System.DateTime date;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool dateSpecified;

  public string description;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string asset;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
  public string revenue;

  public static inheritanceEtcDetailType Create(ref List<string> errResult, IxmeFen.WpfTax.ITblLine mekLine) {
    var iedt = new inheritanceEtcDetailType();
    var errPrefix = $"- [Anteile Erbschaft/Geschäft] Zeile {mekLine.LineNumber}:";
    var mekType = mekLine.GetColCell(ECol_ZHN_MEK.ShareType, false)?.GetEnumVal<ETaxShareType>() ?? ETaxShareType.None;
    var adrFormatter = new IxmeFen.WpfControls.AdrFormatter(IxmeFen.Defines.ETxAdrFormat.Full);
    adrFormatter.SetAdrString(mekLine.GetColCell(ECol_ZHN_MEK.Address, false)?.StringVal);
    if(mekType != ETaxShareType.None) {
      iedt.inheritanceKind = mekType switch {
        ETaxShareType.Business => inheritanceEtcDetailTypeInheritanceKind.Item2,
        ETaxShareType.Heritage => inheritanceEtcDetailTypeInheritanceKind.Item1,
        _ => inheritanceEtcDetailTypeInheritanceKind.Item1,
      };
      iedt.inheritanceKindSpecified = true;
    }
    if (mekType == ETaxShareType.Heritage) {
      iedt.addressInformation = addressType.CreateMail(ref errResult, errPrefix, adrFormatter);
      iedt.relation = mekLine.GetXmlString(ECol_ZHN_MEK.Progeny);
      if (iedt.addressInformation == null)
        errResult.Add($"{errPrefix} Adresse fehlt");
      if (iedt.relation.IsBlank())
        errResult.Add($"{errPrefix} Verwandtschaftsgrad fehlt");
    } else {
      iedt.description = IxmeFen.WpfControls.AdrFormatter.GetAdrDisplay(adrFormatter.GetAdrString());
      iedt.relation = "Geschäfts- oder Korporationsanteil";
    }
    iedt.date = mekLine.GetXmlDateTime(ECol_ZHN_MEK.Date);
    iedt.dateSpecified = iedt.date != default;
    iedt.asset = mekLine.GetXmlIntString(ECol_ZHN_MEK.ValProperty);
    iedt.revenue = mekLine.GetXmlIntString(ECol_ZHN_MEK.ValIncome);
    if (mekType != ETaxShareType.Heritage && !iedt.description.IsUsed() && !iedt.asset.IsUsed() && !iedt.revenue.IsUsed())
      return null;
    return iedt.IsUsed ? iedt : null;
  }

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool IsUsed { get { return description.IsUsed() || revenue.IsUsed() || relation.IsUsed(); } }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0046-f/4")]
public class addressType {
  [System.Xml.Serialization.XmlElementAttribute("addressCategory", typeof(addressCategoryType))]
  [System.Xml.Serialization.XmlElementAttribute("otherAddressCategory", typeof(string), DataType = "token")]
  public object Item;

  public mailAddressType postalAddress;

  public dateRangeType validity;

  public static addressType CreateMail(ref List<string> errResult, string errPrefix, IxmeFen.WpfControls.AdrFormatter adrFormatter) {
    var adrType = new addressType();
    adrType.postalAddress = mailAddressType.CreateMail(ref errResult, errPrefix, adrFormatter);
    return adrType.IsUsed ? adrType : null;
  }
  public static addressType CreateMail(ref List<string> errResult, string errPrefix, IxmeFen.WpfTax.ITaxCell[] colCells) {
    var adrType = new addressType();
    adrType.postalAddress = mailAddressType.CreateMail(ref errResult, errPrefix, colCells);
    return adrType.IsUsed ? adrType : null;
  }
  public static addressType CreateLine(IxmeFen.WpfTax.ITaxCell adrCell) {
    var adrType = new addressType();
    adrType.postalAddress = mailAddressType.CreateLine(adrCell);
    return adrType.IsUsed ? adrType : null;
  }
  public static addressType CreateLine(IxmeFen.WpfTax.ITaxCell prsCell, IxmeFen.WpfTax.ITaxCell adrCell) {
    var adrType = new addressType();
    adrType.postalAddress = mailAddressType.CreateLine(prsCell, adrCell);
    return adrType.IsUsed ? adrType : null;
  }

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool IsUsed { get { return postalAddress != null; } }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0010-f/6")]
[System.Xml.Serialization.XmlRootAttribute("mailAddress", Namespace="http://www.ech.ch/xmlns/eCH-0010-f/6", IsNullable=false)]
public class mailAddressType {
  [System.Xml.Serialization.XmlElementAttribute("organisation", typeof(organisationMailAddressInfoType))]
  [System.Xml.Serialization.XmlElementAttribute("person", typeof(personMailAddressInfoType))]
  public object Item;

  public addressInformationType addressInformation;

  public static mailAddressType CreateMail(ref List<string> errResult, string errPrefix, IxmeFen.WpfControls.AdrFormatter adrFormatter) {
    var mailAdr = new mailAddressType();
    mailAdr.Item = personMailAddressInfoType.CreateLine(ref errResult, errPrefix, adrFormatter); ;
    mailAdr.addressInformation = addressInformationType.CreateMail(ref errResult, errPrefix, adrFormatter);
    return mailAdr.IsUsed ? mailAdr : null;
  }
  public static mailAddressType CreateMail(ref List<string> errResult, string errPrefix, IxmeFen.WpfTax.ITaxCell[] colCells) {
    var mailAdr = new mailAddressType();
    mailAdr.addressInformation = addressInformationType.CreateMail(ref errResult, errPrefix, colCells);
    return mailAdr.IsUsed ? mailAdr : null;
  }
  public static mailAddressType CreateLine(IxmeFen.WpfTax.ITaxCell adrCell) {
    var mailAdr = new mailAddressType();
    mailAdr.addressInformation = addressInformationType.CreateLine(adrCell);
    return mailAdr.IsUsed ? mailAdr : null;
  }
  public static mailAddressType CreateLine(IxmeFen.WpfTax.ITaxCell prsCell, IxmeFen.WpfTax.ITaxCell adrCell) {
    var mailAdr = new mailAddressType();
    mailAdr.Item = personMailAddressInfoType.CreateLine(prsCell);
    mailAdr.addressInformation = addressInformationType.CreateLine(adrCell);
    return mailAdr.IsUsed ? mailAdr : null;
  }

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool IsUsed { get { return addressInformation != null; } }
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0010-f/6")]
public class organisationMailAddressInfoType {

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string organisationName;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string organisationNameAddOn1;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string organisationNameAddOn2;

  public mrMrsType mrMrs;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool mrMrsSpecified;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string title;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string firstName;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string lastName;
}

[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0010-f/6")]
public class personMailAddressInfoType {

  public mrMrsType mrMrs;

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool mrMrsSpecified;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string title;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string firstName;

  [System.Xml.Serialization.XmlElementAttribute(DataType = "token")]
  public string lastName;

  public static personMailAddressInfoType CreateLine(ref List<string> errResult, string errPrefix, IxmeFen.WpfControls.AdrFormatter adrFormatter) {
    var pmAdr = new personMailAddressInfoType();
    pmAdr.firstName = adrFormatter.FirstName;
    pmAdr.lastName = adrFormatter.LastName;
    return pmAdr.IsUsed ? pmAdr : null;
  }
  public static personMailAddressInfoType CreateLine(IxmeFen.WpfTax.ITaxCell prsCell) {
    var pmAdr = new personMailAddressInfoType();
    pmAdr.lastName = prsCell?.GetXmlString();
    return pmAdr.IsUsed ? pmAdr : null;
  }

  [System.Xml.Serialization.XmlIgnoreAttribute()]
  public bool IsUsed { get { return lastName.IsUsed(); } }
}

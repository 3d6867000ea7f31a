namespace IxmeFen.eZH {
    using System.Collections.Generic;
    using System.Linq;
    using IxmeFen.Defines;
    using IxmeFen.TaxDefines;
    using IxmeFen.WpfTax;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public partial class propertyType {
        
        public propertyEarningsType propertyEarnings;
        
        public propertyMaintenanceCostsType propertyMaintenanceCosts;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string propertyNumber;
        
        public string town;
        
        public string cantonOrCountry;
        
        public countryIfAbroadType countryIfAbroad;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool countryIfAbroadSpecified;

        public string street;
        
        public string typeOfProperty;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string area;
        
        public bool agriculturalUse;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool agriculturalUseSpecified;

        public useType use;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool useSpecified;

        public bool usufruct;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usufructSpecified;

        public bool rightOfResidence;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rightOfResidenceSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime purchaseDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool purchaseDateSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime saleDate;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saleDateSpecified;

        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string capitalizedValue;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string commercialValue;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rentEarningsPrivate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rentEarningsBusiness;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string rentEarningsTotal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string maintenanceCostsFlatRate;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string maintenanceCostsReal;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string remainingsEarnings;

        [System.Xml.Serialization.XmlIgnore]
        public bool IsUsed => (propertyNumber == "0" ||
            commercialValue.IsUsed() || capitalizedValue.IsUsed() ||
            rentEarningsPrivate.IsUsed() || rentEarningsBusiness.IsUsed() || rentEarningsTotal.IsUsed() ||
            remainingsEarnings.IsUsed());

        public static propertyType Create(ref List<string> errResult, ITblLine estLine, TblView tblRent, TblView tblCost) {
            propertyType result = new propertyType();
            string errHint = "- [Liegenschaften] Zeile ";

            string cantonCode = estLine.GetColCell(ECol_CHN_EST.Canton)?.StringVal;
            ECountry countryCode = estLine.GetColCell(ECol_CHN_EST.Country)?.GetEnumVal<ECountry>() ?? ECountry.Any;
            bool isCountryAbroad = countryCode.NotAnyOf(
                ECountry.Any, ECountry.Schweiz
            );

            EOwnType_ZHN_EST estType = estLine.GetColCell(ECol_CHN_EST.Code)?.GetEnumVal<EOwnType_ZHN_EST>() ?? EOwnType_ZHN_EST.Private;
            bool isSold = estLine.GetColCell(ECol_CHN_EST.IsSold)?.BooleanVal ?? false;
            bool isFlatCost = estLine.GetColCell(ECol_CHN_EST.IsCostFlat)?.BooleanVal ?? false;
            int rentSelf = estLine.GetColCell(ECol_CHN_EST.NetRentSelf)?.Int32Val ?? 0;
            int rentOther = estLine.GetColCell(ECol_CHN_EST.SumRentOther)?.Int32Val ?? 0;

            if (cantonCode.IsBlank() && isCountryAbroad) {
                result.countryIfAbroad = countryCode switch {
                    ECountry.Deutschland => countryIfAbroadType.Item1,
                    ECountry.Frankreich => countryIfAbroadType.Item2,
                    ECountry.Italien => countryIfAbroadType.Item3,
                    ECountry.Oesterreich => countryIfAbroadType.Item4,
                    ECountry.Spanien => countryIfAbroadType.Item5,
                    ECountry.Belgien => countryIfAbroadType.Item6,
                    ECountry.Niederlande => countryIfAbroadType.Item7,
                    ECountry.Tschechische_Republik => countryIfAbroadType.Item8,
                    ECountry.Vereinigtes_Koenigreich => countryIfAbroadType.Item9,
                    _ => countryIfAbroadType.Item0,
                };
                result.countryIfAbroadSpecified = true;
            }

            bool isSte = estLine.LineNumber == "Ste";
            result.propertyNumber = isSte ? "0" : estLine.LineNumber;
            result.town = estLine.GetXmlString(ECol_CHN_EST.City);
            result.cantonOrCountry = cantonCode.IsUsed() ? cantonCode : isCountryAbroad ? "Ausland": string.Empty;
            result.street = estLine.GetXmlString(ECol_CHN_EST.Street);
            result.typeOfProperty = estLine.GetXmlString(ECol_CHN_EST.Type);
            result.area = estLine.GetXmlIntString(ECol_CHN_EST.Area);
            result.agriculturalUse = estLine.GetColCell(ECol_CHN_EST.IsFarming)?.BooleanVal ?? false;
            result.agriculturalUseSpecified = true;
            result.usufruct = estLine.GetColCell(ECol_CHN_EST.IsUsuFruct)?.BooleanVal ?? false;
            result.usufructSpecified = true;
            result.rightOfResidence = estLine.GetColCell(ECol_CHN_EST.IsResidence)?.BooleanVal ?? false;
            result.rightOfResidenceSpecified = true;
            result.purchaseDate = estLine.GetXmlDateTime(ECol_CHN_EST.DateBuy);
            result.purchaseDateSpecified = result.purchaseDateSpecified = result.purchaseDate != default;
            result.saleDate = estLine.GetXmlDateTime(ECol_CHN_EST.DateSale);
            result.saleDateSpecified = result.saleDate != default;

            if (rentSelf != 0 && rentOther != 0) {
                result.use = useType.Item3;
                result.useSpecified = true;
            } else if (rentOther != 0) {
                result.use = useType.Item2;
                result.useSpecified = true;
            } else if (rentSelf != 0) {
                result.use = useType.Item1;
                result.useSpecified = true;
            }

            if (estType == EOwnType_ZHN_EST.Business) {
                result.capitalizedValue = "0";
                return result;
            }

            if (!isSold) {
                int valInOurCalc = estLine.GetColCell(ECol_CHN_EST.ValMarket)?.Int32Val ?? 0;
                int taxVal = estLine.GetColCell(ECol_CHN_EST.TaxValSrc)?.Int32Val ?? 0;
                
                if (valInOurCalc > 0) {
                    result.commercialValue = taxVal.ToString();
                } else {
                    result.capitalizedValue = taxVal.ToString();
                }
            }

            result.rentEarningsPrivate = estLine.GetXmlIntString(ECol_CHN_EST.TotRentAppt);
            result.rentEarningsBusiness = estLine.GetXmlIntString(ECol_CHN_EST.SumRentTrade);
            result.rentEarningsTotal = estLine.GetXmlIntString(ECol_CHN_EST.TotRent);
            result.propertyEarnings = propertyEarningsType.Create(estLine, tblRent, rentSelf);

            if (isFlatCost) {
                result.maintenanceCostsFlatRate = estLine.GetXmlIntString(ECol_CHN_EST.SumCostFlat);
            } else {
                result.maintenanceCostsReal = estLine.GetXmlIntString(ECol_CHN_EST.SumCostReal);
                result.propertyMaintenanceCosts = propertyMaintenanceCostsType.Create(estLine, tblCost);
            }

            result.remainingsEarnings = estLine.GetXmlIntString(ECol_CHN_EST.TotProfit);

            if (!isSte && result.typeOfProperty.IsBlank()) {
                errResult.Add($"{errHint} {estLine.LineNumber}: Art der Liegenschaft > fehlt");
            }

            return result.IsUsed ? result : null;
        }
    }
}

namespace IxmeFen.ICT {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public enum securityTypeType {
        
        [System.Xml.Serialization.XmlEnumAttribute("BOND.BOND")]
        BONDBOND,
        
        [System.Xml.Serialization.XmlEnumAttribute("BOND.OPTION")]
        BONDOPTION,
        
        [System.Xml.Serialization.XmlEnumAttribute("BOND.CONVERTIBLE")]
        BONDCONVERTIBLE,
        
        [System.Xml.Serialization.XmlEnumAttribute("COINBULL.COINGOLD")]
        COINBULLCOINGOLD,
        
        [System.Xml.Serialization.XmlEnumAttribute("COINBULL.GOLD")]
        COINBULLGOLD,
        
        [System.Xml.Serialization.XmlEnumAttribute("COINBULL.PALLADIUM")]
        COINBULLPALLADIUM,
        
        [System.Xml.Serialization.XmlEnumAttribute("COINBULL.PLATINUM")]
        COINBULLPLATINUM,
        
        [System.Xml.Serialization.XmlEnumAttribute("COINBULL.SILVER")]
        COINBULLSILVER,
        
        [System.Xml.Serialization.XmlEnumAttribute("CURRNOTE.CURRENCY")]
        CURRNOTECURRENCY,
        
        [System.Xml.Serialization.XmlEnumAttribute("CURRNOTE.CURRYEAR")]
        CURRNOTECURRYEAR,
        
        [System.Xml.Serialization.XmlEnumAttribute("DEVT.COMBINEDPRODUCT")]
        DEVTCOMBINEDPRODUCT,
        
        [System.Xml.Serialization.XmlEnumAttribute("DEVT.FUNDSIMILARASSET")]
        DEVTFUNDSIMILARASSET,
        
        [System.Xml.Serialization.XmlEnumAttribute("DEVT.INDEXBASKET")]
        DEVTINDEXBASKET,
        
        [System.Xml.Serialization.XmlEnumAttribute("FUND.ACCUMULATION")]
        FUNDACCUMULATION,
        
        [System.Xml.Serialization.XmlEnumAttribute("FUND.DISTRIBUTION")]
        FUNDDISTRIBUTION,
        
        [System.Xml.Serialization.XmlEnumAttribute("FUND.REALESTATE")]
        FUNDREALESTATE,
        
        [System.Xml.Serialization.XmlEnumAttribute("LIBOSWAP.LIBOR")]
        LIBOSWAPLIBOR,
        
        [System.Xml.Serialization.XmlEnumAttribute("LIBOSWAP.SWAP")]
        LIBOSWAPSWAP,
        
        [System.Xml.Serialization.XmlEnumAttribute("OPTION.CALL")]
        OPTIONCALL,
        
        [System.Xml.Serialization.XmlEnumAttribute("OPTION.PHANTOM")]
        OPTIONPHANTOM,
        
        [System.Xml.Serialization.XmlEnumAttribute("OPTION.PUT")]
        OPTIONPUT,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.BEARERCERT")]
        SHAREBEARERCERT,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.BONUS")]
        SHAREBONUS,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.COMMON")]
        SHARECOMMON,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.COOP")]
        SHARECOOP,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.LIMITED")]
        SHARELIMITED,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.NOMINAL")]
        SHARENOMINAL,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.PARTCERT")]
        SHAREPARTCERT,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.PREFERRED")]
        SHAREPREFERRED,
        
        [System.Xml.Serialization.XmlEnumAttribute("SHARE.TRANSFERABLE")]
        SHARETRANSFERABLE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public enum securityCategoryType {
        
        BOND,
        
        COINBULL,
        
        CURRNOTE,
        
        DEVT,
        
        FUND,
        
        LIBOSWAP,
        
        OPTION,
        
        OTHER,
        
        SHARE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    public enum quotationTypeType {
        
        PIECE,
        
        PERCENT,
    }
}

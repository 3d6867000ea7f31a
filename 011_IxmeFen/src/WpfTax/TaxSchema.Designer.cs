#pragma warning disable 1591

namespace IxmeFen.WpfTax {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum legalFormBUR {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        Item20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("21")]
        Item21,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("22")]
        Item22,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("23")]
        Item23,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("24")]
        Item24,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("25")]
        Item25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("27")]
        Item27,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("28")]
        Item28,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("29")]
        Item29,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("30")]
        Item30,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("31")]
        Item31,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("32")]
        Item32,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("33")]
        Item33,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("34")]
        Item34,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum cantonBFS {
        
        /// <remarks/>
        AG,
        
        /// <remarks/>
        AI,
        
        /// <remarks/>
        AR,
        
        /// <remarks/>
        BE,
        
        /// <remarks/>
        BL,
        
        /// <remarks/>
        BS,
        
        /// <remarks/>
        FR,
        
        /// <remarks/>
        GE,
        
        /// <remarks/>
        GL,
        
        /// <remarks/>
        GR,
        
        /// <remarks/>
        JU,
        
        /// <remarks/>
        LU,
        
        /// <remarks/>
        NE,
        
        /// <remarks/>
        NW,
        
        /// <remarks/>
        OW,
        
        /// <remarks/>
        SG,
        
        /// <remarks/>
        SH,
        
        /// <remarks/>
        SO,
        
        /// <remarks/>
        SZ,
        
        /// <remarks/>
        TG,
        
        /// <remarks/>
        TI,
        
        /// <remarks/>
        UR,
        
        /// <remarks/>
        VD,
        
        /// <remarks/>
        VS,
        
        /// <remarks/>
        ZG,
        
        /// <remarks/>
        ZH,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum month {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("05")]
        Item05,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("06")]
        Item06,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("07")]
        Item07,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("08")]
        Item08,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("09")]
        Item09,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum langISO2 {
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        en,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        it,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum incomeType {
        
        /// <remarks/>
        DIVIDEND,
        
        /// <remarks/>
        INTEREST,
        
        /// <remarks/>
        MIXED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum da1RateType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10%+")]
        Item10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10%+.1Y")]
        Item101Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10%+.2Y")]
        Item102Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20%+")]
        Item20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20%+.1Y")]
        Item201Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("20%+.2Y")]
        Item202Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("25%+")]
        Item25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("25%+.1Y")]
        Item251Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("25%+.2Y")]
        Item252Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("50%+")]
        Item50,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("50%+.1Y")]
        Item501Y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("50%+.2Y")]
        Item502Y,
        
        /// <remarks/>
        LP,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LP.10%+")]
        LP10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LP.20%+")]
        LP20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LP.25%+")]
        LP25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LP.50%+")]
        LP50,
        
        /// <remarks/>
        RPF,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RPF.10%+")]
        RPF10,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RPF.20%+")]
        RPF20,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RPF.25%+")]
        RPF25,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RPF.50%+")]
        RPF50,
        
        /// <remarks/>
        OTHER,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum interestType {
        
        /// <remarks/>
        FIX,
        
        /// <remarks/>
        VAR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum paymentTypeESTV {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum quotationType {
        
        /// <remarks/>
        PERCENT,
        
        /// <remarks/>
        PIECE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum sectorISIC {
        
        /// <remarks/>
        A,
        
        /// <remarks/>
        B,
        
        /// <remarks/>
        C,
        
        /// <remarks/>
        D,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        F,
        
        /// <remarks/>
        G,
        
        /// <remarks/>
        H,
        
        /// <remarks/>
        I,
        
        /// <remarks/>
        J,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum securityGroupESTV {
        
        /// <remarks/>
        BOND,
        
        /// <remarks/>
        COINBULL,
        
        /// <remarks/>
        CURRNOTE,
        
        /// <remarks/>
        DEVT,
        
        /// <remarks/>
        FUND,
        
        /// <remarks/>
        LIBOSWAP,
        
        /// <remarks/>
        OPTION,
        
        /// <remarks/>
        OTHER,
        
        /// <remarks/>
        SHARE,
    }
}

#pragma warning restore 1591

namespace IxmeFen.ICT {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0010/7", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        foreignZipCode,
        
        /// <remarks/>
        swissZipCode,
        
        /// <remarks/>
        swissZipCodeAddOn,
        
        /// <remarks/>
        swissZipCodeId,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0007/6")]
    public enum cantonAbbreviationType {
        
        /// <remarks/>
        ZH,

        /// <remarks/>
        BE,

        /// <remarks/>
        LU,

        /// <remarks/>
        UR,

        /// <remarks/>
        SZ,

        /// <remarks/>
        OW,

        /// <remarks/>
        NW,

        /// <remarks/>
        GL,

        /// <remarks/>
        ZG,

        /// <remarks/>
        FR,

        /// <remarks/>
        SO,

        /// <remarks/>
        BS,

        /// <remarks/>
        BL,

        /// <remarks/>
        SH,

        /// <remarks/>
        AR,

        /// <remarks/>
        AI,

        /// <remarks/>
        SG,

        /// <remarks/>
        GR,

        /// <remarks/>
        AG,

        /// <remarks/>
        TG,

        /// <remarks/>
        TI,

        /// <remarks/>
        VD,

        /// <remarks/>
        VS,

        /// <remarks/>
        NE,

        /// <remarks/>
        GE,

        /// <remarks/>
        JU,
    }
}

namespace IxmeFen.ICT {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0007/6")]
    public enum cantonFlAbbreviationType {
        
        ZH,
        
        BE,
        
        LU,
        
        UR,
        
        SZ,
        
        OW,
        
        NW,
        
        GL,
        
        ZG,
        
        FR,
        
        SO,
        
        BS,
        
        BL,
        
        SH,
        
        AR,
        
        AI,
        
        SG,
        
        GR,
        
        AG,
        
        TG,
        
        TI,
        
        VD,
        
        VS,
        
        NE,
        
        GE,
        
        JU,
        
        FL,
    }
}

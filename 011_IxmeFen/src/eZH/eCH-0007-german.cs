namespace IxmeFen.eZH {
    using IxmeFen.ICT;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0007-f/5")]
    [System.Xml.Serialization.XmlRootAttribute("municipalityRoot", Namespace="http://www.ech.ch/xmlns/eCH-0007-f/5", IsNullable=false)]
    public class municipalityRoot1 {
        
        [System.Xml.Serialization.XmlElementAttribute("swissAndFlMunicipality", typeof(swissAndFlMunicipalityType1))]
        [System.Xml.Serialization.XmlElementAttribute("swissMunicipality", typeof(swissMunicipalityType1))]
        public object Item;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="swissAndFlMunicipalityType", Namespace="http://www.ech.ch/xmlns/eCH-0007-f/5")]
    public class swissAndFlMunicipalityType1 {
        
        public int municipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool municipalityIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string municipalityName;
        
        public cantonFlAbbreviationType cantonFlAbbreviation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantonFlAbbreviationSpecified;
        
        public int historyMunicipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool historyMunicipalityIdSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="swissMunicipalityType", Namespace="http://www.ech.ch/xmlns/eCH-0007-f/5")]
    public class swissMunicipalityType1 {
        
        public int municipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool municipalityIdSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string municipalityName;
        
        public cantonAbbreviationType cantonAbbreviation;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cantonAbbreviationSpecified;
        
        public int historyMunicipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool historyMunicipalityIdSpecified;
    }
}

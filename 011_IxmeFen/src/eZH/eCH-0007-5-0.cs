namespace IxmeFen.eZH {
    using System.Xml.Serialization;
    using IxmeFen.ICT;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0007/5")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0007/5", IsNullable=false)]
    public class municipalityRoot {
        [System.Xml.Serialization.XmlElementAttribute("swissAndFlMunicipality", typeof(swissAndFlMunicipalityType))]
        [System.Xml.Serialization.XmlElementAttribute("swissMunicipality", typeof(swissMunicipalityType))]
        public object Item;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0007/5")]
    public class swissAndFlMunicipalityType {
        
        public int municipalityId;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string municipalityName;
        
        public cantonFlAbbreviationType cantonFlAbbreviation;
        
        public int historyMunicipalityId;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool historyMunicipalityIdSpecified;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0007/5")]
    public class swissMunicipalityType {
        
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

namespace IxmeFen.eZH {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.ech.ch/xmlns/eCH-0006/2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.ech.ch/xmlns/eCH-0006/2", IsNullable = false)]
    public class permitRoot {
        
        public residencePermitCategoryType residencePermitCategory;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitCategorySpecified;
        
        public residencePermitRulingType residencePermitRuling;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitRulingSpecified;
        
        public residencePermitBorderType residencePermitBorder;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitBorderSpecified;
        
        public residencePermitShortType residencePermitShortType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitShortTypeSpecified;
        
        public residencePermitType residencePermit;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitSpecified;
        
        public inhabitantControlType inhabitantControl;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inhabitantControlSpecified;
        
        public residencePermitDetailedType residencePermitDetailedType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitDetailedTypeSpecified;
        
        public residencePermitToBeRegisteredType residencePermitToBeRegisteredType;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool residencePermitToBeRegisteredTypeSpecified;
    }
}

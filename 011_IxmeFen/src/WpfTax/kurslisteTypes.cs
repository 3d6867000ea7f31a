// The Kursliste's security types are the eCH-0196 list (same members in the same order, as the
// names of "ict_InstrumentType" follow it).
global using securityTypeESTV = IxmeFen.ICT.securityTypeType;

namespace IxmeFen.WpfTax {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum validity {
        DEFINITIVE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum source {
        KURSLISTE,
    }

    /// <summary>No member is named by the code.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1590.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://xmlns.estv.admin.ch/ictax/2.0.0/kursliste")]
    public enum weightUnit {
    }
}

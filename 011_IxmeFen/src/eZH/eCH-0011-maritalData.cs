namespace IxmeFen.eZH {

    /// <summary>eCH-0011's marital data of a partner; the code sets none of its values.</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0011-f/8")]
    public class maritalDataType {
    }
}

namespace IxmeFen.ICT {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0196/2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0196/2", IsNullable=false)]
    public class taxStatement : taxStatementType {
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string minorVersion;
    }
}

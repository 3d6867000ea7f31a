using IxvaLin.net.elm;

namespace IxmeFen.LA_CH;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
[System.Xml.Serialization.XmlRootAttribute("T", Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB", IsNullable=false)]
public class SalaryDeclarationTaxAccBcdType {
    
    public CompanyIDType Company;
    
    public PersonIDType PersonID;
    
    [System.Xml.Serialization.XmlElementAttribute("A", typeof(TaxAnnuityType))]
    [System.Xml.Serialization.XmlElementAttribute("R", typeof(ReducedTaxSalaryType))]
    [System.Xml.Serialization.XmlElementAttribute("S", typeof(TaxSalaryType))]
    public object Item;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SID;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string SysV;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
public class CompanyIDType {
    
    [System.Xml.Serialization.XmlAttributeAttribute("UID-BFS", DataType="NMTOKEN")]
    public string UIDBFS;
    
    [System.Xml.Serialization.XmlAttributeAttribute("HR-RC-Name")]
    public string HRRCName;
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string ZIP;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(SalaryAmountAttributeType))]
[System.Xml.Serialization.XmlIncludeAttribute(typeof(AttributeDateType))]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
public class EmptyType {
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
public class SalaryAmountAttributeType : EmptyType {
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal v;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
public class AttributeDateType : EmptyType {
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
    public System.DateTime d;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20130514/SalaryDeclarationTxAB")]
public class ReducedStandardRemarkType {
    
    public EmptyType SSTC;
    
    public EmptyType CAPA;
    
    public SalaryAmountAttributeType RC;
    
    public ReducedGrantType SSMV;
    
    public EmptyType SSWTI;
    
    public ReducedGrantType PPCC;
    
    public EmptyType CCC;
    
    public EmptyType MECPP;
    
    public EmptyType TASPFO;
}

using System.CodeDom.Compiler;
using System.Xml.Serialization;

[System.SerializableAttribute()]
[GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[XmlTypeAttribute(TypeName = "BVG-LPP-DeclarationCategoryReasonEntryType", Namespace = "http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public enum BVGLPPDeclarationCategoryReasonEntryType
{
    entryCompany,
    interruptionOfEmployment,
    others,
}

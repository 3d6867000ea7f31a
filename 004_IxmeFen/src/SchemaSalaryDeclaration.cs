// Schema types of the salary declaration (namespace SalaryDeclaration) that the part's classes
// name but that are not in the part. Written from their callers: only the members the code reads
// or sets, and the periods a declaration must carry to the receiver (its job status is computed
// from them); an element the class does not name is skipped when a message is read.

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="AHV-AVS-CustomerIdentificationType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class AHVAVSCustomerIdentificationType {
}

/// <summary>
/// TypeName supplies the schema's hyphenated name, which a C# identifier cannot hold; XmlSerializer
/// writes and matches that name rather than the class name wherever the type name appears in the
/// XML, for example in an xsi:type attribute.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="AHV-AVS-DeclarationCategoryType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class AHVAVSDeclarationCategoryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="AHV-AVS-IncomeSplitsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class AHVAVSIncomeSplitsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="AHV-AVS-TotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class AHVAVSTotalsType {
}

/// <summary>
/// With no fields, an instance of this class is written as an element without content.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-DeclarationCategoryDetailEntryType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPDeclarationCategoryDetailEntryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-DeclarationCategoryDetailMutationType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPDeclarationCategoryDetailMutationType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-DeclarationCategoryDetailWithdrawalType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPDeclarationCategoryDetailWithdrawalType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="BVG-LPP-ProcessType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class BVGLPPProcessType {
}

/// <summary>
/// Without a TypeName, XmlSerializer uses the class name itself as the XML type name, so renaming a
/// class like this one changes its XML name, unlike a class that carries a TypeName.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class ChargesRuleType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class ChargesType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class CompanyDescriptionType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class ContactType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class DeclarationCategoryDetailEntryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class DegreeOfRelationshipType {
}

/// <summary>
/// The FAK-CAF types map to their names through TypeName in the same way as the AHV-AVS types; the
/// prefix must stay exact, hyphens included, for the names to match.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="FAK-CAF-CustomerIdentificationType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class FAKCAFCustomerIdentificationType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="FAK-CAF-DeclarationCategoryDetailWithdrawalType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class FAKCAFDeclarationCategoryDetailWithdrawalType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="FAK-CAF-FamilyIncomeSupplementType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class FAKCAFFamilyIncomeSupplementType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="FAK-CAF-TotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class FAKCAFTotalsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class FringeBenefitsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class GeneralSalaryDeclarationDescriptionType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-TotalsConsumerType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class KTGAMCTotalsConsumerType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="KTG-AMC-TotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class KTGAMCTotalsType {
}

/// <summary>
/// Only the BVG-LPP period totals are held here, so a month total built from this class carries
/// those totals and nothing else.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class MonthTotalDeclarationType {
    /// <summary>
    /// XmlElement on an array writes each item as its own BVG-LPP-PeriodTotals element directly
    /// inside the declaration, with no wrapping element around the list; when reading, every such
    /// element becomes one item, in document order.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("BVG-LPP-PeriodTotals")]
    public BVGLPPPeriodTotalsType[] BVGLPPPeriodTotals;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class OwnershipRightDetailType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class PayAgreementType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class SortSumType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class StandardRemarkType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class StatisticSalaryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TableCOwnershipRightPortfolioType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxAtSourceCustomerIdentificationType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxAtSourceSalaryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxAtSourceTotalsType {
}

/// <summary>
/// Both contributions are optional: each decimal is paired with a Specified flag, which
/// XmlSerializer checks to decide whether the element is written at all.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxBVGLPPContributionType {
    /// <summary>
    /// With Regular = 150 and RegularSpecified false, no Regular element is written, so setting the
    /// amount without setting the flag loses it; with the flag true the output is
    /// &lt;Regular&gt;150&lt;/Regular&gt;.
    /// </summary>
    public decimal Regular;

    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML. On reading, XmlSerializer sets the flag to
    /// true when a Regular element is present, so a missing element leaves Regular at 0 with the
    /// flag false, which tells it apart from a declared 0.
    /// </summary>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool RegularSpecified;

    /// <summary>
    /// Purchase works the same way through PurchaseSpecified, independently of Regular, so either,
    /// both or neither may be written; the field order puts Regular before Purchase in the output.
    /// </summary>
    public decimal Purchase;

    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool PurchaseSpecified;
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxCrossborderSalaryType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TaxCrossborderTotalsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class TypeOfOwnershipType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="UVG-LAA-TotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class UVGLAATotalsType {
}

[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(TypeName="UVGZ-LAAC-TotalsType", Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration")]
public class UVGZLAACTotalsType {
}

/// <summary>
/// IncludeInSchema=false keeps this enum out of any schema exported from these types, so it is not
/// a schema type of its own. Its default value is 0, which is BVGLPPPeriodBasis, the first member.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemsChoiceType {
    /// <summary>
    /// XmlEnum sets the text that stands for this value in the XML, here the hyphenated name.
    /// Without it the C# name BVGLPPPeriodBasis would be written, and the hyphenated text would not
    /// parse back into this value.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("BVG-LPP-PeriodBasis")]
    BVGLPPPeriodBasis,
    [System.Xml.Serialization.XmlEnumAttribute("BVG-LPP-PeriodContributorySalary")]
    BVGLPPPeriodContributorySalary,
    /// <summary>
    /// These three members carry no XmlEnum, so each one is written under its C# name unchanged.
    /// </summary>
    EmployeePeriodContribution,
    EmployerPeriodContribution,
    ThirdPartyPeriodContribution,
}

/// <summary>
/// The Total variant of the same set of names: each member adds Total to the matching member of
/// ItemsChoiceType. The two enums are separate types, so a value of one cannot be used as the
/// other, even though their numbers line up from 0 to 4.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemsChoiceType2 {
    /// <summary>
    /// As in ItemsChoiceType, only the hyphenated members carry XmlEnum names, and the other
    /// members are written under their C# names.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("BVG-LPP-PeriodBasisTotal")]
    BVGLPPPeriodBasisTotal,
    [System.Xml.Serialization.XmlEnumAttribute("BVG-LPP-PeriodContributorySalaryTotal")]
    BVGLPPPeriodContributorySalaryTotal,
    EmployeePeriodContributionTotal,
    EmployerPeriodContributionTotal,
    ThirdPartyPeriodContributionTotal,
}

/// <summary>
/// ItemChoiceType3 to 6 each pair one market value moment with MarketValueFormula. That member name
/// repeats across the four enums without a clash, because each enum is its own scope.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemChoiceType3 {
    /// <summary>
    /// Member order fixes the numbers: MarketValueAtAcquisitionDate is 0 and therefore the default,
    /// and MarketValueFormula is 1.
    /// </summary>
    MarketValueAtAcquisitionDate,
    MarketValueFormula,
}

/// <summary>
/// This enum has the same shape as ItemChoiceType3, with the value at the end of the period in
/// place of the acquisition date.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemChoiceType4 {
    MarketValueAtEndOfPeriod,
    MarketValueFormula,
}

/// <summary>
/// Here the moment is unlocking or restitution, and MarketValueFormula is again 1, the second
/// member.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemChoiceType5 {
    MarketValueAtTimeOfUnlockingOrRestitution,
    MarketValueFormula,
}

/// <summary>
/// In each of these four enums, 0 means the moment-specific value and 1 means the formula.
/// Reordering the members would change the numbers held in fields of these types, while the XML
/// text would stay the member name.
/// </summary>
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.swissdec.ch/schema/sd/20200220/SalaryDeclaration", IncludeInSchema=false)]
public enum ItemChoiceType6 {
    MarketValueAtTimeOfRealization,
    MarketValueFormula,
}

namespace IxmeFen.eZH {
    using System.Xml.Serialization;

    // Code lists of the eCH-0119 declaration and its ZH extensions that the generated classes name but do not hold,
    // with the members the code sets (ItemN is the code N; a sign's Item is "+", Item1 "-"). A list the code sets no
    // member of holds the code 1 only (sexType 1 and 2), as the serializer maps no empty list.

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0046-f/4")]
    public enum addressCategoryType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum approvalReceiptTypeTaxReturnKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum childExternalCareClassificationDetailTypeCustodyChild {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum countryIfAbroadType {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum documentDeliveryMethodType {
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum documentTypeType {
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("100")]
        Item100,
        [System.Xml.Serialization.XmlEnumAttribute("101")]
        Item101,
        [System.Xml.Serialization.XmlEnumAttribute("102")]
        Item102,
        [System.Xml.Serialization.XmlEnumAttribute("103")]
        Item103,
        [System.Xml.Serialization.XmlEnumAttribute("120")]
        Item120,
        [System.Xml.Serialization.XmlEnumAttribute("121")]
        Item121,
        [System.Xml.Serialization.XmlEnumAttribute("122")]
        Item122,
        [System.Xml.Serialization.XmlEnumAttribute("123")]
        Item123,
        [System.Xml.Serialization.XmlEnumAttribute("130")]
        Item130,
        [System.Xml.Serialization.XmlEnumAttribute("131")]
        Item131,
        [System.Xml.Serialization.XmlEnumAttribute("134")]
        Item134,
        [System.Xml.Serialization.XmlEnumAttribute("136")]
        Item136,
        [System.Xml.Serialization.XmlEnumAttribute("140")]
        Item140,
        [System.Xml.Serialization.XmlEnumAttribute("142")]
        Item142,
        [System.Xml.Serialization.XmlEnumAttribute("160")]
        Item160,
        [System.Xml.Serialization.XmlEnumAttribute("161")]
        Item161,
        [System.Xml.Serialization.XmlEnumAttribute("162")]
        Item162,
        [System.Xml.Serialization.XmlEnumAttribute("163")]
        Item163,
        [System.Xml.Serialization.XmlEnumAttribute("164")]
        Item164,
        [System.Xml.Serialization.XmlEnumAttribute("180")]
        Item180,
        [System.Xml.Serialization.XmlEnumAttribute("185")]
        Item185,
        [System.Xml.Serialization.XmlEnumAttribute("213")]
        Item213,
        [System.Xml.Serialization.XmlEnumAttribute("217")]
        Item217,
        [System.Xml.Serialization.XmlEnumAttribute("233")]
        Item233,
        [System.Xml.Serialization.XmlEnumAttribute("237")]
        Item237,
        [System.Xml.Serialization.XmlEnumAttribute("250")]
        Item250,
        [System.Xml.Serialization.XmlEnumAttribute("254")]
        Item254,
        [System.Xml.Serialization.XmlEnumAttribute("255")]
        Item255,
        [System.Xml.Serialization.XmlEnumAttribute("256")]
        Item256,
        [System.Xml.Serialization.XmlEnumAttribute("260")]
        Item260,
        [System.Xml.Serialization.XmlEnumAttribute("261")]
        Item261,
        [System.Xml.Serialization.XmlEnumAttribute("280")]
        Item280,
        [System.Xml.Serialization.XmlEnumAttribute("281")]
        Item281,
        [System.Xml.Serialization.XmlEnumAttribute("283")]
        Item283,
        [System.Xml.Serialization.XmlEnumAttribute("284")]
        Item284,
        [System.Xml.Serialization.XmlEnumAttribute("292")]
        Item292,
        [System.Xml.Serialization.XmlEnumAttribute("300")]
        Item300,
        [System.Xml.Serialization.XmlEnumAttribute("301")]
        Item301,
        [System.Xml.Serialization.XmlEnumAttribute("302")]
        Item302,
        [System.Xml.Serialization.XmlEnumAttribute("303")]
        Item303,
        [System.Xml.Serialization.XmlEnumAttribute("304")]
        Item304,
        [System.Xml.Serialization.XmlEnumAttribute("305")]
        Item305,
        [System.Xml.Serialization.XmlEnumAttribute("307")]
        Item307,
        [System.Xml.Serialization.XmlEnumAttribute("308")]
        Item308,
        [System.Xml.Serialization.XmlEnumAttribute("311")]
        Item311,
        [System.Xml.Serialization.XmlEnumAttribute("312")]
        Item312,
        [System.Xml.Serialization.XmlEnumAttribute("324")]
        Item324,
        [System.Xml.Serialization.XmlEnumAttribute("374")]
        Item374,
        [System.Xml.Serialization.XmlEnumAttribute("376")]
        Item376,
        [System.Xml.Serialization.XmlEnumAttribute("416")]
        Item416,
        [System.Xml.Serialization.XmlEnumAttribute("430")]
        Item430,
        [System.Xml.Serialization.XmlEnumAttribute("510")]
        Item510,
        [System.Xml.Serialization.XmlEnumAttribute("574")]
        Item574,
        [System.Xml.Serialization.XmlEnumAttribute("601")]
        Item601,
        [System.Xml.Serialization.XmlEnumAttribute("602")]
        Item602,
        [System.Xml.Serialization.XmlEnumAttribute("603")]
        Item603,
        [System.Xml.Serialization.XmlEnumAttribute("604")]
        Item604,
        [System.Xml.Serialization.XmlEnumAttribute("605")]
        Item605,
        [System.Xml.Serialization.XmlEnumAttribute("2300")]
        Item2300,
        [System.Xml.Serialization.XmlEnumAttribute("3100")]
        Item3100,
        [System.Xml.Serialization.XmlEnumAttribute("3101")]
        Item3101,
        [System.Xml.Serialization.XmlEnumAttribute("3102")]
        Item3102,
        [System.Xml.Serialization.XmlEnumAttribute("3130")]
        Item3130,
        [System.Xml.Serialization.XmlEnumAttribute("3131")]
        Item3131,
        [System.Xml.Serialization.XmlEnumAttribute("3132")]
        Item3132,
        [System.Xml.Serialization.XmlEnumAttribute("3133")]
        Item3133,
        [System.Xml.Serialization.XmlEnumAttribute("4100")]
        Item4100,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum furtherDeductionFreeTextDetailTypeKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,
        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,
        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,
        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,
        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum furtherDeductionProvisionDetailTypeKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum furtherDeductionProvisionDetailTypePerson {
        PersonId1,
        PersonId2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum headerExtensionTypeTriageKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum inhabitantControlType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum inheritanceEtcDetailTypeInheritanceKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum insurance100TypePartner1Insurance {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum insurance100TypePartner2Insurance {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum jobExpensesTypeReasonPrivateMotorvehicle {
        Cam,
        Device,
        Light,
        Other,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum mutationJournalEntryTypeMutationDescription {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum mutationJournalEntryTypeMutationType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum paymentTypePaymentReason {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitBorderType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitCategoryType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitDetailedType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitRulingType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitShortType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitToBeRegisteredType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0006/2")]
    public enum residencePermitType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum restBenefitTypeRestSource {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum scanningTypeFileTyp {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum scanningTypeNachrichtenTyp {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum scanningTypeOpCode {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityAdditionReasonType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityDivestitureReasonType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryDA1TypeAccountType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryDA1TypeCode {
        [System.Xml.Serialization.XmlEnumAttribute("00")]
        Item00,
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryDA1TypeFaceValueOrQuantity {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryDA1TypeSecurityKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryDA1TypeTypeAccrual {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryExtensionTypeAccountType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryExtensionTypeFaceValueOrQuantity {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryExtensionTypeSecurityKind {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum securityEntryExtensionTypeTypeAccrual {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum securityEntryTypeCode {
        [System.Xml.Serialization.XmlEnumAttribute("00")]
        Item00,
        [System.Xml.Serialization.XmlEnumAttribute("01")]
        Item01,
        [System.Xml.Serialization.XmlEnumAttribute("02")]
        Item02,
        [System.Xml.Serialization.XmlEnumAttribute("03")]
        Item03,
        [System.Xml.Serialization.XmlEnumAttribute("04")]
        Item04,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0119/3")]
    public enum sexType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeChargingFurtherCorrectionSign {
        [System.Xml.Serialization.XmlEnumAttribute("+")]
        Item,
        [System.Xml.Serialization.XmlEnumAttribute("-")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeEquityAHVDiffIncomeTaxRepartitionValueBusinessPropertiesSign {
        [System.Xml.Serialization.XmlEnumAttribute("+")]
        Item,
        [System.Xml.Serialization.XmlEnumAttribute("-")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeEquityDiffIncomeAssetTaxValueBusinessPropertiesSign {
        [System.Xml.Serialization.XmlEnumAttribute("+")]
        Item,
        [System.Xml.Serialization.XmlEnumAttribute("-")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeMainRevenueSourcePartner1 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeMainRevenueSourcePartner2 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeSidelineRevenueSourcePartner1 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithTypeSidelineRevenueSourcePartner2 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithoutTypeAccountingApproach {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithoutTypeMainRevenueSourcePartner1 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithoutTypeMainRevenueSourcePartner2 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithoutTypeSidelineRevenueSourcePartner1 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum supportSheetAWithoutTypeSidelineRevenueSourcePartner2 {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.zh.ch/xmlns/zh-taxdeclaration-it/ech3-0/6")]
    public enum useType {
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0044-f/4", IncludeInSchema=false)]
    public enum ItemChoiceType {
        year,
        yearMonth,
        yearMonthDay,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ech.ch/xmlns/eCH-0010-f/6", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        foreignZipCode,
        swissZipCode,
        swissZipCodeAddOn,
        swissZipCodeId,
    }
}
